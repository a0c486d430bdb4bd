/*
 * Keeps a scrolling list of fields as labels and edits the anchor settings of each field's layout
 * entry. The host fills Areas and then calls SetAreas with an MdxLayout. A label not yet on a page
 * can be dragged out, and LabelMoved decides whether the drop lands on a page; if so the label
 * becomes a placed label. Placed labels can be selected, made page or search anchors through the
 * checkboxes or the context menu, and attached to a search anchor by dragging within the list, and
 * ArrangeLabels reorders the rows after each change. Edits write straight into the MdxFieldLayout
 * objects returned by layout.GetArea and are reported through SetDirty, while the allowEvent flag
 * blocks the change handlers as controls are filled from the model.
 */
namespace ZalvoVel {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AreasControl : UserControl {
        /// <summary>
        /// Row colours by field kind. Placed labels reuse them at alpha 128, so colorNormal shows
        /// as (128, 180, 210, 255) once the field is on a page.
        /// </summary>
        private Color colorSliding = Color.FromArgb(255, 160, 160);
        private Color colorNormal = Color.FromArgb(180, 210, 255);
        private Color colorStamp = Color.FromArgb(212, 212, 080);
        private Color colorMap = Color.FromArgb(180, 212, 180);
        /// <summary>
        /// Container that owns the tooltip and the context menu; Dispose releases it together with
        /// them.
        /// </summary>
        private IContainer components;
        private ToolTip toolTip1;
        private Panel panel1;
        private CheckBox checkBoxPage;
        private CheckBox checkBoxSearch;
        private Label labelText;
        private TextBox textBoxText;
        private CheckBox checkBoxWild;
        private ContextMenuStrip contextMenuStripArea;
        private ToolStripMenuItem addAreaToolStripMenuItem;
        private ToolStripMenuItem removeAreaToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem setAsPageAnchorToolStripMenuItem;
        private ToolStripMenuItem setAsSearchAnchorToolStripMenuItem;
        private ToolStripMenuItem resetPageAnchorToolStripMenuItem;
        private ToolStripMenuItem resetSearchAnchorToolStripMenuItem;
        private ToolStripMenuItem anchorToToolStripMenuItem;
        private Label labelDefault;
        private TextBox textBoxDefault;
        private Panel panelPages;
        private TextBox textBoxPages;
        private Label label1;
        private Panel panelText;
        private Panel panelValue;
        private Panel panelInst;
        private NumericUpDown numericUpDownInst;
        private CheckBox checkBoxInst;
        private CheckBox checkBoxZoom;
        private Panel panel2;
        private NumericUpDown numericUpDownScale;
        private Panel panel3;
        private CheckBox checkBoxToler;
        private NumericUpDown numericUpDownToler;
        /// <summary>
        /// Fields supplied by the host through Areas. SetAreas builds one label per entry in list
        /// order, and GetArea searches it by Name, returning the first match.
        /// </summary>
        private List<MdxField> areas = new List<MdxField>();
        /// <summary>
        /// Set by SetAreas. Nearly every handler and public method, AreaChanged and GetFieldLayouts
        /// included, dereferences it, so SetAreas has to run first.
        /// </summary>
        private MdxLayout layout;
        /// <summary>
        /// Cursor position recorded at the last drag step; each move adds the difference between
        /// the new position and this one to the dragged label's location.
        /// </summary>
        private Point currentPoint = Point.Empty;
        /// <summary>
        /// Unplaced label currently being dragged out of the list. It is set on left mouse down and
        /// cleared on mouse up or when the host accepts the drop.
        /// </summary>
        private MdxLabel currentLabel;
        /// <summary>
        /// Public switch read by every change handler. While it is false the handlers leave the
        /// layout and SetDirty alone.
        /// </summary>
        public bool allowEvent = true;

        /// <summary>
        /// Does nothing when the layout has no area of that name.
        /// </summary>
        public void AreaChanged(string name, RectangleF rect, int page, SizeF pageSize) {
            MdxFieldLayout area = this.layout.GetArea(name);
            if (area != null) {
                area.Page = page;
                // A new RectangleF is built from the four edges of the given rectangle, and that
                // is what the layout entry stores.
                area.Rect = new RectangleF((float)rect.Left, (float)rect.Top, (float)rect.Width, (float)rect.Height);
                area.PageSize = pageSize;
            }
        }

        /// <summary>
        /// Only the fixed editor controls exist after construction; the field labels appear once
        /// SetAreas is called.
        /// </summary>
        public AreasControl() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the first label whose bounds, in panel1 client coordinates, contain p, or null
        /// when none does. The foreach casts each child to MdxLabel, which works because SetAreas
        /// adds only MdxLabel instances to panel1.
        /// </summary>
        private MdxLabel GetControl(Point p) {
            foreach (MdxLabel label in this.panel1.Controls) {
                Rectangle rectangle = new Rectangle(label.Location, label.Size);
                if (rectangle.Contains(p))
                    return label;
            }
            return null;
        }

