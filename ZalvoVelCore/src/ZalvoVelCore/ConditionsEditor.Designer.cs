namespace ZalvoVelCore
{
    partial class ConditionsEditor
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionsEditor));
            this.checkBoxWild = new System.Windows.Forms.CheckBox();
            this.comboBoxArea = new System.Windows.Forms.ComboBox();
            this.labelArea = new System.Windows.Forms.Label();
            this.textBoxPages = new System.Windows.Forms.TextBox();
            this.labelPages = new System.Windows.Forms.Label();
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.labelText = new System.Windows.Forms.Label();
            this.buttonCompact = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonCond = new System.Windows.Forms.Button();
            this.buttonAnd = new System.Windows.Forms.Button();
            this.buttonOr = new System.Windows.Forms.Button();
            this.treeViewConditions = new System.Windows.Forms.TreeView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxArea = new System.Windows.Forms.PictureBox();
            this.pictureBoxConditions = new System.Windows.Forms.PictureBox();
            this.labelType = new System.Windows.Forms.Label();
            this.checkBoxDetection = new System.Windows.Forms.CheckBox();
            this.checkBoxSplit = new System.Windows.Forms.CheckBox();
            this.checkBoxSlid = new System.Windows.Forms.CheckBox();
            this.radioButtonCond = new System.Windows.Forms.RadioButton();
            this.radioButtonFix = new System.Windows.Forms.RadioButton();
            this.radioButtonArea = new System.Windows.Forms.RadioButton();
            this.checkBoxSplitDocument = new System.Windows.Forms.CheckBox();
            this.numericUpDownPages = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSplitArea = new System.Windows.Forms.ComboBox();
            this.checkBoxDelete = new System.Windows.Forms.CheckBox();
            this.labelLayout = new System.Windows.Forms.Label();
            this.comboBoxLayouts = new System.Windows.Forms.ComboBox();
            this.checkBoxBefore = new System.Windows.Forms.CheckBox();
            this.contextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBoxClip = new System.Windows.Forms.PictureBox();
            this.checkBoxSplitRemovePages = new System.Windows.Forms.CheckBox();
            this.numericUpDownRemovePages = new System.Windows.Forms.NumericUpDown();
            this.checkBoxBlank = new System.Windows.Forms.CheckBox();
            this.checkBoxToler = new System.Windows.Forms.CheckBox();
            this.numericUpDownToler = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).BeginInit();
            this.contextMenuStripTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemovePages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToler)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxWild
            // 
            resources.ApplyResources(this.checkBoxWild, "checkBoxWild");
            this.checkBoxWild.Name = "checkBoxWild";
            this.toolTip1.SetToolTip(this.checkBoxWild, resources.GetString("checkBoxWild.ToolTip"));
            this.checkBoxWild.UseVisualStyleBackColor = true;
            this.checkBoxWild.CheckedChanged += new System.EventHandler(this.checkBoxWild_CheckedChanged);
            // 
            // comboBoxArea
            // 
            resources.ApplyResources(this.comboBoxArea, "comboBoxArea");
            this.comboBoxArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxArea.FormattingEnabled = true;
            this.comboBoxArea.Name = "comboBoxArea";
            this.comboBoxArea.Sorted = true;
            this.comboBoxArea.SelectedIndexChanged += new System.EventHandler(this.comboBoxArea_SelectedIndexChanged);
            // 
            // labelArea
            // 
            resources.ApplyResources(this.labelArea, "labelArea");
            this.labelArea.Name = "labelArea";
            // 
            // textBoxPages
            // 
            resources.ApplyResources(this.textBoxPages, "textBoxPages");
            this.textBoxPages.Name = "textBoxPages";
            this.toolTip1.SetToolTip(this.textBoxPages, resources.GetString("textBoxPages.ToolTip"));
            this.textBoxPages.TextChanged += new System.EventHandler(this.textBoxPages_TextChanged);
            // 
            // labelPages
            // 
            resources.ApplyResources(this.labelPages, "labelPages");
            this.labelPages.Name = "labelPages";
            // 
            // textBoxText
            // 
            resources.ApplyResources(this.textBoxText, "textBoxText");
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.TextChanged += new System.EventHandler(this.textBoxText_TextChanged);
            // 
            // labelText
            // 
            resources.ApplyResources(this.labelText, "labelText");
            this.labelText.Name = "labelText";
            // 
            // buttonCompact
            // 
            resources.ApplyResources(this.buttonCompact, "buttonCompact");
            this.buttonCompact.Name = "buttonCompact";
            this.buttonCompact.UseVisualStyleBackColor = true;
            this.buttonCompact.Click += new System.EventHandler(this.buttonCompact_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonCond
            // 
            resources.ApplyResources(this.buttonCond, "buttonCond");
            this.buttonCond.Name = "buttonCond";
            this.buttonCond.UseVisualStyleBackColor = true;
            this.buttonCond.Click += new System.EventHandler(this.buttonCond_Click);
            // 
            // buttonAnd
            // 
            resources.ApplyResources(this.buttonAnd, "buttonAnd");
            this.buttonAnd.Name = "buttonAnd";
            this.buttonAnd.UseVisualStyleBackColor = true;
            this.buttonAnd.Click += new System.EventHandler(this.buttonAnd_Click);
            // 
            // buttonOr
            // 
            this.buttonOr.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.buttonOr, "buttonOr");
            this.buttonOr.Name = "buttonOr";
            this.buttonOr.UseVisualStyleBackColor = true;
            this.buttonOr.Click += new System.EventHandler(this.buttonOr_Click);
            // 
            // treeViewConditions
            // 
            resources.ApplyResources(this.treeViewConditions, "treeViewConditions");
            this.treeViewConditions.HideSelection = false;
            this.treeViewConditions.Name = "treeViewConditions";
            this.treeViewConditions.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeViewConditions.Nodes")))});
            this.treeViewConditions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewConditions_AfterSelect);
            this.treeViewConditions.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewConditions_NodeMouseClick);
            this.treeViewConditions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewConditions_KeyDown);
            // 
            // pictureBoxArea
            // 
            resources.ApplyResources(this.pictureBoxArea, "pictureBoxArea");
            this.pictureBoxArea.Name = "pictureBoxArea";
            this.pictureBoxArea.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxArea, resources.GetString("pictureBoxArea.ToolTip"));
            // 
            // pictureBoxConditions
            // 
            resources.ApplyResources(this.pictureBoxConditions, "pictureBoxConditions");
            this.pictureBoxConditions.Name = "pictureBoxConditions";
            this.pictureBoxConditions.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxConditions, resources.GetString("pictureBoxConditions.ToolTip"));
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // checkBoxDetection
            // 
            resources.ApplyResources(this.checkBoxDetection, "checkBoxDetection");
            this.checkBoxDetection.Name = "checkBoxDetection";
            this.checkBoxDetection.UseVisualStyleBackColor = true;
            this.checkBoxDetection.CheckedChanged += new System.EventHandler(this.checkBoxDetection_CheckedChanged);
            // 
            // checkBoxSplit
            // 
            resources.ApplyResources(this.checkBoxSplit, "checkBoxSplit");
            this.checkBoxSplit.Name = "checkBoxSplit";
            this.checkBoxSplit.UseVisualStyleBackColor = true;
            this.checkBoxSplit.CheckedChanged += new System.EventHandler(this.checkBoxSplit_CheckedChanged);
            // 
            // checkBoxSlid
            // 
            resources.ApplyResources(this.checkBoxSlid, "checkBoxSlid");
            this.checkBoxSlid.Name = "checkBoxSlid";
            this.checkBoxSlid.UseVisualStyleBackColor = true;
            this.checkBoxSlid.CheckedChanged += new System.EventHandler(this.checkBoxSlid_CheckedChanged);
            // 
            // radioButtonCond
            // 
            resources.ApplyResources(this.radioButtonCond, "radioButtonCond");
            this.radioButtonCond.Name = "radioButtonCond";
            this.radioButtonCond.UseVisualStyleBackColor = true;
            this.radioButtonCond.CheckedChanged += new System.EventHandler(this.radioButtonCond_CheckedChanged);
            // 
            // radioButtonFix
            // 
            resources.ApplyResources(this.radioButtonFix, "radioButtonFix");
            this.radioButtonFix.Checked = true;
            this.radioButtonFix.Name = "radioButtonFix";
            this.radioButtonFix.TabStop = true;
            this.radioButtonFix.UseVisualStyleBackColor = true;
            this.radioButtonFix.CheckedChanged += new System.EventHandler(this.radioButtonFix_CheckedChanged);
            // 
            // radioButtonArea
            // 
            resources.ApplyResources(this.radioButtonArea, "radioButtonArea");
            this.radioButtonArea.Name = "radioButtonArea";
            this.radioButtonArea.UseVisualStyleBackColor = true;
            this.radioButtonArea.CheckedChanged += new System.EventHandler(this.radioButtonArea_CheckedChanged);
            // 
            // checkBoxSplitDocument
            // 
            resources.ApplyResources(this.checkBoxSplitDocument, "checkBoxSplitDocument");
            this.checkBoxSplitDocument.Name = "checkBoxSplitDocument";
            this.checkBoxSplitDocument.UseVisualStyleBackColor = true;
            this.checkBoxSplitDocument.CheckedChanged += new System.EventHandler(this.checkBoxSplitDocument_CheckedChanged);
            // 
            // numericUpDownPages
            // 
            resources.ApplyResources(this.numericUpDownPages, "numericUpDownPages");
            this.numericUpDownPages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPages.Name = "numericUpDownPages";
            this.numericUpDownPages.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPages.ValueChanged += new System.EventHandler(this.numericUpDownPages_ValueChanged);
            // 
            // comboBoxSplitArea
            // 
            this.comboBoxSplitArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSplitArea, "comboBoxSplitArea");
            this.comboBoxSplitArea.FormattingEnabled = true;
            this.comboBoxSplitArea.Name = "comboBoxSplitArea";
            this.comboBoxSplitArea.Sorted = true;
            this.comboBoxSplitArea.SelectedIndexChanged += new System.EventHandler(this.comboBoxSplitArea_SelectedIndexChanged);
            // 
            // checkBoxDelete
            // 
            resources.ApplyResources(this.checkBoxDelete, "checkBoxDelete");
            this.checkBoxDelete.Name = "checkBoxDelete";
            this.checkBoxDelete.UseVisualStyleBackColor = true;
            this.checkBoxDelete.CheckedChanged += new System.EventHandler(this.checkBoxDelete_CheckedChanged);
            // 
            // labelLayout
            // 
            resources.ApplyResources(this.labelLayout, "labelLayout");
            this.labelLayout.Name = "labelLayout";
            // 
            // comboBoxLayouts
            // 
            resources.ApplyResources(this.comboBoxLayouts, "comboBoxLayouts");
            this.comboBoxLayouts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayouts.FormattingEnabled = true;
            this.comboBoxLayouts.Items.AddRange(new object[] {
            resources.GetString("comboBoxLayouts.Items")});
            this.comboBoxLayouts.Name = "comboBoxLayouts";
            this.comboBoxLayouts.Sorted = true;
            this.comboBoxLayouts.SelectedIndexChanged += new System.EventHandler(this.comboBoxLayouts_SelectedIndexChanged);
            // 
            // checkBoxBefore
            // 
            resources.ApplyResources(this.checkBoxBefore, "checkBoxBefore");
            this.checkBoxBefore.Name = "checkBoxBefore";
            this.checkBoxBefore.UseVisualStyleBackColor = true;
            this.checkBoxBefore.CheckedChanged += new System.EventHandler(this.checkBoxBefore_CheckedChanged);
            // 
            // contextMenuStripTree
            // 
            this.contextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyConditionToolStripMenuItem,
            this.cutConditionToolStripMenuItem,
            this.pasteConditionToolStripMenuItem,
            this.toolStripMenuItem1,
            this.removeConditionToolStripMenuItem});
            this.contextMenuStripTree.Name = "contextMenuStripTree";
            resources.ApplyResources(this.contextMenuStripTree, "contextMenuStripTree");
            this.contextMenuStripTree.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTree_Opening);
            // 
            // copyConditionToolStripMenuItem
            // 
            resources.ApplyResources(this.copyConditionToolStripMenuItem, "copyConditionToolStripMenuItem");
            this.copyConditionToolStripMenuItem.Name = "copyConditionToolStripMenuItem";
            this.copyConditionToolStripMenuItem.Click += new System.EventHandler(this.copyConditionToolStripMenuItem_Click);
            // 
            // cutConditionToolStripMenuItem
            // 
            resources.ApplyResources(this.cutConditionToolStripMenuItem, "cutConditionToolStripMenuItem");
            this.cutConditionToolStripMenuItem.Name = "cutConditionToolStripMenuItem";
            this.cutConditionToolStripMenuItem.Click += new System.EventHandler(this.cutConditionToolStripMenuItem_Click);
            // 
            // pasteConditionToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteConditionToolStripMenuItem, "pasteConditionToolStripMenuItem");
            this.pasteConditionToolStripMenuItem.Name = "pasteConditionToolStripMenuItem";
            this.pasteConditionToolStripMenuItem.Click += new System.EventHandler(this.pasteConditionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // removeConditionToolStripMenuItem
            // 
            resources.ApplyResources(this.removeConditionToolStripMenuItem, "removeConditionToolStripMenuItem");
            this.removeConditionToolStripMenuItem.Name = "removeConditionToolStripMenuItem";
            this.removeConditionToolStripMenuItem.Click += new System.EventHandler(this.removeConditionToolStripMenuItem_Click);
            // 
            // pictureBoxClip
            // 
            resources.ApplyResources(this.pictureBoxClip, "pictureBoxClip");
            this.pictureBoxClip.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBoxClip.Name = "pictureBoxClip";
            this.pictureBoxClip.TabStop = false;
            // 
            // checkBoxSplitRemovePages
            // 
            resources.ApplyResources(this.checkBoxSplitRemovePages, "checkBoxSplitRemovePages");
            this.checkBoxSplitRemovePages.Name = "checkBoxSplitRemovePages";
            this.checkBoxSplitRemovePages.UseVisualStyleBackColor = true;
            this.checkBoxSplitRemovePages.CheckedChanged += new System.EventHandler(this.checkBoxSplitRemovePages_CheckedChanged);
            // 
            // numericUpDownRemovePages
            // 
            resources.ApplyResources(this.numericUpDownRemovePages, "numericUpDownRemovePages");
            this.numericUpDownRemovePages.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownRemovePages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRemovePages.Name = "numericUpDownRemovePages";
            this.numericUpDownRemovePages.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRemovePages.ValueChanged += new System.EventHandler(this.numericUpDownRemovePages_ValueChanged);
            // 
            // checkBoxBlank
            // 
            resources.ApplyResources(this.checkBoxBlank, "checkBoxBlank");
            this.checkBoxBlank.Name = "checkBoxBlank";
            this.checkBoxBlank.UseVisualStyleBackColor = true;
            this.checkBoxBlank.CheckedChanged += new System.EventHandler(this.checkBoxBlank_CheckedChanged);
            // 
            // checkBoxToler
            // 
            resources.ApplyResources(this.checkBoxToler, "checkBoxToler");
            this.checkBoxToler.Name = "checkBoxToler";
            this.checkBoxToler.UseVisualStyleBackColor = true;
            this.checkBoxToler.CheckedChanged += new System.EventHandler(this.checkBoxToler_CheckedChanged);
            // 
            // numericUpDownToler
            // 
            resources.ApplyResources(this.numericUpDownToler, "numericUpDownToler");
            this.numericUpDownToler.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownToler.Name = "numericUpDownToler";
            this.numericUpDownToler.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownToler.ValueChanged += new System.EventHandler(this.numericUpDownToler_ValueChanged);
            // 
            // ConditionsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxToler);
            this.Controls.Add(this.numericUpDownToler);
            this.Controls.Add(this.checkBoxBlank);
            this.Controls.Add(this.numericUpDownRemovePages);
            this.Controls.Add(this.checkBoxSplitRemovePages);
            this.Controls.Add(this.pictureBoxClip);
            this.Controls.Add(this.checkBoxBefore);
            this.Controls.Add(this.pictureBoxConditions);
            this.Controls.Add(this.pictureBoxArea);
            this.Controls.Add(this.comboBoxLayouts);
            this.Controls.Add(this.labelLayout);
            this.Controls.Add(this.checkBoxDelete);
            this.Controls.Add(this.radioButtonCond);
            this.Controls.Add(this.radioButtonFix);
            this.Controls.Add(this.radioButtonArea);
            this.Controls.Add(this.checkBoxSplitDocument);
            this.Controls.Add(this.numericUpDownPages);
            this.Controls.Add(this.comboBoxSplitArea);
            this.Controls.Add(this.checkBoxSlid);
            this.Controls.Add(this.checkBoxSplit);
            this.Controls.Add(this.checkBoxDetection);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.checkBoxWild);
            this.Controls.Add(this.comboBoxArea);
            this.Controls.Add(this.labelArea);
            this.Controls.Add(this.textBoxPages);
            this.Controls.Add(this.labelPages);
            this.Controls.Add(this.textBoxText);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonCompact);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonCond);
            this.Controls.Add(this.buttonAnd);
            this.Controls.Add(this.buttonOr);
            this.Controls.Add(this.treeViewConditions);
            this.Name = "ConditionsEditor";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).EndInit();
            this.contextMenuStripTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemovePages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownToler)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxWild;
        private System.Windows.Forms.ComboBox comboBoxArea;
        private System.Windows.Forms.Label labelArea;
        private System.Windows.Forms.TextBox textBoxPages;
        private System.Windows.Forms.Label labelPages;
        private System.Windows.Forms.TextBox textBoxText;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.Button buttonCompact;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonCond;
        private System.Windows.Forms.Button buttonAnd;
        private System.Windows.Forms.Button buttonOr;
        private System.Windows.Forms.TreeView treeViewConditions;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.CheckBox checkBoxDetection;
        private System.Windows.Forms.CheckBox checkBoxSplit;
        private System.Windows.Forms.CheckBox checkBoxSlid;
        private System.Windows.Forms.RadioButton radioButtonCond;
        private System.Windows.Forms.RadioButton radioButtonFix;
        private System.Windows.Forms.RadioButton radioButtonArea;
        private System.Windows.Forms.CheckBox checkBoxSplitDocument;
        private System.Windows.Forms.NumericUpDown numericUpDownPages;
        private System.Windows.Forms.ComboBox comboBoxSplitArea;
        private System.Windows.Forms.CheckBox checkBoxDelete;
        private System.Windows.Forms.Label labelLayout;
        private System.Windows.Forms.ComboBox comboBoxLayouts;
        private System.Windows.Forms.PictureBox pictureBoxArea;
        private System.Windows.Forms.PictureBox pictureBoxConditions;
        private System.Windows.Forms.CheckBox checkBoxBefore;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTree;
        private System.Windows.Forms.ToolStripMenuItem copyConditionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutConditionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteConditionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem removeConditionToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBoxClip;
        private System.Windows.Forms.CheckBox checkBoxSplitRemovePages;
        private System.Windows.Forms.NumericUpDown numericUpDownRemovePages;
        private System.Windows.Forms.CheckBox checkBoxBlank;
        private System.Windows.Forms.CheckBox checkBoxToler;
        private System.Windows.Forms.NumericUpDown numericUpDownToler;
    }
}
