using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ZalvoVelWebService
{
    /// <summary> Class to describe a field result </summary>
    public class JobResultField
    {
        /// <summary> Name of the field </summary>
        public String Name { get; set; }
        /// <summary> Value of the field </summary>
        public String Value { get; set; }

        /// <summary>
        /// The name and value are taken directly from the result XML attributes.
        /// </summary>
        internal JobResultField(String name, String value)
        {
            Name = name;
            Value = value;
        }

        /// <summary> Constructor </summary>
        public JobResultField()
        {
        }

    }

    /// <summary> Class to describe result of the ZalvoVel process </summary>
    public class JobResult
    {
        /// <summary> Set if job was processed with skipMetadata option </summary>
        public Boolean SkipMetadata { get; set; }
        /// <summary> ResultID of this particular job </summary>
        public String ResultID { get; set; }
        /// <summary> Fields which had a match in the processing </summary>
        public JobResultField[] Fields { get; set; }
        /// <summary> Records which had a match in the processing
        /// <para>Top level is records, where records are in order of record definition in the template/layout </para>
        /// <para>The second level is the list of fields for the given record</para>
        /// </summary>
        public JobResultField[][] Records { get; set; }
        /// <summary> Input Path of the document if it came through Mail client
        /// <para>Empty string, if file didn't come through Mail client</para>
        /// </summary>
        public String InputPath { get; set; }
        /// <summary>
        /// Template name
        /// </summary>
        public String TemplateName { get; set; }
        /// <summary>
        /// Layout name
        /// </summary>
        public String LayoutName { get; set; }

        /// <summary> Pathname of the result XML
        /// <para>Value set only if GetResultXMLPath method is called.</para>
        /// </summary>
        public String OutputPath = "";

        /// <summary>
        /// Loads the result XML from xmlPath. Any failure, such as a missing file or bad XML, is
        /// swallowed. What was read before the failure is kept, and Fields is always set.
        /// </summary>
        internal JobResult(string id, string xmlPath, bool skipMetadata)
        {
            ResultID = id;
            InputPath = "";
            TemplateName = "";
            LayoutName = "";
            SkipMetadata = skipMetadata;
            List<JobResultField> fields = new List<JobResultField>();
            List<JobResultField[]> records = new List<JobResultField[]>();

            try
            {
                XmlDocument q = new XmlDocument();
                // A null resolver stops external DTDs and entities from being fetched while
                // loading.
                q.XmlResolver = null;
                q.Load(xmlPath);
                XmlElement root = q.DocumentElement;

                if (root.HasAttribute("output-path"))
                {
                    OutputPath = root.Attributes["output-path"].Value;
                }

                // Only the first child named "document" is read.
                XmlElement doc = root["document"];
                if (doc != null)
                {
                    if (doc.HasAttribute("outpath"))
                    {
                        InputPath = doc.Attributes["outpath"].Value;
                    }

                    if (doc.HasAttribute("template"))
                    {
                        TemplateName = doc.Attributes["template"].Value;
                    }
                    if (doc.HasAttribute("layout"))
                    {
                        LayoutName = doc.Attributes["layout"].Value;
                    }
                }

                // With skipMetadata, Records stays null rather than an empty array, and Fields is
                // empty.
                if (!SkipMetadata)
                {
                    XmlElement df = root["document-fields"];
                    if (df != null)
                    {
                        foreach (XmlNode n in df.ChildNodes)
                        {
                            // Only "area" elements that have both name and value become fields.
                            // Other nodes are skipped.
                            if (n.Name == "area")
                            {
                                XmlElement ar = (XmlElement)n;
                                if (ar.HasAttribute("name") && ar.HasAttribute("value"))
                                {
                                    fields.Add(new JobResultField(ar.Attributes["name"].Value, ar.Attributes["value"].Value));
                                }
                            }
                        }
                    }

                    XmlElement gf = root["group-fields"];
                    if (gf != null)
                    {
                        // Records are collected in index order from 1 up to the child count. For
                        // example, three children with indexes 2, 1 and 3 become records 1, 2, 3.
                        // A missing index number is skipped without a gap.
                        for (int i = 1; i <= gf.ChildNodes.Count; i++)
                        {
                            // Enumerating the element yields every child node. A non-element
                            // child, such as a comment, would make this cast throw and end the
                            // parse.
                            foreach (XmlElement e in gf)
                            {
                                if (e.Name == "record")
                                {
                                    if (e.HasAttribute("index"))
                                    {
                                        if (e.Attributes["index"].Value == i.ToString())
                                        {
                                            List<JobResultField> r = new List<JobResultField>();

                                            foreach (XmlNode n in e.ChildNodes)
                                            {
                                                if (n.Name == "area")
                                                {
                                                    XmlElement ar = (XmlElement)n;
                                                    if (ar.HasAttribute("name") && ar.HasAttribute("value"))
                                                    {
                                                        r.Add(new JobResultField(ar.Attributes["name"].Value, ar.Attributes["value"].Value));
                                                    }
                                                }
                                            }
                                            records.Add(r.ToArray());
                                            // Only the first record with a given index is taken.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Set only when metadata is read. An exception before this line leaves Records
                    // null.
                    Records = records.ToArray();
                }
            }
            catch
            {
            }
            Fields = fields.ToArray();
        }

        /// <summary> Constructor </summary>
        public JobResult()
        {
        }
    }
}