        /// <summary>
        /// Linear search of areas by exact, case-sensitive Name. With duplicate names the first
        /// entry wins; the result is null when no field matches.
        /// </summary>
        private MdxField GetArea(string name) {
            foreach (MdxField field in this.areas) {
                if (field.Name == name)
                    return field;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds one label per field from the given layout and returns the layouts of fields
        /// already placed on a page. Every field in Areas needs a layout entry, since the result of
        /// GetArea is used without a null check.
        /// </summary>
        public MdxFieldLayout[] SetAreas(MdxLayout layout) {
            // Collects the layouts of placed fields, in Areas order, for the return value.
            List<MdxFieldLayout> list = new List<MdxFieldLayout>();
            // The layout is stored before any labels are built, because the label handlers and
            // ArrangeLabels read it.
            this.layout = layout;
            List<Control> list_c = new List<Control>();
            // Controls are copied to a list before being disposed, because disposing a control
            // removes it from the collection being enumerated.
            foreach (Control c in this.panel1.Controls) {
                list_c.Add(c);
            }
            this.panel1.Controls.Clear();
            foreach (Control c in list_c)
                c.Dispose();
            // Running y position of the next row. Rows are 20 pixels high and 24 apart, so the
            // third field starts at 48 before ArrangeLabels reorders the rows.
            int top = 0;
            foreach (MdxField field in this.areas) {
                // The entry looked up here decides placed or unplaced, the colour and the anchor
                // icon for this label.
                MdxFieldLayout area = layout.GetArea(field.Name);
                MdxLabel label = new MdxLabel();
                label.Location = new Point(4, top);
                label.Text = field.Name;
                // A field counts as placed only with page above 0 and a positive width and height;
                // placed labels are shown half transparent and return their layout in the result
                // array.
                if (area.Page > 0 && area.Rect.Width > 0 && area.Rect.Height > 0) {
                    // Tag "1" is the placed marker that l_MouseDown and the context menu read.
                    label.Tag = "1";
                    if (field.StampType)
                        label.BackColor = Color.FromArgb(128, colorStamp);
                    else
                        if (field.MapType)
                        label.BackColor = Color.FromArgb(128, colorMap);
                    else
                        label.BackColor = field.Sliding ? Color.FromArgb(128, this.colorSliding) : Color.FromArgb(128, this.colorNormal);
                    label.ForeColor = Color.DimGray;
                    list.Add(area);
                }
                else {
                    if (field.StampType)
                        label.BackColor = colorStamp;
                    else
                        if (field.MapType)
                        label.BackColor = colorMap;
                    else
                        label.BackColor = field.Sliding ? this.colorSliding : this.colorNormal;
                    // Only unplaced labels get the drag handlers used to drop them onto the page;
                    // mouse down is wired for both kinds below.
                    label.MouseMove += new MouseEventHandler(l_MouseMove);
                    label.MouseUp += new MouseEventHandler(l_MouseUp);
                    label.Cursor = Cursors.Hand;
                    label.Tag = "0";
                }
                // Width leaves room for a vertical scrollbar and 4 pixels of margin on each side,
                // so labels do not move when the scrollbar appears.
                label.Size = new Size(this.panel1.ClientRectangle.Size.Width - SystemInformation.VerticalScrollBarWidth - 8, 20);
                label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // Mouse down is attached to every label, placed or not; l_MouseDown branches on
                // Tag to decide between selecting and starting a drag.
                label.MouseDown += new MouseEventHandler(l_MouseDown);
                top += 24;
                this.panel1.Controls.Add(label);
                // The tooltip starts with the field name and gains one line per role, for example
                // name, then sliding, then the page anchor text.
                string tip = field.Name;
                if (field.Sliding)
                    tip += "\n" + MdxComponents.Properties.Resources.sliding;

                // Only one icon is shown, in priority order: page anchor, then search anchor, then
                // attached to an anchor.
                if (area.PageAnchor) {
                    label.Image = MdxComponents.Properties.Resources.anchor_page;
                    tip += "\n" + MdxComponents.Properties.Resources.pageAnchor;
                }
                else if (area.SearchAnchor) {
                    label.Image = MdxComponents.Properties.Resources.anchor;
                    tip += "\n" + MdxComponents.Properties.Resources.fieldAnchor;
                }
                else if (area.Anchor.Length > 0) {
                    label.Image = MdxComponents.Properties.Resources.anchor10;
                    tip += "\n" + MdxComponents.Properties.Resources.anchored;
                }

                this.toolTip1.SetToolTip(label, tip);
            }
            // Loading is not a user edit, so the rows are reordered with dirty false and SetDirty
            // is not raised.
            this.ArrangeLabels(false);
            return list.ToArray();
        }

        /// <summary>
        /// Fills the anchor editor from the selected field's layout entry and enables only the
        /// controls that apply to its role; with no selection, or with a comment field, it empties
        /// and disables them.
        /// </summary>
        private void EnableControls() {
            // allowEvent stays false while the controls are filled from the layout, so the change
            // handlers do not write those values back or mark the layout dirty.
            this.allowEvent = false;
            // GetSelectedArea walks the labels for one with Selected set, so the editor follows
            // the label selection rather than any stored index.
            MdxField selectedArea = this.GetSelectedArea();
            // Comment fields never get anchor options, so they fall through to the disabled state
            // like having no selection.
            if (selectedArea != null && selectedArea.Type != MdxFieldType.comment) {
                bool flag = true;
                MdxFieldLayout area = this.layout.GetArea(selectedArea.Name);
                // The page anchor box is enabled only for the field that already holds the page
                // anchor, or for any field when none exists, so there is at most one page anchor.
                if (!area.PageAnchor) {
                    foreach (MdxField field2 in this.areas) {
                        if (this.layout.GetArea(field2.Name).PageAnchor) {
                            flag = false;
                            break;
                        }
                    }
                }
                // flag stays true when this field holds the page anchor or when no field does. For
                // example, with another field already the page anchor, the box is disabled for
                // this one.
                this.checkBoxPage.Enabled = flag;
                this.checkBoxSearch.Enabled = true;
                if (area.PageAnchor || area.SearchAnchor) {
                    this.panelText.Enabled = true;
                    // The pages text applies only to search anchors; a page anchor gets the text
                    // and matching options but not the pages box.
                    this.panelPages.Enabled = area.SearchAnchor;
                    this.checkBoxWild.Enabled = true;
                    this.checkBoxZoom.Enabled = true;
                    this.checkBoxToler.Enabled = true;
                    this.textBoxText.Text = area.AnchorText;
                    this.checkBoxWild.Checked = area.AnchorWild;
                    this.checkBoxZoom.Checked = area.AnchorZoom;
                    this.checkBoxToler.Checked = area.AnchorToler;
                    // NumericUpDown throws when given a value outside its range, so AnchorPerc
                    // must lie within -20 to 20, AnchorDistance within 0 to 10 and a non-zero
                    // AnchorInst within 1 to 10.
                    this.numericUpDownScale.Value = (decimal)area.AnchorPerc;
                    this.numericUpDownToler.Value = (decimal)area.AnchorDistance;
                    // AnchorInst 0 means instance skipping is off; the spin box is shown as 1, its
                    // minimum, since it cannot show 0.
                    if (area.AnchorInst == 0) {
                        this.numericUpDownInst.Enabled = false;
                        this.numericUpDownInst.Value = 1M;
                        this.checkBoxInst.Checked = false;
                    }
                    else {
                        this.numericUpDownInst.Enabled = true;
                        this.numericUpDownInst.Value = (decimal)area.AnchorInst;
                        this.checkBoxInst.Checked = true;
                    }
                    this.checkBoxPage.Checked = area.PageAnchor;
                    this.checkBoxSearch.Checked = area.SearchAnchor;
                    // The default value box is filled here for anchors, while l_MouseDown fills it
                    // only for unplaced labels.
                    this.textBoxDefault.Text = area.Value;
                    if (area.SearchAnchor) {
                        this.textBoxPages.Text = area.Pages;
                    }
                    else {
                        this.textBoxPages.Text = "";
                    }
                }
                else {
                    // A field with neither anchor role keeps only the two anchor checkboxes
                    // enabled, so that it can be promoted.
                    this.panelText.Enabled = false;
                    this.panelPages.Enabled = false;
                    this.checkBoxWild.Enabled = false;
                    this.checkBoxZoom.Enabled = false;
                    this.checkBoxToler.Enabled = false;
                    this.textBoxText.Text = "";
                    this.textBoxDefault.Text = "";
                    this.textBoxPages.Text = "";
                    this.checkBoxWild.Checked = false;
                    this.checkBoxZoom.Checked = false;
                    this.checkBoxToler.Checked = false;
                    this.checkBoxPage.Checked = false;
                    this.checkBoxSearch.Checked = false;
                    this.numericUpDownInst.Value = 1M;
                }
                this.allowEvent = true;
            }
            else {
                // No usable selection: all anchor controls are cleared and disabled, including the
                // two role checkboxes.
                this.panelText.Enabled = false;
                this.panelPages.Enabled = false;
                this.checkBoxWild.Enabled = false;
                this.checkBoxZoom.Enabled = false;
                this.checkBoxToler.Enabled = false;
                this.checkBoxWild.Checked = false;
                this.checkBoxZoom.Checked = false;
                this.checkBoxToler.Checked = false;
                this.textBoxText.Text = "";
                this.checkBoxPage.Checked = false;
                this.checkBoxSearch.Checked = false;
                this.checkBoxPage.Enabled = false;
                this.checkBoxSearch.Enabled = false;
                this.numericUpDownInst.Value = 1M;
                this.checkBoxInst.Checked = false;
                this.numericUpDownInst.Enabled = false;
                this.allowEvent = true;
            }
        }

        /// <summary>
        /// Empties and disables every editor control, including the default value panel that
        /// EnableControls leaves as it is. Labels and their selection are not touched.
        /// </summary>
        public void ClearContent() {
            this.panelText.Enabled = false;
            this.panelPages.Enabled = false;
            this.panelValue.Enabled = false;
            this.checkBoxWild.Enabled = false;
            this.checkBoxWild.Checked = false;
            this.checkBoxZoom.Enabled = false;
            this.checkBoxZoom.Checked = false;
            this.checkBoxToler.Enabled = false;
            this.checkBoxToler.Checked = false;
            this.textBoxText.Text = "";
            this.textBoxDefault.Text = "";
            this.textBoxPages.Text = "";
            this.checkBoxPage.Checked = false;
            this.checkBoxSearch.Checked = false;
            this.checkBoxPage.Enabled = false;
            this.checkBoxSearch.Enabled = false;
            this.labelDefault.Enabled = false;
            this.textBoxDefault.Enabled = false;
            this.numericUpDownInst.Value = 1M;
            this.checkBoxInst.Checked = false;
            this.numericUpDownInst.Enabled = false;
        }

        /// <summary>
        /// Name of the label being dragged out of the list, or an empty string when no drag is in
        /// progress.
        /// </summary>
        public string CurrentArea {
            get {
                if (this.currentLabel != null)
                    return this.currentLabel.Text;
                return "";
            }
        }

        /// <summary>
        /// Stamp wins over sliding and sliding over map; in SetAreas and RestoreArea map wins over
        /// sliding, so the two orders differ when both are set.
        /// </summary>
        public Color GetColor(bool sliding, bool stamp, bool map) {
            if (stamp)
                return this.colorStamp;
            if (sliding)
                return this.colorSliding;
            if (map) {
                return this.colorMap;
            }
            return this.colorNormal;
        }

        /// <summary>
        /// Returns the live list, not a copy. Fields the host adds here appear as labels only on
        /// the next SetAreas call.
        /// </summary>
        public List<MdxField> Areas {
            get {
                return this.areas;
            }
        }

        /// <summary>
        /// Raised with the cursor's screen position and the field name. The host returns true when
        /// it placed the area; the context menu's add item passes Point.Empty instead of a drop
        /// point.
        /// </summary>
        public event LabelMovedDelegate LabelMoved;

        /// <summary>
        /// Takes no arguments, so the host acts on its own notion of the current selection.
        /// </summary>
        public event RemoveAreaDelegate RemoveArea;

        /// <summary>
        /// Carries the name of a placed label that was clicked, or an empty string to clear the
        /// host's selection.
        /// </summary>
        public event SelectAreaDelegate SelectArea;

        /// <summary>
        /// Raised after any edit to the layout. ArrangeLabels(true) calls it without a null check.
        /// </summary>
        public event SetDirtyDelegate SetDirty;

        /// <summary>
        /// Ends a drag-out that the host did not accept. ArrangeLabels sorts by Bottom, so the
        /// label snaps to the row slot nearest where it was released among the unplaced rows, and
        /// the layout is marked dirty.
        /// </summary>
        private void l_MouseUp(object sender, MouseEventArgs e) {
            if (currentLabel != null) {
                this.ArrangeLabels(true);
                this.currentLabel = null;
            }
        }

        private void l_MouseMove(object sender, MouseEventArgs e) {
            // Nothing moves unless the left button is held, a host listens to LabelMoved and a
            // drag was started by l_MouseDown.
            if ((e.Button == MouseButtons.Left) && (this.LabelMoved != null) && (this.currentLabel != null)) {
                // Cursor.Position is in screen coordinates, so only the difference since the last
                // move is added to the label location; currentPoint must be updated in the same
                // screen space.
                this.currentLabel.Location = new Point(this.currentLabel.Location.X + Cursor.Position.X - this.currentPoint.X, this.currentLabel.Location.Y + Cursor.Position.Y - this.currentPoint.Y);
                this.currentPoint = Cursor.Position;
                if (this.LabelMoved != null) {
                    // The handler may run nested events that clear currentLabel, so the label is
                    // kept in a local and restored before it is used.
                    MdxLabel temp = currentLabel;
                    // LabelMoved returns true when the host accepts the drop on the page; the
                    // label is then turned into a placed label: drag handlers removed, colour
                    // halved in alpha and Tag set to "1".
                    if (this.LabelMoved(this.currentPoint, this.currentLabel.Text)) {
                        currentLabel = temp;

                        currentLabel.MouseMove -= new MouseEventHandler(this.l_MouseMove);
                        currentLabel.MouseUp -= new MouseEventHandler(this.l_MouseUp);
                        // Unplaced colours have full alpha, so applying alpha 128 to the current
                        // colour gives the same result as the placed colour in SetAreas.
                        currentLabel.BackColor = Color.FromArgb(128, currentLabel.BackColor);
                        currentLabel.ForeColor = Color.DimGray;
                        currentLabel.Cursor = Cursors.Default;
                        currentLabel.Tag = "1";
                        this.currentLabel = null;
                        // currentLabel is cleared before ArrangeLabels, so the following mouse up
                        // does not arrange and mark dirty a second time.
                        this.ArrangeLabels(true);
                    }
                }
            }
        }

        /// <summary>
        /// Left click on a placed label selects it and may start an in-list drag; left click on an
        /// unplaced label starts a drag-out; right click fills and shows the context menu. The area
        /// lookup is used without a null check, so every label needs a layout entry.
        /// </summary>
        private void l_MouseDown(object sender, MouseEventArgs e) {
            MdxLabel label = sender as MdxLabel;
            MdxFieldLayout area = this.layout.GetArea((sender as MdxLabel).Text);
            MdxField field = this.GetArea((sender as MdxLabel).Text);
            if (e.Button == MouseButtons.Left) {
                // Tag "1" marks a label already placed on a page and "0" one still waiting to be
                // dragged on; the two branches below depend on this string value.
                if (label.Tag.ToString() == "1") {
                    if (this.SelectArea != null) {
                        this.SelectArea((sender as MdxLabel).Text);
                    }
                    // Only non-anchor placed labels can be dragged within the list, to attach them
                    // under a search anchor; anchors themselves stay put.
                    if (!area.PageAnchor && !area.SearchAnchor) {
                        label.MouseMove += new MouseEventHandler(this.lb_MouseMove);
                        label.MouseUp += new MouseEventHandler(this.lb_MouseUp);
                        // BringToFront draws the dragged label over its neighbours. It also moves
                        // the label to the front of panel1.Controls, which changes the order of
                        // every foreach over that collection.
                        label.BringToFront();
                        this.currentPoint = Cursor.Position;
                    }
                    // allowEvent is turned off so that filling the pages and default boxes does not
                    // write into the previously selected field's layout through their handlers.
                    this.allowEvent = false;
                    // The pages box is filled for any placed label, while the default value panel
                    // is disabled, since the value is edited only before placement.
                    this.textBoxPages.Text = area.Pages;
                    textBoxDefault.Text = "";
                    this.allowEvent = true;
                    this.panelValue.Enabled = false;
                    // Exactly the clicked label ends up selected, and only labels whose state
                    // changed are invalidated for a repaint.
                    foreach (MdxLabel label2 in this.panel1.Controls) {
                        bool selected = label2.Selected;
                        label2.Selected = label2 == label;
                        if (selected != label2.Selected)
                            label2.Invalidate();
                    }
                    // Runs after the selection flags are updated, because it reads them through
                    // GetSelectedArea.
                    this.EnableControls();
                }
                else if (LabelMoved != null) {
                    // The previous drag label is deselected first, so at most one label shows as
                    // selected.
                    if (currentLabel != null)
                        currentLabel.Selected = false;
                    // This branch is only reached when LabelMoved has a subscriber, yet SelectArea
                    // is called without a null check, so the host must subscribe to both.
                    this.SelectArea("");
                    // The drag starts from the current screen cursor position, which l_MouseMove
                    // then updates step by step.
                    this.currentLabel = sender as MdxLabel;
                    this.currentLabel.Selected = true;
                    this.currentPoint = Cursor.Position;
                    // Stamp fields get no default value editing, and every other unplaced field
                    // does.
                    this.panelValue.Enabled = !field.StampType;
                    this.textBoxPages.Text = "";
                    this.textBoxDefault.Text = area.Value;
                }
            }
            // Each right click sets the visibility of every menu item anew, so nothing carries
            // over from the previous opening.
            if (e.Button == MouseButtons.Right) {
                if (label.Tag.ToString() == "1" && this.SelectArea != null) {
                    this.SelectArea((sender as MdxLabel).Text);
                }
                // Add or remove is chosen by Page alone: Page 1 with an empty rectangle still
                // offers remove, although SetAreas would show that label as unplaced.
                if (area.Page > 0) {
                    this.removeAreaToolStripMenuItem.Visible = true;
                    this.addAreaToolStripMenuItem.Visible = false;
                }
                else {
                    this.removeAreaToolStripMenuItem.Visible = false;
                    this.addAreaToolStripMenuItem.Visible = true;
                }
                // A page anchor can be reset or turned into a search anchor; the search checkbox
                // handler clears PageAnchor when that happens.
                if (area.PageAnchor) {
                    this.setAsPageAnchorToolStripMenuItem.Visible = false;
                    this.setAsSearchAnchorToolStripMenuItem.Visible = true;
                    this.resetPageAnchorToolStripMenuItem.Visible = true;
                    this.resetSearchAnchorToolStripMenuItem.Visible = false;
                    this.anchorToToolStripMenuItem.Visible = false;
                }
                else {
                    bool enabled = true;
                    // Only one page anchor is allowed in the whole layout, so the menu item is
                    // offered only while no label holds one.
                    foreach (MdxLabel l in this.panel1.Controls) {
                        if (this.layout.GetArea(l.Text).PageAnchor) {
                            enabled = false;
                            break;
                        }
                    }
                    this.setAsPageAnchorToolStripMenuItem.Visible = enabled;

                    // determine wether the setAsPageAnchorToolStripMenu should be visable
                    // it should only be visable when there is no other label with pageAnchor = true
                }
                if (area.SearchAnchor) {
                    this.setAsSearchAnchorToolStripMenuItem.Visible = false;
                    this.resetPageAnchorToolStripMenuItem.Visible = false;
                    this.resetSearchAnchorToolStripMenuItem.Visible = true;
                    this.anchorToToolStripMenuItem.Visible = false;
                }
                // A plain field can become a search anchor or attach to one; the submenu is
                // rebuilt from scratch on each opening.
                if (!area.PageAnchor && !area.SearchAnchor) {
                    this.setAsSearchAnchorToolStripMenuItem.Visible = true;
                    this.resetPageAnchorToolStripMenuItem.Visible = false;
                    this.resetSearchAnchorToolStripMenuItem.Visible = false;
                    this.anchorToToolStripMenuItem.Visible = false;
                    // The value set here is replaced once the submenu has been filled, where
                    // visibility depends on the item count.
                    this.anchorToToolStripMenuItem.Visible = true;
                    this.anchorToToolStripMenuItem.DropDownItems.Clear();
                    foreach (MdxLabel l in this.panel1.Controls) {
                        MdxFieldLayout a = this.layout.GetArea(l.Text);
                        // A search anchor the label is already attached to is left out of the
                        // submenu, along with any label that is not a search anchor.
                        if (a.SearchAnchor && a.Name != area.Anchor) {
                            // The text has the form prefix space quote name quote;
                            // anchorToToolStripMenuItem_DropDownItemClicked parses the name back
                            // out of the quotes.
                            this.anchorToToolStripMenuItem.DropDownItems.Add(MdxComponents.Properties.Resources.anchorTo + " \"" + l.Text + "\"");
                        }
                    }
                    // Visibility is decided before the separator and clear item are added, so the
                    // submenu stays hidden when no other anchor can be chosen, even if the label
                    // already has an anchor.
                    this.anchorToToolStripMenuItem.Visible = this.anchorToToolStripMenuItem.DropDownItems.Count > 0;
                    if (area.Anchor.Length > 0) {
                        // A "-" item text gives a separator. Any item without a quote past its
                        // first character, such as the clear entry, is handled as clearing the
                        // anchor.
                        this.anchorToToolStripMenuItem.DropDownItems.Add("-");
                        this.anchorToToolStripMenuItem.DropDownItems.Add(MdxComponents.Properties.Resources.anchorClear);
                    }
                }
                // The menu's Tag carries the label name to addAreaToolStripMenuItem_Click, which
                // runs after this handler has returned.
                this.contextMenuStripArea.Tag = label.Text;
                // Stamp fields can never become page or search anchors, so these items are hidden
                // whatever was decided above.
                if (field.StampType) {
                    this.setAsPageAnchorToolStripMenuItem.Visible = false;
                    this.setAsSearchAnchorToolStripMenuItem.Visible = false;
                }
                // The separator above the anchor items is hidden for stamp fields, whose anchor
                // items are hidden as well.
                toolStripMenuItem1.Visible = !field.StampType;
                // Cursor.Position is in screen coordinates, which ContextMenuStrip.Show expects.
                this.contextMenuStripArea.Show(Cursor.Position);
            }

        }

        /// <summary>
        /// Returns the name of the search anchor under the cursor, on the same page as the dragged
        /// label, or an empty string when there is none.
        /// </summary>
        private string GetAnchor(MdxLabel l) {
            MdxFieldLayout layoutAnchor1 = this.layout.GetArea(l.Text);
            foreach (MdxLabel label in this.panel1.Controls) {
                // Screen coordinates are compared because Cursor.Position is in screen space; the
                // dragged label itself is included but matches only if it is itself a search
                // anchor.
                if (label.RectangleToScreen(label.ClientRectangle).Contains(Cursor.Position)) {
                    MdxFieldLayout layoutAnchor2 = this.layout.GetArea(label.Text);
                    // A search anchor on another page is ignored, so a label can only attach to an
                    // anchor on its own page.
                    if (layoutAnchor2.SearchAnchor && (layoutAnchor1.Page == layoutAnchor2.Page))
                        return label.Text;
                }
            }
            return "";
        }

        /// <summary>
        /// Ends an in-list drag of a placed label. The handlers are removed here because
        /// l_MouseDown adds them on each press and they must exist only during the drag.
        /// </summary>
        private void lb_MouseUp(object sender, MouseEventArgs e) {
            MdxLabel label = sender as MdxLabel;
            label.MouseMove -= new MouseEventHandler(this.lb_MouseMove);
            label.MouseUp -= new MouseEventHandler(this.lb_MouseUp);
            // Looked up again at release, so the final cursor position decides the anchor, not the
            // last hover.
            string a = this.GetAnchor(sender as MdxLabel);
            MdxFieldLayout area = this.layout.GetArea(label.Text);
            // The image serves as the drop flag set by lb_MouseMove: null means the label was
            // dragged off its current anchor, so that link is cleared.
            if (label.Image == null) {
                area.Anchor = "";
                this.toolTip1.SetToolTip(label, label.Text);
            }
            else if (a.Length > 0) {
                area.Anchor = a;
                this.toolTip1.SetToolTip(label, label.Text + "\n" + MdxComponents.Properties.Resources.anchored);
            }
            this.ArrangeLabels(true);
        }

        /// <summary>
        /// Sets every label's Y from its role, so the list reads page anchor, search anchors each
        /// with their attached labels, then the rest. With dirty true it raises SetDirty, which has
        /// no null check here.
        /// </summary>
        private void ArrangeLabels(bool dirty) {
            // Scroll is reset to the origin before relocating labels because Control.Location is
            // measured relative to the scrolled client area; the saved offset is restored at the
            // end, negated since AutoScrollPosition reads back negative and is set positive.
            int scrollPos = this.panel1.AutoScrollPosition.Y;
            this.panel1.AutoScrollPosition = new Point(0, 0);
            // Working copy of all labels, sorted below; the Controls collection itself is not
            // reordered.
            List<MdxLabel> list = new List<MdxLabel>();
            foreach (MdxLabel label in this.panel1.Controls) {
                // Every label is first reset to full width; attached labels are narrowed again
                // once they are placed under their anchor.
                label.Size = new Size(this.panel1.Width - SystemInformation.VerticalScrollBarWidth - 8, label.Size.Height);
                list.Add(label);
            }
            // Labels are first ordered by their current Bottom, so a label dragged in the list
            // keeps the vertical position it was dropped at within its group.
            list.Sort(new LabelsComparer());
            int top = 0;
            // Labels already given a row, removed from the working list afterwards so that each is
            // laid out once per group pass.
            List<MdxLabel> list2 = new List<MdxLabel>();
            // Layout order is fixed: the page anchor first, then each search anchor followed
            // directly by the labels anchored to it, then everything else, each row 24 pixels
            // apart.
            foreach (MdxLabel label2 in list) {
                // With more than one page anchor they would all be stacked first; the menu and
                // checkbox rules allow only one.
                if (this.layout.GetArea(label2.Text).PageAnchor) {
                    label2.Location = new Point(4, top);
                    top += 24;
                    list2.Add(label2);
                }
            }
            foreach (MdxLabel label3 in list) {
                if (this.layout.GetArea(label3.Text).SearchAnchor) {
                    label3.Location = new Point(4, top);
                    top += 24;
                    list2.Add(label3);
                    // Anchored labels are indented by 8 pixels and narrowed by 8 so they read as
                    // children; for example with a 200 pixel wide search anchor at x 4, its child
                    // is placed at x 12 with width 192.
                    foreach (MdxLabel label4 in list) {
                        // Only an Anchor that names a search anchor's label places a label here;
                        // an Anchor naming anything else leaves it among the remaining rows.
                        if (this.layout.GetArea(label4.Text).Anchor == label3.Text) {
                            label4.Location = new Point(12, top);
                            label4.Size = new Size(label3.Size.Width - 8, label3.Size.Height);
                            top += 24;
                            list2.Add(label4);
                        }
                    }
                }
            }
            // Placed labels are removed afterwards rather than during enumeration, since List<T>
            // throws if changed while being enumerated.
            foreach (MdxLabel label5 in list2) {
                list.Remove(label5);
            }
            // Remaining labels, placed and unplaced mixed, keep their sorted order, so a label
            // dropped between two rows stays between them.
            foreach (MdxLabel label6 in list) {
                label6.Location = new Point(4, top);
                top += 24;
            }
            // Restoring after the relocation keeps the same part of the list in view, as long as
            // the content is still tall enough.
            this.panel1.AutoScrollPosition = new Point(0, -scrollPos);
            if (dirty)
                this.SetDirty();
        }

        /// <summary>
        /// Moves a placed label vertically only and sets its icon to show whether a release here
        /// would attach it, detach it or change nothing.
        /// </summary>
        private void lb_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                // find anchor
                MdxLabel l = sender as MdxLabel;
                MdxFieldLayout a = this.layout.GetArea(l.Text);
                // Only Y follows the cursor; X stays at its indent until ArrangeLabels runs on
                // release.
                l.Location = new Point(l.Location.X, l.Location.Y + Cursor.Position.Y - this.currentPoint.Y);
                this.currentPoint = Cursor.Position;
                string anchor = GetAnchor(l);
                if (anchor.Length > 0) {
                        // Hovering over the anchor the label already belongs to clears the image,
                        // and on drop that clears the link, which makes a second drag onto the
                        // same anchor detach it.
                        if (a.Anchor == anchor) {
                        l.Image = null;
                        return;
                    }
                    // Over a different same-page search anchor the attach icon is shown. Away from
                    // any anchor the icon is left as it was, and lb_MouseUp then keeps the old
                    // link.
                    l.Image = MdxComponents.Properties.Resources.anchor10;
                }

            }
        }

