namespace ZalvoVel
{
    using System.ComponentModel;

    /// <summary>
    /// ユーザーの指定したテンプレートの一覧
    /// </summary>
    /// <remarks>
    /// Windows フォーム デザイナのサポートに必要です。
    /// このクラスを使ってフォームのデザインを変更する場合は、             
    /// Windows フォーム デザイナを使って行ってください。フォーム内でコードを変更しても、編集できるとは
    /// 限りません。
    /// </remarks>
    partial class SelectTemplates
    {
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxCond;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxActive;
        private System.Windows.Forms.ComboBox comboBoxSplitArea;
        private System.Windows.Forms.NumericUpDown numericUpDownPages;
        private System.Windows.Forms.RadioButton radioButtonArea;
        private System.Windows.Forms.RadioButton radioButtonCond;
        private System.Windows.Forms.TreeView treeViewTemplates;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeViewPreSplit;
        private System.Windows.Forms.CheckBox checkBoxLayouts;
        private System.Windows.Forms.CheckBox checkBoxPages;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components;
        
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTemplates));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxCond = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.comboBoxSplitArea = new System.Windows.Forms.ComboBox();
            this.numericUpDownPages = new System.Windows.Forms.NumericUpDown();
            this.radioButtonArea = new System.Windows.Forms.RadioButton();
            this.radioButtonCond = new System.Windows.Forms.RadioButton();
            this.treeViewTemplates = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewPreSplit = new System.Windows.Forms.TreeView();
            this.checkBoxLayouts = new System.Windows.Forms.CheckBox();
            this.checkBoxPages = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxCond
            // 
            resources.ApplyResources(this.checkBoxCond, "checkBoxCond");
            this.checkBoxCond.Name = "checkBoxCond";
            this.checkBoxCond.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // checkBoxActive
            // 
            resources.ApplyResources(this.checkBoxActive, "checkBoxActive");
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.UseVisualStyleBackColor = true;
            this.checkBoxActive.CheckedChanged += new System.EventHandler(this.checkBoxActive_CheckedChanged);
            // 
            // comboBoxSplitArea
            // 
            this.comboBoxSplitArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSplitArea, "comboBoxSplitArea");
            this.comboBoxSplitArea.FormattingEnabled = true;
            this.comboBoxSplitArea.Name = "comboBoxSplitArea";
            this.comboBoxSplitArea.Sorted = true;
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
            // 
            // radioButtonArea
            // 
            resources.ApplyResources(this.radioButtonArea, "radioButtonArea");
            this.radioButtonArea.Name = "radioButtonArea";
            this.radioButtonArea.TabStop = true;
            this.radioButtonArea.UseVisualStyleBackColor = true;
            this.radioButtonArea.CheckedChanged += new System.EventHandler(this.radioButtonArea_CheckedChanged);
            // 
            // radioButtonCond
            // 
            resources.ApplyResources(this.radioButtonCond, "radioButtonCond");
            this.radioButtonCond.Checked = true;
            this.radioButtonCond.Name = "radioButtonCond";
            this.radioButtonCond.TabStop = true;
            this.radioButtonCond.UseVisualStyleBackColor = true;
            this.radioButtonCond.CheckedChanged += new System.EventHandler(this.radioButtonCond_CheckedChanged);
            // 
            // treeViewTemplates
            // 
            resources.ApplyResources(this.treeViewTemplates, "treeViewTemplates");
            this.treeViewTemplates.ImageList = this.imageList1;
            this.treeViewTemplates.Name = "treeViewTemplates";
            this.treeViewTemplates.ShowRootLines = false;
            this.treeViewTemplates.StateImageList = this.imageList2;
            this.treeViewTemplates.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewTemplates_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "document_empty.png");
            this.imageList1.Images.SetKeyName(1, "layout.png");
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList2, "imageList2");
            this.imageList2.TransparentColor = System.Drawing.Color.Wheat;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // treeViewPreSplit
            // 
            resources.ApplyResources(this.treeViewPreSplit, "treeViewPreSplit");
            this.treeViewPreSplit.ImageList = this.imageList1;
            this.treeViewPreSplit.Name = "treeViewPreSplit";
            this.treeViewPreSplit.ShowRootLines = false;
            this.treeViewPreSplit.StateImageList = this.imageList2;
            this.treeViewPreSplit.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewPreSplit_NodeMouseClick);
            // 
            // checkBoxLayouts
            // 
            resources.ApplyResources(this.checkBoxLayouts, "checkBoxLayouts");
            this.checkBoxLayouts.Name = "checkBoxLayouts";
            this.checkBoxLayouts.UseVisualStyleBackColor = true;
            this.checkBoxLayouts.CheckedChanged += new System.EventHandler(this.checkBoxLayouts_CheckedChanged);
            // 
            // checkBoxPages
            // 
            resources.ApplyResources(this.checkBoxPages, "checkBoxPages");
            this.checkBoxPages.Name = "checkBoxPages";
            this.checkBoxPages.UseVisualStyleBackColor = true;
            this.checkBoxPages.CheckedChanged += new System.EventHandler(this.checkBoxPages_CheckedChanged);
            // 
            // SelectTemplates
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.checkBoxPages);
            this.Controls.Add(this.checkBoxLayouts);
            this.Controls.Add(this.treeViewPreSplit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeViewTemplates);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.radioButtonCond);
            this.Controls.Add(this.radioButtonArea);
            this.Controls.Add(this.numericUpDownPages);
            this.Controls.Add(this.comboBoxSplitArea);
            this.Controls.Add(this.checkBoxActive);
            this.Controls.Add(this.checkBoxCond);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTemplates";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
