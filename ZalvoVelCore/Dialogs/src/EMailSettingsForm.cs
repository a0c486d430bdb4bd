using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ZalvoVel.Properties;
using ZalvoVelCore;
using System.Security.Cryptography;

namespace ZalvoVel
{
    public partial class EMailSettingsForm : Form
    {
        public static string Crypt(string strText)
        {
            string strEncrKey = "KEY-PLACEHOLDER";
            byte[] IV = new byte[20];
            byte[] byKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            try
            {
                IV = System.Text.Encoding.UTF8.GetBytes(strEncrKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(strText);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(IV, byKey), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch { }
            return "";
        }

        public static string Decrypt(string strText)
        {
            string strEncrKey = "KEY-PLACEHOLDER";
            byte[] IV = new byte[20];
            byte[] byKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            try
            {
                IV = System.Text.Encoding.UTF8.GetBytes(strEncrKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = inputByteArray = Convert.FromBase64String(strText);
                if (inputByteArray.Length == 0) return "";
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(IV, byKey), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch { }
            return "";
        }

        public EMailSettingsForm()
        {
            InitializeComponent();
        }

        private void textBoxServer_TextChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;
        }

        private void textBoxPort_TextChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;
        }

        private void textBoxAddress_TextChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;
        }

        private void textBoxTest_TextChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            int port = 25;
            int.TryParse(this.textBoxPort.Text, out port);
            try
            {
                EmailSettings oEmail = new EmailSettings();
                if (!oEmail.SendSMPTMessage(this.textBoxServer.Text, this.textBoxAddress.Text, this.textBoxUser.Text, this.textBoxPassword.Text, port, this.checkBoxSsl.Checked, new string[] { this.textBoxTest.Text }, null, null, "ZalvoVel Test", "", "ZalvoVel e-mail settings test", null, false))
                    throw new Exception("");
                MessageBox.Show("Ok");
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resource.test + ": " + ex.Message);
            }

        }

        private void EMailSettings_Load(object sender, EventArgs e)
        {
            this.textBoxServer.Text = Settings.GetValue("smtp-server", "");
            this.textBoxPort.Text = Settings.GetValue("smtp-port", "25");
            this.textBoxUser.Text = Settings.GetValue("email-user", "");
            this.textBoxAddress.Text = Settings.GetValue("email-address", "");
            this.textBoxPassword.Text = ZalvoVelHelper.Decrypt(Settings.GetValue("email-password", ""));
            this.textBoxTest.Text = Settings.GetValue("email-test", "");
            this.checkBoxSsl.Checked = Settings.GetValue("ssl-encryption", "false") == "true";
            this.checkBoxErrors.Checked = Settings.GetValue("send-error-emails", "false") == "true";
            this.checkBoxReplacement.Checked = Settings.GetValue("replace-addresses", "false") == "true";
            this.textBoxReplacement.Text = Settings.GetValue("replacement-file", "");
            this.checkBoxNegative.Checked = Settings.GetValue("negative-list", "false") == "true";
            this.textBoxNegative.Text = Settings.GetValue("negative-file", "");
            this.buttonSave.Enabled = false;
            this.checkBoxErrors.Enabled = System.IO.File.Exists(EmailSettings.BaseFolder + "\\error.erx");
        }

        private void Save()
        {
            Settings.SetValue("smtp-server", this.textBoxServer.Text);
            Settings.SetValue("smtp-port", this.textBoxPort.Text);
            Settings.SetValue("email-address", this.textBoxAddress.Text);
            Settings.SetValue("email-user", this.textBoxUser.Text);
            Settings.SetValue("email-password", ZalvoVelHelper.Crypt(this.textBoxPassword.Text));
            Settings.SetValue("email-test", this.textBoxTest.Text);
            Settings.SetValue("ssl-encryption", this.checkBoxSsl.Checked ? "true" : "false");
            Settings.SetValue("send-error-emails", this.checkBoxErrors.Checked ? "true" : "false");
            Settings.SetValue("replace-addresses", this.checkBoxReplacement.Checked ? "true" : "false");
            Settings.SetValue("replacement-file", this.textBoxReplacement.Text);
            Settings.SetValue("negative-list", this.checkBoxNegative.Checked ? "true" : "false");
            Settings.SetValue("negative-file", this.textBoxNegative.Text);
            this.buttonSave.Enabled = false;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.Save();
            this.DialogResult = DialogResult.OK;
        }

        private void textBoxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar < 32)
                return;
            if (e.KeyChar < '0' || e.KeyChar > '9')
                e.Handled = true;
        }

        private void buttonError_Click(object sender, EventArgs e)
        {
            using (EMailForm eMailForm = new EMailForm("", null))
            {
                if (eMailForm.ShowDialog() == DialogResult.OK)
                {
                    this.checkBoxErrors.Enabled = System.IO.File.Exists(EmailSettings.BaseFolder + "\\error.erx");
                    this.buttonSave.Enabled = true;
                }
            }
        }

        private void checkBoxSsl_CheckedChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;
        }

        private void checkBoxErrors_CheckedChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;

        }

        private void textBoxUser_TextChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;
        }

        private void checkBoxReplacement_CheckedChanged(object sender, EventArgs e)
        {
            this.labelReplacement.Enabled = this.textBoxReplacement.Enabled = this.buttonReplacement.Enabled = this.checkBoxReplacement.Checked;
            this.buttonSave.Enabled = true;

        }

        private void buttonReplacement_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "*.txt|*txt|*.*|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxReplacement.Text = dlg.FileName;
                }
            }
        }

        private void checkBoxNegative_CheckedChanged(object sender, EventArgs e)
        {
            this.labelNegative.Enabled = this.textBoxNegative.Enabled = this.buttonNegative.Enabled = this.checkBoxNegative.Checked;
            this.buttonSave.Enabled = true;
        }

        private void buttonNegative_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "*.txt|*txt|*.*|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxNegative.Text = dlg.FileName;
                }
            }
        }

        private void textBoxReplacement_TextChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;
        }

        private void textBoxNegative_TextChanged(object sender, EventArgs e)
        {
            this.buttonSave.Enabled = true;
        }
    }
}
