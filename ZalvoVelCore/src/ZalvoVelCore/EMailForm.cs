using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ZalvoVel;

namespace ZalvoVelCore
{
    /// <summary>
    /// Edits a stand-alone e-mail template (.etx with its HTML body in .ebx) through EmailSettings. An empty
    /// template name edits the error mail template (error.erx) that the runner sends when a file fails.
    /// </summary>
    public partial class EMailForm : Form
    {
        private EmailSettings settings;

        /// <summary>
        /// With no settings object, the template of that name is loaded from EmailSettings.BaseFolder (if it
        /// exists) and saved there on OK.
        /// </summary>
        public EMailForm(string templateName, EmailSettings settings)
        {
            InitializeComponent();
            if (settings == null)
            {
                settings = new EmailSettings();
                settings.Name = templateName;
                settings.LoadTemplate();
            }
            this.settings = settings;
            SetValues();
        }

        public EmailSettings Settings
        {
            get { return settings; }
        }

        private static string Join(string[] list)
        {
            return list == null ? "" : string.Join("; ", list);
        }

        private static string[] Split(string text)
        {
            List<string> list = new List<string>();
            foreach (string s in text.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (s.Trim().Length > 0)
                    list.Add(s.Trim());
            }
            return list.ToArray();
        }

        private void SetValues()
        {
            checkBoxFrom.Checked = settings.CustomFrom;
            textBoxFrom.Text = settings.From;
            textBoxFrom.Enabled = settings.CustomFrom;
            textBoxTo.Text = Join(settings.To);
            textBoxCc.Text = Join(settings.Cc);
            textBoxBcc.Text = Join(settings.Bcc);
            textBoxSubject.Text = settings.Subject;
            textBoxText.Text = settings.TextBody;
            textBoxHtml.Text = settings.HtmlBody;
            textBoxAttachments.Text = Join(settings.Attachments);
        }

        private void checkBoxFrom_CheckedChanged(object sender, EventArgs e)
        {
            textBoxFrom.Enabled = checkBoxFrom.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            settings.CustomFrom = checkBoxFrom.Checked;
            settings.From = textBoxFrom.Text.Trim();
            settings.To = Split(textBoxTo.Text);
            settings.Cc = Split(textBoxCc.Text);
            settings.Bcc = Split(textBoxBcc.Text);
            settings.Subject = textBoxSubject.Text;
            settings.TextBody = textBoxText.Text;
            settings.HtmlBody = textBoxHtml.Text;
            settings.Attachments = Split(textBoxAttachments.Text);
            try
            {
                Directory.CreateDirectory(EmailSettings.BaseFolder);
                settings.SaveTemplate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
