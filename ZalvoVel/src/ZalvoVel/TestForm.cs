/*
 * Runs the current template against a PDF and shows the result in two painted, scrollable views:
 * field values per page, or how the pages split into merges. ShowTest loads the in-memory PDF and
 * the layout list. buttonTest_Click saves the template, runs the test through the parent editor,
 * then calls the Draw methods in measuring mode to size the panels. The Paint handlers later call
 * the same methods to draw. testResult is the shared state: it is set to null on a new source, and
 * the Draw methods then return 0 and draw nothing. The coverage button opens the same PDF source
 * in a VintaEngine for a modal coverage dialog.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using VintaPlugin;
using System.IO;

namespace ZalvoVel
{
    /// <summary>
    /// Non-modal test window owned by the editor. Closing by the user only hides it, so one
    /// instance is reused for every test run.
    /// </summary>
    public class TestForm : Form
    {
        /// <summary>
        /// Editor that supplies the current template, its layouts and the layout name, and performs
        /// Save, Test and PrepareCoverage.
        /// </summary>
        private ZalvoVelEditor parent;
        private TestResult testResult;
        /// <summary>
        /// Path of the PDF given to ShowTest. Its bare file name is what the text box holds until
        /// another file is picked.
        /// </summary>
        private string pdfPath = "";
        /// <summary>
        /// In-memory copy of that PDF. It is written to a temp file whenever the text box holds a
        /// bare name rather than a rooted path.
        /// </summary>
        private MemoryStream pdfStream;
        /// <summary>
        /// Widest field name and widest field text, both measured in buttonTest_Click.
        /// </summary>
        private int tab1, tab2;
        /// <summary>
        /// Designer text of labelMatch. Each run appends the matched layout to this base, so names
        /// do not pile up over repeated runs.
        /// </summary>
        private string matchText = "";
        /// <summary>
        /// Passed to every parent.Test call. Set only through the TemplatesFolder property.
        /// </summary>
        private string templatesFolder = "";

        private IContainer components;
        private Panel panel1;
        private Button buttonClose;
        private Button buttonTest;
        private Button buttonPdf;
        private TextBox textBoxPdf;
        private Label label1;
        private RadioButton radioButtonExtraction;
        private RadioButton radioButtonSplit;
        private Label labelMatch;
        private Label labelNoMatch;
        private Button buttonReset;
        private CheckBox checkBoxLayout;
        private ComboBox comboBoxLayout;
        private Button buttonCoverage;
        private ToolTip toolTip1;
		
        public TestForm(ZalvoVelEditor parent)
        {
            InitializeComponent();
            this.parent = parent;
            // Read after InitializeComponent, so it holds the resource text rather than an empty
            // string.
            matchText = labelMatch.Text;
        }

        public string TemplatesFolder
        {
            set { templatesFolder = value; }
        }

        /// <summary>
        /// Takes the in-memory PDF and its source path. The text box holds only the bare file name
        /// until the user picks another file. Item 0 of the layout list is always the "all" entry,
        /// which buttonTest_Click relies on.
        /// </summary>
        public void ShowTest(string pdfPath, MemoryStream ms)
        {
            textBoxPdf.Text = Path.GetFileNameWithoutExtension(pdfPath);
            pdfStream = ms;
            this.pdfPath = pdfPath;
            testResult = null;
			labelNoMatch.Visible = false;
			labelMatch.Visible = false;
			Show();
            comboBoxLayout.Items.Clear();
            checkBoxLayout.Checked = false;
            comboBoxLayout.Items.Add(global::MdxComponents.Properties.Resources.all);
            // With no current template the list keeps only the "all" entry.
            MdxTemplate template = parent.GetCurrentTemplate();
            if (template != null)
            {
                foreach (MdxLayout layout in template.Layouts)
                {
                    comboBoxLayout.Items.Add(layout.Name);
                }
                if (comboBoxLayout.Items.Count > 0)
                    comboBoxLayout.Text = parent.GetLayoutName();
            }
        }

        /// <summary>
        /// A user close is cancelled and turned into a hide, so the form and its state survive.
        /// Other close reasons, such as shutdown, close it normally.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                // Runs after the hide, so the editor is told the test window went away.
                parent.CloseTest();
            }
            else base.OnFormClosing(e);
        }

        public void HideTest()
        {
            this.Hide();
        }

        private void buttonPdf_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // A bare name is checked against the working directory, so the dialog is usually
                // not preselected for the in-memory PDF.
                if (textBoxPdf.Text.Length > 0 && File.Exists(textBoxPdf.Text))
                {
                    dlg.FileName = textBoxPdf.Text;
                }
                dlg.Filter = global::MdxComponents.Properties.Resources.pdf + "|*.pdf";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Setting the text fires textBoxPdf_TextChanged. The lines after it also clear
                    // the result and enable reset, since a picked full path never equals the
                    // original bare name.
                    textBoxPdf.Text = dlg.FileName;
                    Clear();
                    buttonReset.Enabled = true;
					labelNoMatch.Visible = false;
					labelMatch.Visible = false;
				}
            }
        }

		/// <summary>
		/// Both result panels sit in panel1 at its origin. ShowPanel keeps only one of them visible
		/// at a time.
		/// </summary>
		private ResultPanel panelSplit;
		private ResultPanel panelTexts;
		private PictureBox pictureBoxWheel;

		/// <summary>
		/// Picks the panel from the radio buttons and repaints it. Both radio handlers call it, so
		/// it runs on each change of selection.
		/// </summary>
		private void ShowPanel()
		{
            if (radioButtonExtraction.Checked)
			{
				panelSplit.Visible = false;
				panelTexts.Visible = true;
                panelTexts.Location = new Point(0,0);
				panelTexts.Refresh();
			}
			else
			{
				panelTexts.Visible = false;
                panelSplit.Visible = true;
                panelSplit.Location = new Point(0, 0);
				panelSplit.Refresh();
			}
		}

		/// <summary>
		/// Lays out one page box starting at y and returns the y below it. With measure set it only
		/// computes heights, so the measuring pass and the paint pass must keep the same
		/// arithmetic.
		/// </summary>
		private int DrawPage(Graphics g, int page, int y, int dy, bool measure)
		{
			// y1 keeps the frame's top edge for the border and the page badge drawn at the end.
			int y1 = y;
			// Fields start one row below the frame top, leaving room for the badge that straddles
			// the top line.
			y += dy;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Near;
			sf.Trimming = StringTrimming.None;
			sf.FormatFlags = StringFormatFlags.NoWrap;

            TestPage p = testResult.GetPage(page);
            foreach (TestTriade triad in p.GetTriades())
			{
				if (!measure)
				{
					// Labels are indented past the frame's left edge at 16. With dy = 16, x starts
					// at 32.
					int x = dy+16;
					g.DrawString(triad.TestField + ":", Font, Brushes.Black, new Point(x, y + 2));
					// The value column starts after the label plus a space and 4 pixels, so its
					// position varies per field.
					x += (int)g.MeasureString(triad.TestField + ": ", Font).Width + 4;
					// The value row starts at y - 1 and the grey text row 14 pixels lower. Both
					// are clipped to the panel width less 20.
					Rectangle r = new Rectangle(x,
						y - 5 + 4,
						panelTexts.Width - 20 - x, 20);
					g.DrawString(triad.TestValue, Font, Brushes.Black, r, sf);
                    r = new Rectangle(x,
					    y + 9 + 4,
                        panelTexts.Width - 20 - x, 20);
                    g.DrawString(triad.TestText, Font, Brushes.Gray, r, sf);
				}
				// Each field takes two text rows, value then text, plus 6 pixels. With dy = 16
				// that is 38 pixels per field.
				y += 2*dy + 6;
			}
			TestGroup[] groups = p.GetGroups();
			if (groups.Length > 0)
			{
				// The groups section opens with a dark divider line and a centred 104 by 16 label
				// box that covers the middle of that line.
				y += 16;
				if (!measure)
					g.DrawLine(Pens.DarkGray, 32, y, panelTexts.Width - 33, y);
				Rectangle r = new Rectangle((panelTexts.Width - 33)/2 - 48, y - 8, 104, 16);
				if (!measure)
				{
					g.FillRectangle(SystemBrushes.Window, r);
					g.DrawRectangle(Pens.DarkGray, r);
				}
				StringFormat sf1 = new StringFormat();
				sf1.Alignment = StringAlignment.Center;
				sf1.LineAlignment = StringAlignment.Center;
				if (!measure)
					g.DrawString(global::MdxComponents.Properties.Resources.sliding1, Font, Brushes.Black, r, sf1);
				y += 8;
				for (int j = 0; j < groups.Length; j++)
                {
                    TestGroup grp = groups[j];
					// Each group starts 8 pixels lower and uses the same two-row field layout as
					// the page's own fields.
					y += 8;
					foreach (TestTriade triad in grp.GetTriades())
					{
						if (!measure)
						{
							int x = dy+16;
							g.DrawString(triad.TestField + ":", Font, Brushes.Black, new Point(x, y + 2));
							x += (int)g.MeasureString(triad.TestField + ": ", Font).Width + 4;
							Rectangle r1 = new Rectangle(x,
								y - 5 + 4,
								panelTexts.Width - 20 - x, 20);
							g.DrawString(triad.TestValue, Font, Brushes.Black, r1, sf);
							r1 = new Rectangle(x,
								y + 9 + 4,
								panelTexts.Width - 20 - x, 20);
							g.DrawString(triad.TestText, Font, Brushes.Gray, r1, sf);
						}
						y += 2*dy + 6;
					}
					// A light separator is drawn only between groups, 9 pixels below the last
					// field, and never after the final group.
					if (!measure && j < groups.Length - 1)
						g.DrawLine(Pens.LightGray, 32, y+9, panelTexts.Width - 33, y+9);
					y += 16;
				}
				// Pulls back part of the spacing added after the last group so the frame closes
				// near it.
				y -= 7 + dy / 2;
			}
			// The frame's height is the distance covered by everything laid out since y1.
			Rectangle r0 = new Rectangle(16, y1, panelTexts.Width - 33, y - y1);
            if (groups.Length > 0)
                y += 5;
            if (!measure)
				g.DrawRectangle(Pens.DarkGray, r0);
			int x0 = 16 + (panelTexts.Width - 32)/2;
			// Page-number badge centred on the frame's top edge. It is drawn after the frame so it
			// covers the line.
			Rectangle r2 = new Rectangle(x0 - 16, y1 - 7, 32, 14);
			if (!measure)
			{
				g.FillRectangle(SystemBrushes.Window, r2);
				g.DrawRectangle(Pens.DarkGray, r2);
			}
			StringFormat sf0 = new StringFormat();
			sf0.Alignment = StringAlignment.Center;
			sf0.LineAlignment = StringAlignment.Center;
			r2.Offset(0, 1);
			if (!measure)
				g.DrawString(page.ToString(), Font, Brushes.Black, r2, sf0);
			// The 2 extra pixels are part of the height returned to DrawPages.
			return y + 2;
		}

		/// <summary>
		/// Returns the total content height, which is used to size panelTexts so the outer panel
		/// can scroll. It returns 0 when there is no result.
		/// </summary>
		private int DrawPages(Graphics g, bool measure)
		{
			if (testResult == null) return 0;
			// "gMy" has an ascender and a descender, so its height serves as a full text row. With
			// h = 13, dy becomes 16.
			SizeF sizef = g.MeasureString("gMy", Font);
			int h = (int)sizef.Height;
			int dy = h + 3;
            if (testResult.GetDeletedPages().Length > 0)
            {
                string s = global::MdxComponents.Properties.Resources.deleted + ": ";
                // Two lists of deleted pages, shown 1-based and separated by " / ". For example,
                // 0,2 and 5 give "…: 1,3 / 6".
                foreach (int n in testResult.GetDeletedPages(true))
                    s += (n + 1).ToString() + ",";
                if (s.EndsWith(","))
                {
                    s = s.TrimEnd(new char[] { ',' });
                    s += " / ";
                }
                foreach (int n in testResult.GetDeletedPages(false))
                    s += (n + 1).ToString() + ",";
                // Removes a trailing separator when the second list is empty, or both separators
                // when both lists are empty.
                s = s.TrimEnd(new char[] { ',', ' ', '/' });
                if (!measure)
                    g.DrawString(s, Font, Brushes.Black, 29, dy);
                // The deleted-pages line takes two rows of height before the first page box.
                dy += 2 * h;
            }

			// In this method dy is the running y. Each DrawPage gets h as its row height and is
			// followed by a 16-pixel gap.
			foreach (int page in testResult.GetPages())
                dy = DrawPage(g, page, dy, h, measure) + 16;
			// The result becomes panelTexts' height. It must match what the paint pass draws, or
			// the scrolled content is cut off.
			return dy + 1;
		}

		/// <summary>
		/// Draws one merge and its splits. When alone is false an outer frame is added, with 16
		/// pixels of indent and top margin.
		/// </summary>
		private int DrawMerge(Graphics g, TestMerge merge, bool alone, int y, int dy, bool measure)
		{
			int y0 = y;
			int dx1 = 16;
			if (!alone)
			{
				y += 16;
				dx1 += 16;
			}
            foreach (TestSplit split in merge.GetSplits())
			{
				// Each split gets a light box dy + 16 high with its page list inside.
				if (!measure)
					g.DrawRectangle(Pens.LightGray,
						dx1,
						y,panelTexts.Width - dx1 - 33,
						dy + 16);
				string s = global::MdxComponents.Properties.Resources.pages + "   ";
                foreach (int page in split.GetPages())
                {
                    // Pages here are treated as 1-based, since IsBlank takes page - 1. Blank pages
                    // are shown in parentheses.
                    if (testResult.IsBlank(page - 1))
                        s += "(" + page.ToString() + "),";
                    else
                        s += page.ToString() + ",";
                }
				s = s.TrimEnd(new char[] { ',' });
				if (!measure)
					g.DrawString(s, Font, Brushes.Black, dy + dx1, y + 8);
				// The step is 16 + 2 * dy, while the box is only dy + 16 high, leaving a gap of
				// dy. With dy = 13 that is a 29-pixel box on a 42-pixel step.
				y += 16 + 2*dy;
			}
			if (!alone)
			{
				if (!measure)
					g.DrawRectangle(Pens.DarkGray,16,y0,panelTexts.Width - 33,y - y0 + 2);
				y += 18;
			}
			return y;
		}

		/// <summary>
		/// Every merge is drawn with alone set to false, so each one gets its own outer frame.
		/// Returns 0 without a result.
		/// </summary>
		private int DrawSplits(Graphics g, bool measure)
        {
            if (testResult == null) return 0;
            SizeF sizef = g.MeasureString("gMy", Font);
			int h = (int)sizef.Height;
			int dy = h + 3;
            // Here dy is the running y and h the row height, as in DrawPages.
            TestMerge[] merges = testResult.GetMerges();
			for (int i = 0; i < merges.Length; i++)
                dy = DrawMerge(g, merges[i], false, dy, h, measure);
			return dy + 1;
        }

		/// <summary>
		/// Runs the template on the chosen PDF. A bare name means the in-memory stream, which is
		/// written to a temp file that is removed afterwards. A full path is read from disk.
		/// </summary>
		private void buttonTest_Click(object sender, EventArgs e)
		{
            // Read before the "all" loop can move the selection, so the selection can be restored
            // at the end.
            bool all = (comboBoxLayout.SelectedIndex == 0);
            Cursor = Cursors.WaitCursor;
            // Scrolls back to the top, so the resized panels are shown from their start.
            panel1.AutoScrollPosition = new Point(0, 0);
            buttonTest.Enabled = false;
            panelSplit.Visible = false;
            panelTexts.Visible = false;
            pictureBoxWheel.Visible = true;
            labelMatch.Visible = false;
            labelNoMatch.Visible = false;
            // Lets the wait wheel paint before the long synchronous test call.
            Application.DoEvents();
            // Saves the template first so the test runs against the current edits.
            parent.Save();
            string path = textBoxPdf.Text;
            string fn = "";
            // A bare name refers to the in-memory PDF. It is written to the temp folder under that
            // name, and any stale copy is replaced.
            if (!Path.IsPathRooted(path))
            {
                fn = Path.GetTempPath() + textBoxPdf.Text + ".pdf";
                if (File.Exists(fn))
                    File.Delete(fn);
                File.WriteAllBytes(fn, pdfStream.ToArray());
            }
            // A FileContent carries both a name and the stream.
            FileContent fc = new FileContent((pdfStream == null)?fn:textBoxPdf.Text, pdfStream);
            // For a full path the stream is dropped, so the chosen file on disk is tested instead
            // of the original PDF.
            if (Path.IsPathRooted(textBoxPdf.Text))
                fc.fileData = null;
            string layout = "";
            // The layout name stays empty unless the user forces one, so an unforced test uses an
            // empty layout name.
            if (checkBoxLayout.Checked)
                layout = comboBoxLayout.Text;
            // An entry starting with "<" is the "all" entry. Each real layout is tried until one
            // matches. If none matches, testResult holds the last attempt.
            if (layout.StartsWith("<"))
            {
                testResult = null;
                foreach (object o in comboBoxLayout.Items)
                {
                    string lay = o.ToString();
                    if (!lay.StartsWith("<"))
                    {
                        testResult = parent.Test(fc, templatesFolder, false, lay);
                        if (testResult.Match)
                        {
                            comboBoxLayout.SelectedItem = o;
                            break;
                        }
                    }
                }
                // The list holds only "all" when the template has no layouts, so the loop sets
                // nothing and one test is run with no layout.
                if (testResult == null)
                    testResult = parent.Test(fc, templatesFolder, false, "");
            }
            else
                testResult = parent.Test(fc, templatesFolder, false, layout);
            // The temp copy is removed only after the last Test call that may read it.
            if (fn.Length > 0)
                File.Delete(fn);
			tab1 = 0;
			using (Graphics g = CreateGraphics())
			{
                foreach (int page in testResult.GetPages())
                {
                    foreach (TestTriade triad in testResult.GetPage(page).GetTriades())
                    {
                        // tab1 and tab2 collect the widest field name and text, but only tab1 is
                        // reset per run.
                        int w = (int)g.MeasureString(triad.TestField, Font).Width;
                        if (w > tab1) tab1 = w;
                        w = (int)g.MeasureString(triad.TestText, Font).Width;
                        if (w > tab2) tab2 = w;
                    }
                }
				// Measuring pass, which sizes the panels to their content before they are shown
				// and painted.
				int dy = DrawPages(g, true);
				// Only the heights change. The widths come from the designer layout.
				panelTexts.Size = new Size(panelTexts.Size.Width, dy);
				dy = DrawSplits(g, true);
				panelSplit.Size = new Size(panelSplit.Size.Width, dy);
			}
			pictureBoxWheel.Visible = false;
			ShowPanel();
            // labelMatch shows the base text followed by the quoted layout reported by the result.
            if (testResult.Match)
            {
                labelMatch.Visible = true;
                labelNoMatch.Visible = false;
                labelMatch.Text = matchText + "\"" + testResult.Layout + "\"";
            }
            else
            {
                labelMatch.Visible = false;
                labelNoMatch.Visible = true;
            }
            // Restores the "all" selection, which the loop above may have moved to the layout that
            // matched.
            if (all) comboBoxLayout.SelectedIndex = 0;
            buttonTest.Enabled = true;
            Cursor = Cursors.Default;
        }

		private void radioButtonExtraction_CheckedChanged(object sender, EventArgs e)
		{
			ShowPanel();
		}

		private void radioButtonSplit_CheckedChanged(object sender, EventArgs e)
		{
			ShowPanel();
		}

		/// <summary>
		/// The paint pass runs the same arithmetic as the measuring pass in buttonTest_Click, with
		/// measure false.
		/// </summary>
		private void panelTexts_Paint(object sender, PaintEventArgs e)
		{
			DrawPages(e.Graphics, false);
		}

		private void panelSplit_Paint(object sender, PaintEventArgs e)
		{
			DrawSplits(e.Graphics, false);
		}

		/// <summary>
		/// Hides without calling parent.CloseTest, unlike a user close handled in OnFormClosing.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Hide();
		}

		private void textBoxPdf_TextChanged(object sender, EventArgs e)
		{
            Clear();
            // Reset is only offered when the text differs from the name of the originally supplied
            // PDF.
            buttonReset.Enabled = Path.GetFileNameWithoutExtension(pdfPath) != textBoxPdf.Text;
		}

        /// <summary>
        /// Drops the result. The refreshes then paint empty panels, because the Draw methods return
        /// 0 on null. Only labelNoMatch is hidden here.
        /// </summary>
        private void Clear()
        {
            testResult = null;
            panelSplit.Refresh();
            panelTexts.Refresh();
			labelNoMatch.Visible = false;
        }

        /// <summary>
        /// Restoring the bare name fires textBoxPdf_TextChanged, which clears the result and
        /// recomputes the button, so the test goes back to using the in-memory PDF.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            textBoxPdf.Text = Path.GetFileNameWithoutExtension(pdfPath);
            buttonReset.Enabled = false;
        }

        private void checkBoxLayout_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxLayout.Enabled = checkBoxLayout.Checked;
            // Unchecking restores the editor's layout, so an unforced test uses an empty layout
            // name while the list still shows the current one.
            if (!checkBoxLayout.Checked)
                comboBoxLayout.Text = parent.GetLayoutName();
        }

        /// <summary>
        /// Opens the coverage view on the same PDF source rules as a test. The engine is closed and
        /// the temp file deleted after the dialog returns.
        /// </summary>
        private void buttonCoverage_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            buttonCoverage.Enabled = false;
            // The PDF source follows the same rules as buttonTest_Click: a temp file for a bare
            // name, the file on disk for a rooted path.
            string path = textBoxPdf.Text;
            string fn = "";
            if (!Path.IsPathRooted(path))
            {
                fn = Path.GetTempPath() + textBoxPdf.Text + ".pdf";
                if (File.Exists(fn))
                    File.Delete(fn);
                File.WriteAllBytes(fn, pdfStream.ToArray());
            }
            FileContent fc = new FileContent((pdfStream == null) ? fn : textBoxPdf.Text, pdfStream);
            if (Path.IsPathRooted(textBoxPdf.Text))
                fc.fileData = null;
            // The engine opens the stream when one is kept, and otherwise the file name.
            VintaEngine engine = new VintaEngine();
            if (fc.fileData != null)
                engine.Open((Stream)fc.fileData);
            else
                engine.Open(fc.fileName);
            // The dialog is modal, so the engine and the temp file stay in use until it closes.
            using (global::MdxComponents.Coverage form = new global::MdxComponents.Coverage(engine, parent.PrepareCoverage()))
            {
                form.ShowDialog();
            }
            // The engine is closed before the temp file is deleted.
            engine.Close();
            if (fn.Length > 0)
                File.Delete(fn);
            buttonCoverage.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disposes the container that owns toolTip1. Controls are disposed by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Positions, sizes and texts come from the form's resources, and the
        /// handlers are wired here. radioButtonExtraction starts checked, so ShowPanel first shows
        /// panelTexts.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TestForm));
            panel1 = new Panel();
            pictureBoxWheel = new PictureBox();
            buttonClose = new Button();
            buttonTest = new Button();
            buttonPdf = new Button();
            textBoxPdf = new TextBox();
            label1 = new Label();
            radioButtonExtraction = new RadioButton();
            radioButtonSplit = new RadioButton();
            labelMatch = new Label();
            labelNoMatch = new Label();
            buttonReset = new Button();
            checkBoxLayout = new CheckBox();
            comboBoxLayout = new ComboBox();
            buttonCoverage = new Button();
            toolTip1 = new ToolTip(components);
            panelSplit = new ResultPanel();
            panelTexts = new ResultPanel();
            panel1.SuspendLayout();
            ((ISupportInitialize)pictureBoxWheel).BeginInit();
            SuspendLayout();

            resources.ApplyResources(panel1, "panel1");
            panel1.BackColor = SystemColors.Window;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(pictureBoxWheel);
            panel1.Controls.Add(panelSplit);
            panel1.Controls.Add(panelTexts);
            panel1.Name = "panel1";
            toolTip1.SetToolTip(panel1, resources.GetString("panel1.ToolTip"));

            resources.ApplyResources(pictureBoxWheel, "pictureBoxWheel");
            pictureBoxWheel.Name = "pictureBoxWheel";
            pictureBoxWheel.TabStop = false;
            toolTip1.SetToolTip(pictureBoxWheel, resources.GetString("pictureBoxWheel.ToolTip"));

            resources.ApplyResources(buttonClose, "buttonClose");
            buttonClose.DialogResult = DialogResult.OK;
            buttonClose.Name = "buttonClose";
            toolTip1.SetToolTip(buttonClose, resources.GetString("buttonClose.ToolTip"));
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);

            resources.ApplyResources(buttonTest, "buttonTest");
            buttonTest.Name = "buttonTest";
            toolTip1.SetToolTip(buttonTest, resources.GetString("buttonTest.ToolTip"));
            buttonTest.UseVisualStyleBackColor = true;
            buttonTest.Click += new EventHandler(buttonTest_Click);

            resources.ApplyResources(buttonPdf, "buttonPdf");
            buttonPdf.Name = "buttonPdf";
            toolTip1.SetToolTip(buttonPdf, resources.GetString("buttonPdf.ToolTip"));
            buttonPdf.UseVisualStyleBackColor = true;
            buttonPdf.Click += new EventHandler(buttonPdf_Click);

            resources.ApplyResources(textBoxPdf, "textBoxPdf");
            textBoxPdf.Name = "textBoxPdf";
            toolTip1.SetToolTip(textBoxPdf, resources.GetString("textBoxPdf.ToolTip"));
            textBoxPdf.TextChanged += new EventHandler(textBoxPdf_TextChanged);

            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            toolTip1.SetToolTip(label1, resources.GetString("label1.ToolTip"));

            resources.ApplyResources(radioButtonExtraction, "radioButtonExtraction");
            radioButtonExtraction.Checked = true;
            radioButtonExtraction.Name = "radioButtonExtraction";
            radioButtonExtraction.TabStop = true;
            toolTip1.SetToolTip(radioButtonExtraction, resources.GetString("radioButtonExtraction.ToolTip"));
            radioButtonExtraction.UseVisualStyleBackColor = true;
            radioButtonExtraction.CheckedChanged += new EventHandler(radioButtonExtraction_CheckedChanged);

            resources.ApplyResources(radioButtonSplit, "radioButtonSplit");
            radioButtonSplit.Name = "radioButtonSplit";
            toolTip1.SetToolTip(radioButtonSplit, resources.GetString("radioButtonSplit.ToolTip"));
            radioButtonSplit.UseVisualStyleBackColor = true;
            radioButtonSplit.CheckedChanged += new EventHandler(radioButtonSplit_CheckedChanged);

            resources.ApplyResources(labelMatch, "labelMatch");
            labelMatch.BackColor = SystemColors.Window;
            labelMatch.BorderStyle = BorderStyle.FixedSingle;
            labelMatch.Name = "labelMatch";
            toolTip1.SetToolTip(labelMatch, resources.GetString("labelMatch.ToolTip"));

            resources.ApplyResources(labelNoMatch, "labelNoMatch");
            labelNoMatch.BackColor = SystemColors.Window;
            labelNoMatch.BorderStyle = BorderStyle.FixedSingle;
            labelNoMatch.Name = "labelNoMatch";
            toolTip1.SetToolTip(labelNoMatch, resources.GetString("labelNoMatch.ToolTip"));

            resources.ApplyResources(buttonReset, "buttonReset");
            buttonReset.Name = "buttonReset";
            toolTip1.SetToolTip(buttonReset, resources.GetString("buttonReset.ToolTip"));
            buttonReset.UseVisualStyleBackColor = true;
            buttonReset.Click += new EventHandler(buttonReset_Click);

            resources.ApplyResources(checkBoxLayout, "checkBoxLayout");
            checkBoxLayout.Name = "checkBoxLayout";
            toolTip1.SetToolTip(checkBoxLayout, resources.GetString("checkBoxLayout.ToolTip"));
            checkBoxLayout.UseVisualStyleBackColor = true;
            checkBoxLayout.CheckedChanged += new EventHandler(checkBoxLayout_CheckedChanged);

            resources.ApplyResources(comboBoxLayout, "comboBoxLayout");
            comboBoxLayout.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLayout.FormattingEnabled = true;
            comboBoxLayout.Name = "comboBoxLayout";
            toolTip1.SetToolTip(comboBoxLayout, resources.GetString("comboBoxLayout.ToolTip"));

            resources.ApplyResources(buttonCoverage, "buttonCoverage");
            buttonCoverage.Name = "buttonCoverage";
            toolTip1.SetToolTip(buttonCoverage, resources.GetString("buttonCoverage.ToolTip"));
            buttonCoverage.UseVisualStyleBackColor = true;
            buttonCoverage.Click += new EventHandler(buttonCoverage_Click);

            resources.ApplyResources(panelSplit, "panelSplit");
            panelSplit.Name = "panelSplit";
            toolTip1.SetToolTip(panelSplit, resources.GetString("panelSplit.ToolTip"));
            panelSplit.Paint += new PaintEventHandler(panelSplit_Paint);

            resources.ApplyResources(panelTexts, "panelTexts");
            panelTexts.Name = "panelTexts";
            toolTip1.SetToolTip(panelTexts, resources.GetString("panelTexts.ToolTip"));
            panelTexts.Paint += new PaintEventHandler(panelTexts_Paint);

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonCoverage);
            Controls.Add(comboBoxLayout);
            Controls.Add(checkBoxLayout);
            Controls.Add(buttonReset);
            Controls.Add(labelNoMatch);
            Controls.Add(labelMatch);
            Controls.Add(radioButtonSplit);
            Controls.Add(radioButtonExtraction);
            Controls.Add(panel1);
            Controls.Add(buttonClose);
            Controls.Add(textBoxPdf);
            Controls.Add(buttonTest);
            Controls.Add(label1);
            Controls.Add(buttonPdf);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TestForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)pictureBoxWheel).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// Double buffered and redrawn on resize, because the content is painted whole on each Paint.
    /// </summary>
    class ResultPanel : Panel
    {
        public ResultPanel()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }
    }
}
