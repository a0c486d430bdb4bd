using System;
using System.Windows.Forms;

namespace MdxComponents
{
    /// <summary>
    /// Asks for a template name (new, rename, copy). OK stays disabled while the name is empty or
    /// already one of the given names (compared ignoring case, as file names are).
    /// </summary>
    public class Name : System.Windows.Forms.Form
    {
        private Label labelName;
        private TextBox textBoxName;
        private Button buttonOK;
        private Button buttonCancel;

        private System.ComponentModel.IContainer components = null;
        private readonly string[] names;

        public Name(string[] names, string current, string title)
        {
            InitializeComponent();
            this.names = names;
            Text = title;
            textBoxName.Text = current;
            UpdateOK();
        }

        public string NewName
        {
            get { return textBoxName.Text.Trim(); }
        }

        private void UpdateOK()
        {
            bool valid = NewName.Length > 0;
            foreach (string n in names)
                if (string.Equals(n, NewName, StringComparison.OrdinalIgnoreCase))
                    valid = false;
            buttonOK.Enabled = valid;
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            UpdateOK();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Name));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // Name
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Name";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
