using System;
using System.Windows.Forms;

namespace ZalvoVel
{
    /// <summary>
    /// Shows a field's zone on the layout (page, rectangle in mm, the text extracted there, the
    /// template and its output folder) and lets the field's default value be edited. The caller
    /// reads DefaultText back on OK.
    /// </summary>
    public class AreaSettings : System.Windows.Forms.Form
    {
        private Label labelDefault;
        private TextBox textBoxDefault;
        private Label labelPage;
        private TextBox textBoxPage;
        private Label labelRect;
        private TextBox textBoxRect;
        private Label labelCat;
        private TextBox textBoxCat;
        private Label labelFolder;
        private TextBox textBoxFolder;
        private Label labelExtracted;
        private TextBox textBoxExtracted;
        private Button buttonOK;
        private Button buttonCancel;

        private System.ComponentModel.IContainer components = null;

        public AreaSettings()
        {
            InitializeComponent();
        }

        public string DefaultText
        {
            get { return textBoxDefault.Text; }
            set { textBoxDefault.Text = value; }
        }

        public string Page
        {
            get { return textBoxPage.Text; }
            set { textBoxPage.Text = value; }
        }

        public string Rect
        {
            get { return textBoxRect.Text; }
            set { textBoxRect.Text = value; }
        }

        public string Extracted
        {
            get { return textBoxExtracted.Text; }
            set { textBoxExtracted.Text = value; }
        }

        public string Cat
        {
            get { return textBoxCat.Text; }
            set { textBoxCat.Text = value; }
        }

        public string Folder
        {
            get { return textBoxFolder.Text; }
            set { textBoxFolder.Text = value; }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaSettings));
            this.labelDefault = new System.Windows.Forms.Label();
            this.textBoxDefault = new System.Windows.Forms.TextBox();
            this.labelPage = new System.Windows.Forms.Label();
            this.textBoxPage = new System.Windows.Forms.TextBox();
            this.labelRect = new System.Windows.Forms.Label();
            this.textBoxRect = new System.Windows.Forms.TextBox();
            this.labelCat = new System.Windows.Forms.Label();
            this.textBoxCat = new System.Windows.Forms.TextBox();
            this.labelFolder = new System.Windows.Forms.Label();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.labelExtracted = new System.Windows.Forms.Label();
            this.textBoxExtracted = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDefault
            // 
            resources.ApplyResources(this.labelDefault, "labelDefault");
            this.labelDefault.Name = "labelDefault";
            // 
            // textBoxDefault
            // 
            resources.ApplyResources(this.textBoxDefault, "textBoxDefault");
            this.textBoxDefault.Name = "textBoxDefault";
            // 
            // labelPage
            // 
            resources.ApplyResources(this.labelPage, "labelPage");
            this.labelPage.Name = "labelPage";
            // 
            // textBoxPage
            // 
            resources.ApplyResources(this.textBoxPage, "textBoxPage");
            this.textBoxPage.Name = "textBoxPage";
            this.textBoxPage.ReadOnly = true;
            // 
            // labelRect
            // 
            resources.ApplyResources(this.labelRect, "labelRect");
            this.labelRect.Name = "labelRect";
            // 
            // textBoxRect
            // 
            resources.ApplyResources(this.textBoxRect, "textBoxRect");
            this.textBoxRect.Name = "textBoxRect";
            this.textBoxRect.ReadOnly = true;
            // 
            // labelCat
            // 
            resources.ApplyResources(this.labelCat, "labelCat");
            this.labelCat.Name = "labelCat";
            // 
            // textBoxCat
            // 
            resources.ApplyResources(this.textBoxCat, "textBoxCat");
            this.textBoxCat.Name = "textBoxCat";
            this.textBoxCat.ReadOnly = true;
            // 
            // labelFolder
            // 
            resources.ApplyResources(this.labelFolder, "labelFolder");
            this.labelFolder.Name = "labelFolder";
            // 
            // textBoxFolder
            // 
            resources.ApplyResources(this.textBoxFolder, "textBoxFolder");
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.ReadOnly = true;
            // 
            // labelExtracted
            // 
            resources.ApplyResources(this.labelExtracted, "labelExtracted");
            this.labelExtracted.Name = "labelExtracted";
            // 
            // textBoxExtracted
            // 
            this.textBoxExtracted.Multiline = true;
            resources.ApplyResources(this.textBoxExtracted, "textBoxExtracted");
            this.textBoxExtracted.Name = "textBoxExtracted";
            this.textBoxExtracted.ReadOnly = true;
            this.textBoxExtracted.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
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
            // AreaSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDefault);
            this.Controls.Add(this.textBoxDefault);
            this.Controls.Add(this.labelPage);
            this.Controls.Add(this.textBoxPage);
            this.Controls.Add(this.labelRect);
            this.Controls.Add(this.textBoxRect);
            this.Controls.Add(this.labelCat);
            this.Controls.Add(this.textBoxCat);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.textBoxFolder);
            this.Controls.Add(this.labelExtracted);
            this.Controls.Add(this.textBoxExtracted);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
