/*
 * Declares client-side outcome codes: a coarse error category, a file-operation selector and
 * numeric job error codes.
 */
namespace ZalvoVel_CL
{
   public enum ErrorType
   {
      success,
      connect,
      upload,
      processing,
      download
   }

   public enum FileOperations
   {
      none = 0x00000000,
      upload = 0x00000001,
      procesing = 0x000000002,
      download = 0x00000003,
      all = 0x00000009
   }

   /// <summary>
   /// Zero means success and every failure is negative: -100 to -105 for connect, transfer and
   /// timeout errors, -201 to -203 for server outcomes, -300 for unknown.
   /// </summary>
   public enum JobError
   {
      ERR_SUCCESSFULLY = 0,
      ERR_CONNECT = -100,
      ERR_UPLOAD = -101,
      ERR_TIMEOUT_UPLOAD = -102,
      ERR_TIMEOUT_DOWNLOAD = -103,
      ERR_TIMEOUT = -104,
      ERR_DOWNLOAD = -105,
      ERR_SERVER_ERROR = -201,
      ERR_SERVER_EXPIRED = -202,
      ERR_SERVER_CANCELED = -203,
      ERR_UNKNOWN = -300
   }
}
