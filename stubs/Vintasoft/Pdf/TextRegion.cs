// Stand-in for the PDF SDK's text extraction (the SDK can't be had). PdfPig reads the letters of
// a page; they are joined into words and lines here. Rectangles are in points, origin bottom-left.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;

namespace Vintasoft.Imaging.Pdf.Content.TextExtraction
{
    /// <summary>A run of text symbols: a page's whole text layer, or a word of it.</summary>
    public class TextRegion
    {
        readonly List<TextRegionSymbol> symbols;

        internal TextRegion(List<TextRegionSymbol> symbols)
        {
            this.symbols = symbols;
            StringBuilder sb = new StringBuilder();
            RectangleF r = RectangleF.Empty;
            foreach (TextRegionSymbol s in symbols)
            {
                sb.Append(s.TextSymbol.Symbol);
                if (!char.IsWhiteSpace(s.TextSymbol.Symbol))
                {
                    r = r.IsEmpty ? s.Region.Bounds : RectangleF.Union(r, s.Region.Bounds);
                }
            }
            TextContent = sb.ToString();
            Rectangle = r;
        }

        /// <summary>The symbols' text; words are parted by spaces and lines by new lines.</summary>
        public string TextContent { get; private set; }

        /// <summary>The union of the symbols' boxes.</summary>
        public RectangleF Rectangle { get; private set; }

        public TextRegionSymbol[] Symbols { get { return symbols.ToArray(); } }

        /// <summary>True when the region holds no symbol.</summary>
        public bool IsEmpty { get { return symbols.Count == 0; } }

        /// <summary>The length symbols from start on, as a region of their own.</summary>
        internal TextRegion GetRegion(int start, int length)
        {
            return new TextRegion(symbols.GetRange(start, length));
        }

        /// <summary>Regions (words) joined in their order into one, parted by spaces.</summary>
        internal static TextRegion Join(IEnumerable<TextRegion> regions)
        {
            List<TextRegionSymbol> list = new List<TextRegionSymbol>();
            foreach (TextRegion r in regions)
            {
                if (list.Count > 0)
                {
                    list.Add(new TextRegionSymbol(' ', RectangleF.Empty, Color.Empty));
                }
                list.AddRange(r.symbols);
            }
            return new TextRegion(list);
        }

        /// <summary>The words: runs of symbols between white space.</summary>
        public TextRegion[] GetWords()
        {
            return GetWords(c => !char.IsWhiteSpace(c), c => false, char.IsWhiteSpace);
        }

        /// <summary>The words as the three tests part them: white space ends a word, a delimiter is a word of its own.</summary>
        public TextRegion[] GetWords(Func<char, bool> isWordCharacter, Func<char, bool> isDelimiter, Func<char, bool> isWhiteSpace)
        {
            List<TextRegion> words = new List<TextRegion>();
            List<TextRegionSymbol> word = new List<TextRegionSymbol>();
            foreach (TextRegionSymbol s in symbols)
            {
                char c = s.TextSymbol.Symbol;
                if (isWhiteSpace(c) || isDelimiter(c) || !isWordCharacter(c))
                {
                    if (word.Count > 0)
                    {
                        words.Add(new TextRegion(word));
                        word = new List<TextRegionSymbol>();
                    }
                    if (!isWhiteSpace(c))
                    {
                        words.Add(new TextRegion(new List<TextRegionSymbol> { s }));
                    }
                }
                else
                {
                    word.Add(s);
                }
            }
            if (word.Count > 0)
            {
                words.Add(new TextRegion(word));
            }
            return words.ToArray();
        }

