// Stand-in for the OCR SDK's language list and engine settings (the SDK can't be had).
// The names are those the suite maps and templates store.
namespace Vintasoft.Imaging.Ocr
{
    public enum OcrLanguage
    {
        Unknown,
        Afrikaans, Albanian, Arabic, Azerbaijani, Basque, Belarusian, Bengali, Bulgarian, Catalan,
        Cherokee, ChineseSimplified, ChineseTraditional, Croatian, Czech, Danish, Dutch, English,
        Estonian, Finnish, Frankish, FrakturFont, French, Galician, German, Greek, Hebrew, Hindi,
        Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Macedonian,
        Malay, Malayalam, Maltese, Norwegian, Polish, Portuguese, Romanian, Russian, Serbian,
        SerbianCyrillic, Slovak, Slovenian, Spanish, Swahili, Swedish, Tagalog, Tamil, Telugu, Thai,
        Turkish, Ukrainian, US_English, Vietnamese
    }

    public class OcrEngineSettings
    {
        public OcrLanguage Language { get; set; }
    }
}
