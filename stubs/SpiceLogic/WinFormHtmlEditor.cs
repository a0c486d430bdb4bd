// Stand-in for the SpiceLogic WinForms HTML editor control (WinFormHtmlEditor, a browser-engine editor that can't be had
// and has no engine under Mono) that 002's TemplateControl hosts for the e-mail body: a plain control whose
// text box holds the HTML it is given, with a footer tool strip. The designer's settings are kept as values;
// Unlock is the vendor's licence call and does nothing.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SpiceLogic.HtmlEditorControl.Domain.BOs.UserOptions;
using SpiceLogic.HtmlEditorControl.Domain.DesignTime;

namespace SpiceLogic.WinHTMLEditor.WinForm
{
    public class WinFormHtmlEditor : UserControl
    {
        readonly TextBox source = new TextBox();

        public WinFormHtmlEditor()
        {
            source.Multiline = true;
            source.ScrollBars = ScrollBars.Both;
            source.WordWrap = false;
            source.Dock = DockStyle.Fill;
            ToolbarFooter = new ToolStrip();
            ToolbarFooter.Dock = DockStyle.Bottom;
            Controls.Add(source);
            Controls.Add(ToolbarFooter);
            Options = new EditorOptions();
            SpellCheckOptions = new SpellCheckOptions();
            Content = new EditorContent(source);
        }

        /// <summary>The licence call of the vendor's control: nothing is granted, recorded or checked.</summary>
        public void Unlock(bool unlock, string key)
        {
        }

        /// <summary>The whole HTML document.</summary>
        public string DocumentHtml
        {
            get { return source.Text; }
            set { source.Text = value ?? ""; }
        }

        public EditorContent Content { get; private set; }

        public string BodyStyle { get; set; }
        public string HeaderStyleContentElementID { get; set; }
        public ContextMenuStrip EditorContextMenuStrip { get; set; }
        public ContextMenuStrip ToolbarContextMenuStrip { get; set; }
        public ToolStrip ToolbarFooter { get; private set; }
        public EditorOptions Options { get; private set; }
        public SpellCheckOptions SpellCheckOptions { get; private set; }
        public bool z__ignore { get; set; }

        // The designer sets these to null; the text box scrolls by itself.
        public new HScrollProperties HorizontalScroll { get; set; }
        public new VScrollProperties VerticalScroll { get; set; }
    }

    /// <summary>The document's content: the body's plain text and insertion at the caret.</summary>
    public class EditorContent
    {
        readonly TextBox source;

        internal EditorContent(TextBox source)
        {
            this.source = source;
        }

        /// <summary>The text of the body (of the whole document when it has no body), without tags; paragraphs and breaks become new lines.</summary>
        public string GetBodyText()
        {
            string html = source.Text;
            Match body = Regex.Match(html, @"<body[^>]*>(.*?)(</body>|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (body.Success)
            {
                html = body.Groups[1].Value;
            }
            html = Regex.Replace(html, @"\s+", " ");
            html = Regex.Replace(html, @"<br\s*/?>|</p>|</div>|</tr>|</li>", "\r\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<[^>]*>", "");
            return WebUtility.HtmlDecode(html).Trim();
        }

        /// <summary>Inserts text, HTML-encoded, at the caret in place of the selection.</summary>
        public void InsertText(string text)
        {
            source.SelectedText = WebUtility.HtmlEncode(text);
        }
    }

    public class EditorOptions
    {
        public EditorOptions()
        {
            FTPSettingsForRemoteResources = new FTPSettings();
        }

        public bool ContinueSameStyleAfterEnterKey { get; set; }
        public bool ConvertFileUrlsToLocalPaths { get; set; }
        public string CustomDOCTYPE { get; set; }
        public Font FooterTagNavigatorFont { get; set; }
        public Color FooterTagNavigatorTextColor { get; set; }
        public FTPSettings FTPSettingsForRemoteResources { get; private set; }
    }

    public class SpellCheckOptions
    {
        public string CurlyUnderlineImageFilePath { get; set; }
        public DictionaryFileInfo DictionaryFile { get; set; }
    }
}

namespace SpiceLogic.HtmlEditorControl.Domain.DesignTime
{
    /// <summary>Where the spell checker's dictionaries lie (kept as set; the stand-in does not check spelling).</summary>
    public class DictionaryFileInfo
    {
        public string AffixFilePath { get; set; }
        public string DictionaryFilePath { get; set; }
        public bool EnableUserDictionary { get; set; }
        public string UserDictionaryFilePath { get; set; }
    }
}

namespace SpiceLogic.HtmlEditorControl.Domain.BOs.UserOptions
{
    /// <summary>FTP upload settings for the document's resources (kept as set; the stand-in uploads nothing).</summary>
    public class FTPSettings
    {
        public enum ConnectionModes
        {
            Active
        }

        public ConnectionModes ConnectionMode { get; set; }
        public string Host { get; set; }
        public string Password { get; set; }
        public string Port { get; set; }
        public string RemoteFolderPath { get; set; }
        public int Timeout { get; set; }
        public string UrlOfTheRemoteFolderPath { get; set; }
        public string UserName { get; set; }
    }
}

namespace SpiceLogic.WinHTMLEditor
{
    /// <summary>Arguments of a change of the editor's HTML.</summary>
    public class HtmlChangedEventArgs : EventArgs
    {
    }
}