        /// <summary>
        /// Selects the label with the given name and scrolls just far enough to bring it into view,
        /// above or below.
        /// </summary>
        public void SelectAnnotation(string name) {
            // Sets Selected on the matching label and clears it on all others, so at most one
            // label is selected when names are unique.
            foreach (MdxLabel label in this.panel1.Controls) {
                label.Selected = label.Text == name;
                if (label.Text == name) {
                    if (label.Top < 0)
                        this.panel1.AutoScrollPosition = new Point(0, -this.panel1.AutoScrollPosition.Y + label.Top);
                    else if ((label.Top + label.Height) > this.panel1.ClientRectangle.Height)
                        this.panel1.AutoScrollPosition = new Point(0, -this.panel1.AutoScrollPosition.Y + label.Top + label.Height - this.panel1.ClientRectangle.Height);
                }
            }
            // The editor is refreshed even when no label matched, which empties and disables it.
            this.EnableControls();

        }

        /// <summary>
        /// Returns the field of the first selected label. It returns null when nothing is selected,
        /// and also when that label's text matches no field in Areas.
        /// </summary>
        public MdxField GetSelectedArea() {
            foreach (MdxLabel label in this.panel1.Controls) {
                if (label.Selected)
                    return this.GetArea(label.Text);
            }
            return null;
        }