        /// <summary>The text layer of a page: letters in content order, with a space where letters stand apart and a new line where the baseline moves.</summary>
        internal static TextRegion FromPage(Page page)
        {
            List<TextRegionSymbol> list = new List<TextRegionSymbol>();
            Letter last = null;
            foreach (Letter l in page.Letters)
            {
                if (string.IsNullOrEmpty(l.Value))
                {
                    continue;
                }
                if (string.IsNullOrWhiteSpace(l.Value))
                {
                    if (list.Count > 0 && !char.IsWhiteSpace(list[list.Count - 1].TextSymbol.Symbol))
                    {
                        list.Add(new TextRegionSymbol(' ', RectangleF.Empty, Color.Empty));
                    }
                    continue;
                }
                if (last != null && list.Count > 0 && !char.IsWhiteSpace(list[list.Count - 1].TextSymbol.Symbol))
                {
                    double size = Math.Max(1.0, Math.Max(l.PointSize, last.PointSize));
                    bool newLine = Math.Abs(l.StartBaseLine.Y - last.StartBaseLine.Y) > size * 0.5 ||
                                   l.StartBaseLine.X < last.StartBaseLine.X - size * 0.5;
                    bool gap = l.StartBaseLine.X - last.EndBaseLine.X > size * 0.25;
                    if (newLine)
                    {
                        list.Add(new TextRegionSymbol('\n', RectangleF.Empty, Color.Empty));
                    }
                    else if (gap)
                    {
                        list.Add(new TextRegionSymbol(' ', RectangleF.Empty, Color.Empty));
                    }
                }
                else if (last != null && list.Count > 0 && Math.Abs(l.StartBaseLine.Y - last.StartBaseLine.Y) > Math.Max(1.0, l.PointSize) * 0.5)
                {
                    list[list.Count - 1] = new TextRegionSymbol('\n', RectangleF.Empty, Color.Empty);
                }
                RectangleF bounds = Box(l);
                Color color = ToColor(l.RenderingMode == UglyToad.PdfPig.Core.TextRenderingMode.Stroke ? l.StrokeColor : l.FillColor);
                foreach (char c in l.Value)
                {
                    list.Add(new TextRegionSymbol(c, bounds, color));
                }
                last = l;
            }
            while (list.Count > 0 && char.IsWhiteSpace(list[list.Count - 1].TextSymbol.Symbol))
            {
                list.RemoveAt(list.Count - 1);
            }
            return new TextRegion(list);
        }

        // The glyph's box; a glyph without outline (or with a zero-size box) takes its advance
        // along the baseline and the font size.
        static RectangleF Box(Letter l)
        {
            PdfRectangle g = l.GlyphRectangle;
            if (g.Width > 0 && g.Height > 0)
            {
                return new RectangleF((float)g.Left, (float)g.Bottom, (float)g.Width, (float)g.Height);
            }
            double w = Math.Max(0.1, l.EndBaseLine.X - l.StartBaseLine.X);
            return new RectangleF((float)l.StartBaseLine.X, (float)l.StartBaseLine.Y, (float)w, (float)Math.Max(0.1, l.PointSize * 0.7));
        }

        static Color ToColor(UglyToad.PdfPig.Graphics.Colors.IColor c)
        {
            if (c == null)
            {
                return Color.Black;
            }
            var rgb = c.ToRGBValues();
            int r = (int)Math.Round(rgb.r * 255), g = (int)Math.Round(rgb.g * 255), b = (int)Math.Round(rgb.b * 255);
            // Pure white is the known colour, so that it compares equal to Color.White.
            if (r == 255 && g == 255 && b == 255)
            {
                return Color.White;
            }
            return Color.FromArgb(r, g, b);
        }
    }

    /// <summary>One character of a text region, with its box and colour.</summary>
    public class TextRegionSymbol
    {
        internal TextRegionSymbol(char symbol, RectangleF bounds, Color color)
        {
            TextSymbol = new TextSymbol(symbol);
            Region = new TextSymbolRegion(bounds);
            Color = color;
        }

        public Color Color { get; private set; }
        public TextSymbol TextSymbol { get; private set; }
        public TextSymbolRegion Region { get; private set; }
    }

    public class TextSymbol
    {
        internal TextSymbol(char symbol) { Symbol = symbol; }

        public char Symbol { get; private set; }
    }

    public class TextSymbolRegion
    {
        internal TextSymbolRegion(RectangleF bounds) { Bounds = bounds; }

        public RectangleF Bounds { get; private set; }
    }
}
