using System;

namespace ZalvoVelWebService
{
    /// <summary> Details of the error when job is processed</summary>
    public class JobProcessingError
    {
        /// <summary> File having the problem in processing </summary>
        public String FileName { get; set; }
        /// <summary> Description of the error </summary>
        public String ErrorDescription { get; set; }

        /// <summary> Constructor </summary>
        public JobProcessingError()
        {
            FileName = "";
            ErrorDescription = "";
        }

        /// <summary>
        /// Expects exactly three ';'-separated parts, with the file name second and the description
        /// third. Any other count leaves both properties null.
        /// </summary>
        internal JobProcessingError(String message)
        {
            String[] s = message.Split(';');
            if(s.Length == 3)
            {
                FileName = s[1];
                ErrorDescription = s[2];
            }
        }
    }
}
