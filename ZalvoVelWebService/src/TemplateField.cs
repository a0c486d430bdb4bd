using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalvoVelWebService
{
    /// <summary> Class to describe a ZalvoVel Template field </summary>
    public class TemplateField
    {
        /// <summary> Name of the field. When set to productivityschema: Custom, Zone, Remaining, Word, WordRange, First, Last, NumStrings, Barcode, Barcode1D, Barcode2D </summary>
        public String Name { get; set; }
        /// <summary> Find string if name is Custom, Zone, First, Last, NumStrings, Barcode1D, Barcode2D </summary>
        public String Type { get; set; }        
        /// <summary> Default value </summary>
        public String DefaultValue { get; set; }
        /// <summary> Sliding group - if true">, group on subsequent lines moved up by height of first group </summary>
        public Boolean SlidingGroup { get; set; }     
        /// <summary> Regular expression. </summary>  
        public String RegularExpression { get; set; }
        /// <summary> Additional characters to use with keywordGroup</summary>
        public String AdditionalCharacters { get; set; }     
        /// <summary> Trim start - number of characters to remove from beginning</summary>
        public String TrimStart { get; set; }
        /// <summary> Trim end - number of characters to remove from end</summary>
        public String TrimEnd { get; set; }
        /// <summary> Block start, use text length to trim text</summary>
        public Boolean TrimStartAsText { get; set; }
        /// <summary> Block end, use text length to trim text</summary>
        public Boolean TrimEndAsText { get; set; }
        /// <summary> Ignore case</summary>
        public Boolean IgnoreCase { get; set; }
        /// <summary> Remove zeros</summary>
        public Boolean RemoveZero { get; set; }
        /// <summary> Remove spaces</summary>
        public Boolean RemoveSpaces { get; set; }
        /// <summary> Extract substring</summary>
        public Boolean ExtractSubstring { get; set; }
        /// <summary> Extract substring from</summary>
        public Int32 SubstringFrom { get; set; }
        /// <summary> Extract substring to</summary>
        public Int32 SubstringTo { get; set; }
        /// <summary> Input date format</summary>
        public String InputDateFormat { get; set; }
        /// <summary> Output date format</summary>
        public String OutputDateFormat { get; set; }
        /// <summary> Replace strings - array of source strings</summary>
        public String[] ReplaceSourceStrings { get; set; }
        /// <summary> Replace strings - array of destination strings</summary>
        public String[] ReplaceDestinationStrings { get; set; }
        /// <summary> Stamp value after it's found</summary>
        public Boolean Stamp { get; set; }
        /// <summary> Text to be stamped</summary>
        public String StampText { get; set; }
        /// <summary> Pages on which stamp should be applied</summary>
        public String StampPages { get; set; }

        /// <summary> Constructor </summary>
        public TemplateField()
        {
        }

        /// <summary>
        /// Copies the library field into a serialisable form. Type becomes the enum name as text.
        /// </summary>
        internal TemplateField(ZalvoVel.MdxField f)
        {
            Name = f.Name;
            Type = f.Type.ToString();
            DefaultValue = f.DefValue;
            SlidingGroup = f.Sliding;
            RegularExpression = f.Regex;
            AdditionalCharacters = f.Additional;
            TrimStart = f.TrimStart;
            TrimEnd = f.TrimEnd;
            // BlockStart and BlockEnd map to the ...AsText flags.
            TrimStartAsText = f.BlockStart;
            TrimEndAsText = f.BlockEnd;
            IgnoreCase = f.IgnoreCase;
            RemoveZero = f.RemoveZero;
            RemoveSpaces = f.RemoveSpaces;
            ExtractSubstring = f.Substring;
            SubstringFrom = f.SubstringFrom;
            SubstringTo = f.SubstringTo;
            InputDateFormat = f.DateIn;
            OutputDateFormat = f.DateOut;

            // The replace dictionary is split into two parallel arrays. Source i pairs with
            // destination i, so both always have the same length.
            List<String> s = new List<string>();
            List<String> d = new List<string>();

            foreach (String sOld in f.Replace.Keys)
            {
                s.Add(sOld);
                d.Add(f.Replace[sOld]);
            }

            ReplaceSourceStrings = s.ToArray();
            ReplaceDestinationStrings = d.ToArray();

            // StampType is copied into the Boolean Stamp.
            Stamp = f.StampType;
            StampText = f.StampText;
            StampPages = f.StampPages;

        }


    }
}
