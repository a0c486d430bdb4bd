namespace ZalvoVel
{
    partial class TemplateControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateControl));
            SpiceLogic.HtmlEditorControl.Domain.DesignTime.DictionaryFileInfo dictionaryFileInfo1 = new SpiceLogic.HtmlEditorControl.Domain.DesignTime.DictionaryFileInfo();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBoxMap = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.fieldProps1 = new MdxComponents.FieldProps();
            this.stampProps1 = new MdxComponents.StampProps();
            this.checkBoxStamp = new System.Windows.Forms.CheckBox();
            this.buttonMoveFieldDown = new System.Windows.Forms.Button();
            this.buttonMoveFieldUp = new System.Windows.Forms.Button();
            this.buttonDeleteField = new System.Windows.Forms.Button();
            this.buttonAddField = new System.Windows.Forms.Button();
            this.labelFields = new System.Windows.Forms.Label();
            this.listBoxFields = new System.Windows.Forms.ListBox();
            this.textBoxField = new System.Windows.Forms.TextBox();
            this.labelField = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.conditionsEditor1 = new ZalvoVelCore.ConditionsEditor();
            this.panel4 = new System.Windows.Forms.Panel();
            this.checkBoxMerge = new System.Windows.Forms.CheckBox();
            this.checkBoxStop = new System.Windows.Forms.CheckBox();
            this.buttonMerge = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.checkBoxBlankText = new System.Windows.Forms.CheckBox();
            this.numericUpDownRemove = new System.Windows.Forms.NumericUpDown();
            this.checkBoxRemove = new System.Windows.Forms.CheckBox();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.checkBoxKeepDate = new System.Windows.Forms.CheckBox();
            this.checkBoxKeepInfo = new System.Windows.Forms.CheckBox();
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxDate = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxOCRLanguage = new System.Windows.Forms.ComboBox();
            this.comboBoxOCRRes = new System.Windows.Forms.ComboBox();
            this.labelOcrLang = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelOcrRes = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxToler = new System.Windows.Forms.CheckBox();
            this.numericUpDownMinHeight = new System.Windows.Forms.NumericUpDown();
            this.labelToler = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numericUpDownTolerance = new System.Windows.Forms.NumericUpDown();
            this.comboBoxVert = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.checkBoxSkip = new System.Windows.Forms.CheckBox();
            this.comboBoxHorz = new System.Windows.Forms.ComboBox();
            this.labelRef = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBoxOcr = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonCsv = new System.Windows.Forms.RadioButton();
            this.radioButtonXls = new System.Windows.Forms.RadioButton();
            this.radioButtonIdx = new System.Windows.Forms.RadioButton();
            this.labelDec = new System.Windows.Forms.Label();
            this.comboBoxDecimal = new System.Windows.Forms.ComboBox();
            this.labelTh = new System.Windows.Forms.Label();
            this.comboBoxTh = new System.Windows.Forms.ComboBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.checkBoxSingle = new System.Windows.Forms.CheckBox();
            this.checkBoxXml = new System.Windows.Forms.CheckBox();
            this.labelOutput = new System.Windows.Forms.Label();
            this.labelFolder = new System.Windows.Forms.Label();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.checkBoxHeader = new System.Windows.Forms.CheckBox();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.textBoxSep = new System.Windows.Forms.TextBox();
            this.buttonFolderPerc = new System.Windows.Forms.Button();
            this.labelSep = new System.Windows.Forms.Label();
            this.labelIdx = new System.Windows.Forms.Label();
            this.textBoxString = new System.Windows.Forms.TextBox();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.labelString = new System.Windows.Forms.Label();
            this.buttonFilePerc = new System.Windows.Forms.Button();
            this.textBoxExt = new System.Windows.Forms.TextBox();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.labelExt = new System.Windows.Forms.Label();
            this.buttonData = new System.Windows.Forms.Button();
            this.buttonDataPerc = new System.Windows.Forms.Button();
            this.labelFile = new System.Windows.Forms.Label();
            this.textBoxIdx = new System.Windows.Forms.TextBox();
            this.buttonIdx = new System.Windows.Forms.Button();
            this.labelCounter = new System.Windows.Forms.Label();
            this.numericUpDownCounter = new System.Windows.Forms.NumericUpDown();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.numericUpDownPages = new System.Windows.Forms.NumericUpDown();
            this.panelMulti = new System.Windows.Forms.Panel();
            this.checkBoxIgnore = new System.Windows.Forms.CheckBox();
            this.buttonMultiError = new System.Windows.Forms.Button();
            this.textBoxMultiError = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.panelRow = new System.Windows.Forms.Panel();
            this.radioButtonTypeOverlay = new System.Windows.Forms.RadioButton();
            this.label32 = new System.Windows.Forms.Label();
            this.radioButtonTypeUnderlay = new System.Windows.Forms.RadioButton();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.buttonMultiPerc = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBoxStationeryField = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.comboBoxStationeryMode = new System.Windows.Forms.ComboBox();
            this.textBoxMultiPath = new System.Windows.Forms.TextBox();
            this.textBoxStationeryValue = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.buttonMultiSta = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.dataGridViewStationeries = new System.Windows.Forms.DataGridView();
            this.ColumnFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAddStationery = new System.Windows.Forms.Button();
            this.buttonDeleteStationery = new System.Windows.Forms.Button();
            this.panelSingle = new System.Windows.Forms.Panel();
            this.checkBoxUnder = new System.Windows.Forms.CheckBox();
            this.buttonOver = new System.Windows.Forms.Button();
            this.textBoxOver = new System.Windows.Forms.TextBox();
            this.checkBoxOver = new System.Windows.Forms.CheckBox();
            this.buttonUnder = new System.Windows.Forms.Button();
            this.textBoxUnder = new System.Windows.Forms.TextBox();
            this.radioButtonMultiStationery = new System.Windows.Forms.RadioButton();
            this.radioButtonSingleStationery = new System.Windows.Forms.RadioButton();
            this.comboBoxMethod = new System.Windows.Forms.ComboBox();
            this.labelMethod = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.numericUpDownPerc = new System.Windows.Forms.NumericUpDown();
            this.labelPosition = new System.Windows.Forms.Label();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.textBoxContact = new System.Windows.Forms.TextBox();
            this.numericUpDownPage = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.radioButtonNr = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.radioButtonLast = new System.Windows.Forms.RadioButton();
            this.comboBoxCert = new System.Windows.Forms.ComboBox();
            this.radioButtonFirst = new System.Windows.Forms.RadioButton();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxVisible = new System.Windows.Forms.CheckBox();
            this.checkBoxSign = new System.Windows.Forms.CheckBox();
            this.labelH = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxH = new System.Windows.Forms.TextBox();
            this.textBoxReason = new System.Windows.Forms.TextBox();
            this.labelW = new System.Windows.Forms.Label();
            this.labelImage = new System.Windows.Forms.Label();
            this.textBoxW = new System.Windows.Forms.TextBox();
            this.textBoxImg = new System.Windows.Forms.TextBox();
            this.labelSize = new System.Windows.Forms.Label();
            this.buttonImg = new System.Windows.Forms.Button();
            this.comboBoxFrom = new System.Windows.Forms.ComboBox();
            this.textBoxX = new System.Windows.Forms.TextBox();
            this.labelFrom = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.textBoxY = new System.Windows.Forms.TextBox();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxCreator = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonTitle = new System.Windows.Forms.Button();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBoxConvert = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.buttonSubject = new System.Windows.Forms.Button();
            this.checkBoxConvert = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.buttonKeywords = new System.Windows.Forms.Button();
            this.textBoxKeywords = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.buttonCreator = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonAuthor = new System.Windows.Forms.Button();
            this.textBoxAuthor = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonEmbedAll = new System.Windows.Forms.RadioButton();
            this.radioButtonEmbedLocal = new System.Windows.Forms.RadioButton();
            this.buttonNegative = new System.Windows.Forms.Button();
            this.textBoxNegative = new System.Windows.Forms.TextBox();
            this.labelNegative = new System.Windows.Forms.Label();
            this.checkBoxNegative = new System.Windows.Forms.CheckBox();
            this.buttonReplacement = new System.Windows.Forms.Button();
            this.textBoxReplacement = new System.Windows.Forms.TextBox();
            this.labelReplacement = new System.Windows.Forms.Label();
            this.checkBoxReplacement = new System.Windows.Forms.CheckBox();
            this.panelSize = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.winFormHtmlEditorBody = new SpiceLogic.WinHTMLEditor.WinForm.WinFormHtmlEditor();
            this.label29 = new System.Windows.Forms.Label();
            this.checkBoxFrom = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.buttonBody = new System.Windows.Forms.Button();
            this.textBoxTo = new System.Windows.Forms.TextBox();
            this.buttonAttDel = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.buttonAttAdd = new System.Windows.Forms.Button();
            this.textBoxCc = new System.Windows.Forms.TextBox();
            this.checkBoxSendEmail = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.listBoxAtt = new System.Windows.Forms.ListBox();
            this.textBoxBcc = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxEmailSubj = new System.Windows.Forms.TextBox();
            this.buttonTo = new System.Windows.Forms.Button();
            this.textBoxFrom = new System.Windows.Forms.TextBox();
            this.buttonCc = new System.Windows.Forms.Button();
            this.buttonBcc = new System.Windows.Forms.Button();
            this.buttonDoc = new System.Windows.Forms.Button();
            this.buttonSubj = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.comboBoxBc = new System.Windows.Forms.ComboBox();
            this.labelBc = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonAll = new System.Windows.Forms.Button();
            this.checkedListBoxTypes = new System.Windows.Forms.CheckedListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripDest = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dATEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tIMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creationDateCREATIONDATEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creationTimeCREATIONTIMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wSNAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uSERNAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pROFILECATEGORYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tEMPLATEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStripFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dATEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tIMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.creationDateCREATIONDATEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.creationTimeCREATIONTIMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.wSNAMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.uSERNAMEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fILENAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fILEFOLDERToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fULLPATHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tEMPLATEToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pROFILECATEGORYToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.oUTFILENAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oUTFOLDERToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oUTPATHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStripPerc = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sOURCEMETADATAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.creationDateCREATIONDATEToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.creationTimeCREATIONTIMEToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonRem = new System.Windows.Forms.Button();
            this.contextMenuStripArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkBoxSend = new System.Windows.Forms.CheckBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.contextMenuStripSta = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.oUTPUTPATHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCounter)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).BeginInit();
            this.panelMulti.SuspendLayout();
            this.panelRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStationeries)).BeginInit();
            this.panelSingle.SuspendLayout();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPage)).BeginInit();
            this.tabPage7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.contextMenuStripDest.SuspendLayout();
            this.contextMenuStripFile.SuspendLayout();
            this.contextMenuStripPerc.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.checkBoxMap);
            this.tabPage2.Controls.Add(this.panel5);
            this.tabPage2.Controls.Add(this.checkBoxStamp);
            this.tabPage2.Controls.Add(this.buttonMoveFieldDown);
            this.tabPage2.Controls.Add(this.buttonMoveFieldUp);
            this.tabPage2.Controls.Add(this.buttonDeleteField);
            this.tabPage2.Controls.Add(this.buttonAddField);
            this.tabPage2.Controls.Add(this.labelFields);
            this.tabPage2.Controls.Add(this.listBoxFields);
            this.tabPage2.Controls.Add(this.textBoxField);
            this.tabPage2.Controls.Add(this.labelField);
            this.tabPage2.Name = "tabPage2";
            this.toolTip1.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            // 
            // checkBoxMap
            // 
            resources.ApplyResources(this.checkBoxMap, "checkBoxMap");
            this.checkBoxMap.Name = "checkBoxMap";
            this.toolTip1.SetToolTip(this.checkBoxMap, resources.GetString("checkBoxMap.ToolTip"));
            this.checkBoxMap.UseVisualStyleBackColor = true;
            this.checkBoxMap.CheckedChanged += new System.EventHandler(this.checkBoxMap_CheckedChanged);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.fieldProps1);
            this.panel5.Controls.Add(this.stampProps1);
            this.panel5.Name = "panel5";
            this.toolTip1.SetToolTip(this.panel5, resources.GetString("panel5.ToolTip"));
            // 
            // fieldProps1
            // 
            resources.ApplyResources(this.fieldProps1, "fieldProps1");
            this.fieldProps1.Name = "fieldProps1";
            this.toolTip1.SetToolTip(this.fieldProps1, resources.GetString("fieldProps1.ToolTip"));
            // 
            // stampProps1
            // 
            resources.ApplyResources(this.stampProps1, "stampProps1");
            this.stampProps1.Name = "stampProps1";
            this.toolTip1.SetToolTip(this.stampProps1, resources.GetString("stampProps1.ToolTip"));
            // 
            // checkBoxStamp
            // 
            resources.ApplyResources(this.checkBoxStamp, "checkBoxStamp");
            this.checkBoxStamp.Name = "checkBoxStamp";
            this.toolTip1.SetToolTip(this.checkBoxStamp, resources.GetString("checkBoxStamp.ToolTip"));
            this.checkBoxStamp.UseVisualStyleBackColor = true;
            this.checkBoxStamp.CheckedChanged += new System.EventHandler(this.checkBoxStamp_CheckedChanged);
            // 
            // buttonMoveFieldDown
            // 
            resources.ApplyResources(this.buttonMoveFieldDown, "buttonMoveFieldDown");
            this.buttonMoveFieldDown.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMoveFieldDown.Name = "buttonMoveFieldDown";
            this.toolTip1.SetToolTip(this.buttonMoveFieldDown, resources.GetString("buttonMoveFieldDown.ToolTip"));
            this.buttonMoveFieldDown.UseVisualStyleBackColor = true;
            this.buttonMoveFieldDown.Click += new System.EventHandler(this.buttonMoveFieldDown_Click);
            // 
            // buttonMoveFieldUp
            // 
            resources.ApplyResources(this.buttonMoveFieldUp, "buttonMoveFieldUp");
            this.buttonMoveFieldUp.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMoveFieldUp.Name = "buttonMoveFieldUp";
            this.toolTip1.SetToolTip(this.buttonMoveFieldUp, resources.GetString("buttonMoveFieldUp.ToolTip"));
            this.buttonMoveFieldUp.UseVisualStyleBackColor = true;
            this.buttonMoveFieldUp.Click += new System.EventHandler(this.buttonMoveFieldUp_Click);
            // 
            // buttonDeleteField
            // 
            resources.ApplyResources(this.buttonDeleteField, "buttonDeleteField");
            this.buttonDeleteField.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonDeleteField.Name = "buttonDeleteField";
            this.toolTip1.SetToolTip(this.buttonDeleteField, resources.GetString("buttonDeleteField.ToolTip"));
            this.buttonDeleteField.UseVisualStyleBackColor = true;
            this.buttonDeleteField.Click += new System.EventHandler(this.buttonDeleteField_Click);
            // 
            // buttonAddField
            // 
            resources.ApplyResources(this.buttonAddField, "buttonAddField");
            this.buttonAddField.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonAddField.Name = "buttonAddField";
            this.toolTip1.SetToolTip(this.buttonAddField, resources.GetString("buttonAddField.ToolTip"));
            this.buttonAddField.UseVisualStyleBackColor = true;
            this.buttonAddField.Click += new System.EventHandler(this.buttonAddField_Click);
            // 
            // labelFields
            // 
            resources.ApplyResources(this.labelFields, "labelFields");
            this.labelFields.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelFields.Name = "labelFields";
            this.toolTip1.SetToolTip(this.labelFields, resources.GetString("labelFields.ToolTip"));
            // 
            // listBoxFields
            // 
            resources.ApplyResources(this.listBoxFields, "listBoxFields");
            this.listBoxFields.FormattingEnabled = true;
            this.listBoxFields.Name = "listBoxFields";
            this.toolTip1.SetToolTip(this.listBoxFields, resources.GetString("listBoxFields.ToolTip"));
            this.listBoxFields.SelectedIndexChanged += new System.EventHandler(this.listBoxFields_SelectedIndexChanged);
            // 
            // textBoxField
            // 
            resources.ApplyResources(this.textBoxField, "textBoxField");
            this.textBoxField.Name = "textBoxField";
            this.toolTip1.SetToolTip(this.textBoxField, resources.GetString("textBoxField.ToolTip"));
            this.textBoxField.TextChanged += new System.EventHandler(this.textBoxField_TextChanged);
            this.textBoxField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxField_KeyPress);
            // 
            // labelField
            // 
            resources.ApplyResources(this.labelField, "labelField");
            this.labelField.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelField.Name = "labelField";
            this.toolTip1.SetToolTip(this.labelField, resources.GetString("labelField.ToolTip"));
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.conditionsEditor1);
            this.tabPage4.Controls.Add(this.panel4);
            this.tabPage4.Name = "tabPage4";
            this.toolTip1.SetToolTip(this.tabPage4, resources.GetString("tabPage4.ToolTip"));
            // 
            // conditionsEditor1
            // 
            resources.ApplyResources(this.conditionsEditor1, "conditionsEditor1");
            this.conditionsEditor1.BackColor = System.Drawing.SystemColors.Control;
            this.conditionsEditor1.Name = "conditionsEditor1";
            this.conditionsEditor1.Pages = 1;
            this.conditionsEditor1.RemoveBlank = false;
            this.conditionsEditor1.RemovePages = false;
            this.conditionsEditor1.SplitArea = null;
            this.conditionsEditor1.SplitCount = 1;
            this.conditionsEditor1.SplitDocument = false;
            this.conditionsEditor1.SplitOnChange = false;
            this.conditionsEditor1.SplitOnCondition = false;
            this.conditionsEditor1.SplitPages = false;
            this.toolTip1.SetToolTip(this.conditionsEditor1, resources.GetString("conditionsEditor1.ToolTip"));
            this.conditionsEditor1.Dirty += new ZalvoVelCore.ConditionsEditor.DirtyDelegate(this.conditionsEditor1_Dirty);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.checkBoxMerge);
            this.panel4.Controls.Add(this.checkBoxStop);
            this.panel4.Controls.Add(this.buttonMerge);
            this.panel4.Name = "panel4";
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // checkBoxMerge
            // 
            resources.ApplyResources(this.checkBoxMerge, "checkBoxMerge");
            this.checkBoxMerge.Name = "checkBoxMerge";
            this.toolTip1.SetToolTip(this.checkBoxMerge, resources.GetString("checkBoxMerge.ToolTip"));
            this.checkBoxMerge.UseVisualStyleBackColor = true;
            this.checkBoxMerge.CheckedChanged += new System.EventHandler(this.checkBoxMerge_CheckedChanged);
            // 
            // checkBoxStop
            // 
            resources.ApplyResources(this.checkBoxStop, "checkBoxStop");
            this.checkBoxStop.Name = "checkBoxStop";
            this.toolTip1.SetToolTip(this.checkBoxStop, resources.GetString("checkBoxStop.ToolTip"));
            this.checkBoxStop.UseVisualStyleBackColor = true;
            this.checkBoxStop.CheckedChanged += new System.EventHandler(this.checkBoxStop_CheckedChanged);
            // 
            // buttonMerge
            // 
            resources.ApplyResources(this.buttonMerge, "buttonMerge");
            this.buttonMerge.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMerge.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMerge.Name = "buttonMerge";
            this.toolTip1.SetToolTip(this.buttonMerge, resources.GetString("buttonMerge.ToolTip"));
            this.buttonMerge.UseVisualStyleBackColor = false;
            this.buttonMerge.Click += new System.EventHandler(this.buttonMerge_Click);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.checkBoxBlankText);
            this.tabPage1.Controls.Add(this.numericUpDownRemove);
            this.tabPage1.Controls.Add(this.checkBoxRemove);
            this.tabPage1.Controls.Add(this.radioButtonNone);
            this.tabPage1.Controls.Add(this.checkBoxKeepDate);
            this.tabPage1.Controls.Add(this.checkBoxKeepInfo);
            this.tabPage1.Controls.Add(this.textBoxTime);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.textBoxDate);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.comboBoxOCRLanguage);
            this.tabPage1.Controls.Add(this.comboBoxOCRRes);
            this.tabPage1.Controls.Add(this.labelOcrLang);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.labelOcrRes);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.checkBoxToler);
            this.tabPage1.Controls.Add(this.numericUpDownMinHeight);
            this.tabPage1.Controls.Add(this.labelToler);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.numericUpDownTolerance);
            this.tabPage1.Controls.Add(this.comboBoxVert);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.checkBoxSkip);
            this.tabPage1.Controls.Add(this.comboBoxHorz);
            this.tabPage1.Controls.Add(this.labelRef);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.comboBoxOcr);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.radioButtonCsv);
            this.tabPage1.Controls.Add(this.radioButtonXls);
            this.tabPage1.Controls.Add(this.radioButtonIdx);
            this.tabPage1.Controls.Add(this.labelDec);
            this.tabPage1.Controls.Add(this.comboBoxDecimal);
            this.tabPage1.Controls.Add(this.labelTh);
            this.tabPage1.Controls.Add(this.comboBoxTh);
            this.tabPage1.Controls.Add(this.textBoxName);
            this.tabPage1.Controls.Add(this.labelName);
            this.tabPage1.Controls.Add(this.checkBoxSingle);
            this.tabPage1.Controls.Add(this.checkBoxXml);
            this.tabPage1.Controls.Add(this.labelOutput);
            this.tabPage1.Controls.Add(this.labelFolder);
            this.tabPage1.Controls.Add(this.textBoxFolder);
            this.tabPage1.Controls.Add(this.checkBoxHeader);
            this.tabPage1.Controls.Add(this.buttonFolder);
            this.tabPage1.Controls.Add(this.textBoxSep);
            this.tabPage1.Controls.Add(this.buttonFolderPerc);
            this.tabPage1.Controls.Add(this.labelSep);
            this.tabPage1.Controls.Add(this.labelIdx);
            this.tabPage1.Controls.Add(this.textBoxString);
            this.tabPage1.Controls.Add(this.textBoxFile);
            this.tabPage1.Controls.Add(this.labelString);
            this.tabPage1.Controls.Add(this.buttonFilePerc);
            this.tabPage1.Controls.Add(this.textBoxExt);
            this.tabPage1.Controls.Add(this.textBoxData);
            this.tabPage1.Controls.Add(this.labelExt);
            this.tabPage1.Controls.Add(this.buttonData);
            this.tabPage1.Controls.Add(this.buttonDataPerc);
            this.tabPage1.Controls.Add(this.labelFile);
            this.tabPage1.Controls.Add(this.textBoxIdx);
            this.tabPage1.Controls.Add(this.buttonIdx);
            this.tabPage1.Controls.Add(this.labelCounter);
            this.tabPage1.Controls.Add(this.numericUpDownCounter);
            this.tabPage1.Name = "tabPage1";
            this.toolTip1.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            // 
            // checkBoxBlankText
            // 
            resources.ApplyResources(this.checkBoxBlankText, "checkBoxBlankText");
            this.checkBoxBlankText.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBoxBlankText.Name = "checkBoxBlankText";
            this.toolTip1.SetToolTip(this.checkBoxBlankText, resources.GetString("checkBoxBlankText.ToolTip"));
            this.checkBoxBlankText.UseVisualStyleBackColor = true;
            this.checkBoxBlankText.CheckedChanged += new System.EventHandler(this.checkBoxBlankText_CheckedChanged);
            // 
            // numericUpDownRemove
            // 
            resources.ApplyResources(this.numericUpDownRemove, "numericUpDownRemove");
            this.numericUpDownRemove.DecimalPlaces = 1;
            this.numericUpDownRemove.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRemove.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownRemove.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownRemove.Name = "numericUpDownRemove";
            this.numericUpDownRemove.ReadOnly = true;
            this.toolTip1.SetToolTip(this.numericUpDownRemove, resources.GetString("numericUpDownRemove.ToolTip"));
            this.numericUpDownRemove.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownRemove.ValueChanged += new System.EventHandler(this.numericUpDownRemove_ValueChanged);
            // 
            // checkBoxRemove
            // 
            resources.ApplyResources(this.checkBoxRemove, "checkBoxRemove");
            this.checkBoxRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBoxRemove.Name = "checkBoxRemove";
            this.toolTip1.SetToolTip(this.checkBoxRemove, resources.GetString("checkBoxRemove.ToolTip"));
            this.checkBoxRemove.UseVisualStyleBackColor = true;
            this.checkBoxRemove.CheckedChanged += new System.EventHandler(this.checkBoxRemove_CheckedChanged);
            // 
            // radioButtonNone
            // 
            resources.ApplyResources(this.radioButtonNone, "radioButtonNone");
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonNone, resources.GetString("radioButtonNone.ToolTip"));
            this.radioButtonNone.UseVisualStyleBackColor = true;
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // checkBoxKeepDate
            // 
            resources.ApplyResources(this.checkBoxKeepDate, "checkBoxKeepDate");
            this.checkBoxKeepDate.Name = "checkBoxKeepDate";
            this.toolTip1.SetToolTip(this.checkBoxKeepDate, resources.GetString("checkBoxKeepDate.ToolTip"));
            this.checkBoxKeepDate.UseVisualStyleBackColor = true;
            // 
            // checkBoxKeepInfo
            // 
            resources.ApplyResources(this.checkBoxKeepInfo, "checkBoxKeepInfo");
            this.checkBoxKeepInfo.Name = "checkBoxKeepInfo";
            this.toolTip1.SetToolTip(this.checkBoxKeepInfo, resources.GetString("checkBoxKeepInfo.ToolTip"));
            this.checkBoxKeepInfo.UseVisualStyleBackColor = true;
            // 
            // textBoxTime
            // 
            resources.ApplyResources(this.textBoxTime, "textBoxTime");
            this.textBoxTime.Name = "textBoxTime";
            this.toolTip1.SetToolTip(this.textBoxTime, resources.GetString("textBoxTime.ToolTip"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.toolTip1.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            // 
            // textBoxDate
            // 
            resources.ApplyResources(this.textBoxDate, "textBoxDate");
            this.textBoxDate.Name = "textBoxDate";
            this.toolTip1.SetToolTip(this.textBoxDate, resources.GetString("textBoxDate.ToolTip"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.toolTip1.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // comboBoxOCRLanguage
            // 
            resources.ApplyResources(this.comboBoxOCRLanguage, "comboBoxOCRLanguage");
            this.comboBoxOCRLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOCRLanguage.FormattingEnabled = true;
            this.comboBoxOCRLanguage.Name = "comboBoxOCRLanguage";
            this.toolTip1.SetToolTip(this.comboBoxOCRLanguage, resources.GetString("comboBoxOCRLanguage.ToolTip"));
            // 
            // comboBoxOCRRes
            // 
            resources.ApplyResources(this.comboBoxOCRRes, "comboBoxOCRRes");
            this.comboBoxOCRRes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOCRRes.FormattingEnabled = true;
            this.comboBoxOCRRes.Items.AddRange(new object[] {
            resources.GetString("comboBoxOCRRes.Items"),
            resources.GetString("comboBoxOCRRes.Items1"),
            resources.GetString("comboBoxOCRRes.Items2"),
            resources.GetString("comboBoxOCRRes.Items3")});
            this.comboBoxOCRRes.Name = "comboBoxOCRRes";
            this.toolTip1.SetToolTip(this.comboBoxOCRRes, resources.GetString("comboBoxOCRRes.ToolTip"));
            // 
            // labelOcrLang
            // 
            resources.ApplyResources(this.labelOcrLang, "labelOcrLang");
            this.labelOcrLang.Name = "labelOcrLang";
            this.toolTip1.SetToolTip(this.labelOcrLang, resources.GetString("labelOcrLang.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // labelOcrRes
            // 
            resources.ApplyResources(this.labelOcrRes, "labelOcrRes");
            this.labelOcrRes.Name = "labelOcrRes";
            this.toolTip1.SetToolTip(this.labelOcrRes, resources.GetString("labelOcrRes.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // checkBoxToler
            // 
            resources.ApplyResources(this.checkBoxToler, "checkBoxToler");
            this.checkBoxToler.Name = "checkBoxToler";
            this.toolTip1.SetToolTip(this.checkBoxToler, resources.GetString("checkBoxToler.ToolTip"));
            this.checkBoxToler.UseVisualStyleBackColor = true;
            this.checkBoxToler.CheckedChanged += new System.EventHandler(this.checkBoxToler_CheckedChanged);
            // 
            // numericUpDownMinHeight
            // 
            resources.ApplyResources(this.numericUpDownMinHeight, "numericUpDownMinHeight");
            this.numericUpDownMinHeight.DecimalPlaces = 1;
            this.numericUpDownMinHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownMinHeight.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownMinHeight.Name = "numericUpDownMinHeight";
            this.toolTip1.SetToolTip(this.numericUpDownMinHeight, resources.GetString("numericUpDownMinHeight.ToolTip"));
            this.numericUpDownMinHeight.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownMinHeight.ValueChanged += new System.EventHandler(this.numericUpDownMinHeight_ValueChanged);
            // 
            // labelToler
            // 
            resources.ApplyResources(this.labelToler, "labelToler");
            this.labelToler.Name = "labelToler";
            this.toolTip1.SetToolTip(this.labelToler, resources.GetString("labelToler.ToolTip"));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.toolTip1.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            // 
            // numericUpDownTolerance
            // 
            resources.ApplyResources(this.numericUpDownTolerance, "numericUpDownTolerance");
            this.numericUpDownTolerance.DecimalPlaces = 1;
            this.numericUpDownTolerance.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownTolerance.Name = "numericUpDownTolerance";
            this.toolTip1.SetToolTip(this.numericUpDownTolerance, resources.GetString("numericUpDownTolerance.ToolTip"));
            this.numericUpDownTolerance.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTolerance.ValueChanged += new System.EventHandler(this.numericUpDownTolerance_ValueChanged);
            // 
            // comboBoxVert
            // 
            resources.ApplyResources(this.comboBoxVert, "comboBoxVert");
            this.comboBoxVert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVert.FormattingEnabled = true;
            this.comboBoxVert.Items.AddRange(new object[] {
            resources.GetString("comboBoxVert.Items"),
            resources.GetString("comboBoxVert.Items1"),
            resources.GetString("comboBoxVert.Items2")});
            this.comboBoxVert.Name = "comboBoxVert";
            this.toolTip1.SetToolTip(this.comboBoxVert, resources.GetString("comboBoxVert.ToolTip"));
            this.comboBoxVert.SelectedIndexChanged += new System.EventHandler(this.comboBoxVert_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.toolTip1.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
            // 
            // checkBoxSkip
            // 
            resources.ApplyResources(this.checkBoxSkip, "checkBoxSkip");
            this.checkBoxSkip.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.checkBoxSkip.Name = "checkBoxSkip";
            this.toolTip1.SetToolTip(this.checkBoxSkip, resources.GetString("checkBoxSkip.ToolTip"));
            this.checkBoxSkip.UseVisualStyleBackColor = true;
            this.checkBoxSkip.CheckedChanged += new System.EventHandler(this.checkBoxSkip_CheckedChanged);
            // 
            // comboBoxHorz
            // 
            resources.ApplyResources(this.comboBoxHorz, "comboBoxHorz");
            this.comboBoxHorz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHorz.FormattingEnabled = true;
            this.comboBoxHorz.Items.AddRange(new object[] {
            resources.GetString("comboBoxHorz.Items"),
            resources.GetString("comboBoxHorz.Items1"),
            resources.GetString("comboBoxHorz.Items2")});
            this.comboBoxHorz.Name = "comboBoxHorz";
            this.toolTip1.SetToolTip(this.comboBoxHorz, resources.GetString("comboBoxHorz.ToolTip"));
            this.comboBoxHorz.SelectedIndexChanged += new System.EventHandler(this.comboBoxHorz_SelectedIndexChanged);
            // 
            // labelRef
            // 
            resources.ApplyResources(this.labelRef, "labelRef");
            this.labelRef.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelRef.Name = "labelRef";
            this.toolTip1.SetToolTip(this.labelRef, resources.GetString("labelRef.ToolTip"));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.toolTip1.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
            // 
            // comboBoxOcr
            // 
            resources.ApplyResources(this.comboBoxOcr, "comboBoxOcr");
            this.comboBoxOcr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOcr.FormattingEnabled = true;
            this.comboBoxOcr.Items.AddRange(new object[] {
            resources.GetString("comboBoxOcr.Items"),
            resources.GetString("comboBoxOcr.Items1"),
            resources.GetString("comboBoxOcr.Items2")});
            this.comboBoxOcr.Name = "comboBoxOcr";
            this.toolTip1.SetToolTip(this.comboBoxOcr, resources.GetString("comboBoxOcr.ToolTip"));
            this.comboBoxOcr.SelectedIndexChanged += new System.EventHandler(this.comboBoxOcr_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // radioButtonCsv
            // 
            resources.ApplyResources(this.radioButtonCsv, "radioButtonCsv");
            this.radioButtonCsv.Name = "radioButtonCsv";
            this.radioButtonCsv.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonCsv, resources.GetString("radioButtonCsv.ToolTip"));
            this.radioButtonCsv.UseVisualStyleBackColor = true;
            this.radioButtonCsv.CheckedChanged += new System.EventHandler(this.radioButtonCsv_CheckedChanged);
            // 
            // radioButtonXls
            // 
            resources.ApplyResources(this.radioButtonXls, "radioButtonXls");
            this.radioButtonXls.Name = "radioButtonXls";
            this.radioButtonXls.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonXls, resources.GetString("radioButtonXls.ToolTip"));
            this.radioButtonXls.UseVisualStyleBackColor = true;
            this.radioButtonXls.CheckedChanged += new System.EventHandler(this.radioButtonXls_CheckedChanged);
            // 
            // radioButtonIdx
            // 
            resources.ApplyResources(this.radioButtonIdx, "radioButtonIdx");
            this.radioButtonIdx.Name = "radioButtonIdx";
            this.radioButtonIdx.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonIdx, resources.GetString("radioButtonIdx.ToolTip"));
            this.radioButtonIdx.UseVisualStyleBackColor = true;
            this.radioButtonIdx.CheckedChanged += new System.EventHandler(this.radioButtonIdx_CheckedChanged);
            // 
            // labelDec
            // 
            resources.ApplyResources(this.labelDec, "labelDec");
            this.labelDec.AllowDrop = true;
            this.labelDec.Name = "labelDec";
            this.toolTip1.SetToolTip(this.labelDec, resources.GetString("labelDec.ToolTip"));
            // 
            // comboBoxDecimal
            // 
            resources.ApplyResources(this.comboBoxDecimal, "comboBoxDecimal");
            this.comboBoxDecimal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDecimal.FormattingEnabled = true;
            this.comboBoxDecimal.Items.AddRange(new object[] {
            resources.GetString("comboBoxDecimal.Items"),
            resources.GetString("comboBoxDecimal.Items1")});
            this.comboBoxDecimal.Name = "comboBoxDecimal";
            this.toolTip1.SetToolTip(this.comboBoxDecimal, resources.GetString("comboBoxDecimal.ToolTip"));
            this.comboBoxDecimal.SelectedIndexChanged += new System.EventHandler(this.comboBoxDecimal_SelectedIndexChanged);
            // 
            // labelTh
            // 
            resources.ApplyResources(this.labelTh, "labelTh");
            this.labelTh.AllowDrop = true;
            this.labelTh.Name = "labelTh";
            this.toolTip1.SetToolTip(this.labelTh, resources.GetString("labelTh.ToolTip"));
            // 
            // comboBoxTh
            // 
            resources.ApplyResources(this.comboBoxTh, "comboBoxTh");
            this.comboBoxTh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTh.FormattingEnabled = true;
            this.comboBoxTh.Items.AddRange(new object[] {
            resources.GetString("comboBoxTh.Items"),
            resources.GetString("comboBoxTh.Items1"),
            resources.GetString("comboBoxTh.Items2")});
            this.comboBoxTh.Name = "comboBoxTh";
            this.toolTip1.SetToolTip(this.comboBoxTh, resources.GetString("comboBoxTh.ToolTip"));
            this.comboBoxTh.SelectedIndexChanged += new System.EventHandler(this.comboBoxTh_SelectedIndexChanged);
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.toolTip1.SetToolTip(this.textBoxName, resources.GetString("textBoxName.ToolTip"));
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            this.toolTip1.SetToolTip(this.labelName, resources.GetString("labelName.ToolTip"));
            // 
            // checkBoxSingle
            // 
            resources.ApplyResources(this.checkBoxSingle, "checkBoxSingle");
            this.checkBoxSingle.Name = "checkBoxSingle";
            this.toolTip1.SetToolTip(this.checkBoxSingle, resources.GetString("checkBoxSingle.ToolTip"));
            this.checkBoxSingle.UseVisualStyleBackColor = true;
            this.checkBoxSingle.CheckedChanged += new System.EventHandler(this.checkBoxSingle_CheckedChanged);
            // 
            // checkBoxXml
            // 
            resources.ApplyResources(this.checkBoxXml, "checkBoxXml");
            this.checkBoxXml.Checked = true;
            this.checkBoxXml.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXml.Name = "checkBoxXml";
            this.toolTip1.SetToolTip(this.checkBoxXml, resources.GetString("checkBoxXml.ToolTip"));
            this.checkBoxXml.UseVisualStyleBackColor = true;
            this.checkBoxXml.CheckedChanged += new System.EventHandler(this.checkBoxXml_CheckedChanged);
            // 
            // labelOutput
            // 
            resources.ApplyResources(this.labelOutput, "labelOutput");
            this.labelOutput.Name = "labelOutput";
            this.toolTip1.SetToolTip(this.labelOutput, resources.GetString("labelOutput.ToolTip"));
            // 
            // labelFolder
            // 
            resources.ApplyResources(this.labelFolder, "labelFolder");
            this.labelFolder.Name = "labelFolder";
            this.toolTip1.SetToolTip(this.labelFolder, resources.GetString("labelFolder.ToolTip"));
            // 
            // textBoxFolder
            // 
            resources.ApplyResources(this.textBoxFolder, "textBoxFolder");
            this.textBoxFolder.Name = "textBoxFolder";
            this.toolTip1.SetToolTip(this.textBoxFolder, resources.GetString("textBoxFolder.ToolTip"));
            this.textBoxFolder.TextChanged += new System.EventHandler(this.textBoxFolder_TextChanged);
            // 
            // checkBoxHeader
            // 
            resources.ApplyResources(this.checkBoxHeader, "checkBoxHeader");
            this.checkBoxHeader.Checked = true;
            this.checkBoxHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHeader.Name = "checkBoxHeader";
            this.toolTip1.SetToolTip(this.checkBoxHeader, resources.GetString("checkBoxHeader.ToolTip"));
            this.checkBoxHeader.UseVisualStyleBackColor = true;
            this.checkBoxHeader.CheckedChanged += new System.EventHandler(this.checkBoxHeader_CheckedChanged);
            // 
            // buttonFolder
            // 
            resources.ApplyResources(this.buttonFolder, "buttonFolder");
            this.buttonFolder.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFolder.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFolder.Name = "buttonFolder";
            this.toolTip1.SetToolTip(this.buttonFolder, resources.GetString("buttonFolder.ToolTip"));
            this.buttonFolder.UseVisualStyleBackColor = false;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // textBoxSep
            // 
            resources.ApplyResources(this.textBoxSep, "textBoxSep");
            this.textBoxSep.Name = "textBoxSep";
            this.toolTip1.SetToolTip(this.textBoxSep, resources.GetString("textBoxSep.ToolTip"));
            this.textBoxSep.TextChanged += new System.EventHandler(this.textBoxSep_TextChanged);
            // 
            // buttonFolderPerc
            // 
            resources.ApplyResources(this.buttonFolderPerc, "buttonFolderPerc");
            this.buttonFolderPerc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFolderPerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFolderPerc.Name = "buttonFolderPerc";
            this.toolTip1.SetToolTip(this.buttonFolderPerc, resources.GetString("buttonFolderPerc.ToolTip"));
            this.buttonFolderPerc.UseVisualStyleBackColor = false;
            this.buttonFolderPerc.Click += new System.EventHandler(this.buttonFolderPerc_Click);
            // 
            // labelSep
            // 
            resources.ApplyResources(this.labelSep, "labelSep");
            this.labelSep.Name = "labelSep";
            this.toolTip1.SetToolTip(this.labelSep, resources.GetString("labelSep.ToolTip"));
            // 
            // labelIdx
            // 
            resources.ApplyResources(this.labelIdx, "labelIdx");
            this.labelIdx.Name = "labelIdx";
            this.toolTip1.SetToolTip(this.labelIdx, resources.GetString("labelIdx.ToolTip"));
            // 
            // textBoxString
            // 
            resources.ApplyResources(this.textBoxString, "textBoxString");
            this.textBoxString.Name = "textBoxString";
            this.toolTip1.SetToolTip(this.textBoxString, resources.GetString("textBoxString.ToolTip"));
            this.textBoxString.TextChanged += new System.EventHandler(this.textBoxString_TextChanged);
            // 
            // textBoxFile
            // 
            resources.ApplyResources(this.textBoxFile, "textBoxFile");
            this.textBoxFile.Name = "textBoxFile";
            this.toolTip1.SetToolTip(this.textBoxFile, resources.GetString("textBoxFile.ToolTip"));
            this.textBoxFile.TextChanged += new System.EventHandler(this.textBoxFile_TextChanged);
            // 
            // labelString
            // 
            resources.ApplyResources(this.labelString, "labelString");
            this.labelString.Name = "labelString";
            this.toolTip1.SetToolTip(this.labelString, resources.GetString("labelString.ToolTip"));
            // 
            // buttonFilePerc
            // 
            resources.ApplyResources(this.buttonFilePerc, "buttonFilePerc");
            this.buttonFilePerc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFilePerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFilePerc.Name = "buttonFilePerc";
            this.toolTip1.SetToolTip(this.buttonFilePerc, resources.GetString("buttonFilePerc.ToolTip"));
            this.buttonFilePerc.UseVisualStyleBackColor = false;
            this.buttonFilePerc.Click += new System.EventHandler(this.buttonFilePerc_Click);
            // 
            // textBoxExt
            // 
            resources.ApplyResources(this.textBoxExt, "textBoxExt");
            this.textBoxExt.Name = "textBoxExt";
            this.toolTip1.SetToolTip(this.textBoxExt, resources.GetString("textBoxExt.ToolTip"));
            this.textBoxExt.TextChanged += new System.EventHandler(this.textBoxExt_TextChanged);
            // 
            // textBoxData
            // 
            resources.ApplyResources(this.textBoxData, "textBoxData");
            this.textBoxData.Name = "textBoxData";
            this.toolTip1.SetToolTip(this.textBoxData, resources.GetString("textBoxData.ToolTip"));
            this.textBoxData.TextChanged += new System.EventHandler(this.textBoxData_TextChanged);
            // 
            // labelExt
            // 
            resources.ApplyResources(this.labelExt, "labelExt");
            this.labelExt.Name = "labelExt";
            this.toolTip1.SetToolTip(this.labelExt, resources.GetString("labelExt.ToolTip"));
            // 
            // buttonData
            // 
            resources.ApplyResources(this.buttonData, "buttonData");
            this.buttonData.BackColor = System.Drawing.SystemColors.Control;
            this.buttonData.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonData.Name = "buttonData";
            this.toolTip1.SetToolTip(this.buttonData, resources.GetString("buttonData.ToolTip"));
            this.buttonData.UseVisualStyleBackColor = false;
            this.buttonData.Click += new System.EventHandler(this.buttonData_Click);
            // 
            // buttonDataPerc
            // 
            resources.ApplyResources(this.buttonDataPerc, "buttonDataPerc");
            this.buttonDataPerc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDataPerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonDataPerc.Name = "buttonDataPerc";
            this.toolTip1.SetToolTip(this.buttonDataPerc, resources.GetString("buttonDataPerc.ToolTip"));
            this.buttonDataPerc.UseVisualStyleBackColor = false;
            this.buttonDataPerc.Click += new System.EventHandler(this.buttonDataPerc_Click);
            // 
            // labelFile
            // 
            resources.ApplyResources(this.labelFile, "labelFile");
            this.labelFile.Name = "labelFile";
            this.toolTip1.SetToolTip(this.labelFile, resources.GetString("labelFile.ToolTip"));
            // 
            // textBoxIdx
            // 
            resources.ApplyResources(this.textBoxIdx, "textBoxIdx");
            this.textBoxIdx.Name = "textBoxIdx";
            this.toolTip1.SetToolTip(this.textBoxIdx, resources.GetString("textBoxIdx.ToolTip"));
            this.textBoxIdx.TextChanged += new System.EventHandler(this.textBoxIdx_TextChanged);
            // 
            // buttonIdx
            // 
            resources.ApplyResources(this.buttonIdx, "buttonIdx");
            this.buttonIdx.BackColor = System.Drawing.SystemColors.Control;
            this.buttonIdx.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonIdx.Name = "buttonIdx";
            this.toolTip1.SetToolTip(this.buttonIdx, resources.GetString("buttonIdx.ToolTip"));
            this.buttonIdx.UseVisualStyleBackColor = false;
            this.buttonIdx.Click += new System.EventHandler(this.buttonIdx_Click);
            // 
            // labelCounter
            // 
            resources.ApplyResources(this.labelCounter, "labelCounter");
            this.labelCounter.Name = "labelCounter";
            this.toolTip1.SetToolTip(this.labelCounter, resources.GetString("labelCounter.ToolTip"));
            // 
            // numericUpDownCounter
            // 
            resources.ApplyResources(this.numericUpDownCounter, "numericUpDownCounter");
            this.numericUpDownCounter.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numericUpDownCounter.Name = "numericUpDownCounter";
            this.toolTip1.SetToolTip(this.numericUpDownCounter, resources.GetString("numericUpDownCounter.ToolTip"));
            this.numericUpDownCounter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCounter.ValueChanged += new System.EventHandler(this.numericUpDownCounter_ValueChanged);
            this.numericUpDownCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownCounter_KeyPress);
            // 
            // tabPage5
            // 
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.Controls.Add(this.numericUpDownPages);
            this.tabPage5.Controls.Add(this.panelMulti);
            this.tabPage5.Controls.Add(this.panelSingle);
            this.tabPage5.Controls.Add(this.radioButtonMultiStationery);
            this.tabPage5.Controls.Add(this.radioButtonSingleStationery);
            this.tabPage5.Controls.Add(this.comboBoxMethod);
            this.tabPage5.Controls.Add(this.labelMethod);
            this.tabPage5.Name = "tabPage5";
            this.toolTip1.SetToolTip(this.tabPage5, resources.GetString("tabPage5.ToolTip"));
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
            this.toolTip1.SetToolTip(this.numericUpDownPages, resources.GetString("numericUpDownPages.ToolTip"));
            this.numericUpDownPages.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPages.ValueChanged += new System.EventHandler(this.numericUpDownPages_ValueChanged);
            // 
            // panelMulti
            // 
            resources.ApplyResources(this.panelMulti, "panelMulti");
            this.panelMulti.Controls.Add(this.checkBoxIgnore);
            this.panelMulti.Controls.Add(this.buttonMultiError);
            this.panelMulti.Controls.Add(this.textBoxMultiError);
            this.panelMulti.Controls.Add(this.label38);
            this.panelMulti.Controls.Add(this.panelRow);
            this.panelMulti.Controls.Add(this.label31);
            this.panelMulti.Controls.Add(this.dataGridViewStationeries);
            this.panelMulti.Controls.Add(this.buttonAddStationery);
            this.panelMulti.Controls.Add(this.buttonDeleteStationery);
            this.panelMulti.Name = "panelMulti";
            this.toolTip1.SetToolTip(this.panelMulti, resources.GetString("panelMulti.ToolTip"));
            // 
            // checkBoxIgnore
            // 
            resources.ApplyResources(this.checkBoxIgnore, "checkBoxIgnore");
            this.checkBoxIgnore.Name = "checkBoxIgnore";
            this.toolTip1.SetToolTip(this.checkBoxIgnore, resources.GetString("checkBoxIgnore.ToolTip"));
            this.checkBoxIgnore.UseVisualStyleBackColor = true;
            this.checkBoxIgnore.CheckedChanged += new System.EventHandler(this.checkBoxIgnore_CheckedChanged);
            // 
            // buttonMultiError
            // 
            resources.ApplyResources(this.buttonMultiError, "buttonMultiError");
            this.buttonMultiError.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMultiError.Name = "buttonMultiError";
            this.toolTip1.SetToolTip(this.buttonMultiError, resources.GetString("buttonMultiError.ToolTip"));
            this.buttonMultiError.UseVisualStyleBackColor = true;
            this.buttonMultiError.Click += new System.EventHandler(this.buttonMultiError_Click);
            // 
            // textBoxMultiError
            // 
            resources.ApplyResources(this.textBoxMultiError, "textBoxMultiError");
            this.textBoxMultiError.Name = "textBoxMultiError";
            this.toolTip1.SetToolTip(this.textBoxMultiError, resources.GetString("textBoxMultiError.ToolTip"));
            this.textBoxMultiError.TextChanged += new System.EventHandler(this.textBoxMultiError_TextChanged);
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            this.toolTip1.SetToolTip(this.label38, resources.GetString("label38.ToolTip"));
            // 
            // panelRow
            // 
            resources.ApplyResources(this.panelRow, "panelRow");
            this.panelRow.Controls.Add(this.radioButtonTypeOverlay);
            this.panelRow.Controls.Add(this.label32);
            this.panelRow.Controls.Add(this.radioButtonTypeUnderlay);
            this.panelRow.Controls.Add(this.label33);
            this.panelRow.Controls.Add(this.label34);
            this.panelRow.Controls.Add(this.buttonMultiPerc);
            this.panelRow.Controls.Add(this.label37);
            this.panelRow.Controls.Add(this.comboBoxStationeryField);
            this.panelRow.Controls.Add(this.label35);
            this.panelRow.Controls.Add(this.comboBoxStationeryMode);
            this.panelRow.Controls.Add(this.textBoxMultiPath);
            this.panelRow.Controls.Add(this.textBoxStationeryValue);
            this.panelRow.Controls.Add(this.label36);
            this.panelRow.Controls.Add(this.buttonMultiSta);
            this.panelRow.Name = "panelRow";
            this.toolTip1.SetToolTip(this.panelRow, resources.GetString("panelRow.ToolTip"));
            // 
            // radioButtonTypeOverlay
            // 
            resources.ApplyResources(this.radioButtonTypeOverlay, "radioButtonTypeOverlay");
            this.radioButtonTypeOverlay.Name = "radioButtonTypeOverlay";
            this.radioButtonTypeOverlay.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonTypeOverlay, resources.GetString("radioButtonTypeOverlay.ToolTip"));
            this.radioButtonTypeOverlay.UseVisualStyleBackColor = true;
            this.radioButtonTypeOverlay.CheckedChanged += new System.EventHandler(this.radioButtonTypeOverlay_CheckedChanged);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            this.toolTip1.SetToolTip(this.label32, resources.GetString("label32.ToolTip"));
            // 
            // radioButtonTypeUnderlay
            // 
            resources.ApplyResources(this.radioButtonTypeUnderlay, "radioButtonTypeUnderlay");
            this.radioButtonTypeUnderlay.Name = "radioButtonTypeUnderlay";
            this.radioButtonTypeUnderlay.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonTypeUnderlay, resources.GetString("radioButtonTypeUnderlay.ToolTip"));
            this.radioButtonTypeUnderlay.UseVisualStyleBackColor = true;
            this.radioButtonTypeUnderlay.CheckedChanged += new System.EventHandler(this.radioButtonTypeUnderlay_CheckedChanged);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            this.toolTip1.SetToolTip(this.label33, resources.GetString("label33.ToolTip"));
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            this.toolTip1.SetToolTip(this.label34, resources.GetString("label34.ToolTip"));
            // 
            // buttonMultiPerc
            // 
            resources.ApplyResources(this.buttonMultiPerc, "buttonMultiPerc");
            this.buttonMultiPerc.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMultiPerc.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMultiPerc.Name = "buttonMultiPerc";
            this.toolTip1.SetToolTip(this.buttonMultiPerc, resources.GetString("buttonMultiPerc.ToolTip"));
            this.buttonMultiPerc.UseVisualStyleBackColor = false;
            this.buttonMultiPerc.Click += new System.EventHandler(this.buttonMultiPerc_Click);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            this.toolTip1.SetToolTip(this.label37, resources.GetString("label37.ToolTip"));
            // 
            // comboBoxStationeryField
            // 
            resources.ApplyResources(this.comboBoxStationeryField, "comboBoxStationeryField");
            this.comboBoxStationeryField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStationeryField.FormattingEnabled = true;
            this.comboBoxStationeryField.Name = "comboBoxStationeryField";
            this.toolTip1.SetToolTip(this.comboBoxStationeryField, resources.GetString("comboBoxStationeryField.ToolTip"));
            this.comboBoxStationeryField.SelectedIndexChanged += new System.EventHandler(this.comboBoxStationeryField_SelectedIndexChanged);
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            this.toolTip1.SetToolTip(this.label35, resources.GetString("label35.ToolTip"));
            // 
            // comboBoxStationeryMode
            // 
            resources.ApplyResources(this.comboBoxStationeryMode, "comboBoxStationeryMode");
            this.comboBoxStationeryMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStationeryMode.FormattingEnabled = true;
            this.comboBoxStationeryMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxStationeryMode.Items"),
            resources.GetString("comboBoxStationeryMode.Items1"),
            resources.GetString("comboBoxStationeryMode.Items2"),
            resources.GetString("comboBoxStationeryMode.Items3")});
            this.comboBoxStationeryMode.Name = "comboBoxStationeryMode";
            this.toolTip1.SetToolTip(this.comboBoxStationeryMode, resources.GetString("comboBoxStationeryMode.ToolTip"));
            this.comboBoxStationeryMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxStationeryMode_SelectedIndexChanged);
            // 
            // textBoxMultiPath
            // 
            resources.ApplyResources(this.textBoxMultiPath, "textBoxMultiPath");
            this.textBoxMultiPath.Name = "textBoxMultiPath";
            this.toolTip1.SetToolTip(this.textBoxMultiPath, resources.GetString("textBoxMultiPath.ToolTip"));
            this.textBoxMultiPath.EnabledChanged += new System.EventHandler(this.textBoxMultiPath_EnabledChanged);
            this.textBoxMultiPath.TextChanged += new System.EventHandler(this.textBoxMultiPath_TextChanged);
            // 
            // textBoxStationeryValue
            // 
            resources.ApplyResources(this.textBoxStationeryValue, "textBoxStationeryValue");
            this.textBoxStationeryValue.Name = "textBoxStationeryValue";
            this.toolTip1.SetToolTip(this.textBoxStationeryValue, resources.GetString("textBoxStationeryValue.ToolTip"));
            this.textBoxStationeryValue.TextChanged += new System.EventHandler(this.textBoxStationeryValue_TextChanged);
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            this.toolTip1.SetToolTip(this.label36, resources.GetString("label36.ToolTip"));
            // 
            // buttonMultiSta
            // 
            resources.ApplyResources(this.buttonMultiSta, "buttonMultiSta");
            this.buttonMultiSta.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMultiSta.Name = "buttonMultiSta";
            this.toolTip1.SetToolTip(this.buttonMultiSta, resources.GetString("buttonMultiSta.ToolTip"));
            this.buttonMultiSta.UseVisualStyleBackColor = true;
            this.buttonMultiSta.Click += new System.EventHandler(this.buttonMultiSta_Click);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this.toolTip1.SetToolTip(this.label31, resources.GetString("label31.ToolTip"));
            // 
            // dataGridViewStationeries
            // 
            resources.ApplyResources(this.dataGridViewStationeries, "dataGridViewStationeries");
            this.dataGridViewStationeries.AllowUserToAddRows = false;
            this.dataGridViewStationeries.AllowUserToDeleteRows = false;
            this.dataGridViewStationeries.AllowUserToResizeColumns = false;
            this.dataGridViewStationeries.AllowUserToResizeRows = false;
            this.dataGridViewStationeries.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewStationeries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStationeries.ColumnHeadersVisible = false;
            this.dataGridViewStationeries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFile});
            this.dataGridViewStationeries.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewStationeries.MultiSelect = false;
            this.dataGridViewStationeries.Name = "dataGridViewStationeries";
            this.dataGridViewStationeries.ReadOnly = true;
            this.dataGridViewStationeries.RowHeadersVisible = false;
            this.dataGridViewStationeries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip1.SetToolTip(this.dataGridViewStationeries, resources.GetString("dataGridViewStationeries.ToolTip"));
            this.dataGridViewStationeries.SelectionChanged += new System.EventHandler(this.dataGridViewStationaries_SelectionChanged);
            this.dataGridViewStationeries.EnabledChanged += new System.EventHandler(this.dataGridViewStationaries_EnabledChanged);
            // 
            // ColumnFile
            // 
            this.ColumnFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnFile, "ColumnFile");
            this.ColumnFile.Name = "ColumnFile";
            this.ColumnFile.ReadOnly = true;
            // 
            // buttonAddStationery
            // 
            resources.ApplyResources(this.buttonAddStationery, "buttonAddStationery");
            this.buttonAddStationery.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonAddStationery.Name = "buttonAddStationery";
            this.toolTip1.SetToolTip(this.buttonAddStationery, resources.GetString("buttonAddStationery.ToolTip"));
            this.buttonAddStationery.UseVisualStyleBackColor = true;
            this.buttonAddStationery.Click += new System.EventHandler(this.buttonAddStationery_Click);
            // 
            // buttonDeleteStationery
            // 
            resources.ApplyResources(this.buttonDeleteStationery, "buttonDeleteStationery");
            this.buttonDeleteStationery.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonDeleteStationery.Name = "buttonDeleteStationery";
            this.toolTip1.SetToolTip(this.buttonDeleteStationery, resources.GetString("buttonDeleteStationery.ToolTip"));
            this.buttonDeleteStationery.UseVisualStyleBackColor = true;
            this.buttonDeleteStationery.Click += new System.EventHandler(this.buttonDeleteStationery_Click);
            // 
            // panelSingle
            // 
            resources.ApplyResources(this.panelSingle, "panelSingle");
            this.panelSingle.Controls.Add(this.checkBoxUnder);
            this.panelSingle.Controls.Add(this.buttonOver);
            this.panelSingle.Controls.Add(this.textBoxOver);
            this.panelSingle.Controls.Add(this.checkBoxOver);
            this.panelSingle.Controls.Add(this.buttonUnder);
            this.panelSingle.Controls.Add(this.textBoxUnder);
            this.panelSingle.Name = "panelSingle";
            this.toolTip1.SetToolTip(this.panelSingle, resources.GetString("panelSingle.ToolTip"));
            // 
            // checkBoxUnder
            // 
            resources.ApplyResources(this.checkBoxUnder, "checkBoxUnder");
            this.checkBoxUnder.Name = "checkBoxUnder";
            this.toolTip1.SetToolTip(this.checkBoxUnder, resources.GetString("checkBoxUnder.ToolTip"));
            this.checkBoxUnder.UseVisualStyleBackColor = true;
            this.checkBoxUnder.CheckedChanged += new System.EventHandler(this.checkBoxUnder_CheckedChanged);
            // 
            // buttonOver
            // 
            resources.ApplyResources(this.buttonOver, "buttonOver");
            this.buttonOver.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonOver.Name = "buttonOver";
            this.toolTip1.SetToolTip(this.buttonOver, resources.GetString("buttonOver.ToolTip"));
            this.buttonOver.UseVisualStyleBackColor = true;
            this.buttonOver.Click += new System.EventHandler(this.buttonOver_Click);
            // 
            // textBoxOver
            // 
            resources.ApplyResources(this.textBoxOver, "textBoxOver");
            this.textBoxOver.Name = "textBoxOver";
            this.toolTip1.SetToolTip(this.textBoxOver, resources.GetString("textBoxOver.ToolTip"));
            this.textBoxOver.TextChanged += new System.EventHandler(this.textBoxOver_TextChanged);
            // 
            // checkBoxOver
            // 
            resources.ApplyResources(this.checkBoxOver, "checkBoxOver");
            this.checkBoxOver.Name = "checkBoxOver";
            this.toolTip1.SetToolTip(this.checkBoxOver, resources.GetString("checkBoxOver.ToolTip"));
            this.checkBoxOver.UseVisualStyleBackColor = true;
            this.checkBoxOver.CheckedChanged += new System.EventHandler(this.checkBoxOver_CheckedChanged);
            // 
            // buttonUnder
            // 
            resources.ApplyResources(this.buttonUnder, "buttonUnder");
            this.buttonUnder.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonUnder.Name = "buttonUnder";
            this.toolTip1.SetToolTip(this.buttonUnder, resources.GetString("buttonUnder.ToolTip"));
            this.buttonUnder.UseVisualStyleBackColor = true;
            this.buttonUnder.Click += new System.EventHandler(this.buttonUnder_Click);
            // 
            // textBoxUnder
            // 
            resources.ApplyResources(this.textBoxUnder, "textBoxUnder");
            this.textBoxUnder.Name = "textBoxUnder";
            this.toolTip1.SetToolTip(this.textBoxUnder, resources.GetString("textBoxUnder.ToolTip"));
            this.textBoxUnder.TextChanged += new System.EventHandler(this.textBoxUnder_TextChanged);
            // 
            // radioButtonMultiStationery
            // 
            resources.ApplyResources(this.radioButtonMultiStationery, "radioButtonMultiStationery");
            this.radioButtonMultiStationery.Name = "radioButtonMultiStationery";
            this.radioButtonMultiStationery.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonMultiStationery, resources.GetString("radioButtonMultiStationery.ToolTip"));
            this.radioButtonMultiStationery.UseVisualStyleBackColor = true;
            this.radioButtonMultiStationery.CheckedChanged += new System.EventHandler(this.radioButtonMultiStationery_CheckedChanged);
            // 
            // radioButtonSingleStationery
            // 
            resources.ApplyResources(this.radioButtonSingleStationery, "radioButtonSingleStationery");
            this.radioButtonSingleStationery.Name = "radioButtonSingleStationery";
            this.radioButtonSingleStationery.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonSingleStationery, resources.GetString("radioButtonSingleStationery.ToolTip"));
            this.radioButtonSingleStationery.UseVisualStyleBackColor = true;
            this.radioButtonSingleStationery.CheckedChanged += new System.EventHandler(this.radioButtonSingleStationery_CheckedChanged);
            // 
            // comboBoxMethod
            // 
            resources.ApplyResources(this.comboBoxMethod, "comboBoxMethod");
            this.comboBoxMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMethod.FormattingEnabled = true;
            this.comboBoxMethod.Items.AddRange(new object[] {
            resources.GetString("comboBoxMethod.Items"),
            resources.GetString("comboBoxMethod.Items1"),
            resources.GetString("comboBoxMethod.Items2")});
            this.comboBoxMethod.Name = "comboBoxMethod";
            this.toolTip1.SetToolTip(this.comboBoxMethod, resources.GetString("comboBoxMethod.ToolTip"));
            this.comboBoxMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxMethod_SelectedIndexChanged);
            // 
            // labelMethod
            // 
            resources.ApplyResources(this.labelMethod, "labelMethod");
            this.labelMethod.Name = "labelMethod";
            this.toolTip1.SetToolTip(this.labelMethod, resources.GetString("labelMethod.ToolTip"));
            // 
            // tabPage6
            // 
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage6.Controls.Add(this.numericUpDownPerc);
            this.tabPage6.Controls.Add(this.labelPosition);
            this.tabPage6.Controls.Add(this.comboBoxMode);
            this.tabPage6.Controls.Add(this.textBoxContact);
            this.tabPage6.Controls.Add(this.numericUpDownPage);
            this.tabPage6.Controls.Add(this.label11);
            this.tabPage6.Controls.Add(this.radioButtonNr);
            this.tabPage6.Controls.Add(this.label12);
            this.tabPage6.Controls.Add(this.radioButtonLast);
            this.tabPage6.Controls.Add(this.comboBoxCert);
            this.tabPage6.Controls.Add(this.radioButtonFirst);
            this.tabPage6.Controls.Add(this.textBoxLocation);
            this.tabPage6.Controls.Add(this.label22);
            this.tabPage6.Controls.Add(this.label8);
            this.tabPage6.Controls.Add(this.checkBoxVisible);
            this.tabPage6.Controls.Add(this.checkBoxSign);
            this.tabPage6.Controls.Add(this.labelH);
            this.tabPage6.Controls.Add(this.label13);
            this.tabPage6.Controls.Add(this.textBoxH);
            this.tabPage6.Controls.Add(this.textBoxReason);
            this.tabPage6.Controls.Add(this.labelW);
            this.tabPage6.Controls.Add(this.labelImage);
            this.tabPage6.Controls.Add(this.textBoxW);
            this.tabPage6.Controls.Add(this.textBoxImg);
            this.tabPage6.Controls.Add(this.labelSize);
            this.tabPage6.Controls.Add(this.buttonImg);
            this.tabPage6.Controls.Add(this.comboBoxFrom);
            this.tabPage6.Controls.Add(this.textBoxX);
            this.tabPage6.Controls.Add(this.labelFrom);
            this.tabPage6.Controls.Add(this.labelX);
            this.tabPage6.Controls.Add(this.labelY);
            this.tabPage6.Controls.Add(this.textBoxY);
            this.tabPage6.Name = "tabPage6";
            this.toolTip1.SetToolTip(this.tabPage6, resources.GetString("tabPage6.ToolTip"));
            // 
            // numericUpDownPerc
            // 
            resources.ApplyResources(this.numericUpDownPerc, "numericUpDownPerc");
            this.numericUpDownPerc.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownPerc.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPerc.Name = "numericUpDownPerc";
            this.toolTip1.SetToolTip(this.numericUpDownPerc, resources.GetString("numericUpDownPerc.ToolTip"));
            this.numericUpDownPerc.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownPerc.ValueChanged += new System.EventHandler(this.numericUpDownPerc_ValueChanged);
            // 
            // labelPosition
            // 
            resources.ApplyResources(this.labelPosition, "labelPosition");
            this.labelPosition.Name = "labelPosition";
            this.toolTip1.SetToolTip(this.labelPosition, resources.GetString("labelPosition.ToolTip"));
            // 
            // comboBoxMode
            // 
            resources.ApplyResources(this.comboBoxMode, "comboBoxMode");
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxMode.Items"),
            resources.GetString("comboBoxMode.Items1"),
            resources.GetString("comboBoxMode.Items2"),
            resources.GetString("comboBoxMode.Items3"),
            resources.GetString("comboBoxMode.Items4")});
            this.comboBoxMode.Name = "comboBoxMode";
            this.toolTip1.SetToolTip(this.comboBoxMode, resources.GetString("comboBoxMode.ToolTip"));
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // textBoxContact
            // 
            resources.ApplyResources(this.textBoxContact, "textBoxContact");
            this.textBoxContact.Name = "textBoxContact";
            this.toolTip1.SetToolTip(this.textBoxContact, resources.GetString("textBoxContact.ToolTip"));
            this.textBoxContact.TextChanged += new System.EventHandler(this.textBoxContact_TextChanged);
            // 
            // numericUpDownPage
            // 
            resources.ApplyResources(this.numericUpDownPage, "numericUpDownPage");
            this.numericUpDownPage.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownPage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPage.Name = "numericUpDownPage";
            this.toolTip1.SetToolTip(this.numericUpDownPage, resources.GetString("numericUpDownPage.ToolTip"));
            this.numericUpDownPage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPage.ValueChanged += new System.EventHandler(this.numericUpDownPage_ValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // radioButtonNr
            // 
            resources.ApplyResources(this.radioButtonNr, "radioButtonNr");
            this.radioButtonNr.Name = "radioButtonNr";
            this.toolTip1.SetToolTip(this.radioButtonNr, resources.GetString("radioButtonNr.ToolTip"));
            this.radioButtonNr.UseVisualStyleBackColor = true;
            this.radioButtonNr.CheckedChanged += new System.EventHandler(this.radioButtonNr_CheckedChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // radioButtonLast
            // 
            resources.ApplyResources(this.radioButtonLast, "radioButtonLast");
            this.radioButtonLast.Name = "radioButtonLast";
            this.toolTip1.SetToolTip(this.radioButtonLast, resources.GetString("radioButtonLast.ToolTip"));
            this.radioButtonLast.UseVisualStyleBackColor = true;
            this.radioButtonLast.CheckedChanged += new System.EventHandler(this.radioButtonLast_CheckedChanged);
            // 
            // comboBoxCert
            // 
            resources.ApplyResources(this.comboBoxCert, "comboBoxCert");
            this.comboBoxCert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCert.FormattingEnabled = true;
            this.comboBoxCert.Name = "comboBoxCert";
            this.comboBoxCert.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxCert, resources.GetString("comboBoxCert.ToolTip"));
            this.comboBoxCert.SelectedIndexChanged += new System.EventHandler(this.comboBoxCert_SelectedIndexChanged);
            // 
            // radioButtonFirst
            // 
            resources.ApplyResources(this.radioButtonFirst, "radioButtonFirst");
            this.radioButtonFirst.Checked = true;
            this.radioButtonFirst.Name = "radioButtonFirst";
            this.radioButtonFirst.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonFirst, resources.GetString("radioButtonFirst.ToolTip"));
            this.radioButtonFirst.UseVisualStyleBackColor = true;
            this.radioButtonFirst.CheckedChanged += new System.EventHandler(this.radioButtonFirst_CheckedChanged);
            // 
            // textBoxLocation
            // 
            resources.ApplyResources(this.textBoxLocation, "textBoxLocation");
            this.textBoxLocation.Name = "textBoxLocation";
            this.toolTip1.SetToolTip(this.textBoxLocation, resources.GetString("textBoxLocation.ToolTip"));
            this.textBoxLocation.TextChanged += new System.EventHandler(this.textBoxLocation_TextChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.toolTip1.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // checkBoxVisible
            // 
            resources.ApplyResources(this.checkBoxVisible, "checkBoxVisible");
            this.checkBoxVisible.Name = "checkBoxVisible";
            this.toolTip1.SetToolTip(this.checkBoxVisible, resources.GetString("checkBoxVisible.ToolTip"));
            this.checkBoxVisible.UseVisualStyleBackColor = true;
            this.checkBoxVisible.CheckedChanged += new System.EventHandler(this.checkBoxVisible_CheckedChanged);
            // 
            // checkBoxSign
            // 
            resources.ApplyResources(this.checkBoxSign, "checkBoxSign");
            this.checkBoxSign.Name = "checkBoxSign";
            this.toolTip1.SetToolTip(this.checkBoxSign, resources.GetString("checkBoxSign.ToolTip"));
            this.checkBoxSign.UseVisualStyleBackColor = true;
            this.checkBoxSign.CheckedChanged += new System.EventHandler(this.checkBoxSign_CheckedChanged);
            // 
            // labelH
            // 
            resources.ApplyResources(this.labelH, "labelH");
            this.labelH.Name = "labelH";
            this.toolTip1.SetToolTip(this.labelH, resources.GetString("labelH.ToolTip"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // textBoxH
            // 
            resources.ApplyResources(this.textBoxH, "textBoxH");
            this.textBoxH.Name = "textBoxH";
            this.toolTip1.SetToolTip(this.textBoxH, resources.GetString("textBoxH.ToolTip"));
            this.textBoxH.TextChanged += new System.EventHandler(this.textBoxH_TextChanged);
            // 
            // textBoxReason
            // 
            resources.ApplyResources(this.textBoxReason, "textBoxReason");
            this.textBoxReason.Name = "textBoxReason";
            this.toolTip1.SetToolTip(this.textBoxReason, resources.GetString("textBoxReason.ToolTip"));
            this.textBoxReason.TextChanged += new System.EventHandler(this.textBoxReason_TextChanged);
            // 
            // labelW
            // 
            resources.ApplyResources(this.labelW, "labelW");
            this.labelW.Name = "labelW";
            this.toolTip1.SetToolTip(this.labelW, resources.GetString("labelW.ToolTip"));
            // 
            // labelImage
            // 
            resources.ApplyResources(this.labelImage, "labelImage");
            this.labelImage.AllowDrop = true;
            this.labelImage.Name = "labelImage";
            this.toolTip1.SetToolTip(this.labelImage, resources.GetString("labelImage.ToolTip"));
            // 
            // textBoxW
            // 
            resources.ApplyResources(this.textBoxW, "textBoxW");
            this.textBoxW.Name = "textBoxW";
            this.toolTip1.SetToolTip(this.textBoxW, resources.GetString("textBoxW.ToolTip"));
            this.textBoxW.TextChanged += new System.EventHandler(this.textBoxW_TextChanged);
            // 
            // textBoxImg
            // 
            resources.ApplyResources(this.textBoxImg, "textBoxImg");
            this.textBoxImg.Name = "textBoxImg";
            this.toolTip1.SetToolTip(this.textBoxImg, resources.GetString("textBoxImg.ToolTip"));
            this.textBoxImg.TextChanged += new System.EventHandler(this.textBoxImg_TextChanged);
            // 
            // labelSize
            // 
            resources.ApplyResources(this.labelSize, "labelSize");
            this.labelSize.Name = "labelSize";
            this.toolTip1.SetToolTip(this.labelSize, resources.GetString("labelSize.ToolTip"));
            // 
            // buttonImg
            // 
            resources.ApplyResources(this.buttonImg, "buttonImg");
            this.buttonImg.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonImg.Name = "buttonImg";
            this.toolTip1.SetToolTip(this.buttonImg, resources.GetString("buttonImg.ToolTip"));
            this.buttonImg.UseVisualStyleBackColor = true;
            this.buttonImg.Click += new System.EventHandler(this.buttonImg_Click);
            // 
            // comboBoxFrom
            // 
            resources.ApplyResources(this.comboBoxFrom, "comboBoxFrom");
            this.comboBoxFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrom.FormattingEnabled = true;
            this.comboBoxFrom.Items.AddRange(new object[] {
            resources.GetString("comboBoxFrom.Items"),
            resources.GetString("comboBoxFrom.Items1"),
            resources.GetString("comboBoxFrom.Items2"),
            resources.GetString("comboBoxFrom.Items3")});
            this.comboBoxFrom.Name = "comboBoxFrom";
            this.toolTip1.SetToolTip(this.comboBoxFrom, resources.GetString("comboBoxFrom.ToolTip"));
            // 
            // textBoxX
            // 
            resources.ApplyResources(this.textBoxX, "textBoxX");
            this.textBoxX.Name = "textBoxX";
            this.toolTip1.SetToolTip(this.textBoxX, resources.GetString("textBoxX.ToolTip"));
            this.textBoxX.TextChanged += new System.EventHandler(this.textBoxX_TextChanged);
            // 
            // labelFrom
            // 
            resources.ApplyResources(this.labelFrom, "labelFrom");
            this.labelFrom.AutoEllipsis = true;
            this.labelFrom.Name = "labelFrom";
            this.toolTip1.SetToolTip(this.labelFrom, resources.GetString("labelFrom.ToolTip"));
            // 
            // labelX
            // 
            resources.ApplyResources(this.labelX, "labelX");
            this.labelX.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelX.Name = "labelX";
            this.toolTip1.SetToolTip(this.labelX, resources.GetString("labelX.ToolTip"));
            // 
            // labelY
            // 
            resources.ApplyResources(this.labelY, "labelY");
            this.labelY.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.labelY.Name = "labelY";
            this.toolTip1.SetToolTip(this.labelY, resources.GetString("labelY.ToolTip"));
            // 
            // textBoxY
            // 
            resources.ApplyResources(this.textBoxY, "textBoxY");
            this.textBoxY.Name = "textBoxY";
            this.toolTip1.SetToolTip(this.textBoxY, resources.GetString("textBoxY.ToolTip"));
            this.textBoxY.TextChanged += new System.EventHandler(this.textBoxY_TextChanged);
            // 
            // tabPage7
            // 
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage7.Controls.Add(this.textBoxSubject);
            this.tabPage7.Controls.Add(this.panel1);
            this.tabPage7.Controls.Add(this.buttonTitle);
            this.tabPage7.Controls.Add(this.textBoxTitle);
            this.tabPage7.Controls.Add(this.label17);
            this.tabPage7.Controls.Add(this.comboBoxConvert);
            this.tabPage7.Controls.Add(this.label39);
            this.tabPage7.Controls.Add(this.buttonSubject);
            this.tabPage7.Controls.Add(this.checkBoxConvert);
            this.tabPage7.Controls.Add(this.label16);
            this.tabPage7.Controls.Add(this.buttonKeywords);
            this.tabPage7.Controls.Add(this.textBoxKeywords);
            this.tabPage7.Controls.Add(this.label14);
            this.tabPage7.Controls.Add(this.buttonCreator);
            this.tabPage7.Controls.Add(this.label10);
            this.tabPage7.Controls.Add(this.buttonAuthor);
            this.tabPage7.Controls.Add(this.textBoxAuthor);
            this.tabPage7.Controls.Add(this.label7);
            this.tabPage7.Name = "tabPage7";
            this.toolTip1.SetToolTip(this.tabPage7, resources.GetString("tabPage7.ToolTip"));
            // 
            // textBoxSubject
            // 
            resources.ApplyResources(this.textBoxSubject, "textBoxSubject");
            this.textBoxSubject.Name = "textBoxSubject";
            this.toolTip1.SetToolTip(this.textBoxSubject, resources.GetString("textBoxSubject.ToolTip"));
            this.textBoxSubject.TextChanged += new System.EventHandler(this.textBoxSubject_TextChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.textBoxCreator);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // textBoxCreator
            // 
            resources.ApplyResources(this.textBoxCreator, "textBoxCreator");
            this.textBoxCreator.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCreator.Name = "textBoxCreator";
            this.toolTip1.SetToolTip(this.textBoxCreator, resources.GetString("textBoxCreator.ToolTip"));
            this.textBoxCreator.TextChanged += new System.EventHandler(this.textBoxCreator_TextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // buttonTitle
            // 
            resources.ApplyResources(this.buttonTitle, "buttonTitle");
            this.buttonTitle.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonTitle.Name = "buttonTitle";
            this.toolTip1.SetToolTip(this.buttonTitle, resources.GetString("buttonTitle.ToolTip"));
            this.buttonTitle.UseVisualStyleBackColor = true;
            this.buttonTitle.Click += new System.EventHandler(this.buttonTitle_Click);
            // 
            // textBoxTitle
            // 
            resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
            this.textBoxTitle.Name = "textBoxTitle";
            this.toolTip1.SetToolTip(this.textBoxTitle, resources.GetString("textBoxTitle.ToolTip"));
            this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.toolTip1.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // 
            // comboBoxConvert
            // 
            resources.ApplyResources(this.comboBoxConvert, "comboBoxConvert");
            this.comboBoxConvert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConvert.FormattingEnabled = true;
            this.comboBoxConvert.Items.AddRange(new object[] {
            resources.GetString("comboBoxConvert.Items"),
            resources.GetString("comboBoxConvert.Items1"),
            resources.GetString("comboBoxConvert.Items2")});
            this.comboBoxConvert.Name = "comboBoxConvert";
            this.comboBoxConvert.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxConvert, resources.GetString("comboBoxConvert.ToolTip"));
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label39.Name = "label39";
            this.toolTip1.SetToolTip(this.label39, resources.GetString("label39.ToolTip"));
            // 
            // buttonSubject
            // 
            resources.ApplyResources(this.buttonSubject, "buttonSubject");
            this.buttonSubject.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonSubject.Name = "buttonSubject";
            this.toolTip1.SetToolTip(this.buttonSubject, resources.GetString("buttonSubject.ToolTip"));
            this.buttonSubject.UseVisualStyleBackColor = true;
            this.buttonSubject.Click += new System.EventHandler(this.buttonSubject_Click);
            // 
            // checkBoxConvert
            // 
            resources.ApplyResources(this.checkBoxConvert, "checkBoxConvert");
            this.checkBoxConvert.Name = "checkBoxConvert";
            this.toolTip1.SetToolTip(this.checkBoxConvert, resources.GetString("checkBoxConvert.ToolTip"));
            this.checkBoxConvert.UseVisualStyleBackColor = true;
            this.checkBoxConvert.CheckedChanged += new System.EventHandler(this.checkBoxConvert_CheckedChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.toolTip1.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // buttonKeywords
            // 
            resources.ApplyResources(this.buttonKeywords, "buttonKeywords");
            this.buttonKeywords.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonKeywords.Name = "buttonKeywords";
            this.toolTip1.SetToolTip(this.buttonKeywords, resources.GetString("buttonKeywords.ToolTip"));
            this.buttonKeywords.UseVisualStyleBackColor = true;
            this.buttonKeywords.Click += new System.EventHandler(this.buttonKeywords_Click);
            // 
            // textBoxKeywords
            // 
            resources.ApplyResources(this.textBoxKeywords, "textBoxKeywords");
            this.textBoxKeywords.Name = "textBoxKeywords";
            this.toolTip1.SetToolTip(this.textBoxKeywords, resources.GetString("textBoxKeywords.ToolTip"));
            this.textBoxKeywords.TextChanged += new System.EventHandler(this.textBoxKeywords_TextChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.toolTip1.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // buttonCreator
            // 
            resources.ApplyResources(this.buttonCreator, "buttonCreator");
            this.buttonCreator.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonCreator.Name = "buttonCreator";
            this.toolTip1.SetToolTip(this.buttonCreator, resources.GetString("buttonCreator.ToolTip"));
            this.buttonCreator.UseVisualStyleBackColor = true;
            this.buttonCreator.Click += new System.EventHandler(this.buttonCreator_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // buttonAuthor
            // 
            resources.ApplyResources(this.buttonAuthor, "buttonAuthor");
            this.buttonAuthor.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonAuthor.Name = "buttonAuthor";
            this.toolTip1.SetToolTip(this.buttonAuthor, resources.GetString("buttonAuthor.ToolTip"));
            this.buttonAuthor.UseVisualStyleBackColor = true;
            this.buttonAuthor.Click += new System.EventHandler(this.buttonAuthor_Click);
            // 
            // textBoxAuthor
            // 
            resources.ApplyResources(this.textBoxAuthor, "textBoxAuthor");
            this.textBoxAuthor.Name = "textBoxAuthor";
            this.toolTip1.SetToolTip(this.textBoxAuthor, resources.GetString("textBoxAuthor.ToolTip"));
            this.textBoxAuthor.TextChanged += new System.EventHandler(this.textBoxAuthor_TextChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // tabPage9
            // 
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage9.Controls.Add(this.panel2);
            this.tabPage9.Name = "tabPage9";
            this.toolTip1.SetToolTip(this.tabPage9, resources.GetString("tabPage9.ToolTip"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.radioButtonEmbedAll);
            this.panel2.Controls.Add(this.radioButtonEmbedLocal);
            this.panel2.Controls.Add(this.buttonNegative);
            this.panel2.Controls.Add(this.textBoxNegative);
            this.panel2.Controls.Add(this.labelNegative);
            this.panel2.Controls.Add(this.checkBoxNegative);
            this.panel2.Controls.Add(this.buttonReplacement);
            this.panel2.Controls.Add(this.textBoxReplacement);
            this.panel2.Controls.Add(this.labelReplacement);
            this.panel2.Controls.Add(this.checkBoxReplacement);
            this.panel2.Controls.Add(this.panelSize);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.label29);
            this.panel2.Controls.Add(this.checkBoxFrom);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.buttonBody);
            this.panel2.Controls.Add(this.textBoxTo);
            this.panel2.Controls.Add(this.buttonAttDel);
            this.panel2.Controls.Add(this.label26);
            this.panel2.Controls.Add(this.buttonAttAdd);
            this.panel2.Controls.Add(this.textBoxCc);
            this.panel2.Controls.Add(this.checkBoxSendEmail);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.listBoxAtt);
            this.panel2.Controls.Add(this.textBoxBcc);
            this.panel2.Controls.Add(this.label28);
            this.panel2.Controls.Add(this.label24);
            this.panel2.Controls.Add(this.textBoxEmailSubj);
            this.panel2.Controls.Add(this.buttonTo);
            this.panel2.Controls.Add(this.textBoxFrom);
            this.panel2.Controls.Add(this.buttonCc);
            this.panel2.Controls.Add(this.buttonBcc);
            this.panel2.Controls.Add(this.buttonDoc);
            this.panel2.Controls.Add(this.buttonSubj);
            this.panel2.Name = "panel2";
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // radioButtonEmbedAll
            // 
            resources.ApplyResources(this.radioButtonEmbedAll, "radioButtonEmbedAll");
            this.radioButtonEmbedAll.Name = "radioButtonEmbedAll";
            this.toolTip1.SetToolTip(this.radioButtonEmbedAll, resources.GetString("radioButtonEmbedAll.ToolTip"));
            this.radioButtonEmbedAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonEmbedLocal
            // 
            resources.ApplyResources(this.radioButtonEmbedLocal, "radioButtonEmbedLocal");
            this.radioButtonEmbedLocal.Checked = true;
            this.radioButtonEmbedLocal.Name = "radioButtonEmbedLocal";
            this.radioButtonEmbedLocal.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonEmbedLocal, resources.GetString("radioButtonEmbedLocal.ToolTip"));
            this.radioButtonEmbedLocal.UseVisualStyleBackColor = true;
            // 
            // buttonNegative
            // 
            resources.ApplyResources(this.buttonNegative, "buttonNegative");
            this.buttonNegative.Name = "buttonNegative";
            this.toolTip1.SetToolTip(this.buttonNegative, resources.GetString("buttonNegative.ToolTip"));
            this.buttonNegative.UseVisualStyleBackColor = true;
            this.buttonNegative.Click += new System.EventHandler(this.buttonNegative_Click);
            // 
            // textBoxNegative
            // 
            resources.ApplyResources(this.textBoxNegative, "textBoxNegative");
            this.textBoxNegative.Name = "textBoxNegative";
            this.toolTip1.SetToolTip(this.textBoxNegative, resources.GetString("textBoxNegative.ToolTip"));
            this.textBoxNegative.TextChanged += new System.EventHandler(this.textBoxNegative_TextChanged);
            // 
            // labelNegative
            // 
            resources.ApplyResources(this.labelNegative, "labelNegative");
            this.labelNegative.Name = "labelNegative";
            this.toolTip1.SetToolTip(this.labelNegative, resources.GetString("labelNegative.ToolTip"));
            // 
            // checkBoxNegative
            // 
            resources.ApplyResources(this.checkBoxNegative, "checkBoxNegative");
            this.checkBoxNegative.Name = "checkBoxNegative";
            this.toolTip1.SetToolTip(this.checkBoxNegative, resources.GetString("checkBoxNegative.ToolTip"));
            this.checkBoxNegative.UseVisualStyleBackColor = true;
            this.checkBoxNegative.CheckedChanged += new System.EventHandler(this.checkBoxNegative_CheckedChanged);
            // 
            // buttonReplacement
            // 
            resources.ApplyResources(this.buttonReplacement, "buttonReplacement");
            this.buttonReplacement.Name = "buttonReplacement";
            this.toolTip1.SetToolTip(this.buttonReplacement, resources.GetString("buttonReplacement.ToolTip"));
            this.buttonReplacement.UseVisualStyleBackColor = true;
            this.buttonReplacement.Click += new System.EventHandler(this.buttonReplacement_Click);
            // 
            // textBoxReplacement
            // 
            resources.ApplyResources(this.textBoxReplacement, "textBoxReplacement");
            this.textBoxReplacement.Name = "textBoxReplacement";
            this.toolTip1.SetToolTip(this.textBoxReplacement, resources.GetString("textBoxReplacement.ToolTip"));
            this.textBoxReplacement.TextChanged += new System.EventHandler(this.textBoxReplacement_TextChanged);
            // 
            // labelReplacement
            // 
            resources.ApplyResources(this.labelReplacement, "labelReplacement");
            this.labelReplacement.Name = "labelReplacement";
            this.toolTip1.SetToolTip(this.labelReplacement, resources.GetString("labelReplacement.ToolTip"));
            // 
            // checkBoxReplacement
            // 
            resources.ApplyResources(this.checkBoxReplacement, "checkBoxReplacement");
            this.checkBoxReplacement.Name = "checkBoxReplacement";
            this.toolTip1.SetToolTip(this.checkBoxReplacement, resources.GetString("checkBoxReplacement.ToolTip"));
            this.checkBoxReplacement.UseVisualStyleBackColor = true;
            this.checkBoxReplacement.CheckedChanged += new System.EventHandler(this.checkBoxReplacement_CheckedChanged);
            // 
            // panelSize
            // 
            resources.ApplyResources(this.panelSize, "panelSize");
            this.panelSize.Name = "panelSize";
            this.toolTip1.SetToolTip(this.panelSize, resources.GetString("panelSize.ToolTip"));
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.winFormHtmlEditorBody);
            this.panel3.Name = "panel3";
            this.toolTip1.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            // 
            // winFormHtmlEditorBody
            // 
            resources.ApplyResources(this.winFormHtmlEditorBody, "winFormHtmlEditorBody");
            this.winFormHtmlEditorBody.AllowDrop = true;
            this.winFormHtmlEditorBody.BodyStyle = "FONT-FAMILY: Calibri";
            this.winFormHtmlEditorBody.DocumentHtml = resources.GetString("winFormHtmlEditorBody.DocumentHtml");
            this.winFormHtmlEditorBody.EditorContextMenuStrip = null;
            this.winFormHtmlEditorBody.HeaderStyleContentElementID = "page_style";
            this.winFormHtmlEditorBody.HorizontalScroll = null;
            this.winFormHtmlEditorBody.Name = "winFormHtmlEditorBody";
            this.winFormHtmlEditorBody.Options.ContinueSameStyleAfterEnterKey = true;
            this.winFormHtmlEditorBody.Options.ConvertFileUrlsToLocalPaths = true;
            this.winFormHtmlEditorBody.Options.CustomDOCTYPE = null;
            this.winFormHtmlEditorBody.Options.FooterTagNavigatorFont = null;
            this.winFormHtmlEditorBody.Options.FooterTagNavigatorTextColor = System.Drawing.Color.Teal;
            this.winFormHtmlEditorBody.Options.FTPSettingsForRemoteResources.ConnectionMode = SpiceLogic.HtmlEditorControl.Domain.BOs.UserOptions.FTPSettings.ConnectionModes.Active;
            this.winFormHtmlEditorBody.Options.FTPSettingsForRemoteResources.Host = null;
            this.winFormHtmlEditorBody.Options.FTPSettingsForRemoteResources.Password = null;
            this.winFormHtmlEditorBody.Options.FTPSettingsForRemoteResources.Port = null;
            this.winFormHtmlEditorBody.Options.FTPSettingsForRemoteResources.RemoteFolderPath = null;
            this.winFormHtmlEditorBody.Options.FTPSettingsForRemoteResources.Timeout = 4000;
            this.winFormHtmlEditorBody.Options.FTPSettingsForRemoteResources.UrlOfTheRemoteFolderPath = null;
            this.winFormHtmlEditorBody.Options.FTPSettingsForRemoteResources.UserName = null;
            this.winFormHtmlEditorBody.SpellCheckOptions.CurlyUnderlineImageFilePath = null;
            dictionaryFileInfo1.AffixFilePath = null;
            dictionaryFileInfo1.DictionaryFilePath = null;
            dictionaryFileInfo1.EnableUserDictionary = true;
            dictionaryFileInfo1.UserDictionaryFilePath = null;
            this.winFormHtmlEditorBody.SpellCheckOptions.DictionaryFile = dictionaryFileInfo1;
            this.winFormHtmlEditorBody.ToolbarContextMenuStrip = null;
            this.winFormHtmlEditorBody.ToolbarFooter.AccessibleDescription = resources.GetString("winFormHtmlEditorBody.ToolbarFooter.AccessibleDescription");
            this.winFormHtmlEditorBody.ToolbarFooter.AccessibleName = resources.GetString("winFormHtmlEditorBody.ToolbarFooter.AccessibleName");
            this.winFormHtmlEditorBody.ToolbarFooter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.Anchor")));
            this.winFormHtmlEditorBody.ToolbarFooter.AutoSize = ((bool)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.AutoSize")));
            this.winFormHtmlEditorBody.ToolbarFooter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.BackgroundImage")));
            this.winFormHtmlEditorBody.ToolbarFooter.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.BackgroundImageLayout")));
            this.winFormHtmlEditorBody.ToolbarFooter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.Dock")));
            this.winFormHtmlEditorBody.ToolbarFooter.Font = ((System.Drawing.Font)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.Font")));
            this.winFormHtmlEditorBody.ToolbarFooter.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.winFormHtmlEditorBody.ToolbarFooter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.ImeMode")));
            this.winFormHtmlEditorBody.ToolbarFooter.Location = ((System.Drawing.Point)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.Location")));
            this.winFormHtmlEditorBody.ToolbarFooter.MaximumSize = ((System.Drawing.Size)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.MaximumSize")));
            this.winFormHtmlEditorBody.ToolbarFooter.Name = "toolbarFooter";
            this.winFormHtmlEditorBody.ToolbarFooter.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.winFormHtmlEditorBody.ToolbarFooter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.RightToLeft")));
            this.winFormHtmlEditorBody.ToolbarFooter.Size = ((System.Drawing.Size)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.Size")));
            this.winFormHtmlEditorBody.ToolbarFooter.TabIndex = ((int)(resources.GetObject("winFormHtmlEditorBody.ToolbarFooter.TabIndex")));
            this.toolTip1.SetToolTip(this.winFormHtmlEditorBody, resources.GetString("winFormHtmlEditorBody.ToolTip"));
            this.winFormHtmlEditorBody.VerticalScroll = null;
            this.winFormHtmlEditorBody.z__ignore = false;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            this.toolTip1.SetToolTip(this.label29, resources.GetString("label29.ToolTip"));
            // 
            // checkBoxFrom
            // 
            resources.ApplyResources(this.checkBoxFrom, "checkBoxFrom");
            this.checkBoxFrom.Name = "checkBoxFrom";
            this.toolTip1.SetToolTip(this.checkBoxFrom, resources.GetString("checkBoxFrom.ToolTip"));
            this.checkBoxFrom.UseVisualStyleBackColor = true;
            this.checkBoxFrom.CheckedChanged += new System.EventHandler(this.checkBoxFrom_CheckedChanged);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.toolTip1.SetToolTip(this.label27, resources.GetString("label27.ToolTip"));
            // 
            // buttonBody
            // 
            resources.ApplyResources(this.buttonBody, "buttonBody");
            this.buttonBody.Name = "buttonBody";
            this.toolTip1.SetToolTip(this.buttonBody, resources.GetString("buttonBody.ToolTip"));
            this.buttonBody.UseVisualStyleBackColor = true;
            this.buttonBody.Click += new System.EventHandler(this.buttonBody_Click);
            // 
            // textBoxTo
            // 
            resources.ApplyResources(this.textBoxTo, "textBoxTo");
            this.textBoxTo.Name = "textBoxTo";
            this.toolTip1.SetToolTip(this.textBoxTo, resources.GetString("textBoxTo.ToolTip"));
            this.textBoxTo.TextChanged += new System.EventHandler(this.textBoxTo_TextChanged);
            // 
            // buttonAttDel
            // 
            resources.ApplyResources(this.buttonAttDel, "buttonAttDel");
            this.buttonAttDel.AutoEllipsis = true;
            this.buttonAttDel.Name = "buttonAttDel";
            this.toolTip1.SetToolTip(this.buttonAttDel, resources.GetString("buttonAttDel.ToolTip"));
            this.buttonAttDel.UseVisualStyleBackColor = true;
            this.buttonAttDel.Click += new System.EventHandler(this.buttonAttDel_Click);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            this.toolTip1.SetToolTip(this.label26, resources.GetString("label26.ToolTip"));
            // 
            // buttonAttAdd
            // 
            resources.ApplyResources(this.buttonAttAdd, "buttonAttAdd");
            this.buttonAttAdd.Name = "buttonAttAdd";
            this.toolTip1.SetToolTip(this.buttonAttAdd, resources.GetString("buttonAttAdd.ToolTip"));
            this.buttonAttAdd.UseVisualStyleBackColor = true;
            this.buttonAttAdd.Click += new System.EventHandler(this.buttonAttAdd_Click);
            // 
            // textBoxCc
            // 
            resources.ApplyResources(this.textBoxCc, "textBoxCc");
            this.textBoxCc.Name = "textBoxCc";
            this.toolTip1.SetToolTip(this.textBoxCc, resources.GetString("textBoxCc.ToolTip"));
            this.textBoxCc.TextChanged += new System.EventHandler(this.textBoxCc_TextChanged);
            // 
            // checkBoxSendEmail
            // 
            resources.ApplyResources(this.checkBoxSendEmail, "checkBoxSendEmail");
            this.checkBoxSendEmail.Name = "checkBoxSendEmail";
            this.toolTip1.SetToolTip(this.checkBoxSendEmail, resources.GetString("checkBoxSendEmail.ToolTip"));
            this.checkBoxSendEmail.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.toolTip1.SetToolTip(this.label25, resources.GetString("label25.ToolTip"));
            // 
            // listBoxAtt
            // 
            resources.ApplyResources(this.listBoxAtt, "listBoxAtt");
            this.listBoxAtt.FormattingEnabled = true;
            this.listBoxAtt.Name = "listBoxAtt";
            this.toolTip1.SetToolTip(this.listBoxAtt, resources.GetString("listBoxAtt.ToolTip"));
            this.listBoxAtt.SelectedIndexChanged += new System.EventHandler(this.listBoxAtt_SelectedIndexChanged);
            // 
            // textBoxBcc
            // 
            resources.ApplyResources(this.textBoxBcc, "textBoxBcc");
            this.textBoxBcc.Name = "textBoxBcc";
            this.toolTip1.SetToolTip(this.textBoxBcc, resources.GetString("textBoxBcc.ToolTip"));
            this.textBoxBcc.TextChanged += new System.EventHandler(this.textBoxBcc_TextChanged);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.toolTip1.SetToolTip(this.label28, resources.GetString("label28.ToolTip"));
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            this.toolTip1.SetToolTip(this.label24, resources.GetString("label24.ToolTip"));
            // 
            // textBoxEmailSubj
            // 
            resources.ApplyResources(this.textBoxEmailSubj, "textBoxEmailSubj");
            this.textBoxEmailSubj.Name = "textBoxEmailSubj";
            this.toolTip1.SetToolTip(this.textBoxEmailSubj, resources.GetString("textBoxEmailSubj.ToolTip"));
            this.textBoxEmailSubj.TextChanged += new System.EventHandler(this.textBoxEmailSubj_TextChanged);
            // 
            // buttonTo
            // 
            resources.ApplyResources(this.buttonTo, "buttonTo");
            this.buttonTo.Name = "buttonTo";
            this.toolTip1.SetToolTip(this.buttonTo, resources.GetString("buttonTo.ToolTip"));
            this.buttonTo.UseVisualStyleBackColor = true;
            this.buttonTo.Click += new System.EventHandler(this.buttonTo_Click);
            // 
            // textBoxFrom
            // 
            resources.ApplyResources(this.textBoxFrom, "textBoxFrom");
            this.textBoxFrom.Name = "textBoxFrom";
            this.toolTip1.SetToolTip(this.textBoxFrom, resources.GetString("textBoxFrom.ToolTip"));
            this.textBoxFrom.TextChanged += new System.EventHandler(this.textBoxFrom_TextChanged);
            // 
            // buttonCc
            // 
            resources.ApplyResources(this.buttonCc, "buttonCc");
            this.buttonCc.Name = "buttonCc";
            this.toolTip1.SetToolTip(this.buttonCc, resources.GetString("buttonCc.ToolTip"));
            this.buttonCc.UseVisualStyleBackColor = true;
            this.buttonCc.Click += new System.EventHandler(this.buttonCc_Click);
            // 
            // buttonBcc
            // 
            resources.ApplyResources(this.buttonBcc, "buttonBcc");
            this.buttonBcc.Name = "buttonBcc";
            this.toolTip1.SetToolTip(this.buttonBcc, resources.GetString("buttonBcc.ToolTip"));
            this.buttonBcc.UseVisualStyleBackColor = true;
            this.buttonBcc.Click += new System.EventHandler(this.buttonBcc_Click);
            // 
            // buttonDoc
            // 
            resources.ApplyResources(this.buttonDoc, "buttonDoc");
            this.buttonDoc.Name = "buttonDoc";
            this.toolTip1.SetToolTip(this.buttonDoc, resources.GetString("buttonDoc.ToolTip"));
            this.buttonDoc.UseVisualStyleBackColor = true;
            this.buttonDoc.Click += new System.EventHandler(this.buttonDoc_Click);
            // 
            // buttonSubj
            // 
            resources.ApplyResources(this.buttonSubj, "buttonSubj");
            this.buttonSubj.Name = "buttonSubj";
            this.toolTip1.SetToolTip(this.buttonSubj, resources.GetString("buttonSubj.ToolTip"));
            this.buttonSubj.UseVisualStyleBackColor = true;
            this.buttonSubj.Click += new System.EventHandler(this.buttonSubj_Click);
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.comboBoxBc);
            this.tabPage3.Controls.Add(this.labelBc);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.buttonClear);
            this.tabPage3.Controls.Add(this.buttonAll);
            this.tabPage3.Controls.Add(this.checkedListBoxTypes);
            this.tabPage3.Name = "tabPage3";
            this.toolTip1.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // comboBoxBc
            // 
            resources.ApplyResources(this.comboBoxBc, "comboBoxBc");
            this.comboBoxBc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBc.FormattingEnabled = true;
            this.comboBoxBc.Name = "comboBoxBc";
            this.comboBoxBc.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxBc, resources.GetString("comboBoxBc.ToolTip"));
            this.comboBoxBc.SelectedIndexChanged += new System.EventHandler(this.comboBoxBc_SelectedIndexChanged);
            // 
            // labelBc
            // 
            resources.ApplyResources(this.labelBc, "labelBc");
            this.labelBc.Name = "labelBc";
            this.toolTip1.SetToolTip(this.labelBc, resources.GetString("labelBc.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.toolTip1.SetToolTip(this.buttonClear, resources.GetString("buttonClear.ToolTip"));
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonAll
            // 
            resources.ApplyResources(this.buttonAll, "buttonAll");
            this.buttonAll.Name = "buttonAll";
            this.toolTip1.SetToolTip(this.buttonAll, resources.GetString("buttonAll.ToolTip"));
            this.buttonAll.UseVisualStyleBackColor = true;
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            // 
            // checkedListBoxTypes
            // 
            resources.ApplyResources(this.checkedListBoxTypes, "checkedListBoxTypes");
            this.checkedListBoxTypes.CheckOnClick = true;
            this.checkedListBoxTypes.FormattingEnabled = true;
            this.checkedListBoxTypes.MultiColumn = true;
            this.checkedListBoxTypes.Name = "checkedListBoxTypes";
            this.toolTip1.SetToolTip(this.checkedListBoxTypes, resources.GetString("checkedListBoxTypes.ToolTip"));
            this.checkedListBoxTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxTypes_ItemCheck);
            // 
            // contextMenuStripDest
            // 
            resources.ApplyResources(this.contextMenuStripDest, "contextMenuStripDest");
            this.contextMenuStripDest.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dATEToolStripMenuItem,
            this.tIMEToolStripMenuItem,
            this.creationDateCREATIONDATEToolStripMenuItem,
            this.creationTimeCREATIONTIMEToolStripMenuItem,
            this.wSNAMEToolStripMenuItem,
            this.uSERNAMEToolStripMenuItem,
            this.pROFILECATEGORYToolStripMenuItem,
            this.tEMPLATEToolStripMenuItem,
            this.toolStripMenuItem1});
            this.contextMenuStripDest.Name = "contextMenuStripDest";
            this.contextMenuStripDest.ShowImageMargin = false;
            this.toolTip1.SetToolTip(this.contextMenuStripDest, resources.GetString("contextMenuStripDest.ToolTip"));
            this.contextMenuStripDest.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripDest_ItemClicked);
            // 
            // dATEToolStripMenuItem
            // 
            resources.ApplyResources(this.dATEToolStripMenuItem, "dATEToolStripMenuItem");
            this.dATEToolStripMenuItem.Name = "dATEToolStripMenuItem";
            // 
            // tIMEToolStripMenuItem
            // 
            resources.ApplyResources(this.tIMEToolStripMenuItem, "tIMEToolStripMenuItem");
            this.tIMEToolStripMenuItem.Name = "tIMEToolStripMenuItem";
            // 
            // creationDateCREATIONDATEToolStripMenuItem
            // 
            resources.ApplyResources(this.creationDateCREATIONDATEToolStripMenuItem, "creationDateCREATIONDATEToolStripMenuItem");
            this.creationDateCREATIONDATEToolStripMenuItem.Name = "creationDateCREATIONDATEToolStripMenuItem";
            // 
            // creationTimeCREATIONTIMEToolStripMenuItem
            // 
            resources.ApplyResources(this.creationTimeCREATIONTIMEToolStripMenuItem, "creationTimeCREATIONTIMEToolStripMenuItem");
            this.creationTimeCREATIONTIMEToolStripMenuItem.Name = "creationTimeCREATIONTIMEToolStripMenuItem";
            // 
            // wSNAMEToolStripMenuItem
            // 
            resources.ApplyResources(this.wSNAMEToolStripMenuItem, "wSNAMEToolStripMenuItem");
            this.wSNAMEToolStripMenuItem.Name = "wSNAMEToolStripMenuItem";
            // 
            // uSERNAMEToolStripMenuItem
            // 
            resources.ApplyResources(this.uSERNAMEToolStripMenuItem, "uSERNAMEToolStripMenuItem");
            this.uSERNAMEToolStripMenuItem.Name = "uSERNAMEToolStripMenuItem";
            // 
            // pROFILECATEGORYToolStripMenuItem
            // 
            resources.ApplyResources(this.pROFILECATEGORYToolStripMenuItem, "pROFILECATEGORYToolStripMenuItem");
            this.pROFILECATEGORYToolStripMenuItem.Name = "pROFILECATEGORYToolStripMenuItem";
            // 
            // tEMPLATEToolStripMenuItem
            // 
            resources.ApplyResources(this.tEMPLATEToolStripMenuItem, "tEMPLATEToolStripMenuItem");
            this.tEMPLATEToolStripMenuItem.Name = "tEMPLATEToolStripMenuItem";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // contextMenuStripFile
            // 
            resources.ApplyResources(this.contextMenuStripFile, "contextMenuStripFile");
            this.contextMenuStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dATEToolStripMenuItem1,
            this.tIMEToolStripMenuItem1,
            this.creationDateCREATIONDATEToolStripMenuItem1,
            this.creationTimeCREATIONTIMEToolStripMenuItem1,
            this.wSNAMEToolStripMenuItem1,
            this.uSERNAMEToolStripMenuItem1,
            this.fILENAMEToolStripMenuItem,
            this.fILEFOLDERToolStripMenuItem,
            this.fULLPATHToolStripMenuItem,
            this.tEMPLATEToolStripMenuItem1,
            this.pROFILECATEGORYToolStripMenuItem1,
            this.oUTFILENAMEToolStripMenuItem,
            this.oUTFOLDERToolStripMenuItem,
            this.oUTPATHToolStripMenuItem,
            this.toolStripMenuItem2});
            this.contextMenuStripFile.Name = "contextMenuStripDest";
            this.contextMenuStripFile.ShowImageMargin = false;
            this.toolTip1.SetToolTip(this.contextMenuStripFile, resources.GetString("contextMenuStripFile.ToolTip"));
            this.contextMenuStripFile.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripFile_ItemClicked);
            // 
            // dATEToolStripMenuItem1
            // 
            resources.ApplyResources(this.dATEToolStripMenuItem1, "dATEToolStripMenuItem1");
            this.dATEToolStripMenuItem1.Name = "dATEToolStripMenuItem1";
            // 
            // tIMEToolStripMenuItem1
            // 
            resources.ApplyResources(this.tIMEToolStripMenuItem1, "tIMEToolStripMenuItem1");
            this.tIMEToolStripMenuItem1.Name = "tIMEToolStripMenuItem1";
            // 
            // creationDateCREATIONDATEToolStripMenuItem1
            // 
            resources.ApplyResources(this.creationDateCREATIONDATEToolStripMenuItem1, "creationDateCREATIONDATEToolStripMenuItem1");
            this.creationDateCREATIONDATEToolStripMenuItem1.Name = "creationDateCREATIONDATEToolStripMenuItem1";
            // 
            // creationTimeCREATIONTIMEToolStripMenuItem1
            // 
            resources.ApplyResources(this.creationTimeCREATIONTIMEToolStripMenuItem1, "creationTimeCREATIONTIMEToolStripMenuItem1");
            this.creationTimeCREATIONTIMEToolStripMenuItem1.Name = "creationTimeCREATIONTIMEToolStripMenuItem1";
            // 
            // wSNAMEToolStripMenuItem1
            // 
            resources.ApplyResources(this.wSNAMEToolStripMenuItem1, "wSNAMEToolStripMenuItem1");
            this.wSNAMEToolStripMenuItem1.Name = "wSNAMEToolStripMenuItem1";
            // 
            // uSERNAMEToolStripMenuItem1
            // 
            resources.ApplyResources(this.uSERNAMEToolStripMenuItem1, "uSERNAMEToolStripMenuItem1");
            this.uSERNAMEToolStripMenuItem1.Name = "uSERNAMEToolStripMenuItem1";
            // 
            // fILENAMEToolStripMenuItem
            // 
            resources.ApplyResources(this.fILENAMEToolStripMenuItem, "fILENAMEToolStripMenuItem");
            this.fILENAMEToolStripMenuItem.Name = "fILENAMEToolStripMenuItem";
            // 
            // fILEFOLDERToolStripMenuItem
            // 
            resources.ApplyResources(this.fILEFOLDERToolStripMenuItem, "fILEFOLDERToolStripMenuItem");
            this.fILEFOLDERToolStripMenuItem.Name = "fILEFOLDERToolStripMenuItem";
            // 
            // fULLPATHToolStripMenuItem
            // 
            resources.ApplyResources(this.fULLPATHToolStripMenuItem, "fULLPATHToolStripMenuItem");
            this.fULLPATHToolStripMenuItem.Name = "fULLPATHToolStripMenuItem";
            // 
            // tEMPLATEToolStripMenuItem1
            // 
            resources.ApplyResources(this.tEMPLATEToolStripMenuItem1, "tEMPLATEToolStripMenuItem1");
            this.tEMPLATEToolStripMenuItem1.Name = "tEMPLATEToolStripMenuItem1";
            // 
            // pROFILECATEGORYToolStripMenuItem1
            // 
            resources.ApplyResources(this.pROFILECATEGORYToolStripMenuItem1, "pROFILECATEGORYToolStripMenuItem1");
            this.pROFILECATEGORYToolStripMenuItem1.Name = "pROFILECATEGORYToolStripMenuItem1";
            // 
            // oUTFILENAMEToolStripMenuItem
            // 
            resources.ApplyResources(this.oUTFILENAMEToolStripMenuItem, "oUTFILENAMEToolStripMenuItem");
            this.oUTFILENAMEToolStripMenuItem.Name = "oUTFILENAMEToolStripMenuItem";
            // 
            // oUTFOLDERToolStripMenuItem
            // 
            resources.ApplyResources(this.oUTFOLDERToolStripMenuItem, "oUTFOLDERToolStripMenuItem");
            this.oUTFOLDERToolStripMenuItem.Name = "oUTFOLDERToolStripMenuItem";
            // 
            // oUTPATHToolStripMenuItem
            // 
            resources.ApplyResources(this.oUTPATHToolStripMenuItem, "oUTPATHToolStripMenuItem");
            this.oUTPATHToolStripMenuItem.Name = "oUTPATHToolStripMenuItem";
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // contextMenuStripPerc
            // 
            resources.ApplyResources(this.contextMenuStripPerc, "contextMenuStripPerc");
            this.contextMenuStripPerc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sOURCEMETADATAToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.creationDateCREATIONDATEToolStripMenuItem2,
            this.creationTimeCREATIONTIMEToolStripMenuItem2,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem8,
            this.toolStripMenuItem7,
            this.toolStripSeparator2});
            this.contextMenuStripPerc.Name = "contextMenuStripDest";
            this.toolTip1.SetToolTip(this.contextMenuStripPerc, resources.GetString("contextMenuStripPerc.ToolTip"));
            this.contextMenuStripPerc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripPerc_ItemClicked);
            // 
            // sOURCEMETADATAToolStripMenuItem
            // 
            resources.ApplyResources(this.sOURCEMETADATAToolStripMenuItem, "sOURCEMETADATAToolStripMenuItem");
            this.sOURCEMETADATAToolStripMenuItem.Name = "sOURCEMETADATAToolStripMenuItem";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // creationDateCREATIONDATEToolStripMenuItem2
            // 
            resources.ApplyResources(this.creationDateCREATIONDATEToolStripMenuItem2, "creationDateCREATIONDATEToolStripMenuItem2");
            this.creationDateCREATIONDATEToolStripMenuItem2.Name = "creationDateCREATIONDATEToolStripMenuItem2";
            // 
            // creationTimeCREATIONTIMEToolStripMenuItem2
            // 
            resources.ApplyResources(this.creationTimeCREATIONTIMEToolStripMenuItem2, "creationTimeCREATIONTIMEToolStripMenuItem2");
            this.creationTimeCREATIONTIMEToolStripMenuItem2.Name = "creationTimeCREATIONTIMEToolStripMenuItem2";
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // toolStripMenuItem8
            // 
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // buttonRem
            // 
            resources.ApplyResources(this.buttonRem, "buttonRem");
            this.buttonRem.AutoEllipsis = true;
            this.buttonRem.Name = "buttonRem";
            this.toolTip1.SetToolTip(this.buttonRem, resources.GetString("buttonRem.ToolTip"));
            this.buttonRem.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripArea
            // 
            resources.ApplyResources(this.contextMenuStripArea, "contextMenuStripArea");
            this.contextMenuStripArea.Name = "contextMenuStripArea";
            this.toolTip1.SetToolTip(this.contextMenuStripArea, resources.GetString("contextMenuStripArea.ToolTip"));
            this.contextMenuStripArea.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripArea_ItemClicked);
            // 
            // checkBoxSend
            // 
            resources.ApplyResources(this.checkBoxSend, "checkBoxSend");
            this.checkBoxSend.Name = "checkBoxSend";
            this.toolTip1.SetToolTip(this.checkBoxSend, resources.GetString("checkBoxSend.ToolTip"));
            this.checkBoxSend.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.toolTip1.SetToolTip(this.buttonAdd, resources.GetString("buttonAdd.ToolTip"));
            this.buttonAdd.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.toolTip1.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
            // 
            // contextMenuStripSta
            // 
            resources.ApplyResources(this.contextMenuStripSta, "contextMenuStripSta");
            this.contextMenuStripSta.Name = "contextMenuStripSta";
            this.toolTip1.SetToolTip(this.contextMenuStripSta, resources.GetString("contextMenuStripSta.ToolTip"));
            this.contextMenuStripSta.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripSta_ItemClicked);
            // 
            // toolStripMenuItem9
            // 
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            // 
            // toolStripMenuItem10
            // 
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            // 
            // toolStripMenuItem11
            // 
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            // 
            // oUTPUTPATHToolStripMenuItem
            // 
            resources.ApplyResources(this.oUTPUTPATHToolStripMenuItem, "oUTPUTPATHToolStripMenuItem");
            this.oUTPUTPATHToolStripMenuItem.Name = "oUTPUTPATHToolStripMenuItem";
            // 
            // toolStripMenuItem12
            // 
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            // 
            // toolStripMenuItem13
            // 
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripMenuItem14
            // 
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            // 
            // toolStripMenuItem15
            // 
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            // 
            // TemplateControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "TemplateControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCounter)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).EndInit();
            this.panelMulti.ResumeLayout(false);
            this.panelMulti.PerformLayout();
            this.panelRow.ResumeLayout(false);
            this.panelRow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStationeries)).EndInit();
            this.panelSingle.ResumeLayout(false);
            this.panelSingle.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPage)).EndInit();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.contextMenuStripDest.ResumeLayout(false);
            this.contextMenuStripFile.ResumeLayout(false);
            this.contextMenuStripPerc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