        /// <summary>
        /// Returns false when nothing is selected; otherwise asks the host to remove the area
        /// through RemoveArea and returns true even with no subscriber.
        /// </summary>
        public bool RemoveSelected() {
            if (this.GetSelectedArea() == null)
                return false;
            if (this.RemoveArea != null)
                this.RemoveArea();
            return true;
        }

        /// <summary>
        /// Returns a label to its unplaced state: drag handlers back on, full colour, Tag "0", and
        /// its layout page and rectangle cleared.
        /// </summary>
        public void RestoreArea(string name) {
            foreach (MdxLabel label in this.panel1.Controls) {
                if (label.Text == name) {
                    MdxField field = this.GetArea(name);
                    if (field.StampType)
                        label.BackColor = colorStamp;
                    else
                        if (field.MapType)
                        label.BackColor = colorMap;
                    else
                        label.BackColor = field.Sliding ? this.colorSliding : this.colorNormal;

                    // Handlers are added back so that the label can be dragged out again after its
                    // area was removed from the page.
                    label.MouseMove += new MouseEventHandler(this.l_MouseMove);
                    label.MouseUp += new MouseEventHandler(this.l_MouseUp);
                    label.Cursor = Cursors.Hand;
                    label.Tag = "0";
                    label.Selected = false;
                    label.ForeColor = this.ForeColor;
                    MdxFieldLayout area = this.layout.GetArea(name);
                    // Page 0 and an empty rectangle are what SetAreas uses to treat a field as
                    // unplaced.
                    area.Page = 0;
                    area.Rect = RectangleF.Empty;
                }
            }
            this.EnableControls();
        }

