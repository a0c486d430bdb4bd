namespace ZalvoVel
{
	partial class ZalvoVelEditor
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalvoVelEditor));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.areasControl1 = new AreasControl();
			this.imageViewer1 = new Vintasoft.Imaging.UI.ImageViewer();
			this.panelHide = new System.Windows.Forms.Panel();
			this.contextMenuStripViewer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuFirstPage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPrevPage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuNextPage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLastPage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuActualView = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBestFit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFitWidth = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFitHeight = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuZoomIn = new System.Windows.Forms.ToolStripMenuItem();
			this.menuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
			this.centerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.topleftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBoxRes = new System.Windows.Forms.TextBox();
			this.textBoxCoords = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.contextMenuStripArea = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemAreaSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
			this.removeAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.alignFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new MyToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBoxPdf = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripButtonPdf = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonAreaSettings = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabelPage = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButtonPrev = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
			this.toolStripTextBoxPage = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabelPages = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabelZoom = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolStripTextBoxZoom = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSplitButtonZoom = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem50 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem75 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem100 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem125 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem150 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem200 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem300 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem400 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemBestFit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFitWidth = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFitHeight = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButtonBestFit = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFitWidth = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFitHeight = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonActual = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonTest = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonCenter = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonTopLeft = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonSelection = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabelSearch = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBoxSearch = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSearchUp = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuStripViewer.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.contextMenuStripArea.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.areasControl1);
			this.splitContainer1.Panel2.Controls.Add(this.imageViewer1);
			this.splitContainer1.Panel2.Controls.Add(this.panelHide);
			this.splitContainer1.TabStop = false;
			// 
			// areasControl1
			// 
			this.areasControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.areasControl1, "areasControl1");
			this.areasControl1.Name = "areasControl1";
			this.areasControl1.RemoveArea += new AreasControl.RemoveAreaDelegate(this.areasControl1_RemoveArea);
			this.areasControl1.SetDirty += new AreasControl.SetDirtyDelegate(this.areasControl1_SetDirty);
			this.areasControl1.LabelMoved += new AreasControl.LabelMovedDelegate(this.areasControl1_LabelMoved);
			this.areasControl1.SelectArea += new AreasControl.SelectAreaDelegate(this.areasControl1_SelectArea);
			// 
			// imageViewer1
			// 
			resources.ApplyResources(this.imageViewer1, "imageViewer1");
			this.imageViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.imageViewer1.MaxThreadsForRendering = 4;
			this.imageViewer1.Name = "imageViewer1";
			this.imageViewer1.FocusedIndexChanged += new System.EventHandler<Vintasoft.Imaging.UI.FocusedIndexChangedEventArgs>(this.imageViewer1_FocusedIndexChanged);
			this.imageViewer1.DeleteKeyPressed += new System.Windows.Forms.KeyEventHandler(this.imageViewer1_DeleteKeyPressed);
			this.imageViewer1.CopyKeyPressed += new System.Windows.Forms.KeyEventHandler(this.imageViewer1_CopyKeyPressed);
			this.imageViewer1.SelectAllKeyPressed += new System.Windows.Forms.KeyEventHandler(this.imageViewer1_SelectAllKeyPressed);
			this.imageViewer1.CursorChanged += new System.EventHandler(this.imageViewer1_CursorChanged);
			this.imageViewer1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.imageViewer1_KeyUp);
			this.imageViewer1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imageViewer1_MouseClick);
			// 
			// panelHide
			// 
			resources.ApplyResources(this.panelHide, "panelHide");
			this.panelHide.Name = "panelHide";
			// 
			// contextMenuStripViewer
			// 
			this.contextMenuStripViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuFirstPage,
			this.menuPrevPage,
			this.menuNextPage,
			this.menuLastPage,
			this.toolStripMenuItem1,
			this.menuActualView,
			this.menuBestFit,
			this.menuFitWidth,
			this.menuFitHeight,
			this.toolStripMenuItem2,
			this.menuZoomIn,
			this.menuZoomOut,
			this.zoomToolStripMenuItem,
			this.toolStripMenuItem18,
			this.centerToolStripMenuItem,
			this.topleftToolStripMenuItem,
			this.toolStripMenuItem19,
			this.copyToolStripMenuItem});
			this.contextMenuStripViewer.Name = "contextMenuStripViewer";
			resources.ApplyResources(this.contextMenuStripViewer, "contextMenuStripViewer");
			this.contextMenuStripViewer.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripViewer_Opening);
			// 
			// menuFirstPage
			// 
			resources.ApplyResources(this.menuFirstPage, "menuFirstPage");
			this.menuFirstPage.Name = "menuFirstPage";
			this.menuFirstPage.Click += new System.EventHandler(this.menuFirstPage_Click);
			// 
			// menuPrevPage
			// 
			resources.ApplyResources(this.menuPrevPage, "menuPrevPage");
			this.menuPrevPage.Name = "menuPrevPage";
			this.menuPrevPage.Click += new System.EventHandler(this.menuPrevPage_Click);
			// 
			// menuNextPage
			// 
			resources.ApplyResources(this.menuNextPage, "menuNextPage");
			this.menuNextPage.Name = "menuNextPage";
			this.menuNextPage.Click += new System.EventHandler(this.menuNextPage_Click);
			// 
			// menuLastPage
			// 
			resources.ApplyResources(this.menuLastPage, "menuLastPage");
			this.menuLastPage.Name = "menuLastPage";
			this.menuLastPage.Click += new System.EventHandler(this.menuLastPage_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// menuActualView
			// 
			resources.ApplyResources(this.menuActualView, "menuActualView");
			this.menuActualView.Name = "menuActualView";
			this.menuActualView.Click += new System.EventHandler(this.menuActualView_Click);
			// 
			// menuBestFit
			// 
			resources.ApplyResources(this.menuBestFit, "menuBestFit");
			this.menuBestFit.Name = "menuBestFit";
			this.menuBestFit.Click += new System.EventHandler(this.menuBestFit_Click);
			// 
			// menuFitWidth
			// 
			resources.ApplyResources(this.menuFitWidth, "menuFitWidth");
			this.menuFitWidth.Name = "menuFitWidth";
			this.menuFitWidth.Click += new System.EventHandler(this.menuFitWidth_Click);
			// 
			// menuFitHeight
			// 
			resources.ApplyResources(this.menuFitHeight, "menuFitHeight");
			this.menuFitHeight.Name = "menuFitHeight";
			this.menuFitHeight.Click += new System.EventHandler(this.menuFitHeight_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// menuZoomIn
			// 
			resources.ApplyResources(this.menuZoomIn, "menuZoomIn");
			this.menuZoomIn.Name = "menuZoomIn";
			this.menuZoomIn.Click += new System.EventHandler(this.menuZoomIn_Click);
			// 
			// menuZoomOut
			// 
			resources.ApplyResources(this.menuZoomOut, "menuZoomOut");
			this.menuZoomOut.Name = "menuZoomOut";
			this.menuZoomOut.Click += new System.EventHandler(this.menuZoomOut_Click);
			// 
			// zoomToolStripMenuItem
			// 
			this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem5,
			this.toolStripMenuItem14,
			this.toolStripMenuItem6,
			this.toolStripMenuItem7,
			this.toolStripMenuItem8,
			this.toolStripMenuItem9,
			this.toolStripMenuItem10,
			this.toolStripMenuItem11,
			this.toolStripMenuItem12,
			this.toolStripMenuItem13,
			this.toolStripMenuItem15});
			this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
			resources.ApplyResources(this.zoomToolStripMenuItem, "zoomToolStripMenuItem");
			this.zoomToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.zoomToolStripMenuItem_DropDownItemClicked);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			// 
			// toolStripMenuItem14
			// 
			this.toolStripMenuItem14.Name = "toolStripMenuItem14";
			resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
			// 
			// toolStripMenuItem12
			// 
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
			// 
			// toolStripMenuItem13
			// 
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
			// 
			// toolStripMenuItem15
			// 
			this.toolStripMenuItem15.Name = "toolStripMenuItem15";
			resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
			// 
			// toolStripMenuItem18
			// 
			this.toolStripMenuItem18.Name = "toolStripMenuItem18";
			resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
			// 
			// centerToolStripMenuItem
			// 
			resources.ApplyResources(this.centerToolStripMenuItem, "centerToolStripMenuItem");
			this.centerToolStripMenuItem.Name = "centerToolStripMenuItem";
			this.centerToolStripMenuItem.Click += new System.EventHandler(this.centerToolStripMenuItem_Click);
			// 
			// topleftToolStripMenuItem
			// 
			resources.ApplyResources(this.topleftToolStripMenuItem, "topleftToolStripMenuItem");
			this.topleftToolStripMenuItem.Name = "topleftToolStripMenuItem";
			this.topleftToolStripMenuItem.Click += new System.EventHandler(this.topleftToolStripMenuItem_Click);
			// 
			// toolStripMenuItem19
			// 
			this.toolStripMenuItem19.Name = "toolStripMenuItem19";
			resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
			// 
			// copyToolStripMenuItem
			// 
			resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.textBoxRes);
			this.panel1.Controls.Add(this.textBoxCoords);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.panel3);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// textBoxRes
			// 
			this.textBoxRes.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxRes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxRes, "textBoxRes");
			this.textBoxRes.Name = "textBoxRes";
			this.textBoxRes.ReadOnly = true;
			// 
			// textBoxCoords
			// 
			this.textBoxCoords.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxCoords.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxCoords, "textBoxCoords");
			this.textBoxCoords.Name = "textBoxCoords";
			this.textBoxCoords.ReadOnly = true;
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.label1);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// contextMenuStripArea
			// 
			this.contextMenuStripArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemAreaSettings,
			this.toolStripMenuItem16,
			this.toolStripMenuItem4,
			this.toolStripMenuItem17,
			this.removeAreaToolStripMenuItem,
			this.toolStripSeparator4,
			this.alignFieldsToolStripMenuItem});
			this.contextMenuStripArea.Name = "contextMenuStripViewer";
			resources.ApplyResources(this.contextMenuStripArea, "contextMenuStripArea");
			// 
			// toolStripMenuItemAreaSettings
			// 
			resources.ApplyResources(this.toolStripMenuItemAreaSettings, "toolStripMenuItemAreaSettings");
			this.toolStripMenuItemAreaSettings.Name = "toolStripMenuItemAreaSettings";
			this.toolStripMenuItemAreaSettings.Click += new System.EventHandler(this.toolStripMenuItemAreaSettings_Click);
			// 
			// toolStripMenuItem16
			// 
			this.toolStripMenuItem16.Name = "toolStripMenuItem16";
			resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
			// 
			// toolStripMenuItem4
			// 
			resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
			// 
			// toolStripMenuItem17
			// 
			this.toolStripMenuItem17.Name = "toolStripMenuItem17";
			resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
			// 
			// removeAreaToolStripMenuItem
			// 
			resources.ApplyResources(this.removeAreaToolStripMenuItem, "removeAreaToolStripMenuItem");
			this.removeAreaToolStripMenuItem.Name = "removeAreaToolStripMenuItem";
			this.removeAreaToolStripMenuItem.Click += new System.EventHandler(this.removeAreaToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// alignFieldsToolStripMenuItem
			// 
			resources.ApplyResources(this.alignFieldsToolStripMenuItem, "alignFieldsToolStripMenuItem");
			this.alignFieldsToolStripMenuItem.Name = "alignFieldsToolStripMenuItem";
			this.alignFieldsToolStripMenuItem.Click += new System.EventHandler(this.alignFieldsToolStripMenuItem_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel1,
			this.toolStripTextBoxPdf,
			this.toolStripButtonPdf,
			this.toolStripButtonSave,
			this.toolStripSeparator7,
			this.toolStripButtonAreaSettings,
			this.toolStripSeparator2,
			this.toolStripLabelPage,
			this.toolStripButtonPrev,
			this.toolStripButtonNext,
			this.toolStripTextBoxPage,
			this.toolStripLabelPages,
			this.toolStripSeparator1,
			this.toolStripLabelZoom,
			this.toolStripButtonZoomIn,
			this.toolStripButtonZoomOut,
			this.toolStripTextBoxZoom,
			this.toolStripSplitButtonZoom,
			this.toolStripButtonBestFit,
			this.toolStripButtonFitWidth,
			this.toolStripButtonFitHeight,
			this.toolStripButtonActual,
			this.toolStripButtonTest,
			this.toolStripSeparator5,
			this.toolStripButtonCenter,
			this.toolStripButtonTopLeft,
			this.toolStripSeparator3,
			this.toolStripButtonSelection,
			this.toolStripSeparator6,
			this.toolStripLabelSearch,
			this.toolStripTextBoxSearch,
			this.toolStripButtonSearch,
			this.toolStripButtonSearchUp});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			// 
			// toolStripTextBoxPdf
			// 
			this.toolStripTextBoxPdf.AcceptsReturn = true;
			this.toolStripTextBoxPdf.Name = "toolStripTextBoxPdf";
			this.toolStripTextBoxPdf.ReadOnly = true;
			resources.ApplyResources(this.toolStripTextBoxPdf, "toolStripTextBoxPdf");
			this.toolStripTextBoxPdf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxPdf_KeyPress);
			this.toolStripTextBoxPdf.TextChanged += new System.EventHandler(this.toolStripTextBoxPdf_TextChanged);
			// 
			// toolStripButtonPdf
			// 
			this.toolStripButtonPdf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonPdf, "toolStripButtonPdf");
			this.toolStripButtonPdf.Name = "toolStripButtonPdf";
			this.toolStripButtonPdf.Click += new System.EventHandler(this.toolStripButtonPdf_Click);
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonSave, "toolStripButtonSave");
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// toolStripButtonAreaSettings
			// 
			this.toolStripButtonAreaSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonAreaSettings, "toolStripButtonAreaSettings");
			this.toolStripButtonAreaSettings.Name = "toolStripButtonAreaSettings";
			this.toolStripButtonAreaSettings.Click += new System.EventHandler(this.toolStripButtonAreaSettings_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripLabelPage
			// 
			resources.ApplyResources(this.toolStripLabelPage, "toolStripLabelPage");
			this.toolStripLabelPage.Name = "toolStripLabelPage";
			// 
			// toolStripButtonPrev
			// 
			this.toolStripButtonPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonPrev, "toolStripButtonPrev");
			this.toolStripButtonPrev.Name = "toolStripButtonPrev";
			this.toolStripButtonPrev.Click += new System.EventHandler(this.toolStripButtonPrev_Click);
			// 
			// toolStripButtonNext
			// 
			this.toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonNext, "toolStripButtonNext");
			this.toolStripButtonNext.Name = "toolStripButtonNext";
			this.toolStripButtonNext.Click += new System.EventHandler(this.toolStripButtonNext_Click);
			// 
			// toolStripTextBoxPage
			// 
			resources.ApplyResources(this.toolStripTextBoxPage, "toolStripTextBoxPage");
			this.toolStripTextBoxPage.Name = "toolStripTextBoxPage";
			this.toolStripTextBoxPage.Leave += new System.EventHandler(this.toolStripTextBoxPage_Leave);
			this.toolStripTextBoxPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxPage_KeyPress);
			// 
			// toolStripLabelPages
			// 
			this.toolStripLabelPages.Name = "toolStripLabelPages";
			resources.ApplyResources(this.toolStripLabelPages, "toolStripLabelPages");
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripLabelZoom
			// 
			resources.ApplyResources(this.toolStripLabelZoom, "toolStripLabelZoom");
			this.toolStripLabelZoom.Name = "toolStripLabelZoom";
			// 
			// toolStripButtonZoomIn
			// 
			this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonZoomIn, "toolStripButtonZoomIn");
			this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
			this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
			// 
			// toolStripButtonZoomOut
			// 
			this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonZoomOut, "toolStripButtonZoomOut");
			this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
			this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
			// 
			// toolStripTextBoxZoom
			// 
			resources.ApplyResources(this.toolStripTextBoxZoom, "toolStripTextBoxZoom");
			this.toolStripTextBoxZoom.Name = "toolStripTextBoxZoom";
			this.toolStripTextBoxZoom.Enter += new System.EventHandler(this.toolStripTextBoxZoom_Enter);
			this.toolStripTextBoxZoom.Leave += new System.EventHandler(this.toolStripTextBoxZoom_Leave);
			this.toolStripTextBoxZoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxZoom_KeyPress);
			// 
			// toolStripSplitButtonZoom
			// 
			this.toolStripSplitButtonZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButtonZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem25,
			this.toolStripMenuItem33,
			this.toolStripMenuItem50,
			this.toolStripMenuItem75,
			this.toolStripMenuItem100,
			this.toolStripMenuItem125,
			this.toolStripMenuItem150,
			this.toolStripMenuItem200,
			this.toolStripMenuItem300,
			this.toolStripMenuItem400,
			this.toolStripMenuItem3,
			this.toolStripMenuItemBestFit,
			this.toolStripMenuItemFitWidth,
			this.toolStripMenuItemFitHeight});
			resources.ApplyResources(this.toolStripSplitButtonZoom, "toolStripSplitButtonZoom");
			this.toolStripSplitButtonZoom.Name = "toolStripSplitButtonZoom";
			this.toolStripSplitButtonZoom.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripSplitButtonZoom_DropDownItemClicked);
			// 
			// toolStripMenuItem25
			// 
			this.toolStripMenuItem25.Name = "toolStripMenuItem25";
			resources.ApplyResources(this.toolStripMenuItem25, "toolStripMenuItem25");
			// 
			// toolStripMenuItem33
			// 
			this.toolStripMenuItem33.Name = "toolStripMenuItem33";
			resources.ApplyResources(this.toolStripMenuItem33, "toolStripMenuItem33");
			// 
			// toolStripMenuItem50
			// 
			this.toolStripMenuItem50.Name = "toolStripMenuItem50";
			resources.ApplyResources(this.toolStripMenuItem50, "toolStripMenuItem50");
			// 
			// toolStripMenuItem75
			// 
			this.toolStripMenuItem75.Name = "toolStripMenuItem75";
			resources.ApplyResources(this.toolStripMenuItem75, "toolStripMenuItem75");
			// 
			// toolStripMenuItem100
			// 
			this.toolStripMenuItem100.Name = "toolStripMenuItem100";
			resources.ApplyResources(this.toolStripMenuItem100, "toolStripMenuItem100");
			// 
			// toolStripMenuItem125
			// 
			this.toolStripMenuItem125.Name = "toolStripMenuItem125";
			resources.ApplyResources(this.toolStripMenuItem125, "toolStripMenuItem125");
			// 
			// toolStripMenuItem150
			// 
			this.toolStripMenuItem150.Name = "toolStripMenuItem150";
			resources.ApplyResources(this.toolStripMenuItem150, "toolStripMenuItem150");
			// 
			// toolStripMenuItem200
			// 
			this.toolStripMenuItem200.Name = "toolStripMenuItem200";
			resources.ApplyResources(this.toolStripMenuItem200, "toolStripMenuItem200");
			// 
			// toolStripMenuItem300
			// 
			this.toolStripMenuItem300.Name = "toolStripMenuItem300";
			resources.ApplyResources(this.toolStripMenuItem300, "toolStripMenuItem300");
			// 
			// toolStripMenuItem400
			// 
			this.toolStripMenuItem400.Name = "toolStripMenuItem400";
			resources.ApplyResources(this.toolStripMenuItem400, "toolStripMenuItem400");
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			// 
			// toolStripMenuItemBestFit
			// 
			resources.ApplyResources(this.toolStripMenuItemBestFit, "toolStripMenuItemBestFit");
			this.toolStripMenuItemBestFit.Name = "toolStripMenuItemBestFit";
			// 
			// toolStripMenuItemFitWidth
			// 
			resources.ApplyResources(this.toolStripMenuItemFitWidth, "toolStripMenuItemFitWidth");
			this.toolStripMenuItemFitWidth.Name = "toolStripMenuItemFitWidth";
			// 
			// toolStripMenuItemFitHeight
			// 
			resources.ApplyResources(this.toolStripMenuItemFitHeight, "toolStripMenuItemFitHeight");
			this.toolStripMenuItemFitHeight.Name = "toolStripMenuItemFitHeight";
			// 
			// toolStripButtonBestFit
			// 
			this.toolStripButtonBestFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonBestFit, "toolStripButtonBestFit");
			this.toolStripButtonBestFit.Name = "toolStripButtonBestFit";
			this.toolStripButtonBestFit.Click += new System.EventHandler(this.toolStripButtonBestFit_Click);
			// 
			// toolStripButtonFitWidth
			// 
			this.toolStripButtonFitWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonFitWidth, "toolStripButtonFitWidth");
			this.toolStripButtonFitWidth.Name = "toolStripButtonFitWidth";
			this.toolStripButtonFitWidth.Click += new System.EventHandler(this.toolStripButtonFitWidth_Click);
			// 
			// toolStripButtonFitHeight
			// 
			this.toolStripButtonFitHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonFitHeight, "toolStripButtonFitHeight");
			this.toolStripButtonFitHeight.Name = "toolStripButtonFitHeight";
			this.toolStripButtonFitHeight.Click += new System.EventHandler(this.toolStripButtonFitHeight_Click);
			// 
			// toolStripButtonActual
			// 
			this.toolStripButtonActual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonActual, "toolStripButtonActual");
			this.toolStripButtonActual.Name = "toolStripButtonActual";
			this.toolStripButtonActual.Click += new System.EventHandler(this.toolStripButtonActual_Click);
			// 
			// toolStripButtonTest
			// 
			this.toolStripButtonTest.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonTest, "toolStripButtonTest");
			this.toolStripButtonTest.Name = "toolStripButtonTest";
			this.toolStripButtonTest.Click += new System.EventHandler(this.toolStripButtonTest_Click_1);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// toolStripButtonCenter
			// 
			this.toolStripButtonCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonCenter, "toolStripButtonCenter");
			this.toolStripButtonCenter.Name = "toolStripButtonCenter";
			this.toolStripButtonCenter.Click += new System.EventHandler(this.toolStripButtonCenter_Click);
			// 
			// toolStripButtonTopLeft
			// 
			this.toolStripButtonTopLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonTopLeft, "toolStripButtonTopLeft");
			this.toolStripButtonTopLeft.Name = "toolStripButtonTopLeft";
			this.toolStripButtonTopLeft.Click += new System.EventHandler(this.toolStripButtonTopLeft_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// toolStripButtonSelection
			// 
			this.toolStripButtonSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonSelection, "toolStripButtonSelection");
			this.toolStripButtonSelection.Name = "toolStripButtonSelection";
			this.toolStripButtonSelection.Click += new System.EventHandler(this.toolStripButtonSelection_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// toolStripLabelSearch
			// 
			resources.ApplyResources(this.toolStripLabelSearch, "toolStripLabelSearch");
			this.toolStripLabelSearch.Name = "toolStripLabelSearch";
			// 
			// toolStripTextBoxSearch
			// 
			this.toolStripTextBoxSearch.AcceptsReturn = true;
			resources.ApplyResources(this.toolStripTextBoxSearch, "toolStripTextBoxSearch");
			this.toolStripTextBoxSearch.Name = "toolStripTextBoxSearch";
			this.toolStripTextBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxSearch_KeyDown);
			this.toolStripTextBoxSearch.TextChanged += new System.EventHandler(this.toolStripTextBoxSearch_TextChanged);
			// 
			// toolStripButtonSearch
			// 
			this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonSearch, "toolStripButtonSearch");
			this.toolStripButtonSearch.Name = "toolStripButtonSearch";
			this.toolStripButtonSearch.Click += new System.EventHandler(this.toolStripButtonSearch_Click);
			// 
			// toolStripButtonSearchUp
			// 
			this.toolStripButtonSearchUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonSearchUp, "toolStripButtonSearchUp");
			this.toolStripButtonSearchUp.Name = "toolStripButtonSearchUp";
			this.toolStripButtonSearchUp.Click += new System.EventHandler(this.toolStripButtonSearchUp_Click);
			// 
			// ZalvoVelEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.panel1);
			this.Name = "ZalvoVelEditor";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuStripViewer.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.contextMenuStripArea.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ContextMenuStrip contextMenuStripViewer;
		private System.Windows.Forms.ToolStripMenuItem menuFirstPage;
		private System.Windows.Forms.ToolStripMenuItem menuPrevPage;
		private System.Windows.Forms.ToolStripMenuItem menuNextPage;
		private System.Windows.Forms.ToolStripMenuItem menuLastPage;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuActualView;
		private System.Windows.Forms.ToolStripMenuItem menuBestFit;
		private System.Windows.Forms.ToolStripMenuItem menuFitWidth;
		private System.Windows.Forms.ToolStripMenuItem menuFitHeight;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuZoomIn;
		private System.Windows.Forms.ToolStripMenuItem menuZoomOut;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox textBoxRes;
		private System.Windows.Forms.Panel panel2;
		private AreasControl areasControl1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBoxPdf;
		private System.Windows.Forms.ToolStripButton toolStripButtonPdf;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton toolStripButtonAreaSettings;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripLabel toolStripLabelPage;
		private System.Windows.Forms.ToolStripButton toolStripButtonPrev;
		private System.Windows.Forms.ToolStripButton toolStripButtonNext;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBoxPage;
		private System.Windows.Forms.ToolStripLabel toolStripLabelPages;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel toolStripLabelZoom;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
		private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBoxZoom;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonZoom;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem25;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem33;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem50;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem75;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem100;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem125;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem150;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem200;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem300;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem400;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBestFit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFitWidth;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFitHeight;
		private System.Windows.Forms.ToolStripButton toolStripButtonBestFit;
		private System.Windows.Forms.ToolStripButton toolStripButtonFitWidth;
		private System.Windows.Forms.ToolStripButton toolStripButtonFitHeight;
		private System.Windows.Forms.ToolStripButton toolStripButtonActual;
		private MyToolStrip toolStrip1;
		private System.Windows.Forms.Panel panelHide;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxCoords;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
		private System.Windows.Forms.ToolStripButton toolStripButtonTest;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripArea;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAreaSettings;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
		private System.Windows.Forms.ToolStripMenuItem removeAreaToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButtonSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBoxSearch;
		private System.Windows.Forms.ToolStripButton toolStripButtonSearch;
		private System.Windows.Forms.ToolStripButton toolStripButtonSearchUp;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem alignFieldsToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButtonTopLeft;
		private Vintasoft.Imaging.UI.ImageViewer imageViewer1;
		private System.Windows.Forms.ToolStripButton toolStripButtonCenter;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton toolStripButtonSelection;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripLabel toolStripLabelSearch;
		private System.Windows.Forms.ToolStripMenuItem centerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem topleftToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem19;
	}
}
