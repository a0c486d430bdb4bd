// Stand-in for the OCR SDK's result tree (the SDK can't be had): document > regions > paragraphs
// > lines > words, filled from tesseract's TSV output.
using System.Collections.Generic;
using System.Drawing;

namespace Vintasoft.Imaging.Ocr.Results
{
    public enum OcrRegionType { Text, Image }

    public class OcrDocument
    {
        public List<OcrRegion> Regions { get; } = new List<OcrRegion>();
    }

    public class OcrRegion
    {
        public OcrRegionType Type { get; protected set; }
    }

    public class OcrTextRegion : OcrRegion
    {
        public OcrTextRegion() { Type = OcrRegionType.Text; }
        public List<OcrParagraph> Paragraphs { get; } = new List<OcrParagraph>();
    }

    public class OcrParagraph
    {
        public List<OcrTextLine> TextLines { get; } = new List<OcrTextLine>();
    }

    public class OcrTextLine
    {
        public List<OcrWord> Words { get; } = new List<OcrWord>();
    }

    public class OcrWord
    {
        internal Rectangle box;

        internal OcrWord(string text, float confidence, Rectangle box)
        {
            Text = text;
            Confidence = confidence;
            this.box = box;
        }

        public string Text { get; private set; }

        /// <summary>Recognition confidence, 0..100.</summary>
        public float Confidence { get; private set; }

        /// <summary>The word's box in pixels of the recognised image.</summary>
        public Rectangle GetBoundingBox() { return box; }
    }
}
