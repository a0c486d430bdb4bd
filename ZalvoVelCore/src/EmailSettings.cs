/*
 * Holds the options for one e-mail job, stores them either as a template file pair in the shared
 * base folder or as attributes and child elements on a caller's XML element, and sends a message
 * over SMTP. The savers and loaders work in pairs: SaveTemplate with LoadTemplate, and SaveXml
 * with LoadXml. Each pair agrees on attribute names and boolean words, so data written by one pair
 * loses most of its boolean options when read by the other. The HTML body is kept in a separate
 * .ebx file in templates, but inline as Base64 in the element format. LoadXml resets state through
 * Clear before reading, while LoadTemplate writes over whatever the instance already holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Net;
using System.Net.Mail;

namespace ZalvoVel
{
    /// <summary>
    /// Holds one named set of e-mail options and persists it in two formats: a standalone template
    /// file (.etx plus a separate .ebx for the HTML body) via SaveTemplate/LoadTemplate, and
    /// attributes on a caller-supplied element via SaveXml/LoadXml.
    /// </summary>
    public class EmailSettings
    {
        /// <summary>
        /// Used as the file name stem for the .etx and .ebx files with no escaping. SaveTemplate
        /// and LoadTemplate fall back to "error.erx" when it is empty, but the .ebx helpers and the
        /// path getters do not, so an empty name gives a file called ".ebx".
        /// </summary>
        private string name;
        private bool enableEmail;
        private bool embedAll;
        private bool customFrom;
        private string from = "";
        /// <summary>
        /// Null until assigned. LoadXml always replaces it with an array, and so does LoadTemplate
        /// for an "email-template" root; the array is empty when no addresses are stored. For null,
        /// the savers write the element with no children.
        /// </summary>
        private string[] to;
        private string[] cc;
        private string[] bcc;
        private string subject = "";
        private string htmlBody = "";
        private string textBody = "";
        /// <summary>
        /// Stored as path strings, each saved as one attachment element with a path attribute in
        /// both formats.
        /// </summary>
        private string[] attachments;
        /// <summary>
        /// Unlike the other booleans, this starts true, and Clear restores true. A loader sets it
        /// false only when the attribute is present and holds a word other than that format's word
        /// for true.
        /// </summary>
        private bool pageMode = true;
        private string field = "";
        private bool key = false;
        private string keyCol = "";
        private string emailCol = "";
        private string emailPath = "";
        private bool emailExtraction = false;
        /// <summary>
        /// Stored and reloaded as free text. Neither format checks its syntax.
        /// </summary>
        private string pagesList = "1-$";
        /// <summary>
        /// Every template and HTML body file is built from this folder plus name, so all instances
        /// share one directory under the common application data folder.
        /// </summary>
        private static string baseFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ZalvoVel";
        /// <summary>
        /// Null means there is no exclude list. Unlike the recipient arrays, neither loader creates
        /// an empty array when the element is absent.
        /// </summary>
        private string[] excludeList;
        /// <summary>
        /// Saved with ToString and restored with Int32.Parse, so an integer round-trips as its
        /// decimal text, for example 3 as "3".
        /// </summary>
        private int ocrSettings = 0;
        /// <summary>
        /// Both formats write this flag and negativeList as "yes"/"no", and both loaders compare
        /// against "yes".
        /// </summary>
        private bool replaceAddresses = false;
        private bool negativeList = false;
        /// <summary>
        /// Kept as a plain path string. This class never opens the file itself.
        /// </summary>
        private string replacementFile = "";
        private string negativeFile = "";

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Persisted only by SaveXml/LoadXml, as "send-email". The template format does not store
        /// it.
        /// </summary>
        public bool EnableEmail
        {
            get { return enableEmail; }
            set { enableEmail = value; }
        }
        /// <summary>
        /// Also stored only in the element format, as "embed-all". A template round-trip keeps the
        /// instance's current value.
        /// </summary>
        public bool EmbedAll
        {
            get { return embedAll; }
            set { embedAll = value; }
        }
        public bool CustomFrom
        {
            get { return customFrom; }
            set { customFrom = value; }
        }
        public string From
        {
            get { return from; }
            set { from = value; }
        }
        public string[] To
        {
            // Returns the stored array, not a copy, so changing its elements changes these
            // settings without going through the setter.
            get { return to; }
            set { to = value; }
        }
        public string[] Cc
        {
            get { return cc; }
            set { cc = value; }
        }
        public string[] Bcc
        {
            get { return bcc; }
            set { bcc = value; }
        }
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        public string HtmlBody
        {
            get { return htmlBody; }
            set { htmlBody = value; }
        }
        /// <summary>
        /// Saved only by the template format, as its "body" attribute. SaveXml does not store it,
        /// so an element round-trip brings it back empty.
        /// </summary>
        public string TextBody
        {
            get { return textBody; }
            set { textBody = value; }
        }
        /// <summary>
        /// Read-only: the folder is fixed when the type is initialized. Nothing in this class
        /// creates it, so saving throws if the directory does not exist.
        /// </summary>
        public static string BaseFolder
        {
            get { return baseFolder; }
        }
        public string[] Attachments
        {
            get { return attachments; }
            set { attachments = value; }
        }
        public bool PageMode
        {
            get { return pageMode; }
            set { pageMode = value; }
        }
        public string Field
        {
            get { return field; }
            set { field = value; }
        }
        public bool Key
        {
            get { return key; }
            set { key = value; }
        }
        public string KeyCol
        {
            get { return keyCol; }
            set { keyCol = value; }
        }
        public string EmailCol
        {
            get { return emailCol; }
            set { emailCol = value; }
        }
        public string EmailPath
        {
            get { return emailPath; }
            set { emailPath = value; }
        }
        public bool EmailExtraction
        {
            get { return emailExtraction; }
            set { emailExtraction = value; }
        }
        public string PagesList
        {
            get { return pagesList; }
            set { pagesList = value; }
        }
        public string[] ExcludeList
        {
            get { return excludeList; }
            set { excludeList = value; }
        }

        /// <summary>
        /// The value is not checked here; both savers write it as it is.
        /// </summary>
        public int OcrSettings
        {
            get { return ocrSettings; }
            set { ocrSettings = value; }
        }

        public bool ReplaceAddresses
        {
            get { return replaceAddresses; }
            set { replaceAddresses = value; }
        }

        public string ReplacementFile
        {
            get { return replacementFile; }
            set { replacementFile = value; }
        }

        public bool NegativeList
        {
            get { return negativeList; }
            set { negativeList = value; }
        }

        public string NegativeFile
        {
            get { return negativeFile; }
            set { negativeFile = value; }
        }

        /// <summary>
        /// Returns an empty string when the .ebx file is absent, so a template saved without HTML
        /// body loads with an empty htmlBody rather than failing.
        /// </summary>
        private string LoadHtmlBody()
        {
            string body = "";
            // Builds the same path as GetHtmlPath. The name is used without the error-file
            // fallback that the template file has.
            string bodyFile = BaseFolder + @"\" + name + ".ebx";

            if (File.Exists(bodyFile))
                body = File.ReadAllText(bodyFile);
            return body;
        }

        /// <summary>
        /// Resets every field to its declared default except name, so the same instance can be
        /// reloaded for the same template; LoadXml relies on this before reading.
        /// </summary>
        public void Clear()
        {
            enableEmail = false;
            embedAll = false;
            customFrom = false;
            from = "";
            // Arrays go back to null here, while the loaders leave empty arrays. Code reading
            // these fields must therefore handle both null and zero length.
            to = null;
            cc = null;
            bcc = null;
            subject = "";
            htmlBody = "";
            textBody = "";
            attachments = null;
            pageMode = true;
            field = "";
            key = false;
            keyCol = "";
            emailCol = "";
            emailPath = "";
            emailExtraction = false;
            // "1-$" is the same default as the field initializer; keep both in step.
            pagesList = "1-$";
            excludeList = null;
            ocrSettings = 0;
            replaceAddresses = false;
            negativeList = false;
            replacementFile = "";
            negativeFile = "";
        }

        /// <summary>
        /// Overwrites any existing .ebx file for this name with the current HTML body.
        /// File.WriteAllText writes it as UTF-8.
        /// </summary>
        private void SaveHtmlBody()
        {
            File.WriteAllText(BaseFolder + @"\" + name + ".ebx", htmlBody);
        }

        /// <summary>
        /// Writes the template in the "true"/"false" boolean format, except replace-addresses and
        /// negative-list which use "yes"/"no"; LoadTemplate reads each attribute with the matching
        /// word, so changing either side alone silently turns that option off.
        /// </summary>
        public void SaveTemplate()
        {

            // A fresh document is built on every call, so the saved file contains exactly the
            // current fields and nothing left from an earlier save.
            XmlDocument xd = new XmlDocument();
            // The root name must stay "email-template". LoadTemplate reads custom-from, from and
            // the recipient lists only under a root with this name.
            XmlElement xe = xd.CreateElement("email-template");
            XmlAttribute xattr;

            xattr = xd.CreateAttribute("custom-from");
            xattr.Value = customFrom ? "true" : "false";
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("from");
            xattr.Value = from;
            xe.Attributes.Append(xattr);

            // The to, cc and bcc elements are written even when empty, so LoadTemplate finds them
            // and restores an empty array. A null list and an empty list are saved the same way.
            XmlElement xTo = xd.CreateElement("to");
            if (to != null)
            {
                foreach (string s in to)
                {
                    XmlElement item = xd.CreateElement("to-address");
                    XmlAttribute xadd = xd.CreateAttribute("address");
                    xadd.Value = s;
                    item.Attributes.Append(xadd);
                    xTo.AppendChild(item);
                }
            }

            xe.AppendChild(xTo);

            XmlElement xCc = xd.CreateElement("cc");
            if (cc != null)
            {
                foreach (string s in cc)
                {
                    XmlElement item = xd.CreateElement("cc-address");
                    XmlAttribute xadd = xd.CreateAttribute("address");
                    xadd.Value = s;
                    item.Attributes.Append(xadd);
                    xCc.AppendChild(item);
                }
            }

            xe.AppendChild(xCc);

            XmlElement xBcc = xd.CreateElement("bcc");
            if (bcc != null)
            {
                foreach (string s in bcc)
                {
                    XmlElement item = xd.CreateElement("bcc-address");
                    XmlAttribute xadd = xd.CreateAttribute("address");
                    xadd.Value = s;
                    item.Attributes.Append(xadd);
                    xBcc.AppendChild(item);
                }
            }

            xe.AppendChild(xBcc);

            xattr = xd.CreateAttribute("subject");
            xattr.Value = subject;
            xe.Attributes.Append(xattr);

            // In the template file the "body" attribute carries the plain text body; the HTML body
            // goes to its own .ebx file instead.
            xattr = xd.CreateAttribute("body");
            xattr.Value = textBody;
            xe.Attributes.Append(xattr);

            XmlElement xAtt = xd.CreateElement("attachments");
            if (attachments != null)
            {
                foreach (string s in attachments)
                {
                    XmlElement item = xd.CreateElement("attachment");
                    
                    XmlAttribute xatt = xd.CreateAttribute("path");
                    xatt.Value = s;
                    item.Attributes.Append(xatt);
                    xAtt.AppendChild(item);
                }
            }

            xe.AppendChild(xAtt);

            // In this format, extract-addresses, page-mode and key use "true"/"false". SaveXml
            // writes the same attributes as "yes"/"no".
            xattr = xd.CreateAttribute("extract-addresses");
            xattr.Value = emailExtraction ? "true" : "false";
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("page-mode");
            xattr.Value = pageMode ? "true" : "false";
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("key");
            xattr.Value = key ? "true" : "false";
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("field");
            xattr.Value = field;
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("key-column");
            xattr.Value = keyCol;
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("email-column");
            xattr.Value = emailCol;
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("email-path");
            xattr.Value = emailPath;
            xe.Attributes.Append(xattr);

            // Written as decimal text and read back with Int32.Parse, which throws on anything
            // non-numeric.
            xattr = xd.CreateAttribute("ocr");
            xattr.Value = ocrSettings.ToString();
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("pages-list");
            xattr.Value = pagesList;
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("replace-addresses");
            xattr.Value = replaceAddresses ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("negative-list");
            xattr.Value = negativeList ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("replacement-file");
            xattr.Value = replacementFile;
            xe.Attributes.Append(xattr);

            xattr = xd.CreateAttribute("negative-file");
            xattr.Value = negativeFile;
            xe.Attributes.Append(xattr);

            // The exclude-list element is written only when the list is non-null, so a null list
            // and an empty list are both restored as null by the loaders.
            if (excludeList != null)
            {
                XmlElement xExclude = xd.CreateElement("exclude-list");
                foreach (string s in excludeList)
                {
                    XmlElement item = xd.CreateElement("exclude-element");
                    XmlAttribute xadd = xd.CreateAttribute("address");
                    xadd.Value = s;
                    item.Attributes.Append(xadd);
                    xExclude.AppendChild(item);
                }

                xe.AppendChild(xExclude);
            }

            xd.AppendChild(xe);

            string templateFile;
            // An empty name writes to "error.erx"; LoadTemplate falls back to the same name, so
            // the pair still round-trips.
            if (name.Length > 0)
                templateFile = name + ".etx";
            else
                templateFile = "error.erx";

            // XmlDocument.Save replaces an existing file of the same name. The folder must already
            // exist.
            xd.Save(baseFolder + @"\" + templateFile);

            // An empty HTML body leaves any earlier .ebx file in place, and LoadTemplate will read
            // that old body back.
            if (htmlBody.Length > 0)
                SaveHtmlBody();
        }

        /// <summary>
        /// Unlike SaveTemplate, this always uses name plus ".etx". With an empty name it points to
        /// ".etx", not to the "error.erx" file that is actually written.
        /// </summary>
        public string GetTemplatePath()
        {
            return BaseFolder + @"\" + name + ".etx";
        }

        /// <summary>
        /// The path of the HTML body file that SaveHtmlBody writes and LoadHtmlBody reads.
        /// </summary>
        public string GetHtmlPath()
        {
            return BaseFolder + @"\" + name + ".ebx";
        }

        public static string Base64Encode(string plainText)
        {
            // Encodes the UTF-8 bytes, so non-ASCII text survives. For example, "hi" (bytes 0x68
            // 0x69) becomes "aGk=".
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }
        /// <summary>
        /// Returns the input unchanged when it is not valid Base64, so bodies stored as plain text
        /// still load.
        /// </summary>
        public static string Base64Decode(string base64EncodedData)
        {
            // The input is the fallback result. A value such as "<p>Hi</p>" contains characters
            // outside the Base64 alphabet, so FromBase64String throws and the text comes back
            // unchanged.
            string res = base64EncodedData;
            try
            {
                // Plain text that happens to be valid Base64, such as "abcd", is decoded rather
                // than returned as it is.
                var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
                res = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
            }
            catch
            { }
            return res;
        }
        /// <summary>
        /// Appends settings to an element owned by the caller's document, using "yes"/"no" for
        /// every boolean; LoadXml compares against "yes", so this format and the template format
        /// are not interchangeable.
        /// </summary>
        public void SaveXml(XmlElement xe)
        {
            // Attributes replace any of the same name already on xe, but the child elements are
            // appended again on every call. LoadXml reads only the first "to", "cc", "bcc",
            // "attachments" and "exclude-list" child, so pass a fresh element.
            XmlAttribute xattr;

            // Every node is created through xe.OwnerDocument, because a node created by another
            // document cannot be appended to xe.
            xattr = xe.OwnerDocument.CreateAttribute("send-email");
            xattr.Value = enableEmail ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("embed-all");
            xattr.Value = embedAll ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("custom-from");
            xattr.Value = customFrom ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("from");
            xattr.Value = from;
            xe.Attributes.Append(xattr);

            // As in SaveTemplate, the recipient elements are always written, even when there are
            // no addresses.
            XmlElement xTo = xe.OwnerDocument.CreateElement("to");
            if (to != null)
            {
                foreach (string s in to)
                {
                    XmlElement item = xe.OwnerDocument.CreateElement("to-address");
                    XmlAttribute xadd = xe.OwnerDocument.CreateAttribute("address");
                    xadd.Value = s;
                    item.Attributes.Append(xadd);
                    xTo.AppendChild(item);
                }
            }

            xe.AppendChild(xTo);

            XmlElement xCc = xe.OwnerDocument.CreateElement("cc");
            if (cc != null)
            {
                foreach (string s in cc)
                {
                    XmlElement item = xe.OwnerDocument.CreateElement("cc-address");
                    XmlAttribute xadd = xe.OwnerDocument.CreateAttribute("address");
                    xadd.Value = s;
                    item.Attributes.Append(xadd);
                    xCc.AppendChild(item);
                }
            }

            xe.AppendChild(xCc);

            XmlElement xBcc = xe.OwnerDocument.CreateElement("bcc");
            if (bcc != null)
            {
                foreach (string s in bcc)
                {
                    XmlElement item = xe.OwnerDocument.CreateElement("bcc-address");
                    XmlAttribute xadd = xe.OwnerDocument.CreateAttribute("address");
                    xadd.Value = s;
                    item.Attributes.Append(xadd);
                    xBcc.AppendChild(item);
                }
            }

            xe.AppendChild(xBcc);

            xattr = xe.OwnerDocument.CreateAttribute("subject");
            xattr.Value = subject;
            xe.Attributes.Append(xattr);

            // Here "body" holds the HTML body, Base64-encoded from its UTF-8 bytes so markup and
            // line breaks survive as an attribute value; for example "<b>" becomes "PGI+".
            xattr = xe.OwnerDocument.CreateAttribute("body");
            xattr.Value = Base64Encode(htmlBody);
            xe.Attributes.Append(xattr);

            XmlElement xAtt = xe.OwnerDocument.CreateElement("attachments");
            if (attachments != null)
            {
                foreach (string s in attachments)
                {
                    XmlElement item = xe.OwnerDocument.CreateElement("attachment");
                    XmlAttribute xatt = xe.OwnerDocument.CreateAttribute("path");
                    xatt.Value = s;
                    item.Attributes.Append(xatt);
                    xAtt.AppendChild(item);
                }
            }

            xe.AppendChild(xAtt);

            // Same attribute name as in SaveTemplate, but written as "yes"/"no". LoadTemplate
            // compares it against "true", so it would read this as false.
            xattr = xe.OwnerDocument.CreateAttribute("extract-addresses");
            xattr.Value = emailExtraction ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("page-mode");
            xattr.Value = pageMode ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("key");
            xattr.Value = key ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("field");
            xattr.Value = field;
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("key-column");
            xattr.Value = keyCol;
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("email-column");
            xattr.Value = emailCol;
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("email-path");
            xattr.Value = emailPath;
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("ocr");
            xattr.Value = ocrSettings.ToString();
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("pages-list");
            xattr.Value = pagesList;
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("replace-addresses");
            xattr.Value = replaceAddresses ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("negative-list");
            xattr.Value = negativeList ? "yes" : "no";
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("replacement-file");
            xattr.Value = replacementFile;
            xe.Attributes.Append(xattr);

            xattr = xe.OwnerDocument.CreateAttribute("negative-file");
            xattr.Value = negativeFile;
            xe.Attributes.Append(xattr);

            // A null list writes no element, and LoadXml then keeps the null that Clear set.
            if (excludeList != null)
            {
                XmlElement xExclude = xe.OwnerDocument.CreateElement("exclude-list");
                foreach (string s in excludeList)
                {
                    XmlElement item = xe.OwnerDocument.CreateElement("exclude-element");
                    XmlAttribute xadd = xe.OwnerDocument.CreateAttribute("address");
                    xadd.Value = s;
                    item.Attributes.Append(xadd);
                    xExclude.AppendChild(item);
                }

                xe.AppendChild(xExclude);
            }
        }

        /// <summary>
        /// Starts from Clear(), so any attribute or element missing from the element keeps its
        /// default rather than the previous value.
        /// </summary>
        public void LoadXml(XmlElement xe)
        {
            XmlAttribute xattr;
            List<string> list;
            XmlElement xItems;

            Clear();

            // Only the exact, case-sensitive word "yes" gives true; "Yes", "true" or any other
            // value gives false. An absent attribute keeps the Clear default.
            xattr = xe.Attributes["send-email"];
            if (xattr != null)
                enableEmail = xattr.Value == "yes";

            xattr = xe.Attributes["embed-all"];
            if (xattr != null)
                embedAll = xattr.Value == "yes";

            xattr = xe.Attributes["custom-from"];
            if (xattr != null)
                customFrom = xattr.Value == "yes";

            xattr = xe.Attributes["from"];
            if (xattr != null)
                from = xattr.Value;

            // Recipient and attachment lists are always set to arrays after loading, empty when
            // the element is absent, unlike exclude-list which stays null.
            list = new List<string>();
            // xe["to"] returns the first child element with that name. The foreach casts each
            // child to XmlElement, so a comment or other non-element child under it throws
            // InvalidCastException.
            XmlElement xTo = xe["to"];
            if (xTo != null)
            {
                foreach (XmlElement item in xTo.ChildNodes)
                {
                    // Children without an address attribute are skipped here, unlike in the
                    // exclude-list loop.
                    xattr = item.Attributes["address"];
                    if (xattr != null)
                        list.Add(xattr.Value);
                }
            }

            to = list.ToArray();

            // Reusing the list is fine because the ToArray call above already copied its contents
            // into to.
            list.Clear();
            XmlElement xCc = xe["cc"];
            if (xCc != null)
            {
                foreach (XmlElement item in xCc.ChildNodes)
                {
                    xattr = item.Attributes["address"];
                    if (xattr != null)
                        list.Add(xattr.Value);
                }
            }

            cc = list.ToArray();

            list.Clear();
            XmlElement xBcc = xe["bcc"];
            if (xBcc != null)
            {
                foreach (XmlElement item in xBcc.ChildNodes)
                {
                    xattr = item.Attributes["address"];
                    if (xattr != null)
                        list.Add(xattr.Value);
                }
            }

            bcc = list.ToArray();

            xattr = xe.Attributes["subject"];
            if (xattr != null)
                subject = xattr.Value;

            // In the element format, "body" is the Base64 HTML body. LoadXml therefore fills
            // htmlBody and leaves textBody at the empty value from Clear.
            xattr = xe.Attributes["body"];
            if (xattr != null)
                htmlBody = Base64Decode(xattr.Value);

            list = new List<string>();
            xItems = xe["attachments"];
            if (xItems != null)
            {
                foreach (XmlElement item in xItems.ChildNodes)
                {
                    xattr = item.Attributes["path"];
                    if (xattr != null)
                        list.Add(xattr.Value);
                }
            }

            attachments = list.ToArray();

            // Int32.Parse throws on a non-numeric "ocr" value, aborting the load after the fields
            // already read.
            xattr = xe.Attributes["ocr"];
            if (xattr != null)
            {
                ocrSettings = Int32.Parse(xattr.Value);
            }

            xattr = xe.Attributes["extract-addresses"];
            if (xattr != null)
                emailExtraction = xattr.Value == "yes";

            // A missing page-mode attribute leaves the Clear default of true; "no" or any value
            // other than "yes" sets it false.
            xattr = xe.Attributes["page-mode"];
            if (xattr != null)
                pageMode = xattr.Value == "yes";

            xattr = xe.Attributes["key"];
            if (xattr != null)
                key = xattr.Value == "yes";

            xattr = xe.Attributes["field"];
            if (xattr != null)
                field = xattr.Value;

            xattr = xe.Attributes["key-column"];
            if (xattr != null)
                keyCol = xattr.Value;

            xattr = xe.Attributes["email-column"];
            if (xattr != null)
                emailCol = xattr.Value;

            xattr = xe.Attributes["email-path"];
            if (xattr != null)
                emailPath = xattr.Value;

            xattr = xe.Attributes["pages-list"];
            if (xattr != null)
                pagesList = xattr.Value;

            XmlElement xExclude = xe["exclude-list"];
            if (xExclude != null)
            {
                List<string> listExclude = new List<string>();
                // Every child of exclude-list must carry an "address" attribute; one without it
                // throws a NullReferenceException.
                foreach (XmlNode node in xExclude.ChildNodes)
                    listExclude.Add(node.Attributes["address"].Value);

                excludeList = listExclude.ToArray();
            }

            xattr = xe.Attributes["replace-addresses"];
            if (xattr != null)
                replaceAddresses = xattr.Value == "yes";

            xattr = xe.Attributes["negative-list"];
            if (xattr != null)
                negativeList = xattr.Value == "yes";

            
            // Text values are taken exactly as written, with no trimming and no check of the path.
            xattr = xe.Attributes["replacement-file"];
            if (xattr != null)
                replacementFile = xattr.Value;

            xattr = xe.Attributes["negative-file"];
            if (xattr != null)
                negativeFile = xattr.Value;
        }

        /// <summary>
        /// Does not call Clear(), so fields whose attributes are missing keep whatever value the
        /// instance already had.
        /// </summary>
        public void LoadTemplate()
        {
            string templateFile;
            if (name.Length > 0)
                templateFile = name + ".etx";
            else
                templateFile = "error.erx";

            string f = BaseFolder + @"\" + templateFile;
            // A missing template file leaves every field untouched and raises no error; the .ebx
            // file is then not read either.
            if (File.Exists(f))
            {
                XmlDocument xd = new XmlDocument();
                // With no resolver, Load does not fetch external resources such as a referenced
                // DTD or external entity.
                xd.XmlResolver = null;
                // A malformed file makes Load throw an XmlException before any field changes.
                xd.Load(f);

                XmlAttribute xattr;
                List<string> list;
                XmlElement xItems;

                // Only sender and recipients depend on the root element name; the remaining
                // attributes are read whatever the root is.
                if (xd.DocumentElement.Name == "email-template")
                {
                    // Template booleans compare against "true", so a value saved as "yes" by
                    // SaveXml reads as false.
                    xattr = xd.DocumentElement.Attributes["custom-from"];
                    if (xattr != null)
                        customFrom = xattr.Value == "true";

                    xattr = xd.DocumentElement.Attributes["from"];
                    if (xattr != null)
                        from = xattr.Value;

                    // Inside the email-template branch, the recipient arrays are replaced even
                    // when their elements are missing. Under any other root, they keep their
                    // previous values.
                    list = new List<string>();
                    XmlElement xTo = xd.DocumentElement["to"];
                    if (xTo != null)
                    {
                        foreach (XmlElement item in xTo.ChildNodes)
                        {
                            xattr = item.Attributes["address"];
                            if (xattr != null)
                                list.Add(xattr.Value);
                        }
                    }

                    to = list.ToArray();

                    list.Clear();
                    XmlElement xCc = xd.DocumentElement["cc"];
                    if (xCc != null)
                    {
                        foreach (XmlElement item in xCc.ChildNodes)
                        {
                            xattr = item.Attributes["address"];
                            if (xattr != null)
                                list.Add(xattr.Value);
                        }
                    }

                    cc = list.ToArray();

                    list.Clear();
                    XmlElement xBcc = xd.DocumentElement["bcc"];
                    if (xBcc != null)
                    {
                        foreach (XmlElement item in xBcc.ChildNodes)
                        {
                            xattr = item.Attributes["address"];
                            if (xattr != null)
                                list.Add(xattr.Value);
                        }
                    }

                    bcc = list.ToArray();
                }

                xattr = xd.DocumentElement.Attributes["subject"];
                if (xattr != null)
                    subject = xattr.Value;

                // The template's "body" attribute fills textBody as plain text, with no Base64
                // decoding.
                xattr = xd.DocumentElement.Attributes["body"];
                if (xattr != null)
                    textBody = xattr.Value;
                // The HTML body always comes from the .ebx file next to the template, replacing
                // any value set earlier.
                htmlBody = LoadHtmlBody();

                list = new List<string>();
                xItems = xd.DocumentElement["attachments"];
                if (xItems != null)
                {
                    foreach (XmlElement item in xItems.ChildNodes)
                    {
                        xattr = item.Attributes["path"];
                        if (xattr != null)
                            list.Add(xattr.Value);
                    }
                }

                attachments = list.ToArray();

                // A non-numeric ocr value throws FormatException after the subject, both bodies
                // and the attachments have already been replaced, leaving the instance partly
                // loaded.
                xattr = xd.DocumentElement.Attributes["ocr"];
                if (xattr != null)
                {
                    ocrSettings = Int32.Parse(xattr.Value);
                }

                xattr = xd.DocumentElement.Attributes["extract-addresses"];
                if (xattr != null)
                    emailExtraction = xattr.Value == "true";

                xattr = xd.DocumentElement.Attributes["page-mode"];
                if (xattr != null)
                    pageMode = xattr.Value == "true";

                xattr = xd.DocumentElement.Attributes["key"];
                if (xattr != null)
                    key = xattr.Value == "true";

                xattr = xd.DocumentElement.Attributes["field"];
                if (xattr != null)
                    field = xattr.Value;

                xattr = xd.DocumentElement.Attributes["key-column"];
                if (xattr != null)
                    keyCol = xattr.Value;

                xattr = xd.DocumentElement.Attributes["email-column"];
                if (xattr != null)
                    emailCol = xattr.Value;

                xattr = xd.DocumentElement.Attributes["email-path"];
                if (xattr != null)
                    emailPath = xattr.Value;

                xattr = xd.DocumentElement.Attributes["pages-list"];
                if (xattr != null)
                    pagesList = xattr.Value;

                // Unlike the other booleans in this format, these two compare against "yes", which
                // matches what SaveTemplate writes for them.
                xattr = xd.DocumentElement.Attributes["replace-addresses"];
                if (xattr != null)
                    replaceAddresses = xattr.Value == "yes";

                xattr = xd.DocumentElement.Attributes["negative-list"];
                if (xattr != null)
                    negativeList = xattr.Value == "yes";


                xattr = xd.DocumentElement.Attributes["replacement-file"];
                if (xattr != null)
                    replacementFile = xattr.Value;

                xattr = xd.DocumentElement.Attributes["negative-file"];
                if (xattr != null)
                    negativeFile = xattr.Value;

                // Without an exclude-list element, excludeList keeps whatever it held before,
                // including a list from an earlier template, because this method does not clear
                // it.
                XmlElement xExclude = xd.DocumentElement["exclude-list"];
                if (xExclude != null)
                {
                    List<string> listExclude = new List<string>();
                    // Each child's address attribute is read directly, as in LoadXml.
                    foreach (XmlNode node in xExclude.ChildNodes)
                        listExclude.Add(node.Attributes["address"].Value);

                    excludeList = listExclude.ToArray();
                }
            }
        }

        /// <summary>
        /// Returns true once the message is handed to the SMTP server; sending failures surface as
        /// exceptions from Send, not as false.
        /// </summary>
        public bool SendSMPTMessage(string smtpServer,
            string smtpAddress,
            string smtpUser,
            string smtpPassword,
            int smtpPort,
            bool ssl,
            string[] to,
            string[] cc,
            string[] bcc,
            string subject,
            string htmlBody,
            string textBody,
            string[] attachments,
            bool embedAll)
        {
            // The recipients, subject, bodies, attachments and embedAll used below are the
            // parameters, which hide the fields of the same names. The instance's own settings
            // take part only if the caller passes them in.
            bool res = false;

            SmtpClient smtp = new SmtpClient(smtpServer, smtpPort);
            smtp.EnableSsl = ssl;
            if (smtp != null)
            {
                // Credentials are set on every call from the given user and password, including
                // empty ones.
                smtp.Credentials = new NetworkCredential(smtpUser, smtpPassword);
                // The To recipients are joined into one comma-separated list, which MailMessage
                // parses; a null or empty to array leaves the message without a valid recipient.
                using (MailMessage message = new MailMessage(smtpAddress, String.Join(",", to)))
                {
                    // MailAddressCollection.Add parses each CC and BCC address, and a malformed or
                    // empty address throws before anything is sent.
                    if (cc != null)
                        foreach (string s in cc)
                            message.CC.Add(s);

                    if (bcc != null)
                        foreach (string s in bcc)
                            message.Bcc.Add(s);

                    message.Subject = subject;
                    // With an HTML body, textBody becomes its plain-text view in the image
                    // embedding step; without one, textBody is the body.
                    if (htmlBody.Length > 0)
                    {
                        // htmlBody must not be null, because its Length is read here and again
                        // before embedding; textBody may be null.
                        message.Body = htmlBody;
                        message.IsBodyHtml = true;
                    }
                    else if (textBody != null)
                        message.Body = textBody;

                    if (attachments != null)
                    {
                        foreach (string s in attachments)
                        {
                            // Attachment paths that do not exist are skipped silently rather than
                            // failing the send.
                            if (File.Exists(s))
                                message.Attachments.Add(new System.Net.Mail.Attachment(s));
                        }
                    }

                    // Image resources returned by EmbedImages must stay open until Send completes,
                    // so they are disposed only afterwards, each in its own try so one failure
                    // does not stop the rest.
                    if (htmlBody.Length > 0)
                    {
                        // Embedding runs only for HTML bodies and only after the attachments are
                        // added, so the message passed in already carries its subject, body and
                        // attachments.
                        List<IDisposable> listAllocatedResources = EmbeddedImages.EmbedImages(message, embedAll, textBody);

                        // If Send throws, the exception leaves the method and no result is
                        // returned.
                        smtp.Send(message);

                        foreach (IDisposable resource in listAllocatedResources)
                        {
                            try { resource.Dispose(); }
                            catch { }
                        }
                    }
                    else
                        smtp.Send(message);

                    message.Dispose();

                    res = true;
                }
            }
            return res;
        }
    }
}
