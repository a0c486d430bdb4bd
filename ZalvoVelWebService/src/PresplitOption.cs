using System;

namespace ZalvoVelWebService
{
    /// <summary> Presplit options for splitting presplit PDF</summary>
    public class PresplitOption
    {
        /// <summary> Select presplit mode </summary>
        public splitMode SplitMode { get; set; }
        /// <summary> Template name </summary>
        public String TemplateName { get; set; }
        /// <summary> Layout name </summary>
        public String LayoutName { get; set; }
        /// <summary> Select active presplit mode </summary>
        public activeSplitMode ActiveMode { get; set; }
        /// <summary> Select presplit area </summary>
        public String Area { get; set; }
        /// <summary> Number of pages to split after</summary>
        public Int32 Pages { get; set; }
        /// <summary> Skip presplit conditions </summary>
        public Boolean SkipConditions { get; set; }

        /// <summary>
        /// Defaults: no split, condition mode, empty names and area, zero pages, conditions not
        /// skipped.
        /// </summary>
        private void Init()
        {
            SplitMode = splitMode.none;
            ActiveMode = activeSplitMode.conditions;
            TemplateName = "";
            LayoutName = "";
            Area = "";
            Pages = 0;
            SkipConditions = false;
        }

        /// <summary> Constructor </summary>
        public PresplitOption()
        {
            Init();
        }

        /// <summary>
        /// Parses the ';'-separated text form. Text that matches no mode keeps the defaults. Any
        /// text whose last part is "Skip" sets SkipConditions.
        /// </summary>
        internal PresplitOption(string text)
        {
            Init();
            // ToString ends every part with ';'.
            String[] s = text.TrimEnd(';').Split(';');

            if (s.Length == 0)
                return;

            // Only the Active form checks the length of each part before reading it.
            if (s[0] == "Active" && s.Length > 3)
            {
                TemplateName = s[1];
                LayoutName = s[2];
                if (s[3] == "Area" && s.Length > 4)
                {
                    SplitMode = splitMode.active;
                    ActiveMode = activeSplitMode.area;
                    Area = s[4];
                }
                if (s[3] == "Conditions")
                {
                    SplitMode = splitMode.active;
                    ActiveMode = activeSplitMode.conditions;
                }
            }

            if (s[0] == "Pages" && s.Length > 1)
            {
                SplitMode = splitMode.pages;
                Pages = Int32.Parse(s[1]);
            }
            if (s[0] == "Change")
            {
                SplitMode = splitMode.changed;
            }

            if(s[s.Length - 1] == "Skip")
                SkipConditions = true;
        }

        /// <summary> Text representation for setting presplit options string</summary>
        public override string ToString()
        {
            String pso = "";

            if (SplitMode == splitMode.active)
            {
                // Active writes the template and layout names before the mode. The order must be
                // kept if this is parsed back.
                pso = "Active;" + TemplateName + ";" + LayoutName + ";";
                if (ActiveMode == activeSplitMode.area)
                    pso += "Area;" + Area + ";";
                else
                    pso += "Conditions;";
            }

            if (SplitMode == splitMode.pages)
                pso = "Pages;" + Pages.ToString() + ";";

            if (SplitMode == splitMode.changed)
                pso = "Change;";

            if (SkipConditions)
                pso += "Skip;";

            return pso;
        }
    }
}
