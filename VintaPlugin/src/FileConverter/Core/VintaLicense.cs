/*
 * Registers license keys for the imaging and barcode SDK once per process. It picks a server key
 * set or a client key set depending on whether WMI reports the local machine as a server operating
 * system. Init is the entry point: it checks a static flag, calls IsServerOS, and then runs either
 * InitServer or InitClient. InitServer overwrites the static key fields before registering them.
 * InitClient registers whatever values the fields hold at that moment. Any WMI failure counts as a
 * workstation, so the client keys are used.
 */
using System;
using System.Linq;

using System.Management;
using Vintasoft.Imaging;
using Vintasoft.Barcode;

namespace FileConverter.Core
{
    internal class VintaLicense
    {
        /// <summary>
        /// These initial values are the client key set, one per SDK module. InitServer replaces
        /// each of these eleven fields before it registers anything.
        /// </summary>
        private static string ImagingSDK = "<IMAGING_LICENSE_KEY>";
        private static string AnnotSDK = "<ANNOTATION_LICENSE_KEY>";
        private static string PdfReaderSDK = "<PDF_READER_LICENSE_KEY>";
        private static string PdfWriterSDK = "<PDF_WRITER_LICENSE_KEY>";
        private static string PdfVisualSDK = "<PDF_VISUAL_EDITOR_LICENSE_KEY>";
        private static string Jbig2SDK = "<JBIG2_LICENSE_KEY>";
        private static string Jpeg2000SDK = "<JPEG2000_LICENSE_KEY>";
        private static string OcrSDK = "<OCR_LICENSE_KEY>";
        private static string CleanupSDK = "<DOC_CLEANUP_LICENSE_KEY>";
        private static string BarcodeReader = "<BARCODE_READER_LICENSE_KEY>";
        private static string BarcodeWriter = "<BARCODE_WRITER_LICENSE_KEY>";

        /// <summary>
        /// Email and User are passed only with the main imaging key and the two barcode keys. The
        /// other modules are registered with the key alone.
        /// </summary>
        private static string Email = "licensing@vendor.example";
        private static string User = "Example Licensee";

        /// <summary>
        /// Overwrites User and all eleven key fields, then registers the same modules in the same
        /// order as InitClient. The fields stay changed afterwards, so a later InitClient call
        /// would register the server keys.
        /// </summary>
        public static void InitServer()
        {
            User = "Example Licensee (Servers)";
            ImagingSDK = "<SERVER_IMAGING_LICENSE_KEY>";
            AnnotSDK = "<SERVER_ANNOTATION_LICENSE_KEY>";
            PdfReaderSDK = "<SERVER_PDF_READER_LICENSE_KEY>";
            PdfWriterSDK = "<SERVER_PDF_WRITER_LICENSE_KEY>";
            PdfVisualSDK = "<SERVER_PDF_VISUAL_EDITOR_LICENSE_KEY>";
            Jbig2SDK = "<SERVER_JBIG2_LICENSE_KEY>";
            Jpeg2000SDK = "<SERVER_JPEG2000_LICENSE_KEY>";
            OcrSDK = "<SERVER_OCR_LICENSE_KEY>";
            CleanupSDK = "<SERVER_DOC_CLEANUP_LICENSE_KEY>";
            BarcodeReader = "<SERVER_BARCODE_READER_LICENSE_KEY>";
            BarcodeWriter = "<SERVER_BARCODE_WRITER_LICENSE_KEY>";
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterImaging(User, Email, ImagingSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterPdfReader(PdfReaderSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterPdfWriter(PdfWriterSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterJbig2(Jbig2SDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterJpeg2000(Jpeg2000SDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterOcr(OcrSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterDocCleanup(CleanupSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterPdfVisualEditor(PdfVisualSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterAnnotation(AnnotSDK);
            Vintasoft.Barcode.BarcodeGlobalSettings.RegisterBarcodeReader(User, Email, VintaLicense.BarcodeReader);
            Vintasoft.Barcode.BarcodeGlobalSettings.RegisterBarcodeWriter(User, Email, VintaLicense.BarcodeWriter);
        }

        /// <summary>
        /// Registers the current field values without changing them. Before any InitServer call,
        /// these are the client keys.
        /// </summary>
        public static void InitClient()
        {
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterImaging(User, Email, ImagingSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterPdfReader(PdfReaderSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterPdfWriter(PdfWriterSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterJbig2(Jbig2SDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterJpeg2000(Jpeg2000SDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterOcr(OcrSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterDocCleanup(CleanupSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterPdfVisualEditor(PdfVisualSDK);
            Vintasoft.Imaging.ImagingGlobalSettings.RegisterAnnotation(AnnotSDK);
            Vintasoft.Barcode.BarcodeGlobalSettings.RegisterBarcodeReader(User, Email, VintaLicense.BarcodeReader);
            Vintasoft.Barcode.BarcodeGlobalSettings.RegisterBarcodeWriter(User, Email, VintaLicense.BarcodeWriter);
        }

        /// <summary>
        /// Queries WMI through the local machine name, which builds a scope path of the form
        /// \\NAME\root\CIMV2.
        /// </summary>
        public static bool IsServerOS()
        {
            return IsServerOS(Environment.MachineName);
        }

        private static bool IsServerOS(string computerName)
        {
            try
            {
                // Turns on privileges and impersonates the caller's identity for the WMI
                // connection.
                var connOptions = new ConnectionOptions();
                connOptions.EnablePrivileges = true;
                connOptions.Impersonation = ImpersonationLevel.Impersonate;

                var ms = new ManagementScope(string.Format(@"\\{0}\root\CIMV2", computerName), connOptions);

                var objectQuery = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                using (var mos = new ManagementObjectSearcher(ms, objectQuery))
                {
                    using (var managementObjectCollection = mos.Get())
                    {
                        // Exactly one operating system instance is expected. Any other count
                        // throws, and the catch below turns that into false.
                        if (managementObjectCollection.Count != 1)
                        {
                            throw new ManagementException();
                        }

                        // ProductType 1 returns false, while 2 and 3 return true. Any other value
                        // throws and ends as false. If the property is not a boxed uint, the cast
                        // also throws and is caught.
                        switch ((uint)managementObjectCollection.OfType<ManagementObject>().First().Properties["ProductType"].Value)
                        {
                            // Work Station
                            case 1:
                                return false;
                            // Domain Controller
                            case 2:
                                return true;
                            // Server
                            case 3:
                                return true;
                            default:
                                throw new ManagementException();
                        }
                    }
                }
            }
            catch
            {
                // Every failure, including missing WMI access, is treated as a workstation, so
                // Init falls back to the client keys.
                return false;
            }
        }

        /// <summary>
        /// Marks that Init has already run, so later calls return at once.
        /// </summary>
        private static bool inited = false;
        /// <summary>
        /// Chooses the key set once and registers it.
        /// </summary>
        public static void Init()
        {
            if (inited)
            {
                return;
            }

            try
            {
                if (IsServerOS())
                {
                    VintaLicense.InitServer();
                    return;
                }
                VintaLicense.InitClient();
            }
            finally
            {
                // Setting the flag in finally means an exception from registration still reaches
                // the caller, but every later Init call returns without retrying.
                inited = true;
            }
        }
    }
}
