using System;
using System.Windows.Forms;
using VintaPlugin;

namespace MdxComponents
{
    /// <summary>
    /// Lists the pages of an open document with their coverage (VintaEngine.GetCoverage: the share
    /// of dark pixels in percent), whether the page has native text, and whether it counts as
    /// blank at the template's blank-page limit (perc, in percent).
    /// </summary>
    public class Coverage : System.Windows.Forms.Form
    {
        private Label labelPerc;
        private ListView listViewPages;
        private ColumnHeader columnHeaderPage;
        private ColumnHeader columnHeaderCoverage;
        private ColumnHeader columnHeaderText;
        private ColumnHeader columnHeaderBlank;
        private Button buttonClose;

        private System.ComponentModel.IContainer components = null;

        public Coverage(VintaEngine engine, float perc)
        {
            InitializeComponent();
            labelPerc.Text += " " + perc.ToString() + " %";
            for (int page = 1; page <= engine.PageCount; page++)
            {
                PageCoverage pc = engine.GetCoverage(page, perc);
                ListViewItem item = new ListViewItem(page.ToString());
                item.SubItems.Add(pc.coverage.ToString("0.00") + " %");
                item.SubItems.Add(pc.hasText ? "yes" : "no");
                item.SubItems.Add(pc.detected ? "yes" : "no");
                listViewPages.Items.Add(item);
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Coverage));
            this.labelPerc = new System.Windows.Forms.Label();
            this.listViewPages = new System.Windows.Forms.ListView();
            this.columnHeaderPage = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCoverage = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderText = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBlank = new System.Windows.Forms.ColumnHeader();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPerc
            // 
            resources.ApplyResources(this.labelPerc, "labelPerc");
            this.labelPerc.Name = "labelPerc";
            // 
            // listViewPages
            // 
            this.listViewPages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPage,
            this.columnHeaderCoverage,
            this.columnHeaderText,
            this.columnHeaderBlank});
            this.listViewPages.FullRowSelect = true;
            this.listViewPages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.listViewPages, "listViewPages");
            this.listViewPages.Name = "listViewPages";
            this.listViewPages.UseCompatibleStateImageBehavior = false;
            this.listViewPages.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderPage
            // 
            resources.ApplyResources(this.columnHeaderPage, "columnHeaderPage");
            // 
            // columnHeaderCoverage
            // 
            resources.ApplyResources(this.columnHeaderCoverage, "columnHeaderCoverage");
            // 
            // columnHeaderText
            // 
            resources.ApplyResources(this.columnHeaderText, "columnHeaderText");
            // 
            // columnHeaderBlank
            // 
            resources.ApplyResources(this.columnHeaderBlank, "columnHeaderBlank");
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // Coverage
            // 
            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPerc);
            this.Controls.Add(this.listViewPages);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Coverage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
