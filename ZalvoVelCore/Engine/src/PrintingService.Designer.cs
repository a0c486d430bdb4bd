namespace ZalvoVel
{
	partial class PrintingService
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintingService));
			this.labelFolder = new System.Windows.Forms.Label();
			this.checkBoxPrint = new System.Windows.Forms.CheckBox();
			this.textBoxFolder = new System.Windows.Forms.TextBox();
			this.buttonFolder = new System.Windows.Forms.Button();
			this.textBoxField = new System.Windows.Forms.TextBox();
			this.labelField = new System.Windows.Forms.Label();
			this.labelAliases = new System.Windows.Forms.Label();
			this.dataGridViewAliases = new System.Windows.Forms.DataGridView();
			this.ColumnAlias = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnPrinter = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.labelDefault = new System.Windows.Forms.Label();
			this.comboBoxDefault = new System.Windows.Forms.ComboBox();
			this.textBoxServer = new System.Windows.Forms.TextBox();
			this.labelServer = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAliases)).BeginInit();
			this.SuspendLayout();
			// 
			// labelFolder
			// 
			resources.ApplyResources(this.labelFolder, "labelFolder");
			this.labelFolder.Name = "labelFolder";
			// 
			// checkBoxPrint
			// 
			resources.ApplyResources(this.checkBoxPrint, "checkBoxPrint");
			this.checkBoxPrint.Name = "checkBoxPrint";
			this.checkBoxPrint.UseVisualStyleBackColor = true;
			this.checkBoxPrint.CheckedChanged += new System.EventHandler(this.checkBoxPrint_CheckedChanged);
			// 
			// textBoxFolder
			// 
			resources.ApplyResources(this.textBoxFolder, "textBoxFolder");
			this.textBoxFolder.Name = "textBoxFolder";
			this.textBoxFolder.TextChanged += new System.EventHandler(this.textBoxFolder_TextChanged);
			this.textBoxFolder.Leave += new System.EventHandler(this.textBoxFolder_Leave);
			// 
			// buttonFolder
			// 
			resources.ApplyResources(this.buttonFolder, "buttonFolder");
			this.buttonFolder.Name = "buttonFolder";
			this.buttonFolder.UseVisualStyleBackColor = true;
			this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
			// 
			// textBoxField
			// 
			resources.ApplyResources(this.textBoxField, "textBoxField");
			this.textBoxField.Name = "textBoxField";
			this.textBoxField.TextChanged += new System.EventHandler(this.textBoxField_TextChanged);
			// 
			// labelField
			// 
			resources.ApplyResources(this.labelField, "labelField");
			this.labelField.Name = "labelField";
			// 
			// labelAliases
			// 
			resources.ApplyResources(this.labelAliases, "labelAliases");
			this.labelAliases.Name = "labelAliases";
			// 
			// dataGridViewAliases
			// 
			resources.ApplyResources(this.dataGridViewAliases, "dataGridViewAliases");
			this.dataGridViewAliases.AllowUserToAddRows = false;
			this.dataGridViewAliases.AllowUserToDeleteRows = false;
			this.dataGridViewAliases.AllowUserToResizeRows = false;
			this.dataGridViewAliases.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridViewAliases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewAliases.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.ColumnAlias,
				this.ColumnPrinter});
			this.dataGridViewAliases.Name = "dataGridViewAliases";
			this.dataGridViewAliases.RowHeadersVisible = false;
			this.dataGridViewAliases.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewAliases.SelectionChanged += new System.EventHandler(this.dataGridViewAliases_SelectionChanged);
			this.dataGridViewAliases.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewAliases_KeyDown);
			// 
			// ColumnAlias
			// 
			resources.ApplyResources(this.ColumnAlias, "ColumnAlias");
			this.ColumnAlias.Name = "ColumnAlias";
			// 
			// ColumnPrinter
			// 
			this.ColumnPrinter.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.ColumnPrinter, "ColumnPrinter");
			this.ColumnPrinter.Name = "ColumnPrinter";
			this.ColumnPrinter.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ColumnPrinter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			resources.ApplyResources(this.buttonRemove, "buttonRemove");
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// labelDefault
			// 
			resources.ApplyResources(this.labelDefault, "labelDefault");
			this.labelDefault.Name = "labelDefault";
			// 
			// comboBoxDefault
			// 
			resources.ApplyResources(this.comboBoxDefault, "comboBoxDefault");
			this.comboBoxDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDefault.FormattingEnabled = true;
			this.comboBoxDefault.Name = "comboBoxDefault";
			// 
			// textBoxServer
			// 
			resources.ApplyResources(this.textBoxServer, "textBoxServer");
			this.textBoxServer.Name = "textBoxServer";
			this.textBoxServer.ReadOnly = true;
			// 
			// labelServer
			// 
			resources.ApplyResources(this.labelServer, "labelServer");
			this.labelServer.Name = "labelServer";
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// PrintingService
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.textBoxServer);
			this.Controls.Add(this.labelServer);
			this.Controls.Add(this.comboBoxDefault);
			this.Controls.Add(this.labelDefault);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.dataGridViewAliases);
			this.Controls.Add(this.labelAliases);
			this.Controls.Add(this.textBoxField);
			this.Controls.Add(this.labelField);
			this.Controls.Add(this.buttonFolder);
			this.Controls.Add(this.textBoxFolder);
			this.Controls.Add(this.checkBoxPrint);
			this.Controls.Add(this.labelFolder);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintingService";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintingService_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAliases)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelFolder;
		private System.Windows.Forms.CheckBox checkBoxPrint;
		private System.Windows.Forms.TextBox textBoxFolder;
		private System.Windows.Forms.Button buttonFolder;
		private System.Windows.Forms.TextBox textBoxField;
		private System.Windows.Forms.Label labelField;
		private System.Windows.Forms.Label labelAliases;
		private System.Windows.Forms.DataGridView dataGridViewAliases;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Label labelDefault;
		private System.Windows.Forms.ComboBox comboBoxDefault;
		private System.Windows.Forms.TextBox textBoxServer;
		private System.Windows.Forms.Label labelServer;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAlias;
		private System.Windows.Forms.DataGridViewComboBoxColumn ColumnPrinter;
	}
}
