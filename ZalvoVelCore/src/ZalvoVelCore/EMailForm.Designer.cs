namespace ZalvoVelCore
{
    partial class EMailForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label AddLabel(string text, int y)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, y + 3);
            label.Text = text;
            this.Controls.Add(label);
            return label;
        }

        private System.Windows.Forms.TextBox AddTextBox(int y, int height)
        {
            System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
            box.Location = new System.Drawing.Point(100, y);
            box.Size = new System.Drawing.Size(420, height);
            box.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            if (height > 24)
            {
                box.Multiline = true;
                box.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                box.AcceptsReturn = true;
            }
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.checkBoxFrom = new System.Windows.Forms.CheckBox();
            this.checkBoxFrom.AutoSize = true;
            this.checkBoxFrom.Location = new System.Drawing.Point(12, 14);
            this.checkBoxFrom.Text = "From:";
            this.checkBoxFrom.CheckedChanged += new System.EventHandler(this.checkBoxFrom_CheckedChanged);
            this.Controls.Add(this.checkBoxFrom);
            this.textBoxFrom = AddTextBox(12, 20);
            this.labelTo = AddLabel("To:", 40);
            this.textBoxTo = AddTextBox(40, 20);
            this.labelCc = AddLabel("Cc:", 68);
            this.textBoxCc = AddTextBox(68, 20);
            this.labelBcc = AddLabel("Bcc:", 96);
            this.textBoxBcc = AddTextBox(96, 20);
            this.labelSubject = AddLabel("Subject:", 124);
            this.textBoxSubject = AddTextBox(124, 20);
            this.labelText = AddLabel("Text body:", 152);
            this.textBoxText = AddTextBox(152, 90);
            this.labelHtml = AddLabel("HTML body:", 250);
            this.textBoxHtml = AddTextBox(250, 90);
            this.labelAttachments = AddLabel("Attachments:", 348);
            this.textBoxAttachments = AddTextBox(348, 20);

            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonOK.Location = new System.Drawing.Point(364, 384);
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.Text = "OK";
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.Controls.Add(this.buttonOK);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonCancel.Location = new System.Drawing.Point(445, 384);
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.buttonCancel);

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(532, 421);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-mail template";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBoxFrom;
        private System.Windows.Forms.TextBox textBoxFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.TextBox textBoxTo;
        private System.Windows.Forms.Label labelCc;
        private System.Windows.Forms.TextBox textBoxCc;
        private System.Windows.Forms.Label labelBcc;
        private System.Windows.Forms.TextBox textBoxBcc;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.TextBox textBoxText;
        private System.Windows.Forms.Label labelHtml;
        private System.Windows.Forms.TextBox textBoxHtml;
        private System.Windows.Forms.Label labelAttachments;
        private System.Windows.Forms.TextBox textBoxAttachments;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