        /// <summary>
        /// Writes the page anchor flag for the selected field, refreshes its icon and the editor,
        /// then reorders the list. EnableInst runs even when the handler was blocked, so the
        /// instance panel always follows the two role boxes.
        /// </summary>
        private void checkBoxPage_CheckedChanged(object sender, EventArgs e) {
            if (this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    // A field is at most one kind of anchor: checking page clears search, in the
                    // model and in the other checkbox, which is silent because allowEvent is
                    // already false.
                    if (this.checkBoxPage.Checked) {
                        area.PageAnchor = true;
                        area.SearchAnchor = false;
                        this.checkBoxSearch.Checked = false;
                    }
                    else {
                        area.PageAnchor = false;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    // UpdateLabel runs before EnableControls, so the icon and tooltip already show
                    // the new role when the editor is refilled.
                    this.UpdateLabel(field.Name);
                    this.EnableControls();
                    this.allowEvent = true;
                    // allowEvent is restored before ArrangeLabels, and ArrangeLabels(true) calls
                    // SetDirty without a null check, so SetDirty needs a subscriber.
                    this.ArrangeLabels(true);
                }

            }
            EnableInst();
        }

        /// <summary>
        /// Instance skipping applies only to anchors: the panel is enabled while either role box is
        /// checked.
        /// </summary>
        void EnableInst() {
            panelInst.Enabled = checkBoxPage.Checked || checkBoxSearch.Checked;
        }

        /// <summary>
        /// Rebuilds the icon and tooltip of the first label with this text from its layout entry,
        /// clearing the icon when the field has no anchor role. Refresh repaints at once instead of
        /// waiting for the next paint cycle.
        /// </summary>
        private void UpdateLabel(string text) {
            foreach (MdxLabel label in this.panel1.Controls) {
                if (label.Text == text) {
                    MdxFieldLayout area = this.layout.GetArea(text);
                    string tip = text;
                    if (area.PageAnchor) {
                        label.Image = MdxComponents.Properties.Resources.anchor_page;
                        tip += "\n" + MdxComponents.Properties.Resources.pageAnchor;
                    }
                    else if (area.SearchAnchor) {
                        label.Image = MdxComponents.Properties.Resources.anchor;
                        tip += "\n" + MdxComponents.Properties.Resources.fieldAnchor;
                    }
                    else
                        if (area.Anchor.Length > 0) {
                        label.Image = MdxComponents.Properties.Resources.anchor10;
                        tip += "\n" + MdxComponents.Properties.Resources.anchored;
                    }
                    else
                        label.Image = null;

                    this.toolTip1.SetToolTip(label, tip);
                    label.Refresh();
                    return;
                }
            }
        }

        /// <summary>
        /// The search counterpart of checkBoxPage_CheckedChanged; turning search on clears the page
        /// anchor, and turning it off detaches every label that named this field as its anchor.
        /// </summary>
        private void checkBoxSearch_CheckedChanged(object sender, EventArgs e) {
            if (this.allowEvent && this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    if (this.checkBoxSearch.Checked) {
                        area.PageAnchor = false;
                        area.SearchAnchor = true;
                        this.checkBoxPage.Checked = false;
                    }
                    else {
                        area.SearchAnchor = false;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.UpdateLabel(field.Name);
                    // When a field stops being a search anchor, every label attached to it is
                    // detached, so no Anchor is left naming a non-anchor.
                    if (!this.checkBoxSearch.Checked) {
                        foreach (MdxLabel l in this.panel1.Controls) {
                            MdxFieldLayout a = this.layout.GetArea(l.Text);
                            if (a.Anchor == field.Name) {
                                a.Anchor = "";
                                this.UpdateLabel(a.Name);
                            }
                        }
                    }
                    this.EnableControls();
                    this.allowEvent = true;
                    this.ArrangeLabels(true);
                }
            }
            EnableInst();
        }

