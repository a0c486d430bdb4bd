/*
 * Edits where template fields sit on a sample PDF. The PDF is shown in an image viewer, and each
 * placed field is a named PDF square annotation whose page and rectangle are written back into an
 * MdxLayout. The host calls SetContext with the template, layout, fields and text engine.
 * SetPrototype loads the PDF bytes into a shared MemoryStream and into the viewer, and
 * SetAnnotations redraws every placed area from the layout. Drags, right-clicks and arrow keys on
 * an area end in AnnotationChanged, which clamps the box, extracts its text through the text
 * engine, stores page, rectangle and page size in the layout, and raises DirtyChanged. The
 * template comes from the host through the GetTemplate and SaveTemplate events; Test and
 * ComputeShiftPages use them to run processing, and OnLoad must have created the visual tools
 * before any annotation work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using VintaPlugin;
using Vintasoft.Imaging;
using Vintasoft.Imaging.Codecs.Decoders;
using Vintasoft.Imaging.Codecs.Encoders;
using Vintasoft.Imaging.Ocr;
using Vintasoft.Imaging.Pdf;
using Vintasoft.Imaging.Pdf.Content.TextExtraction;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Annotations;
using Vintasoft.Imaging.Pdf.Drawing;
using Vintasoft.Imaging.UI;
using Vintasoft.Imaging.UI.VisualTools;
using Vintasoft.Imaging.Utils;
using ZalvoVel;
using System.Xml.Linq;
using MdxComponents;
using Vintasoft.Imaging.Pdf.UI;
using Vintasoft.Imaging.UI.VisualTools.UserInteraction;
using Vintasoft.Imaging.Pdf.UI.Annotations;

namespace ZalvoVel
{
	public partial class ZalvoVelEditor : UserControl, IMessageFilter
	{

		/// <summary>
		/// Layout being edited; SetContext assigns it, and many handlers dereference it without a
		/// null check, so they need SetContext to have run with a non-null layout.
		/// </summary>
		MdxLayout layout;
		/// <summary>
		/// Template passed to SetContext; AnnotationChanged reads its barcode data, while several
		/// other methods fetch a fresh template through the GetTemplate event instead.
		/// </summary>
		MdxTemplate template;

		/// <summary>
		/// Field layouts currently placed on the prototype. SetContext fills it from
		/// areasControl1.SetAreas, a label drop adds to it, and RemoveArea and DeleteArea take
		/// entries out; SetAnnotations and the right-click menu read it.
		/// </summary>
		List<MdxFieldLayout> areas = new List<MdxFieldLayout>();
		/// <summary>
		/// Set by SetContext when any field is sliding; SetAnnotations then draws the two red guide
		/// strips on every page.
		/// </summary>
		bool hasSliding = false;
		string pdfPath = "";
		/// <summary>
		/// Single buffer for the prototype PDF bytes, reused for every load. SetPrototype truncates
		/// and rewrites it, the viewer and textEngine read from it, and the save button and the
		/// test form receive its contents.
		/// </summary>
		MemoryStream pdfStream = new MemoryStream();
		TestForm testForm;
		PdfTextSelectionTool textSelectionTool;
		Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationTool annotationTool;
		Vintasoft.Imaging.UI.VisualTools.UserInteraction.UserInteractionVisualTool interactionTool;
		/// <summary>
		/// Annotation editing combined with panning; built in OnLoad, and made the viewer tool once
		/// a prototype loads or an area is selected in the list.
		/// </summary>
		Vintasoft.Imaging.UI.VisualTools.CompositeVisualTool compositeTool;
		Vintasoft.Imaging.UI.VisualTools.PanTool panTool = new PanTool();

		string templatesFolder = "";
		/// <summary>
		/// Pending splitter position from SetSplitterDistance; OnPaint applies it once and resets
		/// it to zero.
		/// </summary>
		int splitterDistance = 0;

		OcrLanguage ocrLanguage;
		/// <summary>
		/// OCR parameters handed unchanged to every textEngine text and rectangle call; the host
		/// sets them through the write-only properties below.
		/// </summary>
		int ocrRes = 300;
		int ocrSettings = 0;
		int confidence = 60;
		VintaEngine textEngine;
		float minHeight = 0;

		TemplatePosition horzPosition = TemplatePosition.center;
		TemplatePosition vertPosition = TemplatePosition.center;

		Color fillColor = Color.Yellow;
		Color borderColor = Color.DarkBlue;
		int transparency = 50;

		bool useUnderlay = false;
		string underlayPath = "";
		bool useOverlay = false;
		string overlayPath = "";
		int stationeryMethod = 2;

		bool signDocument = false;
		string certificate = "";
		string certContactInfo = "";
		string certLocation = "";
		string certReason = "";
		string certImage = "";
		Point certPosition = new Point(0, 0);
		Size certSize = new Size(0, 0);
		int certPerc = 100;
		int certAlignement = 0;
		int certMode = 0;
		bool certVisible = false;
		int certPage = -1;

		/// <summary>
		/// Metadata values start as the placeholder "%SOURCE-METADATA%"; in this control they are
		/// only stored and returned through the Meta properties.
		/// </summary>
		string metaTitle = "%SOURCE-METADATA%";
		string metaAuthor = "%SOURCE-METADATA%";
		string metaSubject = "%SOURCE-METADATA%";
		string metaKeywords = "%SOURCE-METADATA%";
		string metaCreator = "%SOURCE-METADATA%";

		int[] zooms = new int[] { 25, 33, 50, 75, 100, 125, 150, 200, 300, 400 };

		Point initialLocation = Point.Empty;
		bool dirty = false;
		bool allowSelect = true;

		/// <summary>
		/// Re-entry guard for areasControl1_LabelMoved; once set, every return path of that method
		/// clears it again.
		/// </summary>
		bool annotationMoving = false;
		/// <summary>
		/// Raised while the Center and TopLeft buttons have their Checked states changed together;
		/// while it is set, both click handlers return at once.
		/// </summary>
		bool preventLoop = false;
		/// <summary>
		/// Countdown set to 3 after a label is dropped with the mouse; imageViewer1_CursorChanged
		/// forces the SizeAll cursor while it stays positive.
		/// </summary>
		int cursorChange = 0;

		public string TemplatesFolder
		{
			set { templatesFolder = value; }
		}

		public int GetSplitterDistance()
		{
			return splitContainer1.SplitterDistance;
		}

		public void SetSplitterDistance(int d)
		{
			splitterDistance = d;
		}

		public bool Center
		{
			get { return imageViewer1.CenterImage; }
			// Setting updates the viewer and mirrors the value into the two mutually exclusive
			// toolbar buttons, with preventLoop raised so their click handlers do nothing during
			// the change.
			set
			{
				imageViewer1.CenterImage = value;
				preventLoop = true;
				toolStripButtonCenter.Checked = value;
				toolStripButtonTopLeft.Checked = !value;
				preventLoop = false;
			}
		}

		public string ZoomText
		{
			// Encodes the view mode for the host: "b" best fit, "w" fit width, "h" fit height, "a"
			// actual size, otherwise the zoom box text without its percent sign, e.g. "150".
			get
			{
				if (toolStripButtonBestFit.Checked) return "b";
				if (toolStripButtonFitWidth.Checked) return "w";
				if (toolStripButtonFitHeight.Checked) return "h";
				if (toolStripButtonActual.Checked) return "a";
				return toolStripTextBoxZoom.Text.TrimEnd('%');
			}
			set
			{
				if (value == "b")
					FitAll();
				else if (value == "w")
					FitWidth();
				else if (value == "h")
					FitHeight();
				else if (value == "a")
					ActualView();
				else
				{
					// A number goes through ZoomChanged and is clamped there, so "900" ends as
					// 400.
					toolStripTextBoxZoom.Text = value;
					ZoomChanged();
				}
			}
		}

		public int Zoom
		{
			// Integer form of the same state: 0 normal, 1 best fit, 2 fit width, 3 fit height,
			// otherwise the zoom percentage, returned only in zoom mode.
			get
			{
				int z = imageViewer1.Zoom;
				if (imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.Normal) z = 0;
				if (imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.BestFit) z = 1;
				if (imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.FitToWidth) z = 2;
				if (imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.FitToHeight) z = 3;
				return z;
			}
			set
			{
				// Values 0 to 3 always select a mode, so a percentage must be at least 4; unlike
				// ZoomChanged, no 25–400 clamp is applied here.
				if (value == 0)
					imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.Normal;
				else if (value == 1)
					imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.BestFit;
				else if (value == 2)
					imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.FitToWidth;
				else if (value == 3)
					imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.FitToHeight;
				else
				{
					imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.Zoom;
					imageViewer1.Zoom = value;
				}
			}
		}

		public ZalvoVelEditor()
		{
			InitializeComponent();
			// The filter is registered for the whole application, so PreFilterMessage sees keys
			// typed anywhere in the process; AreaSettings removes and re-adds it around its
			// dialogs.
			Application.AddMessageFilter(this);
			this.testForm = new TestForm(this);
			this.testForm.Parent = this.ParentForm;
		}

		public delegate void PrototypeSelectedDelegate(Object sender, PrototypeEventArgs e);
		public delegate void SaveTemplateDelegate();
		/// <summary>
		/// Raised before Save, Test (unless deleteOnly) and PrepareCoverage so the host writes the
		/// current template first.
		/// </summary>
		public event SaveTemplateDelegate SaveTemplate;
		public delegate void CategoryChangedDelegate(EventArgs e);
		public delegate void DirtyChangedDelegate();
		public event DirtyChangedDelegate DirtyChanged;
		public delegate MdxTemplate GetTemplateDelegate();
		/// <summary>
		/// Host supplies the current template; callers treat a missing handler or a null result as
		/// nothing to do.
		/// </summary>
		public event GetTemplateDelegate GetTemplate;

		protected override void OnPaint(PaintEventArgs e)
		{
			// SetSplitterDistance only stores the value; the next paint applies it once and clears
			// it, so later splitter drags by the user are kept.
			if (splitterDistance > 0)
			{
				splitContainer1.SplitterDistance = splitterDistance;
				splitterDistance = 0;
			}
			base.OnPaint(e);
		}

		bool TestDelete(MdxCondition c)
		{
			// Depth-first search of the condition tree: true as soon as any condition's type
			// contains the letter D in either case, checking a node before its children.
			if (c.Type.ToUpper().Contains("D"))
				return true;
			foreach (MdxCondition cd in c.Conditions)
				if (TestDelete(cd))
					return true;
			return false;
		}

		public void ComputeShiftPages()
		{
			// Nothing is done without a layout, or without a prototype name that is an existing
			// file or backed by stream bytes; PageShifts is left unchanged on these early returns.
			if (layout == null || toolStripTextBoxPdf.Text.Length == 0 || (!File.Exists(toolStripTextBoxPdf.Text) && pdfStream.Length == 0))
				return;
			MdxTemplate template = null;
			if (GetTemplate != null)
				template = GetTemplate();
			if (template == null)
				return;
			// From here on the map is rebuilt from scratch; each early return below leaves it
			// null, meaning no page shift.
			layout.PageShifts = null;
			if (!TestDelete(template.Condition))
				return;
			FileContent file = new FileContent(toolStripTextBoxPdf.Text, pdfStream);
			// When the box text contains a backslash, fileData is cleared, leaving only the name
			// in the FileContent passed to Test.
			if (toolStripTextBoxPdf.Text.Contains("\\"))
			{
				file.fileData = null;
			}
			// Runs processing with deleteOnly set, which in Test skips the SaveTemplate call.
			TestResult result = Test(file, templatesFolder, true, "");
			if (result == null)
				return;
			int pageCount = imageViewer1.Images.Count;
			int[] deleted = result.GetDeletedPages(true);
			if (deleted == null || deleted.Length == 0)
				return;
			// PageShifts is 1-based with an unused slot 0; each entry is the page's number after
			// deletions, or 0 when that page is deleted.
			layout.PageShifts = new int[pageCount + 1];
			layout.PageShifts[0] = 0;
			// Trace with 4 pages and deleted = {1}: i=1 keeps 1; i=2 matches deleted 1 == i-1 and
			// gets 0; i=3 and i=4 are each lowered by one to 2 and 3, giving {0,1,0,2,3}.
			for (int i = 1; i <= pageCount; i++)
			{
				int j = i;
				for (int d = 0; d < deleted.Length; d++)
				{
					if (deleted[d] == i-1)
					{
						j = 0;
						break;
					}
					if (deleted[d] < i) j--;
				}
				layout.PageShifts[i] = j;
			}
		}

		public void SetContext(MdxTemplate template, MdxLayout layout, MdxField[] areas, VintaEngine textEngine)
		{
			// annotationTool is set first; SetPrototype switches to compositeTool only after a
			// successful load.
			imageViewer1.VisualTool = annotationTool;

			// A null layout clears the prototype and disables the whole control, so no handler
			// runs until a layout is set again.
			if (layout == null)
			{
				ClearPrototype();
				this.Enabled = false;
				return;
			}
			this.Enabled = true;
			// ParentForm must exist here, since its cursor is changed for the duration of the
			// load.
			this.ParentForm.Cursor = Cursors.WaitCursor;

			this.textEngine = textEngine;

			this.template = template;
			this.layout = layout;

			SetPrototype(layout.Prototype, layout.PrototypeData);
			// Must follow SetPrototype: UpdateAreas receives the page count of the PDF that was
			// just loaded.
			layout.UpdateAreas(areas, imageViewer1.Images.Count);

			areasControl1.Areas.Clear();
			areasControl1.Areas.AddRange(areas);
			// The placed-areas list is replaced wholesale by whatever areasControl1.SetAreas
			// returns for this layout.
			this.areas.Clear();
			this.areas.AddRange(areasControl1.SetAreas(layout));

			hasSliding = false;
			foreach (MdxField f in areas)
			{
				if (f.Sliding)
				{
					hasSliding = true;
					break;
				}
			}

			areasControl1.ClearContent();
			// Annotations are built last, from the areas list filled above.
			SetAnnotations();
			this.ParentForm.Cursor = Cursors.Default;
		}

		private void SetAnnotations()
		{
			// Does nothing before OnLoad has created annotationTool, or while no page is focused.
			if (annotationTool == null || (annotationTool.FocusedPage == null))
				return;

			toolStripButtonSelection.Checked = false;

			annotationTool.InteractionMode = Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationInteractionMode.Edit;

			// Every annotation on every page is removed first, guides included, so repeated calls
			// rebuild rather than duplicate.
			for (int i = 0; i < annotationTool.FocusedPage.Document.Pages.Count; i++)
			{
				if (annotationTool.FocusedPage.Document.Pages[i].Annotations != null)
					annotationTool.FocusedPage.Document.Pages[i].Annotations.Clear();
			}

			foreach (MdxFieldLayout fd in areas)
			{
				// Areas with no page or an empty rectangle are not drawn; they still stay in the
				// list.
				if (fd.Page <= 0) continue;
				if (fd.Rect.Width <= 0) continue;
				if (fd.Rect.Height <= 0) continue;
				foreach (MdxField area in areasControl1.Areas)
				{
					if (area.Name != fd.Name) continue;
					// Layout pages beyond the loaded PDF are skipped, e.g. after switching to a
					// shorter prototype.
					if (fd.Page > this.imageViewer1.Images.Count) continue;
					PdfPage pdfPage = annotationTool.FocusedPage.Document.Pages[fd.Page-1];
					var pdfAnnotation = new PdfSquareAnnotation(pdfPage);
					float h = pdfPage.Size.Height;
					// Layout rectangles are in inches from the top-left, PDF rectangles in points
					// from the bottom-left. Example: on a 792-point page, Y 1 and height 0.5 inch
					// give a bottom of 792 - 72 - 36 = 684.
					pdfAnnotation.Rectangle = new System.Drawing.RectangleF(fd.Rect.X * 72f, h - (fd.Rect.Y * 72) - (fd.Rect.Height * 72), fd.Rect.Width * 72f, fd.Rect.Height * 72f);
					Color col = areasControl1.GetColor(area.Sliding, area.StampType, area.MapType);
					pdfAnnotation.Color = Color.Red;
					pdfAnnotation.BorderWidth = 1f;
					pdfAnnotation.InteriorColor = col;
					pdfAnnotation.Opacity = 0.4f;
					pdfAnnotation.Name = area.Name;

					if (pdfPage.Annotations == null)
						pdfPage.Annotations = new Vintasoft.Imaging.Pdf.Tree.Annotations.PdfAnnotationList(annotationTool.FocusedPage.Document);
					pdfPage.Annotations.Add(pdfAnnotation);
					
					// Only the first field with a matching name is drawn for each layout entry.
					break;
				}
			}

			annotationTool.InvalidateAnnotations(annotationTool.FocusedPage.Annotations);

			// Additional logic: sliding
			if (hasSliding)
			{
				for (int i = 1; i <= imageViewer1.Images.Count; i++)
				{
					float top = layout.SlidingTop;
					float bottom = layout.SlidingBottom;
					float w = annotationTool.FocusedPage.Document.Pages[i - 1].Size.Width / 72f;
					PdfPage pdfPage = annotationTool.FocusedPage.Document.Pages[i - 1];
					var pdfAnnotation = new PdfSquareAnnotation(pdfPage);
					float ph = pdfPage.Size.Height;
					// Each guide is a full-width strip 3.6 points high lying 0.1 to 0.05 inch
					// above the stored value, read as inches from the page top: SlidingTop 2 gives
					// a strip from 1.9 to 1.95 inches down.
					pdfAnnotation.Rectangle = new RectangleF(0, ph - (top - 0.05f) * 72, w * 72, 0.05f * 72);
					pdfAnnotation.Color = Color.Red;
					pdfAnnotation.BorderWidth = 1f;
					pdfAnnotation.InteriorColor = Color.Red;
					pdfAnnotation.Opacity = 0.4f;
					// The "$$$" prefix and suffix mark guides;
					// AnnotationTool_ActiveInteractionControllerChanged blocks their resizing, and
					// AnnotationChanged maps these names to SlidingTop and SlidingBottom.
					pdfAnnotation.Name = "$$$-top-$$$";

					if (pdfPage.Annotations == null)
						pdfPage.Annotations = new Vintasoft.Imaging.Pdf.Tree.Annotations.PdfAnnotationList(annotationTool.FocusedPage.Document);
					pdfPage.Annotations.Add(pdfAnnotation);

					pdfAnnotation = new PdfSquareAnnotation(pdfPage);
					pdfAnnotation.Rectangle = new RectangleF(0, ph - (bottom - 0.05f) * 72, w * 72, 0.05f * 72);
					pdfAnnotation.Color = Color.Red;
					pdfAnnotation.BorderWidth = 1f;
					pdfAnnotation.InteriorColor = Color.Red;
					pdfAnnotation.Opacity = 0.4f;
					pdfAnnotation.Name = "$$$-bottom-$$$";

					if (pdfPage.Annotations == null)
						pdfPage.Annotations = new Vintasoft.Imaging.Pdf.Tree.Annotations.PdfAnnotationList(annotationTool.FocusedPage.Document);
					pdfPage.Annotations.Add(pdfAnnotation);
				}
			}
		}

		void SetPrototype(string pdfPath, byte[] pdfData)
		{
			// Null or empty data, or any exception while loading, ends in ClearPrototype; UpdateUI
			// runs in every case.
			if (pdfData != null && pdfData.Length > 0)
			{
				try
				{
					toolStripTextBoxPdf.Text = Path.GetFileNameWithoutExtension(pdfPath);
					toolStripTextBoxPdf.ToolTipText = toolStripTextBoxPdf.Text;
					pdfStream.Position = 0;
					// Truncating before writing leaves no tail of a longer previous PDF in the
					// shared stream.
					pdfStream.SetLength(0);
					pdfStream.Write(pdfData, 0, pdfData.Length);
					// Without a text engine the bytes are stored, but the viewer and page labels
					// are not reloaded.
					if (textEngine != null)
					{
						textEngine.Open(pdfStream);
						imageViewer1.Images.ClearAndDisposeItems();
						imageViewer1.Images.Add(pdfStream);
						toolStripTextBoxPage.Text = "1";
						toolStripLabelPages.Text = "/" + imageViewer1.Images.Count;
					}
					this.pdfPath = pdfPath;
					imageViewer1.VisualTool = compositeTool;
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
					ClearPrototype();
				}
			}
			else
				ClearPrototype();
			UpdateUI();
		}

		public void ClearPrototype()
		{
			// Exceptions from disposing the images or clearing annotations are swallowed so the
			// reset always completes.
			toolStripTextBoxPdf.Text = toolStripTextBoxPdf.ToolTipText = "";
			toolStripLabelPages.Text = "/0";
			try
			{
				imageViewer1.Images.ClearAndDisposeItems();
				if (annotationTool != null)
				{
					try { annotationTool.AnnotationCollection.Clear(); }
					catch { }
				}
			}
			catch { }
			pdfPath = "";
			if (pdfStream != null)
			{
				pdfStream.Position = 0;
				pdfStream.SetLength(0);
			}
			// dirty is reset directly, so DirtyChanged is not raised here.
			dirty = false;
		}

		public int OcrResolution
		{
			set { ocrRes = value; }
		}

		public int Confidence
		{
			get { return confidence; }
			set { confidence = value; }
		}

		public OcrLanguage OcrLanguage
		{
			set { ocrLanguage = value; }
		}

		public int OcrSettings
		{
			set { ocrSettings = value; }
		}

		public float MinHeight
		{
			get { return minHeight; }
			set { minHeight = value; }
		}

		public TemplatePosition HorzPosition
		{
			get { return horzPosition; }
			set { horzPosition = value; }
		}

		public TemplatePosition VertPosition
		{
			get { return vertPosition; }
			set { vertPosition = value; }
		}

		public Color FillColor
		{
			get { return fillColor; }
			set { fillColor = value; }
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}

		public int Transparency
		{
			get { return transparency; }
			set { transparency = value; }
		}

		public bool UseUnderlay
		{
			get { return useUnderlay; }
			set { useUnderlay = value; }
		}

		public string UnderlayPath
		{
			get { return underlayPath; }
			set { underlayPath = value; }
		}

		public bool UseOverlay
		{
			get { return useOverlay; }
			set { useOverlay = value; }
		}

		public string OverlayPath
		{
			get { return overlayPath; }
			set { overlayPath = value; }
		}

		public int StationeryMethod
		{
			get { return stationeryMethod; }
			set { stationeryMethod = value; }
		}

		public bool SignDocument
		{
			get { return signDocument; }
			set { signDocument = value; }
		}

		public string Certificate
		{
			get { return certificate; }
			set { certificate = value; }
		}

		public string CertContactInfo
		{
			get { return certContactInfo; }
			set { certContactInfo = value; }
		}

		public string CertLocation
		{
			get { return certLocation; }
			set { certLocation = value; }
		}

		public string CertReason
		{
			get { return certReason; }
			set { certReason = value; }
		}

		public string CertImage
		{
			get { return certImage; }
			set { certImage = value; }
		}

		public Point CertPosition
		{
			get { return certPosition; }
			set { certPosition = value; }
		}

		public int CertAlignement
		{
			get { return certAlignement; }
			set { certAlignement = value; }
		}

		public Size CertSize
		{
			get { return certSize; }
			set { certSize = value; }
		}

		public int CertPerc
		{
			get { return certPerc; }
			set { certPerc = value; }
		}

		public int CertMode
		{
			get { return certMode; }
			set { certMode = value; }
		}

		public bool CertVisible
		{
			get { return certVisible; }
			set { certVisible = value; }
		}

		public int CertPage
		{
			get { return certPage; }
			set { certPage = value; }
		}

		public string MetaTitle
		{
			get { return metaTitle; }
			set { metaTitle = value; }
		}

		public string MetaAuthor
		{
			get { return metaAuthor; }
			set { metaAuthor = value; }
		}

		public string MetaSubject
		{
			get { return metaSubject; }
			set { metaSubject = value; }
		}

		public string MetaKeywords
		{
			get { return metaKeywords; }
			set { metaKeywords = value; }
		}

		public string MetaCreator
		{
			get { return metaCreator; }
			set { metaCreator = value; }
		}

		public bool AllowSelect
		{
			get { return allowSelect; }
			set {
				allowSelect = value;
			}
		}

		public bool Dirty
		{
			// Setting this property does not raise DirtyChanged; SetDirty does.
			get { return dirty; }
			set { dirty = value; }
		}

		void SetDirty(bool value)
		{
			// The event fires on every call, even when the value did not change.
			dirty = value;
			if (DirtyChanged != null)
				DirtyChanged();
		}

		public static string GetMdxPath()
		{
			// Common application data folder with "ZalvoVel" appended after a backslash.
			return System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ZalvoVel";
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The tools exist only after this runs outside the designer; every handler that uses
			// annotationTool or textSelectionTool depends on it.
			if (!this.DesignMode)
			{
				textSelectionTool = new PdfTextSelectionTool(new SolidBrush(Color.FromArgb(56, 0, 0, 125)));
				annotationTool = new Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationTool(true);
				
				interactionTool = new UserInteractionVisualTool();
				// Annotation editing is listed before panning in the composite tool.
				compositeTool = new CompositeVisualTool(new VisualTool[2] { annotationTool, panTool });
				annotationTool.ActiveInteractionControllerChanged += AnnotationTool_ActiveInteractionControllerChanged;
				
				annotationTool.FocusedAnnotationViewChanged += new EventHandler<Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationViewChangedEventArgs>(AnnotationTool_FocusedAnnotationViewChanged);
				textSelectionTool.TextSearched += new EventHandler<PdfTextSearchedEventArgs>(TextSelectionTool_TextSearched);
			}
		}

		bool IsTextRegionVisibleInViewer(Vintasoft.Imaging.Pdf.Tree.PdfPage p, TextRegion region)
		{
			// Both corners are converted from page units to pixels at the image resolution; a
			// region counts as visible only when both lie in the visible rectangle, so a partly
			// visible one counts as hidden.
			PointF topLeft = region.Rectangle.Location;
			PointF bottomRight = new PointF(region.Rectangle.X + region.Rectangle.Width, region.Rectangle.Y + region.Rectangle.Height);
			p.UnitsToPixels(ref topLeft, imageViewer1.Image.Resolution);
			p.UnitsToPixels(ref bottomRight, imageViewer1.Image.Resolution);

			RectangleF rect = imageViewer1.ViewerState.ImageVisibleRect;
			return rect.Contains(topLeft) && rect.Contains(bottomRight);
		}

		void ScrollToRegion(Vintasoft.Imaging.Pdf.Tree.PdfPage p, TextRegion region)
		{
			PointF topLeft = region.Rectangle.Location;
			PointF bottomRight = new PointF(region.Rectangle.X + region.Rectangle.Width, region.Rectangle.Y + region.Rectangle.Height);
			p.UnitsToPixels(ref topLeft, imageViewer1.Image.Resolution);
			p.UnitsToPixels(ref bottomRight, imageViewer1.Image.Resolution);
			PointF center = new PointF((topLeft.X + bottomRight.X) / 2, (topLeft.Y + bottomRight.Y) / 2);
			imageViewer1.ScrollToPoint(center);
		}

		void TextSelectionTool_TextSearched(object sender, PdfTextSearchedEventArgs e)
		{
			// Result of TextSearch arrives here.
			this.Cursor = Cursors.Default;
			// With no match, the search text is selected for retyping and any selection is
			// cleared.
			if (e.FoundTextRegion == null)
			{
				System.Windows.Forms.MessageBox.Show(MdxComponents.Properties.Resources.up);
				toolStripTextBoxSearch.SelectAll();
				textSelectionTool.ClearSelection();
				return;
			}
			imageViewer1.FocusedIndex = e.PageIndex;
			textSelectionTool.SelectedRegion = e.FoundTextRegion;
			// The viewer scrolls to the region's centre only when the region is not already fully
			// visible.
			if (!IsTextRegionVisibleInViewer(e.Page, e.FoundTextRegion))
				ScrollToRegion(e.Page, e.FoundTextRegion);
		}
		           
		private void AnnotationTool_FocusedAnnotationViewChanged(Object sender, Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationViewChangedEventArgs e)
		{
			// Only losing focus is handled here; a newly focused annotation is picked up in
			// NewValue_InteractionFinished.
			if (e.NewValue == null)
			{
				textBoxRes.Text = "";
				textBoxCoords.Text = "";
				areasControl1.SelectAnnotation("");
				toolStripButtonAreaSettings.Enabled = false;
			}
		}

		void AnnotationTool_ActiveInteractionControllerChanged(object sender, Vintasoft.Imaging.PropertyChangedEventArgs<IInteractionController> e)
		{
			// The InteractionFinished subscription follows the active controller: it is removed
			// from the old one and added to the new.
			if (e.OldValue != null)
				e.OldValue.InteractionFinished -= NewValue_InteractionFinished;
			if (e.NewValue != null)
			{
				if (e.NewValue.GetType() == typeof(PointBasedObjectRectangularTransformer))
				{
					PointBasedObjectRectangularTransformer xformer = (PointBasedObjectRectangularTransformer)e.NewValue;
					if (xformer.InteractiveObject != null && xformer.InteractiveObject.GetType() == typeof(PdfSquareAnnotationView))
					{
						PdfSquareAnnotationView annView = (PdfSquareAnnotationView)xformer.InteractiveObject;
						if (annView.Annotation != null)
						{
							string name = annView.Annotation.Name;
							if (name.StartsWith("$$$") && name.EndsWith("$$$"))
							{
								// Sliding guides may be moved but never resized.
								xformer.CanResize = false;
							}
						}
					}
				}
				// Removing before adding keeps a controller that becomes active again from
				// receiving the handler twice.
				e.NewValue.InteractionFinished -= NewValue_InteractionFinished;
				e.NewValue.InteractionFinished += new EventHandler<InteractionEventArgs>(NewValue_InteractionFinished);
			}
		}

		void NewValue_InteractionFinished(object sender, InteractionEventArgs e)
		{
			if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
			{
				// AnnotationChanged may remove the annotation when it was dropped on the field
				// list, so focus is checked again before selecting it in the list.
				AnnotationChanged(annotationTool.FocusedAnnotationView.Annotation, false);
				if (annotationTool.FocusedAnnotationView!=null && annotationTool.FocusedAnnotationView.Annotation != null)
				{
					areasControl1.SelectAnnotation(annotationTool.FocusedAnnotationView.Annotation.Name);
					toolStripButtonAreaSettings.Enabled = true;
				}
			}
			else
			{
				areasControl1.SelectAnnotation("");
				toolStripButtonAreaSettings.Enabled = false;
			}
		}

		void UpdateUI()
		{
			int pages = imageViewer1.Images.Count;
			// Pages are shown 1-based from the 0-based focused index.
			int page = imageViewer1.FocusedIndex + 1;
			int zoom = imageViewer1.Zoom;

			toolStripTextBoxPage.Enabled = pages > 0;
			menuPrevPage.Enabled = toolStripButtonPrev.Enabled = menuFirstPage.Enabled = page > 1;
			menuNextPage.Enabled = toolStripButtonNext.Enabled = menuLastPage.Enabled = page < pages;

			toolStripTextBoxPage.Text = pages > 0 ? page.ToString() : "";
			// Zoom in and out disable at the 400 and 25 limits that ZoomIn, ZoomOut and
			// ZoomChanged clamp to.
			menuZoomOut.Enabled = toolStripButtonZoomOut.Enabled = pages > 0 && zoom > 25;
			menuZoomIn.Enabled = toolStripButtonZoomIn.Enabled = pages > 0 && zoom < 400;

			toolStripTextBoxZoom.Enabled = pages > 0;
			toolStripSplitButtonZoom.Enabled = pages > 0;
			toolStripButtonBestFit.Enabled = pages > 0;
			toolStripButtonFitWidth.Enabled = pages > 0;
			toolStripButtonFitHeight.Enabled = pages > 0;
			toolStripButtonActual.Enabled = pages > 0;
			toolStripButtonCenter.Enabled = pages > 0;
			toolStripButtonTopLeft.Enabled = pages > 0;
			toolStripButtonSelection.Enabled = pages > 0;

			toolStripLabelSearch.Enabled = pages > 0;
			toolStripTextBoxSearch.Enabled = pages > 0;
			toolStripButtonSearch.Enabled = pages > 0 && toolStripTextBoxSearch.Text.Trim().Length > 0;
			toolStripButtonSearchUp.Enabled = pages > 0 && toolStripTextBoxSearch.Text.Trim().Length > 0;

			// With no pages, the zoom box is emptied and all fit buttons unchecked.
			if (pages > 0)
			{
				toolStripTextBoxZoom.Text = zoom.ToString() + "%";
				toolStripLabelPage.Enabled = toolStripLabelZoom.Enabled = true;
				menuBestFit.Checked = toolStripButtonBestFit.Checked = imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.BestFit;
				menuFitWidth.Checked = toolStripButtonFitWidth.Checked = imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.FitToWidth;
				menuFitHeight.Checked = toolStripButtonFitHeight.Checked = imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.FitToHeight;
				menuActualView.Checked = toolStripButtonActual.Checked = imageViewer1.SizeMode == Vintasoft.Imaging.UI.ImageSizeMode.Normal;
			}
			else
			{
				toolStripTextBoxZoom.Text = "";
				menuBestFit.Checked = toolStripButtonBestFit.Checked = false;
				menuFitWidth.Checked = toolStripButtonFitWidth.Checked = false;
				menuFitHeight.Checked = toolStripButtonFitHeight.Checked = false;
				menuActualView.Checked = toolStripButtonActual.Checked = false;

				toolStripLabelPage.Enabled = false;
				toolStripLabelZoom.Enabled = false;
			}
		}

		void PageUp()
		{
			// SelectPage takes a 1-based number and FocusedIndex is 0-based, so passing
			// FocusedIndex moves back one page: on page 3 (index 2) it selects page 2. The scroll
			// offsets are restored afterwards so the same region stays in view.
			int hprev = imageViewer1.HorizontalScroll.Value;
			int vprev = imageViewer1.VerticalScroll.Value;
			SelectPage(imageViewer1.FocusedIndex);
			imageViewer1.AutoScrollPosition = new Point(hprev, vprev);
			UpdateUI();
			ClearSelection();
		}

		private void toolStripButtonPrev_Click(object sender, EventArgs e)
		{
			PageUp();
		}

		void PageDown()
		{
			// Index plus one is the current 1-based page, plus two the next: from index 2 (page 3)
			// it selects page 4, clamped to the last page by SelectPage.
			SelectPage((imageViewer1.FocusedIndex) + 2);
			UpdateUI();
			ClearSelection();
		}

		void PageFirst()
		{
			// The scroll position is kept across the jump to the first page.
			Point pos = imageViewer1.AutoScrollPosition;
			imageViewer1.FocusedIndex = 0;
			imageViewer1.AutoScrollPosition = pos;
			UpdateUI();
			ClearSelection();
		}

		void PageLast()
		{
			Point pos = imageViewer1.AutoScrollPosition;
			imageViewer1.FocusedIndex = imageViewer1.Images.Count - 1;
			imageViewer1.AutoScrollPosition = pos;
			UpdateUI();
			ClearSelection();
		}

		private void toolStripButtonNext_Click(object sender, EventArgs e)
		{
			PageDown();
		}

		void ClearSelection()
		{
			// Clears only the list highlight and the settings button; the focused annotation in
			// the viewer is left as is.
			areasControl1.SelectAnnotation("");
			toolStripButtonAreaSettings.Enabled = false;
		}

		void SelectPage(int p)
		{
			// Clamps a 1-based page number: 0 becomes 1, and a number past the end becomes the
			// last page. With no images p ends as 0 and the index is set to -1.
			if (p < 1) p = 1;
			if (p > imageViewer1.Images.Count) p = imageViewer1.Images.Count;
			imageViewer1.FocusedIndex = p - 1;
		}

		void PageChanged()
		{
			int res;
			// Unparsable text changes nothing and skips UpdateUI, so the box keeps what was typed.
			if (int.TryParse(toolStripTextBoxPage.Text, out res))
			{
				SelectPage(res);
				UpdateUI();
				ClearSelection();
			}
		}

		private void toolStripTextBoxPage_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter applies the page; control characters such as Backspace pass through, and any
			// other non-digit is swallowed.
			if (e.KeyChar == '\r')
			{
				PageChanged();
				e.Handled = true;
			}
			if (e.KeyChar < 32) return;
			if (e.KeyChar < '0' || e.KeyChar > '9')
				e.Handled = true;
		}

		private void toolStripSplitButtonZoom_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			string s = e.ClickedItem.Text;
			// Items ending in % set the zoom box; other items are matched by caption against the
			// context-menu fit items, so both menus must use the same texts.
			if (s.EndsWith("%"))
			{
				toolStripTextBoxZoom.Text = e.ClickedItem.Text;
				ZoomChanged();
			}
			if (s == menuBestFit.Text)
				FitAll();
			if (s == menuFitWidth.Text)
				FitWidth();
			if (s == menuFitHeight.Text)
				FitHeight();
		}

		void ZoomChanged()
		{
			int res;
			// Clamps to 25–400: "500%" gives 400 and "10" gives 25. Unparsable text leaves the
			// zoom alone, and UpdateUI then rewrites the box with the current zoom.
			if (int.TryParse(toolStripTextBoxZoom.Text.TrimEnd('%'), out res))
			{
				if (res < 25) res = 25;
				if (res > 400) res = 400;
				imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.Zoom;
				imageViewer1.Zoom = res;
			}
			UpdateUI();
		}

		private void toolStripTextBoxZoom_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				ZoomChanged();
				e.Handled = true;
			}
			if (e.KeyChar < 32) return;
			if (e.KeyChar < '0' || e.KeyChar > '9')
				e.Handled = true;
		}

		void FitAll()
		{
			imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.BestFit;
			UpdateUI();
		}

		private void toolStripButtonBestFit_Click(object sender, EventArgs e)
		{
			FitAll();
		}

		void FitWidth()
		{
			imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.FitToWidth;
			UpdateUI();
		}

		private void toolStripButtonFitWidth_Click(object sender, EventArgs e)
		{
			FitWidth();
		}

		void FitHeight()
		{
			imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.FitToHeight;
			UpdateUI();
		}

		private void toolStripButtonFitHeight_Click(object sender, EventArgs e)
		{
			FitHeight();
		}

		void ZoomIn()
		{
			imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.Zoom;
			// Multiplies and truncates: 100 gives 125, 125 gives 156 (from 156.25); capped at 400.
			float zm = imageViewer1.Zoom * 1.25f;
			if (zm > 400f) zm = 400;
			imageViewer1.Zoom = (int)zm;
			UpdateUI();
		}

		private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
		{
			ZoomIn();
		}

		void ZoomOut()
		{
			imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.Zoom;
			// 100 gives 80 and 80 gives 64; floored at 25.
			float zm = imageViewer1.Zoom * 0.8f;
			if (zm < 25) zm = 25;
			imageViewer1.Zoom = (int)zm;
			UpdateUI();
		}

		private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
		{
			ZoomOut();
		}

		private void menuBestFit_Click(object sender, EventArgs e)
		{
			FitAll();
		}

		// Global keys
		public bool PreFilterMessage(ref Message m)
		{
			// Returns false in every case, so messages still reach their controls after a shortcut
			// runs, and any exception from a handler is swallowed. For the first message code,
			// four key codes map to next, previous, first and last page.
			try
			{
				if (m.Msg == 0x0100)
				{
					if ((int)m.WParam == 0x0022)
						PageDown();
					if ((int)m.WParam == 0x0021)
						PageUp();
					if ((int)m.WParam == 0x0024)
						PageFirst();
					if ((int)m.WParam == 0x0023)
						PageLast();
				}

				if (m.Msg == 0x0102)
				{
					Control child = Control.FromHandle(m.HWnd);
					if (child != null)
					{
						// For the second message code, the zoom, fit and DeleteArea shortcuts run
						// only when the target control's type name lacks "textbox", so typing into
						// the toolbar boxes does not trigger them.
						if (!child.GetType().ToString().ToLower().Contains("textbox"))
						{
							if ((int)m.WParam == 0x002b)
								ZoomIn();
							if ((int)m.WParam == 0x002d)
								ZoomOut();
							if ((int)m.WParam == 0x41 || (int)m.WParam == 0x61)
								ActualView();
							if ((int)m.WParam == 0x42 || (int)m.WParam == 0x62)
								FitAll();
							if ((int)m.WParam == 0x57 || (int)m.WParam == 0x77)
								FitWidth();
							if ((int)m.WParam == 0x48 || (int)m.WParam == 0x68)
								FitHeight();
							if ((int)m.WParam == 0x20)
								DeleteArea();
						}
					}
				}
			}
			catch { }
			return false;
		}

		private void toolStripTextBoxPage_Leave(object sender, EventArgs e)
		{
			PageChanged();
		}

		private void toolStripTextBoxZoom_Leave(object sender, EventArgs e)
		{
			ZoomChanged();
		}

		void ActualView()
		{
			imageViewer1.SizeMode = Vintasoft.Imaging.UI.ImageSizeMode.Normal;
			UpdateUI();
		}

		private void toolStripButtonActual_Click(object sender, EventArgs e)
		{
			ActualView();
		}

		private void menuFirstPage_Click(object sender, EventArgs e)
		{
			PageFirst();
		}

		private void menuPrevPage_Click(object sender, EventArgs e)
		{
			PageUp();
		}

		private void menuNextPage_Click(object sender, EventArgs e)
		{
			PageDown();
		}

		private void menuLastPage_Click(object sender, EventArgs e)
		{
			PageLast();
		}

		private void menuActualView_Click(object sender, EventArgs e)
		{
			ActualView();
		}

		private void menuFitWidth_Click(object sender, EventArgs e)
		{
			FitWidth();
		}

		private void menuFitHeight_Click(object sender, EventArgs e)
		{
			FitHeight();
		}

		private void menuZoomIn_Click(object sender, EventArgs e)
		{
			ZoomIn();
		}

		private void menuZoomOut_Click(object sender, EventArgs e)
		{
			ZoomOut();
		}

		private void AreaSettings()
		{
			// Opens settings for the focused annotation's field, matched to the template by name
			// in either case. Stamp fields get the stamp dialog and change nothing here.
			List<MdxFieldLayout> layouts = GetFieldLayouts();
			MdxTemplate template = null;
			if (GetTemplate != null)
				template = GetTemplate();
			if (template == null)
				return;
			// The message filter is taken off while dialogs are open so the global shortcuts stay
			// inactive, and is added again at the end.
			Application.RemoveMessageFilter(this);
			if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
			{
				string name = annotationTool.FocusedAnnotationView.Annotation.Name;
				foreach (MdxFieldLayout l in layouts)
				{
					if (l.Name != name)
						continue;
					MdxField f = null;
					foreach (MdxField t in template.GetFields(true, true))
					{
						if (t.Name.ToLower() == l.Name.ToLower())
						{
							f = t;
							break;
						}
					}
					if (f == null)
						return;
					if (f.StampType)
					{
						using (StampSettings T = new StampSettings(f.Name, f.StampText, f.StampBarCode, f.StampPages))
						{
							T.ShowDialog();
						}
						continue;
					}
					using (AreaSettings t = new AreaSettings())
					{
						Application.RemoveMessageFilter(this);
						t.DefaultText = f.DefValue;
						t.Page = l.Page.ToString();
						// Layout inches are shown as millimetres: a left of 1 inch shows as 25.4.
						RectangleF rf = new RectangleF(l.Rect.Left * 25.4f, l.Rect.Top * 25.4f, l.Rect.Width * 25.4f, l.Rect.Height * 25.4f);
						t.Rect = rf.ToString();
						t.Extracted = textBoxRes.Text;
						t.Cat = template.Name;
						t.Folder = template.OutputFolder;
						if (t.ShowDialog() == DialogResult.OK)
						{
							// Only a changed default value marks the control dirty; cancelling or
							// leaving it unchanged does not.
							if (f.DefValue != t.DefaultText)
							{
								f.DefValue = t.DefaultText;
								SetDirty(true);
							}
						}
					}
				}
			}
			Application.AddMessageFilter(this);
		}

		private void toolStripButtonAreaSettings_Click(object sender, EventArgs e)
		{
			AreaSettings();
			AllowSelect = true;
		}

		private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AreaSettings();
			AllowSelect = true;
		}

		private void DisplayContent()
		{
			// Refreshes the readouts and the layout entry for the focused annotation, without
			// clamping and without the drop-on-list removal.
			if(annotationTool.FocusedAnnotationView!=null)
			{
				var pdfAnnotation = annotationTool.FocusedAnnotationView.Annotation;
				if (pdfAnnotation != null)
				{
					AnnotationChanged(pdfAnnotation, true);
				}
			}
		}

		void FillCondition(MdxCondition src, MdxCondition dst)
		{
			// Copies the src tree into dst recursively. Nodes named "Condition" are leaves copied
			// with all attributes; any other node becomes a group with blank attributes and
			// distance 2 that then receives its own children.
			foreach (MdxCondition c in src.Conditions)
			{
				if (c.Name == "Condition")
					dst.AddCondition(new MdxCondition(c.Type, c.Name, c.Text, c.Pages, c.Field, c.Wild, c.Layout, c.Toler, c.Distance));
				else
				{
					MdxCondition c1 = new MdxCondition("", c.Name, "", "", "", false, "", false, 2);
					dst.AddCondition(c1);
					FillCondition(c, c1);
				}
			}
		}

		private void toolStripButtonPdf_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = MdxComponents.Properties.Resources.pdf+"|*.pdf";
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// The whole file is read into memory; those same bytes are stored in the
					// layout below.
					byte[] data = File.ReadAllBytes(dlg.FileName);
					SetPrototype(dlg.FileName, data);
					if (layout != null)
					{
						layout.Prototype = dlg.FileName;
						layout.PrototypeData = data;
						foreach (MdxFieldLayout f in layout.Areas)
						{
							// Areas on pages past the new page count are returned to the field
							// list, then all annotations are rebuilt and the control marked dirty.
							if (f.Page > imageViewer1.Images.Count)
								areasControl1.RestoreArea(f.Name);
						}
					}
					SetAnnotations();
					SetDirty(true);
				}
			}
		}

		private void toolStripTextBoxPdf_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
				string s = toolStripTextBoxPdf.Text.Trim();
				// The typed path loads only when it ends in .pdf in any case and the file exists;
				// otherwise the test button is just disabled.
				if (s.ToLower().EndsWith(".pdf") && File.Exists(s))
				{
					toolStripButtonTest.Enabled = true;
					byte[] data = File.ReadAllBytes(s);
					SetPrototype(s, data);
					if (layout != null)
					{
						// As with the browse button, the path and PrototypeData are both stored.
						layout.Prototype = s;
						layout.PrototypeData = data;
						foreach (MdxFieldLayout f in layout.Areas)
						{
							if (f.Page > imageViewer1.Images.Count)
								areasControl1.RestoreArea(f.Name);
						}
					}
					SetAnnotations();
					SetDirty(true);
				}
				else
					toolStripButtonTest.Enabled = false;
			}
		}

		private void toolStripTextBoxZoom_Enter(object sender, EventArgs e)
		{
			// Selecting all the text is deferred to a one-shot 100 ms timer, which stops and
			// disposes itself on its first tick.
			Timer t = new Timer();
			t.Interval = 100;
			t.Tick += new EventHandler(t_Tick);
			t.Start();
		}

		private void t_Tick(object sender, EventArgs e)
		{
			Timer t = (Timer)sender;
			t.Stop();
			t.Dispose();
			toolStripTextBoxZoom.SelectAll();
		}

		MdxField GetArea(string name)
		{
			// Exact, case-sensitive name lookup in the field list; null when absent.
			foreach (MdxField area in areasControl1.Areas)
			{
				if (area.Name == name)
					return area;
			}
			return null;
		}

		Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationView FindView(Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationTool annotationTool, string name)
		{
			// First view whose annotation carries this name, or null.
			foreach (Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationView view in annotationTool.AnnotationViewCollection)
			{
				if (view.Annotation != null && view.Annotation.Name == name)
					return view;
			}
			return null;
		}

		void SelectAnnotation(string name, bool bringIn, Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationView view)
		{
			// A null view does nothing.
			if (view != null)
			{
				annotationTool.PerformSelection(new Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationView[] { view });
				annotationTool.FocusedAnnotationView = view;
				if (bringIn)
				{
					RectangleF rf = view.Annotation.Rectangle;
					SizeF pPageSize = view.Annotation.Page.Size;
					Size size = imageViewer1.AutoScrollMinSize;
					// The annotation's point rectangle is mapped to client pixels by the ratio of
					// scroll area to page size, with Y flipped from PDF's bottom-up axis and the
					// current scroll offset added.
					Rectangle rect = new Rectangle((int)(rf.X * size.Width / pPageSize.Width) + imageViewer1.AutoScrollPosition.X, (int)((pPageSize.Height - rf.Y - rf.Height) * size.Height / pPageSize.Height) + imageViewer1.AutoScrollPosition.Y, (int)(rf.Width * size.Width / pPageSize.Width), (int)(rf.Height * size.Height / pPageSize.Height));
					int p = 0;
					int p1 = 0;
					if (rect.Right > imageViewer1.ClientRectangle.Width)
						p = rect.Right - imageViewer1.ClientRectangle.Width;
					if (rect.Left < 0)
						p = rect.Left;
					if (rect.Bottom > imageViewer1.ClientRectangle.Height)
						p1 = rect.Bottom - imageViewer1.ClientRectangle.Height;
					if (rect.Top < 0)
						p1 = rect.Top;
					// AutoScrollPosition reads back negative but is set positive, so subtracting
					// it adds the overflow to the current offset: scrolled 100 (X = -100), with
					// Right 900 in an 800-wide client, p = 100 gives a new offset of 200.
					if (p != 0 || p1 != 0)
						imageViewer1.AutoScrollPosition = new Point(p - imageViewer1.AutoScrollPosition.X, p1 - imageViewer1.AutoScrollPosition.Y);
				}
			}
		}

		// Field moved from toolbar to sheet
		private bool areasControl1_LabelMoved(Point currentPoint, string area)
		{
			// Returns true only when a new annotation was created. It returns false when a drop is
			// already running, no page is focused, the field already has an annotation on any
			// page, the point is outside the viewer, or the name is unknown.
			if (annotationMoving)
				return false;
			if (imageViewer1.FocusedIndex < 0)
				return false;
			annotationMoving = true;
			bool screen = false;
			// An empty point means the label was not dragged; it is then placed at the viewer
			// centre.
			if (currentPoint.IsEmpty)
			{
				currentPoint = imageViewer1.PointToScreen(new Point(imageViewer1.Size.Width / 2, imageViewer1.Size.Height / 2));
				screen = true;
			}
			// Is annotation already set ?
			for (int p = 0; p < annotationTool.FocusedPage.Document.Pages.Count; p++)
			{
				if (annotationTool.FocusedPage.Document.Pages[p].Annotations != null)
				{
					foreach (var v in annotationTool.FocusedPage.Document.Pages[p].Annotations)
					{
						if (v.Name == area)
						{
							annotationMoving = false;
							return false;
						}
					}
				}
			}
			Rectangle c = imageViewer1.RectangleToScreen(imageViewer1.ClientRectangle);
			if (c.Contains(currentPoint))
			{
				MdxField f = GetArea(area);
				if (f != null)
				{
					PdfPage pdfPage = annotationTool.FocusedPage;
					Point tmp = currentPoint;
					tmp = imageViewer1.PointToClient(tmp);
					PointF fp = imageViewer1.PointToImageF(tmp);
					// PointToImageF gives pixels at the page's default resolution; dividing by
					// resolution/72 gives points, so pixel 288 at 144 dpi becomes 144 points.
					fp.X = fp.X / (pdfPage.DefaultResolution.Horizontal / 72);
					fp.Y = fp.Y / (pdfPage.DefaultResolution.Vertical / 72);
					var pdfAnnotation = new PdfSquareAnnotation(pdfPage);
					float h = pdfPage.Size.Height;
					// The new area starts 100 by 20 points, centred on the point, with Y flipped
					// to PDF's bottom-up axis.
					pdfAnnotation.Rectangle = new System.Drawing.RectangleF(fp.X - 50, h - fp.Y - 10, 100f, 20f);
					Color col = areasControl1.GetColor(f.Sliding, f.StampType, f.MapType);
					pdfAnnotation.Color = Color.Red;
					pdfAnnotation.BorderWidth = 1f;
					pdfAnnotation.InteriorColor = col;
					pdfAnnotation.Opacity = 0.4f;
					pdfAnnotation.Name = f.Name; 

					Vintasoft.Imaging.Pdf.UI.Annotations.PdfAnnotationView view = annotationTool.AddAnnotation(pdfAnnotation);
					// The cursor is read again after adding the annotation, and the rectangle is
					// recentred on where the mouse is now.
					Point pt = Cursor.Position;
					if(!screen)
					{
						fp = imageViewer1.PointToImageF(imageViewer1.PointToClient(pt));
						fp.X = fp.X / (pdfPage.DefaultResolution.Horizontal / 72);
						fp.Y = fp.Y / (pdfPage.DefaultResolution.Vertical / 72);
						pdfAnnotation.Rectangle = new System.Drawing.RectangleF(fp.X - 50, h - fp.Y - 10, 100f, 20f);
					}
					// The matching layout entry joins areas so the right-click menu and the
					// removal methods can find it.
					foreach(MdxFieldLayout fl in layout.Areas)
					{
						if(fl.Name == f.Name)
						{
							areas.Add(fl);
							break;
						}
					}
					SelectAnnotation(f.Name, false, view);
					if (!screen)
					{
						Cursor.Position = pt;
						try
						{
							mouse_event(0x0004, 0, 0, 0, System.UIntPtr.Zero);
							mouse_event(0x0002, 0, 0, 0, System.UIntPtr.Zero);
						}
						catch (EntryPointNotFoundException)
						{
							// No user32 under Mono: the zone is stored and selected as the simulated click would end.
							NewValue_InteractionFinished(this, null);
							imageViewer1.Focus();
						}
						// The next three sizing-cursor changes in the viewer are shown as SizeAll.
						cursorChange = 3;
						Vintasoft.Imaging.Pdf.UI.GraphicsFigureView gfView = (Vintasoft.Imaging.Pdf.UI.GraphicsFigureView)annotationTool.FocusedAnnotationView;
						if (gfView.PointsEditor != null)
							gfView.PointsEditor.RefreshFigure();
						pdfAnnotation.AppearanceGenerator.SetAppearance(pdfAnnotation);
					}
					else
						AnnotationChanged(pdfAnnotation, true);
					annotationMoving = false;
					return true;
				}
			}
			annotationMoving = false;
			return false;
		}

		void AnnotationChanged(Vintasoft.Imaging.Pdf.Tree.Annotations.PdfAnnotation a, bool displayOnly)
		{
			// With displayOnly false, a drop onto the field list is handled first and the
			// rectangle is then clamped inside the page. Text is then extracted and the page,
			// rectangle, page size and anchor are written into the layout, or the guide position
			// for sliding guides, and the control is marked dirty.
			if (a == null)
			{
				textBoxRes.Text = "";
				textBoxCoords.Text = "";
				return;
			}
			if (!displayOnly)
			{
				// A cursor over the field list at the end of a drag means the area was dragged
				// back: the field is restored, the annotation deleted, and nothing is stored.
				System.Drawing.Point screen = areasControl1.PointToClient(Cursor.Position);
				if (areasControl1.ClientRectangle.Contains(screen))
				{
					areasControl1.RestoreArea(a.Name);
					a.Page.Annotations.Remove(a);
					return;
				}
				System.Drawing.RectangleF rf = a.Rectangle;
				// Size is clamped first, then the origin, then the box is shifted back inside.
				// Example: page 612 wide, X 580 and width 100 give Right 680, so X becomes 580 -
				// 68 = 512.
				if (rf.Width > a.Page.Size.Width)
					rf.Width = a.Page.Size.Width;
				if (rf.Height > a.Page.Size.Height)
					rf.Height = a.Page.Size.Height;
				if (rf.X < 0)
					rf.X = 0;
				if (rf.Y < 0)
					rf.Y = 0;
				if (rf.Right > a.Page.Size.Width)
					rf.X = rf.X - (rf.Right - a.Page.Size.Width);
				if (rf.Bottom > a.Page.Size.Height)
					rf.Y = rf.Y - (rf.Bottom - a.Page.Size.Height);
				if (a.Rectangle != rf)
				{
					a.Rectangle = rf;
					var gfView = (Vintasoft.Imaging.Pdf.UI.GraphicsFigureView)annotationTool.FocusedAnnotationView;
					if (gfView.PointsEditor != null)
						gfView.PointsEditor.RefreshFigure();
					a.AppearanceGenerator.SetAppearance(a);
				}
			}
			string content = "";
			string coords = "";
			MdxField mdxField = GetArea(a.Name);
			if (mdxField != null)
			{
				var csr = this.Cursor;
				this.Cursor = Cursors.WaitCursor;
				// Points become millimetres from the page top by ×25.4/72: a 72-point-high box at
				// Y 648 on a 792 page has top (792 - 648 - 72) × 25.4 / 72 = 25.40.
				RectangleF rf = new RectangleF(a.Rectangle.Left * 25.4f / 72f, (a.Page.Size.Height - a.Rectangle.Top - a.Rectangle.Height) * 25.4f / 72f, a.Rectangle.Width * 25.4f / 72f, a.Rectangle.Height * 25.4f / 72f);
				coords = MdxComponents.Properties.Resources.left + "=" + rf.Left.ToString(".00") + ", "+ MdxComponents.Properties.Resources.top + "=" + rf.Top.ToString(".00") + ", "+ MdxComponents.Properties.Resources.width + "=" + rf.Width.ToString(".00") + ", "+ MdxComponents.Properties.Resources.height + "=" + rf.Height.ToString(".00");
				if (!mdxField.StampType)
				{
					// Barcode fields pass the template's barcode list for this field name; other
					// fields pass null.
					content = textEngine.GetText(imageViewer1.FocusedIndex, new RectangleF(rf.X, rf.Y, rf.Width, rf.Height), false, minHeight, ocrLanguage, ocrSettings, confidence, ocrRes, mdxField.Type == MdxFieldType.barcode ? template.GetBarcodeData().Barcodes[mdxField.Name].ToArray() : null);
					// A detected barcode type is appended in parentheses.
					if (mdxField.Type == MdxFieldType.barcode)
						if (textEngine.LastBarcode != Vintasoft.Barcode.BarcodeType.None)
							content = content + "(" + textEngine.LastBarcode + ")";
				}
				else
					content = mdxField.StampText;
				// Update Layout
				int i = -1;
				// The page index is found by reference; it stays -1 when the page is not found,
				// which gives Page 0 and no anchor rectangle.
				for (int p = 0; p < a.Document.Pages.Count; p++)
				{
					if (a.Document.Pages[p] == a.Page)
					{
						i = p;
						break;
					}
				}
				var fld = layout.GetArea(mdxField.Name);
				fld.Page = i + 1;
				// The stored rectangle is back in inches, so 25.40 mm becomes 1.
				fld.Rect = new RectangleF(rf.Left / 25.4f, rf.Top / 25.4f, rf.Width / 25.4f, rf.Height / 25.4f);
				fld.PageSize = new SizeF(a.Page.Size.Width / 72f * 25.4f, a.Page.Size.Height / 72f * 25.4f);
				if (fld.SearchAnchor || fld.PageAnchor)
				{
					if (i >= 0)
					{
						// The anchor rectangle is located from the extracted text inside the area
						// and stored in inches.
						RectangleF rectAnchor = textEngine.GetRectangle(content, i, rf, rf, minHeight, ocrLanguage, ocrSettings, confidence, ocrRes, false, 0.2f, false, 2);
						fld.AnchorRect = new RectangleF(rectAnchor.X / 25.4f, rectAnchor.Y / 25.4f, rectAnchor.Width / 25.4f, rectAnchor.Height / 25.4f);
					}
				}
				this.Cursor = csr;
			}
			else
			{
				// Guides store (page height - Y + height) / 72 inches: page 792, Y 648 and height
				// 3.6 give (792 - 648 + 3.6) / 72 = 2.05.
				if (a.Name == "$$$-top-$$$")
					layout.SlidingTop = (a.Page.Size.Height - a.Rectangle.Top + a.Rectangle.Height) / 72;
				if (a.Name == "$$$-bottom-$$$")
					layout.SlidingBottom = (a.Page.Size.Height - a.Rectangle.Top + a.Rectangle.Height) / 72;
			}
			textBoxRes.Text = content;
			textBoxCoords.Text = coords;
			SetDirty(true);
		}

		private void areasControl1_SelectArea(string name)
		{
			// Selecting in the list jumps to the area's page, focuses and scrolls to its
			// annotation, refreshes the readouts and leaves text selection mode.
			MdxFieldLayout fl = layout.GetArea(name);
			if (fl != null)
			{
				if (imageViewer1.FocusedIndex + 1 != fl.Page)
				{
					imageViewer1.FocusedIndex = fl.Page - 1;
					UpdateUI();
				}
				SelectAnnotation(name, true, FindView(annotationTool, name));
				DisplayContent();
				toolStripButtonSelection.Checked = false;
				textSelectionTool.ClearSelection();
				imageViewer1.VisualTool = compositeTool;
			}
			else
				annotationTool.FocusedAnnotationView = null;
		}

		private void areasControl1_SetDirty()
		{
			SetDirty(true);
		}

		private void zoomToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			toolStripTextBoxZoom.Text = e.ClickedItem.Text;
			ZoomChanged();
		}

		public MdxTemplate GetCurrentTemplate()
		{
			if (GetTemplate != null)
				return GetTemplate();
			else
				return null;
		}

		public string GetLayoutName()
		{
			return layout.Name;
		}

		public float PrepareCoverage()
		{
			// A GetTemplate handler must be attached, since it is invoked here without a check.
			if (SaveTemplate != null)
				SaveTemplate();
			MdxTemplate t = GetTemplate();
			return t.Perc;
		}

		public TestResult Test(FileContent pdfFile, string templateFoder, bool deleteOnly, string forcedLayout)
		{
			// Saving through the host happens only for full runs, not delete-only ones.
			if (SaveTemplate != null && !deleteOnly)
				SaveTemplate();
			MdxTemplate t = null;
			if (GetTemplate != null)
				t = GetTemplate();
			// A missing template yields a TestResult(false) rather than null.
			if (t == null)
				return new TestResult(false);

			KeyValuePair<string, string>[] pairs = new KeyValuePair<string, string>[1];
			// Maps the template name to forcedLayout when given, otherwise to the current layout
			// name.
			pairs[0] = new KeyValuePair<string, string>(t.Name, forcedLayout.Length > 0 ? forcedLayout : layout.Name);
			ZalvoVel.ZalvoVelRunner split = new ZalvoVelRunner();
			bool debug = false;
			var testResult = new TestResult(deleteOnly);
			SplitOption option = SplitOption.condition;
			// text (split on change) takes precedence over pages when both options are set.
			if (t.SplitPages)
				option = SplitOption.pages;
			if (t.SplitOnChange)
				option = SplitOption.text;
			ZalvoVelHelper.ProcessFile(split, pairs, pdfFile, "", "", true, "", false, false, false, "", null, null, "", t.Name, layout.Name, option, t.SplitCount, t.SplitOnChange, t.SplitArea, null, false, false, "", true, true, false, true, ref debug, false, testResult, null, false, templateFoder, new FileData(), true, "", true);
			return testResult;
		}

		public void Save()
		{
			if (SaveTemplate != null)
				SaveTemplate();
		}

		public void CloseTest()
		{
			toolStripButtonTest.Checked = false;
		}

		private void toolStripButtonTest_Click_1(object sender, EventArgs e)
		{
			// The test form receives the prototype path and the shared stream.
			toolStripButtonTest.Checked = !toolStripButtonTest.Checked;
			if (toolStripButtonTest.Checked)
			{
				testForm.Owner = this.ParentForm;
				testForm.TemplatesFolder = templatesFolder;
				testForm.ShowTest(pdfPath, pdfStream);
			}
			else
			{
				testForm.HideTest();
			}
		}

		private void toolStripMenuItemAreaSettings_Click(object sender, EventArgs e)
		{
			AreaSettings();
		}

		public delegate void AddEmptyDelegate(string name,string value,string layout);
		public event AddEmptyDelegate AddEmpty;

		private void toolStripMenuItem4_Click(object sender, EventArgs e)
		{
			// Tag is set by the right-click handler before the area menu opens.
			MdxFieldLayout fl = contextMenuStripArea.Tag as MdxFieldLayout;
			if (AddEmpty != null)
				AddEmpty(fl.Name, textBoxRes.Text, layout.Name);
		}

		void RemoveArea()
		{
			// Returns the field to the list, removes the annotation from the focused page and
			// drops its layout entry.
			if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
			{
				string name = annotationTool.FocusedAnnotationView.Annotation.Name;
				areasControl1.RestoreArea(name);
				annotationTool.FocusedPage.Annotations.Remove(annotationTool.FocusedAnnotationView.Annotation);
				MdxFieldLayout areaF = null;
				foreach (MdxFieldLayout f in areas)
				{
					if (f.Name == name)
					{
						areaF = f;
						break;
					}
				}
				if (areaF != null) areas.Remove(areaF);
				MdxTemplate t = null;
				if (GetTemplate != null)
					t = GetTemplate();
				// The template's own SetDirty is used, so this control's DirtyChanged is not
				// raised here.
				if (t != null)
					t.SetDirty();
			}
		}

		private void removeAreaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveArea();
		}

		private void areasControl1_RemoveArea()
		{
			RemoveArea();
		}

		public List<MdxFieldLayout> GetFieldLayouts()
		{
			return areasControl1.GetFieldLayouts();
		}

		public bool DeleteArea()
		{
			// True only when areasControl1 removed its selection and a matching layout entry was
			// dropped from areas; this method removes no annotation.
			if (areasControl1.RemoveSelected())
			{
				MdxField a = areasControl1.GetSelectedArea();
				if (a != null)
				{
					MdxFieldLayout areaC = null;
					foreach (MdxFieldLayout f in areas)
					{
						if (f.Name == a.Name)
						{
							areaC = f;
							break;
						}
					}
					if (areaC != null)
					{
						areas.Remove(areaC);
						return true;
					}
				}
			}
			return false;
		}

		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			if (pdfStream != null)
			{
				using (SaveFileDialog dlg = new SaveFileDialog())
				{
					dlg.Filter = MdxComponents.Properties.Resources.pdf + "|*.pdf";
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						// Writes the prototype bytes held in pdfStream to the chosen file.
						File.WriteAllBytes(dlg.FileName, pdfStream.ToArray());
					}
				}
			}
		}

		string ProcessRepeaters(string key)
		{
			// Literal braces are escaped first so that only repeaters produce quantifiers.
			key = key.Replace("{", "\\{");
			key = key.Replace("}", "\\}");

			int start = 0;
			// Rewrites bracket repeaters: "[#,4]" becomes "#{4}", "[a,2,5]" becomes "a{2,5}" and
			// "[x,,3]" becomes "x{1,3}". The part before the first comma must be a single
			// character; the first malformed bracket stops rewriting and leaves the rest of the
			// key as is.
			while (start < key.Length)
			{
				int istart = key.IndexOf('[', start);
				if (istart < 0)
					break;
				int iend = key.IndexOf(']', istart + 1);
				if (iend <= istart)
					break;
				string[] t = key.Substring(istart + 1, iend - istart - 1).Split(',');
				if ((t.Length != 2 && t.Length != 3) || t[0].Length != 1)
					break;
				int n = 1;
				int m = 999;
				if (t.Length == 2)
				{
					// A single count must be 1 to 998.
					if (t[1].Length <= 0 || !int.TryParse(t[1], out m) || m <= 0 || m >= 999)
						break;
					key = key.Substring(0, istart) + t[0] + "{" + t[1] + "}" + key.Substring(iend + 1);
					// start skips the inserted text: the character and two braces are 3 characters
					// plus the digits, so "[#,4]" at 0 gives "#{4}" and start 4.
					start = istart + 3 + t[1].Length;
				}
				else
				{
					if (t[1].Length <= 0 && t[2].Length <= 0)
						break;
					if (t[1].Length == 0) t[1] = "1";
					if (t[2].Length == 0) t[2] = "999";
					// A range needs a minimum of at least 1, a maximum of at most 999 and minimum
					// below maximum; an empty side defaults to 1 or 999.
					if (!int.TryParse(t[1], out n) || !int.TryParse(t[2], out m) || n <= 0 || m >= 1000 || n >= m)
						break;
					key = key.Substring(0, istart) + t[0] + "{" + t[1] + "," + t[2] + "}" + key.Substring(iend + 1);
					start = istart + 4 + t[1].Length + t[2].Length;
				}
			}
			return key;
		}

		int MatchWild(string key, string text)
		{
			// Builds an anchored regex: ? is any character, * and ++ any run, # a digit, repeaters
			// become quantifiers, and other regex symbols are escaped. "inv-[#,4]" becomes
			// ^inv\-[0-9]{4}$ and matches "inv-1234".
			string k = ProcessRepeaters(key);
			k = k.Replace(".", "\\.");
			// Order matters: dots are escaped before ? becomes a dot, ++ becomes * before *
			// expands, and # becomes [0-9] after brackets are escaped, so generated symbols are
			// not escaped again.
			k = k.Replace("++", "*");
			k = k.Replace("?", ".");
			k = k.Replace("*", ".*");
			k = k.Replace("^", "\\^");
			k = k.Replace("$", "\\$");
			k = k.Replace("[", "\\[");
			k = k.Replace("]", "\\]");
			k = k.Replace("(", "\\(");
			k = k.Replace(")", "\\)");
			k = k.Replace("+", "\\+");
			k = k.Replace("|", "\\|");
			k = k.Replace("<", "\\<");
			k = k.Replace(">", "\\>");
			k = k.Replace("&", "\\&");
			k = k.Replace("-", "\\-");
			k = k.Replace("#", "[0-9]");

			System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("^" + k + "$");

			// With both anchors a text matches at most once, so this is 1 or 0.
			return reg.Matches(text).Count;
		}

		int MatchText(string text, string key, bool wild)
		{
			if (wild)
				return MatchWild(key, text);
			else
			{
				// Counts non-overlapping occurrences: "aaaa" with key "aa" gives 2, and an empty
				// key gives 0.
				int ret = 0;
				while (true)
				{
					int p = text.IndexOf(key);
					if (p < 0 || key.Length == 0)
						break;
					ret++;
					text = text.Substring(p + key.Length);
				}
				return ret;
			}
		}

		void TextSearch(bool up)
		{
			this.Cursor = Cursors.WaitCursor;
			// Switches to the text selection tool and searches from the current page; the outcome
			// arrives in TextSelectionTool_TextSearched.
			toolStripButtonSelection.Checked = true;
			if (imageViewer1.VisualTool != textSelectionTool)
				imageViewer1.VisualTool = textSelectionTool;
			int i = imageViewer1.FocusedIndex;
			textSelectionTool.FindText(toolStripTextBoxSearch.Text, true, Vintasoft.Imaging.Pdf.UI.PdfTextSelectionTool.TextSearchMode.ContainsText, up, false);
			// Page controls refresh only if the search moved to another page.
			if (i != imageViewer1.FocusedIndex)
				UpdateUI();
			this.Cursor = Cursors.Default;
		}

		private void toolStripButtonSearch_Click(object sender, EventArgs e)
		{
			TextSearch(false);
		}


		RectangleF GetRectangle(string key, RectangleF rf, RectangleF[] excludes)
		{
			// Shrinks rf to a tighter box that still holds text matching key, or returns Empty
			// when the full box does not match. The four passes trim the bottom, right, top and
			// left edges in turn.
			RectangleF ret = rf;
			int pageIndex = imageViewer1.FocusedIndex + 1;
			string txt = textEngine.GetTextEx(pageIndex, rf, true, 0f, ocrLanguage, ocrSettings, confidence, ocrRes, excludes).ToLower();
			if (MatchText(txt, key, true) == 0)
				return RectangleF.Empty;
			// try reduce height
			for (float h = ret.Height / 3f; h > 0.1f; h = h / 3f)
			{
				RectangleF r = ret;
				r.Height = r.Height - h;
				string txt1 = textEngine.GetTextEx(pageIndex, r, true, 0f, ocrLanguage, ocrSettings, confidence, ocrRes, excludes).ToLower();
				if (MatchText(txt1, key, true) > 0)
				{
					ret = r;
					r = ret;
					r.Height -= h;
					txt1 = textEngine.GetTextEx(pageIndex, r, true, 0f, ocrLanguage, ocrSettings, confidence, ocrRes, excludes).ToLower();
					if (MatchText(txt1, key, true) > 0)
					{
						ret = r;
					}
				}
			}
			// try reduce width
			for (float w = ret.Width / 3f; w > 0.1f; w = w / 3f)
			{
				RectangleF r = ret;
				r.Width = r.Width - w;
				string txt1 = textEngine.GetTextEx(pageIndex, r, true, 0f, ocrLanguage, ocrSettings, confidence, ocrRes, excludes).ToLower();
				if (MatchText(txt1, key, true) > 0)
				{
					ret = r;
					r = ret;
					r.Width -= w;
					txt1 = textEngine.GetTextEx(pageIndex, r, true, 0f, ocrLanguage, ocrSettings, confidence, ocrRes, excludes).ToLower();
					if (MatchText(txt1, key, true) > 0)
					{
						ret = r;
					}
				}
			}
			// try reduce height/2
			for (float h = ret.Height / 3f; h > 0.1f; h = h / 3f)
			{
				RectangleF r = ret;
				r.Height = r.Height - h;
				// Moving Y by the same amount as the height cut keeps the edge trimmed by the
				// first pass fixed and trims the opposite edge.
				r.Y += h;
				string txt1 = textEngine.GetTextEx(pageIndex, r, true, 0f, ocrLanguage, ocrSettings, confidence, ocrRes, excludes).ToLower();
				if (MatchText(txt1, key, true) > 0)
				{
					ret = r;
					r = ret;
					r.Height -= h;
					r.Y += h;
					txt1 = textEngine.GetTextEx(pageIndex, r, true, 0f, ocrLanguage, ocrSettings, confidence, ocrRes, excludes).ToLower();
					if (MatchText(txt1, key, true) > 0)
					{
						ret = r;
					}
				}
			}
			// try reduce width/2
			for (float w = ret.Width / 3f; w > 0.1f; w = w / 3f)
			{
				RectangleF r = ret;
				r.Width = r.Width - w;
				// Shifting X by the width cut likewise trims the edge opposite to the second pass.
				r.X += w;
				string txt1 = textEngine.GetTextEx(pageIndex, r, true, 0f, ocrLanguage, ocrSettings, confidence, ocrRes, excludes).ToLower();
				if (MatchText(txt1, key, true) > 0)
				{
					ret = r;
					r = ret;
					r.Width -= w;
					r.X += w;
					txt1 = textEngine.GetTextEx(pageIndex, r, true, 0f, ocrLanguage, ocrSettings, confidence, ocrRes, excludes).ToLower();
					if (MatchText(txt1, key, true) > 0)
					{
						ret = r;
					}
				}
			}
			return ret;
		}

		private void toolStripTextBoxSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				// Enter searches forward and the key press is suppressed.
				e.Handled = true;
				e.SuppressKeyPress = true;
				TextSearch(false);
			}
		}

		private void alignFieldsToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void toolStripButtonSearchUp_Click(object sender, EventArgs e)
		{
			TextSearch(true);
		}

		private void gdViewer1_KeyUp(object sender, KeyEventArgs e)
		{
		}

		private void toolStripButtonTopLeft_Click(object sender, EventArgs e)
		{
			// Toggles the pair; the image scrolls to its origin when not centred, otherwise to its
			// centre.
			if (preventLoop)
				return;
			preventLoop = true;
			toolStripButtonTopLeft.Checked = !toolStripButtonTopLeft.Checked;
			toolStripButtonCenter.Checked = !toolStripButtonTopLeft.Checked;
			imageViewer1.CenterImage = toolStripButtonCenter.Checked;
			if (!toolStripButtonCenter.Checked)
				imageViewer1.ScrollToPoint(new PointF(0, 0));
			else
				imageViewer1.ScrollToCenter();
			preventLoop = false;
		}

		private void toolStripButtonCenter_Click(object sender, EventArgs e)
		{
			if (preventLoop)
				return;
			preventLoop = true;
			toolStripButtonCenter.Checked = !toolStripButtonCenter.Checked;
			toolStripButtonTopLeft.Checked = !toolStripButtonCenter.Checked;
			imageViewer1.CenterImage = toolStripButtonCenter.Checked;
			if (!toolStripButtonCenter.Checked)
				imageViewer1.ScrollToPoint(new PointF(0, 0));
			else
				imageViewer1.ScrollToCenter();
			preventLoop = false;
		}

		private void imageViewer1_MouseClick(object sender, MouseEventArgs e)
		{
			// A right-click on a focused annotation first commits its geometry and text through
			// AnnotationChanged, then shows the area menu with the matching layout, compared in
			// either case, in Tag; anywhere else the viewer menu appears.
			if (e.Button == MouseButtons.Right)
			{
				if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
				{
					AnnotationChanged(annotationTool.FocusedAnnotationView.Annotation, false);
					foreach (MdxFieldLayout f in areas)
					{
						if(annotationTool.FocusedAnnotationView.Annotation.Name.ToLower()==f.Name.ToLower())
						{
							contextMenuStripArea.Tag = f;
							bool stamp = GetArea(f.Name).StampType;
							// Stamp fields hide the add-empty item and its separator.
							toolStripMenuItem4.Visible = !stamp;
							toolStripMenuItem17.Visible = !stamp;
							contextMenuStripArea.Show(Cursor.Position);
							break;
						}
					}
				}
				else
					contextMenuStripViewer.Show(Cursor.Position);
			}
		}

		private void toolStripButtonSelection_Click(object sender, EventArgs e)
		{
			// Toggles between the text selection tool and the composite editing tool; leaving
			// selection mode clears the selection.
			toolStripButtonSelection.Checked = !toolStripButtonSelection.Checked;
			if (toolStripButtonSelection.Checked)
			{
				imageViewer1.VisualTool = textSelectionTool;
			}
			else
			{
				textSelectionTool.ClearSelection();
				imageViewer1.VisualTool = compositeTool;
			}
		}

		private void imageViewer1_CopyKeyPressed(object sender, KeyEventArgs e)
		{
			CopyText();
			e.Handled = true;
		}

		void CopyText()
		{
			// Nothing is copied unless selection mode is on and the joined text is non-empty.
			if (toolStripButtonSelection.Checked && textSelectionTool.SelectedRegion != null && !textSelectionTool.SelectedRegion.IsEmpty)
			{
				string r = "";
				foreach(TextRegion tr in textSelectionTool.SelectedRegion.GetWords())
				{
					r = r + tr.TextContent + " ";
				}
				// Words joined with spaces have line breaks turned into spaces and runs of spaces
				// collapsed: "Total\r\n" and "12" give "Total 12".
				r = r.Replace("\n", " ").Replace("\r", " ");
				while (r.IndexOf("  ") >= 0)
					r = r.Replace("  ", " ");
				r = r.Trim();
				if (r.Length > 0)
					Clipboard.SetText(r);
			}
		}

		private void imageViewer1_SelectAllKeyPressed(object sender, KeyEventArgs e)
		{
			if(toolStripButtonSelection.Checked)
			{
				textSelectionTool.SelectAll();
			}
		}

		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CopyText();
		}

		private void contextMenuStripViewer_Opening(object sender, CancelEventArgs e)
		{
			copyToolStripMenuItem.Enabled = toolStripButtonSelection.Checked && textSelectionTool.SelectedRegion != null && !textSelectionTool.SelectedRegion.IsEmpty;
		}

		private void imageViewer1_CursorChanged(object sender, EventArgs e)
		{
			// While cursorChange is positive, any sizing or cross cursor is replaced by SizeAll
			// and the count drops by one.
			if (cursorChange > 0)
			{
				if (imageViewer1.Cursor == Cursors.SizeAll ||
					imageViewer1.Cursor == Cursors.SizeNESW ||
					imageViewer1.Cursor == Cursors.SizeNS ||
					imageViewer1.Cursor == Cursors.SizeNWSE ||
					imageViewer1.Cursor == Cursors.SizeWE ||
					imageViewer1.Cursor == Cursors.Cross)
				{
					cursorChange--;
					imageViewer1.Cursor = Cursors.SizeAll;
				}
			}
		}

		private void imageViewer1_DeleteKeyPressed(object sender, KeyEventArgs e)
		{
			e.Handled = true;
			DeleteArea();
		}

		[DllImport("user32.dll")]
		static private extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, UIntPtr dwExtraInfo);

		private void imageViewer1_KeyUp(object sender, KeyEventArgs e)
		{
			// Arrow keys nudge the focused annotation by 1 point, or 5 with Shift; with Ctrl the
			// size changes instead and the position moves by half the step. This path does not
			// clamp to the page, since DisplayContent runs AnnotationChanged in display-only mode.
			if (annotationTool.FocusedAnnotationView != null && annotationTool.FocusedAnnotationView.Annotation != null)
			{
				var a = annotationTool.FocusedAnnotationView.Annotation;
				bool x = false;
				if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
					x = true;
				float s = 1;
				if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
					s = s * 5;
				var r = a.Rectangle;
				if (e.KeyCode == Keys.Down)
				{
					// PDF Y grows upward, so Down lowers Y; Ctrl+Shift+Down gives height -5 and Y
					// -2.5.
					if (x)
					{
						r.Height -= s;
						r.Y -= s / 2;
					}
					else
					{
						r.Y -= s;
					}
					a.Rectangle = r;
					var gfView = (Vintasoft.Imaging.Pdf.UI.GraphicsFigureView)annotationTool.FocusedAnnotationView;
					if (gfView.PointsEditor != null)
						gfView.PointsEditor.RefreshFigure();
					a.AppearanceGenerator.SetAppearance(a);
					// After the figure is refreshed, the readouts and layout are recomputed, then
					// the control is marked dirty.
					DisplayContent();
					SetDirty(true);
				}
				if (e.KeyCode == Keys.Up)
				{
					if (x)
					{
						r.Height += s;
						r.Y += s / 2;
					}
					else
					{
						r.Y += s;
					}
					a.Rectangle = r;
					var gfView = (Vintasoft.Imaging.Pdf.UI.GraphicsFigureView)annotationTool.FocusedAnnotationView;
					if (gfView.PointsEditor != null)
						gfView.PointsEditor.RefreshFigure();
					a.AppearanceGenerator.SetAppearance(a);
					DisplayContent();
					SetDirty(true);
				}
				if (e.KeyCode == Keys.Left)
				{
					if (x)
					{
						r.Width -= s;
						r.X -= s / 2;
					}
					else
					{
						r.X -= s;
					}
					a.Rectangle = r;
					var gfView = (Vintasoft.Imaging.Pdf.UI.GraphicsFigureView)annotationTool.FocusedAnnotationView;
					if (gfView.PointsEditor != null)
						gfView.PointsEditor.RefreshFigure();
					a.AppearanceGenerator.SetAppearance(a);
					DisplayContent();
					SetDirty(true);
				}
				if (e.KeyCode == Keys.Right)
				{
					if (x)
					{
						r.Width += s;
						r.X += s / 2;
					}
					else
					{
						r.X += s;
					}
					a.Rectangle = r;
					var gfView = (Vintasoft.Imaging.Pdf.UI.GraphicsFigureView)annotationTool.FocusedAnnotationView;
					if (gfView.PointsEditor != null)
						gfView.PointsEditor.RefreshFigure();
					a.AppearanceGenerator.SetAppearance(a);
					DisplayContent();
					SetDirty(true);
				}
			}
		}

		private void imageViewer1_FocusedIndexChanged(object sender, FocusedIndexChangedEventArgs e)
		{
		}

		private void toolStripTextBoxSearch_TextChanged(object sender, EventArgs e)
		{
			// Same rule as UpdateUI: search needs pages and non-blank text.
			toolStripButtonSearch.Enabled = imageViewer1.Images.Count > 0 && toolStripTextBoxSearch.Text.Trim().Length > 0;
			toolStripButtonSearchUp.Enabled = imageViewer1.Images.Count > 0 && toolStripTextBoxSearch.Text.Trim().Length > 0;
		}

		private void centerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			imageViewer1.ScrollToCenter();
		}

		private void topleftToolStripMenuItem_Click(object sender, EventArgs e)
		{
			imageViewer1.ScrollToPoint(new PointF(0, 0));
		}

		private void toolStripTextBoxPdf_TextChanged(object sender, EventArgs e)
		{
			// Enabled whenever the box has text; the Enter handler also checks that the file
			// exists.
			if (toolStripTextBoxPdf.Text.Trim().Length>0)
				toolStripButtonTest.Enabled = true;
			else
				toolStripButtonTest.Enabled = false;
		}
	}
}
