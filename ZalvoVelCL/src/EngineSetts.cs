/*
 * Supplies a fixed list of lower-case file extensions without leading dots, spanning office,
 * image, archive, mail, PDF, web and CAD formats.
 */
namespace ZalvoVel_CL
{
    public class EngineSetts
    {
        public string[] GetExtensions()
        {
            // Built anew on every call, so a caller may change the returned array without
            // affecting later calls.
            string[] exts = new string[] { 
                "doc", "docx","docm","rtf","txt",
                "xls","xlsx","xlsm","xlsb",
                "ppt", "pptx","pps","ppsx",
                "xfdf","fdf","tif","tiff","jpg","jpeg","png","bmp","gif",
                "zip","rar","7z","msg","eml",
                "pdf",
                "htm","html","mht","mhtml",
                "pmtx","xml",
                "dwg","dxf","dwf",
                "odt"
                
            
            };
            return exts;
        }
    }
}
