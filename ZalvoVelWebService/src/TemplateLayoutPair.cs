using System;

namespace ZalvoVelWebService
{
    /// <summary> Template and Layout pair class </summary>
    public class TemplateLayoutPair
    {
        /// <summary> Template name. Default is empty string </summary>
        public String TemplateName { get; set; }
        /// <summary> Layout name. Empty string means no layout is used </summary>
        public String LayoutName { get; set; }

        /// <summary>
        /// Used when building a job's pairs. An empty layoutName means no layout.
        /// </summary>
        internal TemplateLayoutPair(string templateName, string layoutName)
        {
            TemplateName = templateName;
            LayoutName = layoutName;
        }

        /// <summary> Constructor </summary>
        public TemplateLayoutPair()
        {
        }

    }
}