        /// <summary>
        /// AnchorText is stored only for anchors, but SetDirty is raised for any selected field.
        /// The tooltip mirrors the text whether or not the handler was blocked.
        /// </summary>
        private void textBoxText_TextChanged(object sender, EventArgs e) {
            if (this.allowEvent && this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    if (area.SearchAnchor || area.PageAnchor) {
                        area.AnchorText = this.textBoxText.Text;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
            this.toolTip1.SetToolTip(this.textBoxText, this.textBoxText.Text);
        }

        private void checkBoxWild_CheckedChanged(object sender, EventArgs e) {
            if (this.allowEvent && this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    // Wildcard matching excludes scaling and distance tolerance; the other two
                    // boxes are unticked while events are blocked and the model is updated from
                    // all three.
                    if (checkBoxWild.Checked) {
                        checkBoxZoom.Checked = false;
                        checkBoxToler.Checked = false;
                    }
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    if (area.SearchAnchor || area.PageAnchor) {
                        // All three flags are written together, so unticking the other two boxes
                        // while the handler is blocked still reaches the model.
                        area.AnchorWild = this.checkBoxWild.Checked;
                        area.AnchorZoom = checkBoxZoom.Checked;
                        area.AnchorToler = checkBoxToler.Checked;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
        }

        /// <summary>
        /// While a drag-out label is held and the cursor moves over the panel background, the label
        /// follows vertically by the difference from currentPoint, which is then set to the
        /// panel-relative cursor position.
        /// </summary>
        private void panel1_MouseMove(object sender, MouseEventArgs e) {
            if ((this.currentLabel != null) && (e.Button == MouseButtons.Left)) {
                this.currentLabel.Location = new Point(this.currentLabel.Location.X, this.currentLabel.Location.Y + e.Y - this.currentPoint.Y);
                this.currentPoint = new Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// Lets the host place an unplaced field without a drop point: LabelMoved gets Point.Empty,
        /// and on true the label is converted exactly as after a drag-out.
        /// </summary>
        private void addAreaToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.LabelMoved != null) {
                string name = this.contextMenuStripArea.Tag.ToString();
                if (this.LabelMoved(Point.Empty, name)) {
                    foreach (MdxLabel label in this.panel1.Controls) {
                        if (label.Text == name) {
                            label.MouseMove -= new MouseEventHandler(this.l_MouseMove);
                            label.MouseUp -= new MouseEventHandler(this.l_MouseUp);
                            label.BackColor = Color.FromArgb(128, label.BackColor);
                            label.ForeColor = Color.DimGray;
                            label.Cursor = Cursors.Default;
                            label.Tag = "1";
                            // Runs once for each label with the name, which is once when names are
                            // unique.
                            this.ArrangeLabels(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The host removes its current selection; the control relies on the host to call
        /// RestoreArea afterwards for the label.
        /// </summary>
        private void removeAreaToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.RemoveArea != null)
                this.RemoveArea();
        }

        /// <summary>
        /// Routes through the checkbox so its handler does the model update. Setting Checked to its
        /// current value raises no CheckedChanged, so a repeat click does nothing.
        /// </summary>
        private void setAsPageAnchorToolStripMenuItem_Click(object sender, EventArgs e) {
            MdxField selectedArea = this.GetSelectedArea();
            if (selectedArea != null)
                this.checkBoxPage.Checked = true;
        }

        private void resetPageAnchorToolStripMenuItem_Click(object sender, EventArgs e) {
            MdxField selectedArea = this.GetSelectedArea();
            if (selectedArea != null)
                this.checkBoxPage.Checked = false;
        }

        private void setAsSearchAnchorToolStripMenuItem_Click(object sender, EventArgs e) {
            MdxField selectedArea = this.GetSelectedArea();
            if (selectedArea != null)
                this.checkBoxSearch.Checked = true;
        }

        private void resetSearchAnchorToolStripMenuItem_Click(object sender, EventArgs e) {
            MdxField selectedArea = this.GetSelectedArea();
            if (selectedArea != null)
                this.checkBoxSearch.Checked = false;
        }

        /// <summary>
        /// Attaches the selected field to the anchor named in the clicked submenu entry, or clears
        /// the link, updates its icon and reorders the list.
        /// </summary>
        private void anchorToToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            MdxField field = this.GetSelectedArea();
            if (field != null) {
                MdxFieldLayout area = this.layout.GetArea(field.Name);
                string text = e.ClickedItem.Text;
                // Submenu items are either 'prefix "name"' entries or the separator and clear
                // item; only entries with a quote after position 0 set an anchor, anything else
                // clears it.
                int index = text.IndexOf('"');
                if (index > 0) {
                    // Substring from the first quote and trimming quotes at both ends yields the
                    // name; a field name that itself begins or ends with a quote would lose it.
                    text = text.Substring(index).Trim(new char[] { '"' });
                    // The icon is changed directly here rather than through UpdateLabel, so the
                    // tooltip keeps its previous text.
                    area.Anchor = text;
                    foreach (MdxLabel label in this.panel1.Controls) {
                        if (label.Text == field.Name)
                            label.Image = MdxComponents.Properties.Resources.anchor10;
                    }
                }
                else {
                    area.Anchor = "";
                    foreach (MdxLabel label in this.panel1.Controls) {
                        if (label.Text == field.Name)
                            label.Image = null;
                    }
                }
                ArrangeLabels(true);
            }
        }

        /// <summary>
        /// Layouts follow the order of panel1.Controls, which BringToFront in l_MouseDown changes,
        /// so the list order need not match the order on screen.
        /// </summary>
        public List<MdxFieldLayout> GetFieldLayouts() {
            List<MdxFieldLayout> list = new List<MdxFieldLayout>();
            foreach (MdxLabel label in this.panel1.Controls) {
                list.Add(this.layout.GetArea(label.Text));
            }
            return list;
        }

        /// <summary>
        /// Returns the first label with exactly this text, or null.
        /// </summary>
        public MdxLabel GetLabel(string text) {
            foreach (MdxLabel label in this.panel1.Controls) {
                if (label.Text == text)
                    return label;
            }
            return null;
        }

        /// <summary>
        /// Clicking empty space clears the selection in the list and in the host. EnableControls is
        /// not called, so the anchor editor keeps its last values.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                foreach (MdxLabel label in this.panel1.Controls) {
                    label.Selected = false;
                }
                if (SelectArea != null)
                    this.SelectArea("");
                this.panelValue.Enabled = false;
                this.textBoxDefault.Text = "";
                this.textBoxPages.Text = "";
            }
        }

        /// <summary>
        /// Returns a negative, zero or positive value as x sits above, level with, or below y.
        /// </summary>
        public class LabelsComparer : IComparer<MdxLabel> {
            public int Compare(MdxLabel x, MdxLabel y) {
                // Sorting by the Bottom edge; labels share a height of 20, so this orders them the
                // same as by Top.
                return (x.Bottom - y.Bottom);
            }
        }

        /// <summary>
        /// Value is stored for any selected field, anchor or not, whenever the handler is not
        /// blocked.
        /// </summary>
        private void textBoxDefault_TextChanged(object sender, EventArgs e) {
            if (this.allowEvent && this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    this.layout.GetArea(field.Name).Value = this.textBoxDefault.Text;
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
            this.toolTip1.SetToolTip(this.textBoxDefault, this.textBoxDefault.Text);
        }

        /// <summary>
        /// Pages is stored for any selected field, although the pages box is enabled only for
        /// search anchors.
        /// </summary>
        private void textBoxPages_TextChanged(object sender, EventArgs e) {
            if (this.allowEvent && this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    this.layout.GetArea(field.Name).Pages = this.textBoxPages.Text;
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
        }

        /// <summary>
        /// AnchorInst gets the spin value only while the instance box is ticked; otherwise 0 is
        /// stored, meaning skipping is off.
        /// </summary>
        private void numericUpDownInst_ValueChanged(object sender, EventArgs e) {
            if (this.allowEvent && this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    if (area.SearchAnchor || area.PageAnchor) {
                        if (this.checkBoxInst.Checked)
                            area.AnchorInst = (int)this.numericUpDownInst.Value;
                        else
                            area.AnchorInst = 0;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
        }

        private void checkBoxInst_CheckedChanged(object sender, EventArgs e) {
            // Instance skipping and distance tolerance exclude each other; unticking tolerance
            // here runs its own handler, which after this handler's state check updates the model.
            if (this.checkBoxInst.Checked) {
                this.checkBoxToler.Checked = false;
                this.numericUpDownInst.Enabled = true;
            }
            else {
                this.numericUpDownInst.Enabled = false;
                // Turning skipping off resets the spin box to 1; a stored AnchorInst of 0 is what
                // marks skipping as off.
                this.numericUpDownInst.Value = 1M;
            }
            // The same store as numericUpDownInst_ValueChanged, repeated here because ticking the
            // box does not change the spin value.
            if (this.allowEvent && this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    if (area.SearchAnchor || area.PageAnchor) {
                        if (this.checkBoxInst.Checked)
                            area.AnchorInst = (int)this.numericUpDownInst.Value;
                        else
                            area.AnchorInst = 0;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
        }

        /// <summary>
        /// Scaling excludes wildcard matching: ticking it unticks wild while blocked and then
        /// stores zoom, tolerance and wild together.
        /// </summary>
        private void checkBoxZoom_CheckedChanged(object sender, EventArgs e) {
            if (this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    if (this.checkBoxZoom.Checked) {
                        this.checkBoxWild.Checked = false;
                    }
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    if (area.SearchAnchor || area.PageAnchor) {
                        area.AnchorZoom = this.checkBoxZoom.Checked;
                        area.AnchorToler = this.checkBoxToler.Checked;
                        area.AnchorWild = this.checkBoxWild.Checked;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
            // The scale box is usable only with scaling on, and is reset to 10 when scaling is
            // off; that reset raises numericUpDownScale_ValueChanged and so may store 10 as
            // AnchorPerc.
            numericUpDownScale.Enabled = checkBoxZoom.Checked;
            if (!checkBoxZoom.Checked)
                numericUpDownScale.Value = 10;
        }

        /// <summary>
        /// Stores the scale value as AnchorPerc for anchors and rewrites AnchorWild from its box at
        /// the same time.
        /// </summary>
        private void numericUpDownScale_ValueChanged(object sender, EventArgs e) {
            if (this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    if (area.SearchAnchor || area.PageAnchor) {
                        // The spin box range is -20 to 20, so AnchorPerc holds a signed whole
                        // number; the decimal cast drops nothing since the box has no decimals.
                        area.AnchorPerc = (int)this.numericUpDownScale.Value;
                        area.AnchorWild = this.checkBoxWild.Checked;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
        }

        /// <summary>
        /// Tolerance excludes both wildcard matching and instance skipping; both boxes are unticked
        /// while the handler is blocked, and the model is updated here.
        /// </summary>
        private void checkBoxToler_CheckedChanged(object sender, EventArgs e) {
            if (this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    this.allowEvent = false;
                    if (this.checkBoxToler.Checked) {
                        this.checkBoxWild.Checked = false;
                        this.checkBoxInst.Checked = false;
                    }
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    if (area.SearchAnchor || area.PageAnchor) {
                        area.AnchorToler = this.checkBoxToler.Checked;
                        area.AnchorWild = this.checkBoxWild.Checked;
                        // Zeroing AnchorInst matches the unticked instance box, whose own handler
                        // was blocked and did not store it.
                        if (this.checkBoxToler.Checked)
                            area.AnchorInst = 0;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
            // The distance box is usable only with tolerance on and goes back to 2 when it is off,
            // which may store 2 as AnchorDistance through its change handler.
            numericUpDownToler.Enabled = checkBoxToler.Checked;
            if (!checkBoxToler.Checked)
                numericUpDownToler.Value = 2;
        }

        /// <summary>
        /// The distance box ranges from 0 to 10 in whole steps, so the int cast keeps its value as
        /// AnchorDistance.
        /// </summary>
        private void numericUpDownToler_ValueChanged(object sender, EventArgs e) {
            if (this.allowEvent) {
                MdxField field = this.GetSelectedArea();
                if (field != null) {
                    MdxFieldLayout area = this.layout.GetArea(field.Name);
                    if (area.SearchAnchor || area.PageAnchor) {
                        area.AnchorDistance = (int)this.numericUpDownToler.Value;
                    }
                    if (this.SetDirty != null)
                        this.SetDirty();
                    this.allowEvent = true;
                }
            }
        }

        /// <summary>
        /// components holds the tooltip and the context menu; the child controls are released by
        /// the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, loads their positions, sizes and texts from the resource
        /// file keyed by control name, and wires every handler. Layout is suspended around the
        /// setup so it runs once at the end.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreasControl));
            this.toolTip1 = new ToolTip(this.components);
            this.panel1 = new Panel();
            this.checkBoxPage = new CheckBox();
            this.checkBoxSearch = new CheckBox();
            this.labelText = new Label();
            this.textBoxText = new TextBox();
            this.checkBoxWild = new CheckBox();
            this.contextMenuStripArea = new ContextMenuStrip(this.components);
            this.addAreaToolStripMenuItem = new ToolStripMenuItem();
            this.removeAreaToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.setAsPageAnchorToolStripMenuItem = new ToolStripMenuItem();
            this.setAsSearchAnchorToolStripMenuItem = new ToolStripMenuItem();
            this.resetPageAnchorToolStripMenuItem = new ToolStripMenuItem();
            this.resetSearchAnchorToolStripMenuItem = new ToolStripMenuItem();
            this.anchorToToolStripMenuItem = new ToolStripMenuItem();
            this.labelDefault = new Label();
            this.textBoxDefault = new TextBox();
            this.panelPages = new Panel();
            this.textBoxPages = new TextBox();
            this.label1 = new Label();
            this.panelText = new Panel();
            this.panelValue = new Panel();
            this.panelInst = new Panel();
            this.checkBoxInst = new CheckBox();
            this.numericUpDownInst = new NumericUpDown();
            this.checkBoxZoom = new CheckBox();
            this.panel2 = new Panel();
            this.numericUpDownScale = new NumericUpDown();
            this.panel3 = new Panel();
            this.checkBoxToler = new CheckBox();
            this.numericUpDownToler = new NumericUpDown();
            this.contextMenuStripArea.SuspendLayout();
            this.panelPages.SuspendLayout();
            this.panelText.SuspendLayout();
            this.panelValue.SuspendLayout();
            this.panelInst.SuspendLayout();
            ((ISupportInitialize)this.numericUpDownInst).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.numericUpDownScale).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)this.numericUpDownToler).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.panel1.MouseDown += new MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseMove += new MouseEventHandler(this.panel1_MouseMove);
            resources.ApplyResources(this.checkBoxPage, "checkBoxPage");
            this.checkBoxPage.Name = "checkBoxPage";
            this.toolTip1.SetToolTip(this.checkBoxPage, resources.GetString("checkBoxPage.ToolTip"));
            this.checkBoxPage.UseVisualStyleBackColor = true;
            this.checkBoxPage.CheckedChanged += new EventHandler(checkBoxPage_CheckedChanged);
            resources.ApplyResources(this.checkBoxSearch, "checkBoxSearch");
            this.checkBoxSearch.Name = "checkBoxSearch";
            this.toolTip1.SetToolTip(this.checkBoxSearch, resources.GetString("checkBoxSearch.ToolTip"));
            this.checkBoxSearch.UseVisualStyleBackColor = true;
            this.checkBoxSearch.CheckedChanged += new EventHandler(checkBoxSearch_CheckedChanged);
            resources.ApplyResources(this.labelText, "labelText");
            this.labelText.Name = "labelText";
            this.toolTip1.SetToolTip(this.labelText, resources.GetString("labelText.ToolTip"));
            resources.ApplyResources(this.textBoxText, "textBoxText");
            this.textBoxText.Name = "textBoxText";
            this.toolTip1.SetToolTip(this.textBoxText, resources.GetString("textBoxText.ToolTip"));
            this.textBoxText.TextChanged += new EventHandler(textBoxText_TextChanged);
            resources.ApplyResources(this.checkBoxWild, "checkBoxWild");
            this.checkBoxWild.Name = "checkBoxWild";
            this.toolTip1.SetToolTip(this.checkBoxWild, resources.GetString("checkBoxWild.ToolTip"));
            this.checkBoxWild.UseVisualStyleBackColor = true;
            this.checkBoxWild.CheckedChanged += new EventHandler(checkBoxWild_CheckedChanged);
            resources.ApplyResources(this.contextMenuStripArea, "contextMenuStripArea");
            this.contextMenuStripArea.Items.AddRange(new ToolStripItem[] { this.addAreaToolStripMenuItem, this.removeAreaToolStripMenuItem, this.toolStripMenuItem1, this.setAsPageAnchorToolStripMenuItem, this.setAsSearchAnchorToolStripMenuItem, this.resetPageAnchorToolStripMenuItem, this.resetSearchAnchorToolStripMenuItem, this.anchorToToolStripMenuItem });
            this.contextMenuStripArea.Name = "contextMenuStripArea";
            this.toolTip1.SetToolTip(this.contextMenuStripArea, resources.GetString("contextMenuStripArea.ToolTip"));
            resources.ApplyResources(this.addAreaToolStripMenuItem, "addAreaToolStripMenuItem");
            this.addAreaToolStripMenuItem.Name = "addAreaToolStripMenuItem";
            this.addAreaToolStripMenuItem.Click += new EventHandler(this.addAreaToolStripMenuItem_Click);
            resources.ApplyResources(this.removeAreaToolStripMenuItem, "removeAreaToolStripMenuItem");
            this.removeAreaToolStripMenuItem.Name = "removeAreaToolStripMenuItem";
            this.removeAreaToolStripMenuItem.Click += new EventHandler(this.removeAreaToolStripMenuItem_Click);
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.setAsPageAnchorToolStripMenuItem, "setAsPageAnchorToolStripMenuItem");
            this.setAsPageAnchorToolStripMenuItem.Name = "setAsPageAnchorToolStripMenuItem";
            this.setAsPageAnchorToolStripMenuItem.Click += new EventHandler(this.setAsPageAnchorToolStripMenuItem_Click);
            resources.ApplyResources(this.setAsSearchAnchorToolStripMenuItem, "setAsSearchAnchorToolStripMenuItem");
            this.setAsSearchAnchorToolStripMenuItem.Name = "setAsSearchAnchorToolStripMenuItem";
            this.setAsSearchAnchorToolStripMenuItem.Click += new EventHandler(this.setAsSearchAnchorToolStripMenuItem_Click);
            resources.ApplyResources(this.resetPageAnchorToolStripMenuItem, "resetPageAnchorToolStripMenuItem");
            this.resetPageAnchorToolStripMenuItem.Name = "resetPageAnchorToolStripMenuItem";
            this.resetPageAnchorToolStripMenuItem.Click += new EventHandler(this.resetPageAnchorToolStripMenuItem_Click);
            resources.ApplyResources(this.resetSearchAnchorToolStripMenuItem, "resetSearchAnchorToolStripMenuItem");
            this.resetSearchAnchorToolStripMenuItem.Name = "resetSearchAnchorToolStripMenuItem";
            this.resetSearchAnchorToolStripMenuItem.Click += new EventHandler(this.resetSearchAnchorToolStripMenuItem_Click);
            resources.ApplyResources(this.anchorToToolStripMenuItem, "anchorToToolStripMenuItem");
            this.anchorToToolStripMenuItem.Name = "anchorToToolStripMenuItem";
            this.anchorToToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.anchorToToolStripMenuItem_DropDownItemClicked);
            resources.ApplyResources(this.labelDefault, "labelDefault");
            this.labelDefault.Name = "labelDefault";
            this.toolTip1.SetToolTip(this.labelDefault, resources.GetString("labelDefault.ToolTip"));
            resources.ApplyResources(this.textBoxDefault, "textBoxDefault");
            this.textBoxDefault.Name = "textBoxDefault";
            this.toolTip1.SetToolTip(this.textBoxDefault, resources.GetString("textBoxDefault.ToolTip"));
            this.textBoxDefault.TextChanged += new EventHandler(this.textBoxDefault_TextChanged);
            resources.ApplyResources(this.panelPages, "panelPages");
            this.panelPages.Controls.Add(this.textBoxPages);
            this.panelPages.Controls.Add(this.label1);
            this.panelPages.Name = "panelPages";
            this.toolTip1.SetToolTip(this.panelPages, resources.GetString("panelPages.ToolTip"));
            resources.ApplyResources(this.textBoxPages, "textBoxPages");
            this.textBoxPages.Name = "textBoxPages";
            this.toolTip1.SetToolTip(this.textBoxPages, resources.GetString("textBoxPages.ToolTip"));
            this.textBoxPages.TextChanged += new EventHandler(this.textBoxPages_TextChanged);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            resources.ApplyResources(this.panelText, "panelText");
            this.panelText.Controls.Add(this.labelText);
            this.panelText.Controls.Add(this.textBoxText);
            this.panelText.Name = "panelText";
            this.toolTip1.SetToolTip(this.panelText, resources.GetString("panelText.ToolTip"));
            resources.ApplyResources(this.panelValue, "panelValue");
            this.panelValue.Controls.Add(this.labelDefault);
            this.panelValue.Controls.Add(this.textBoxDefault);
            this.panelValue.Name = "panelValue";
            this.toolTip1.SetToolTip(this.panelValue, resources.GetString("panelValue.ToolTip"));
            resources.ApplyResources(this.panelInst, "panelInst");
            this.panelInst.Controls.Add(this.checkBoxInst);
            this.panelInst.Controls.Add(this.numericUpDownInst);
            this.panelInst.Name = "panelInst";
            this.toolTip1.SetToolTip(this.panelInst, resources.GetString("panelInst.ToolTip"));
            resources.ApplyResources(this.checkBoxInst, "checkBoxInst");
            this.checkBoxInst.Name = "checkBoxInst";
            this.toolTip1.SetToolTip(this.checkBoxInst, resources.GetString("checkBoxInst.ToolTip"));
            this.checkBoxInst.UseVisualStyleBackColor = true;
            this.checkBoxInst.CheckedChanged += new EventHandler(this.checkBoxInst_CheckedChanged);
            resources.ApplyResources(this.numericUpDownInst, "numericUpDownInst");
            this.numericUpDownInst.Maximum = 10M;
            this.numericUpDownInst.Minimum = 1M;
            this.numericUpDownInst.Name = "numericUpDownInst";
            this.toolTip1.SetToolTip(this.numericUpDownInst, resources.GetString("numericUpDownInst.ToolTip"));
            this.numericUpDownInst.Value = 1M;
            this.numericUpDownInst.ValueChanged += new EventHandler(this.numericUpDownInst_ValueChanged);
            resources.ApplyResources(this.checkBoxZoom, "checkBoxZoom");
            this.checkBoxZoom.Name = "checkBoxZoom";
            this.toolTip1.SetToolTip(this.checkBoxZoom, resources.GetString("checkBoxZoom.ToolTip"));
            this.checkBoxZoom.UseVisualStyleBackColor = true;
            this.checkBoxZoom.CheckedChanged += new EventHandler(this.checkBoxZoom_CheckedChanged);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.checkBoxZoom);
            this.panel2.Controls.Add(this.numericUpDownScale);
            this.panel2.Name = "panel2";
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            resources.ApplyResources(this.numericUpDownScale, "numericUpDownScale");
            this.numericUpDownScale.Maximum = 20M;
            this.numericUpDownScale.Minimum = -20M;
            this.numericUpDownScale.Name = "numericUpDownScale";
            this.toolTip1.SetToolTip(this.numericUpDownScale, resources.GetString("numericUpDownScale.ToolTip"));
            this.numericUpDownScale.Value = 10M;
            this.numericUpDownScale.ValueChanged += new EventHandler(this.numericUpDownScale_ValueChanged);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.checkBoxToler);
            this.panel3.Controls.Add(this.numericUpDownToler);
            this.panel3.Name = "panel3";
            this.toolTip1.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            resources.ApplyResources(this.checkBoxToler, "checkBoxToler");
            this.checkBoxToler.Name = "checkBoxToler";
            this.toolTip1.SetToolTip(this.checkBoxToler, resources.GetString("checkBoxToler.ToolTip"));
            this.checkBoxToler.UseVisualStyleBackColor = true;
            this.checkBoxToler.CheckedChanged += new EventHandler(this.checkBoxToler_CheckedChanged);
            resources.ApplyResources(this.numericUpDownToler, "numericUpDownToler");
            this.numericUpDownToler.Maximum = 10M;
            this.numericUpDownToler.Name = "numericUpDownToler";
            this.toolTip1.SetToolTip(this.numericUpDownToler, resources.GetString("numericUpDownToler.ToolTip"));
            this.numericUpDownToler.Value = 2M;
            this.numericUpDownToler.ValueChanged += new EventHandler(this.numericUpDownToler_ValueChanged);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelValue);
            this.Controls.Add(this.checkBoxPage);
            this.Controls.Add(this.checkBoxSearch);
            this.Controls.Add(this.panelText);
            this.Controls.Add(this.checkBoxWild);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelInst);
            this.Controls.Add(this.panelPages);
            this.Name = "AreasControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.contextMenuStripArea.ResumeLayout(false);
            this.panelPages.ResumeLayout(false);
            this.panelPages.PerformLayout();
            this.panelText.ResumeLayout(false);
            this.panelText.PerformLayout();
            this.panelValue.ResumeLayout(false);
            this.panelValue.PerformLayout();
            this.panelInst.ResumeLayout(false);
            ((ISupportInitialize)this.numericUpDownInst).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)this.numericUpDownScale).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)this.numericUpDownToler).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// currentPoint is a screen position, or Point.Empty from the context menu; the return
        /// value tells the control whether the area was placed.
        /// </summary>
        public delegate bool LabelMovedDelegate(Point currentPoint, string area);

        /// <summary>
        /// Signature of RemoveArea, which carries no arguments.
        /// </summary>
        public delegate void RemoveAreaDelegate();

        /// <summary>
        /// name is a label text, or an empty string to clear the selection.
        /// </summary>
        public delegate void SelectAreaDelegate(string name);

        /// <summary>
        /// Signature of SetDirty, which carries no arguments.
        /// </summary>
        public delegate void SetDirtyDelegate();
    }
}
