// Stand-in for the imaging SDK's global settings (the SDK can't be had): the licence
// registrations that VintaLicense makes. Each call is recorded; nothing is checked.
using System.Collections.Generic;

namespace Vintasoft.Imaging
{
    public static class ImagingGlobalSettings
    {
        /// <summary>Names of the registration calls made so far, in order.</summary>
        public static readonly List<string> Registrations = new List<string>();

        public static void RegisterImaging(string user, string email, string key) { Registrations.Add("Imaging"); }
        public static void RegisterPdfReader(string key) { Registrations.Add("PdfReader"); }
        public static void RegisterPdfWriter(string key) { Registrations.Add("PdfWriter"); }
        public static void RegisterJbig2(string key) { Registrations.Add("Jbig2"); }
        public static void RegisterJpeg2000(string key) { Registrations.Add("Jpeg2000"); }
        public static void RegisterOcr(string key) { Registrations.Add("Ocr"); }
        public static void RegisterDocCleanup(string key) { Registrations.Add("DocCleanup"); }
        public static void RegisterPdfVisualEditor(string key) { Registrations.Add("PdfVisualEditor"); }
        public static void RegisterAnnotation(string key) { Registrations.Add("Annotation"); }
    }
}

namespace Vintasoft.Barcode
{
    /// <summary>Stand-in for the barcode SDK's licence registration: records the call, checks nothing.</summary>
    public static class BarcodeGlobalSettings
    {
        public static void RegisterBarcodeReader(string user, string email, string key) { Vintasoft.Imaging.ImagingGlobalSettings.Registrations.Add("BarcodeReader"); }
        public static void RegisterBarcodeWriter(string user, string email, string key) { Vintasoft.Imaging.ImagingGlobalSettings.Registrations.Add("BarcodeWriter"); }
    }
}
