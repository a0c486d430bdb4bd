/*
 * Manages templates kept as .pmdx files in one folder and lets the user edit each template's
 * layouts on two tab pages. SetNames loads the folder into the sorted template combo, removes
 * layouts whose names are not among the given stationery names, and restores the last template,
 * layout and tab read from the registry in the constructor. Selecting a template saves the
 * previous one, makes the new one current and fills the layout combo, the template control and the
 * editor; currentTemplate is the state that every handler and editor callback works on. Edits
 * reach disk through Save, which runs on template switch, tab switch, the editor's save callback
 * and parent form closing. Import and Export move either one template file or a zip bundle of all
 * of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Microsoft.Win32;
using ZalvoVel;
using VintaPlugin;

namespace MdxComponents
{
    public partial class MdxControl : UserControl
    {
        /// <summary>
        /// The template being edited, or null when none is selected; Save, the button handlers and
        /// the editor's callbacks all act on it.
        /// </summary>
        private MdxTemplate currentTemplate = null;
        private bool ocrVisible = false;
        public bool OcrVisible
        {
            get { return ocrVisible; }
            // The template control takes the opposite flag, so setting true passes false to
            // HideOcr.
            set
            {
                ocrVisible = value;
                templateControl1.HideOcr(!value);
            }
        }

        /// <summary>
        /// One engine instance, handed to the editor in every SetContext call.
        /// </summary>
        private VintaEngine textEngine = new VintaEngine();
        /// <summary>
        /// Splitter distance read from the registry; it is applied on the first template selection
        /// and then reset to 0, so later selections keep the user's splitter.
        /// </summary>
        private int sDist = 0;

        /// <summary>
        /// Set by SetNames; template paths are built from it as folder + "\\" + name + ".pmdx".
        /// </summary>
        private string folderPath = "";
        /// <summary>
        /// Tab index read from the registry and applied at the end of SetNames.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// Names from the last session, matched case-insensitively against combo entries in
        /// SetNames.
        /// </summary>
        private string lastTemplate = "";
        private string lastLayout = "";
        /// <summary>
        /// Stationery names allowed as layout names; set only by SetNames, and UpdateButtons and
        /// the Add Layout drop-down read it, so SetNames must run before those.
        /// </summary>
        private string[] layouts;

        /// <summary>
        /// True while the template combo handler runs, so the layout combo handler it triggers does
        /// not switch to the editor tab.
        /// </summary>
        private bool loading = false;

        public MdxControl()
        {
            InitializeComponent();

            templateControl1.HideControls();

            ((ToolStripDropDownMenu)toolStripDropDownButtonAddLayout.DropDown).ShowCheckMargin = false;
            ((ToolStripDropDownMenu)toolStripDropDownButtonAddLayout.DropDown).ShowImageMargin = false;

            // Any failure here, such as a stored value of another type than the casts expect, is
            // swallowed, and the fields keep whatever was read before it.
            try
            {
                // CreateSubKey opens the key or creates it, so on a first run every GetValue
                // returns its given default.
                using (RegistryKey parametersKey = Registry.CurrentUser.CreateSubKey("Software\\GalviVel\\MdxControl"))
                {
                    lastTemplate = (string)parametersKey.GetValue("template", "");
                    lastLayout = (string)parametersKey.GetValue("layout", "");
                    string zoom = (string)parametersKey.GetValue("zoom", "");
                    sDist = (int)parametersKey.GetValue("splitter", 0);
                    index = (int)parametersKey.GetValue("selection", 0);

                    // The editor's zoom is only replaced when a nonempty value was stored.
                    if (zoom.Length > 0)
                        zalvoVelEditor1.ZoomText = zoom;
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Must be called before the control is used; it also rebuilds the template combo from
        /// scratch on each call.
        /// </summary>
        public void SetNames(string templatesFolderPath, string[] stationeries)
        {
            folderPath = templatesFolderPath;
            zalvoVelEditor1.TemplatesFolder = templatesFolderPath;
            layouts = stationeries;

            toolStripComboBoxTemplates.Items.Clear();
            if (Directory.Exists(templatesFolderPath))
            {
                string[] templates = Directory.GetFiles(templatesFolderPath, "*.pmdx");
                foreach (string templ in templates)
                {
                    MdxTemplate template = new MdxTemplate();
                    template.Load(Path.GetFileNameWithoutExtension(templ), templ);
                    List<MdxLayout> layoutTodel = new List<MdxLayout>();
                    // The flag is true when the layout matches no stationery name. Example:
                    // stationeries {"A4","Letter"} and layouts {"a4","Legal"} keep "a4" and mark
                    // "Legal" for removal.
                    foreach (MdxLayout layout in template.Layouts)
                    {
                        bool found = true;
                        foreach (string l in layouts)
                            if (l.ToLower() == layout.Name.ToLower())
                            {
                                found = false;
                                break;
                            }

                        if(found)
                            layoutTodel.Add(layout);
                    }

                    // Removal is done after the loop, so the collection is not changed while it is
                    // enumerated; the file itself is only rewritten when this template is next
                    // saved.
                    foreach (MdxLayout layout in layoutTodel)
                        template.Layouts.Remove(layout);

                    toolStripComboBoxTemplates.Items.Add(template);
                }
            }

            // Setting SelectedIndex runs the template combo handler, which fills the layout combo,
            // so the inner loop can then look for the stored layout there.
            for (int i = 0; i < toolStripComboBoxTemplates.Items.Count; i++)
                if (toolStripComboBoxTemplates.Items[i].ToString().ToLower() == lastTemplate.ToLower())
                {
                    toolStripComboBoxTemplates.SelectedIndex = i;

                    for (int j = 0; j < toolStripComboBoxLayouts.Items.Count; j++)
                        if (toolStripComboBoxLayouts.Items[j].ToString().ToLower() == lastLayout.ToLower())
                        {
                            toolStripComboBoxLayouts.SelectedIndex = j;
                            break;
                        }

                    break;
                }

            // When the stored template is not found, the first one in sorted order is selected.
            if (toolStripComboBoxTemplates.Items.Count > 0 && toolStripComboBoxTemplates.SelectedIndex < 0)
                toolStripComboBoxTemplates.SelectedIndex = 0;

            UpdateButtons();
            UpdateExport();

            // Changing the tab runs tabControl1_SelectedIndexChanged, which saves and refreshes
            // the editor.
            tabControl1.SelectedIndex = index;
        }

        /// <summary>
        /// Reads the folder again rather than the combo, so it returns the names of the files on
        /// disk.
        /// </summary>
        public string[] GetTemplates()
        {
            List<string> names = new List<string>();
            string[] templates = Directory.GetFiles(folderPath, "*.pmdx");
            foreach (string template in templates)
                names.Add(Path.GetFileNameWithoutExtension(template));
            return names.ToArray();
        }

        public static MatchingResult GetMatchingTemplate(string templatesFolder, FileContent pdfFile, string[] stationeries)
        {
            return ZalvoVelHelper.GetMatchingTemplate(templatesFolder, pdfFile, stationeries);
        }

        /// <summary>
        /// The layout combo holds the default layout plus the template's own, so with 3 stationery
        /// names Add Layout stays enabled at 3 entries (default + 2) and is disabled at 4. Delete
        /// Layout is disabled while the entry with text "&lt;DEFAULT&gt;" is selected.
        /// </summary>
        private void UpdateButtons()
        {
            toolStripButtonRenameTemplate.Enabled = currentTemplate != null;
            toolStripButtonCopyTemplate.Enabled = currentTemplate != null;
            toolStripButtonDeleteTemplate.Enabled = currentTemplate != null;
            toolStripDropDownButtonAddLayout.Enabled = toolStripComboBoxLayouts.Items.Count <= layouts.Length;
            toolStripButtonDeleteLayout.Enabled = toolStripComboBoxLayouts.Items.Count > 0 && toolStripComboBoxLayouts.Text != "<DEFAULT>";
        }

        private void buttonExchange_Click(object sender, EventArgs e)
        {
            if (templateControl1.Visible)
            {
                templateControl1.Visible = false;
                zalvoVelEditor1.Visible = true;
            }
        }

        /// <summary>
        /// Called by the editor to add a condition to the current template. With no conditions it
        /// becomes the only one; when the first is an OR or AND group it is appended to that group;
        /// otherwise the root is cleared and refilled with a new OR group holding the old first
        /// condition and the new one, so X becomes OR(X, c). Each path marks the template dirty and
        /// reloads the template control so it shows the change.
        /// </summary>
        private void zalvoVelEditor1_AddEmpty(string name, string value, string layout)
        {
            MdxCondition co = currentTemplate.Condition;
            MdxCondition c = new MdxCondition("D", name, value, "1-$", name, false, layout, false, 2);

            if (co.Conditions.Length == 0)
            {
                co.AddCondition(c);
                currentTemplate.SetDirty();
                templateControl1.FromTemplate(currentTemplate);
                return;
            }

            MdxCondition fc = co.Conditions[0];
            if (fc.Name == "OR" || fc.Name == "AND")
            {
                fc.AddCondition(c);
                currentTemplate.SetDirty();
                templateControl1.FromTemplate(currentTemplate);
                return;
            }

            co.Clear();
            co.AddCondition(new MdxCondition("", "OR", "", "", "", false, layout, false, 2));
            co.Conditions[0].AddCondition(fc);
            co.Conditions[0].AddCondition(c);

            currentTemplate.SetDirty();
            templateControl1.FromTemplate(currentTemplate);
        }

        /// <summary>
        /// May return null when no template is selected.
        /// </summary>
        private MdxTemplate zalvoVelEditor1_GetTemplate()
        {
            return currentTemplate;
        }

        private void zalvoVelEditor1_SaveTemplate()
        {
            Save();
        }

        /// <summary>
        /// The editor computes its shift pages and the template control copies its fields into the
        /// template before the file is written; without ToTemplate the template control's edits
        /// would not reach disk. Nothing happens when no template is selected.
        /// </summary>
        public void Save()
        {
            if (currentTemplate != null)
            {
                zalvoVelEditor1.ComputeShiftPages();
                templateControl1.ToTemplate(currentTemplate);
                currentTemplate.Save(folderPath + "\\" + currentTemplate.Name + ".pmdx");
            }
        }

        #region New, Copy, Delete, Rename

        /// <summary>
        /// Existing names are passed to the name dialog along with an empty starting name.
        /// </summary>
        private void toolStripButtonNewTemplate_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            foreach (MdxTemplate item in toolStripComboBoxTemplates.Items)
                names.Add(item.Name);

            using (Name name = new Name(names.ToArray(), "", Properties.Resources.newTemplate))
            {
                if (name.ShowDialog() == DialogResult.OK)
                {
                    // Saves the open template first, so that its edits are kept as when switching.
                    Save();
                    currentTemplate = new MdxTemplate();
                    currentTemplate.Name = name.NewName;
                    templateControl1.FromTemplate(currentTemplate);
                    Save();
                    templateControl1.FromTemplate(currentTemplate);
                    Save();
                    // Items.Add returns the index in the sorted combo; selecting it runs the
                    // selection handler, which loads the new template into both tabs.
                    int index = toolStripComboBoxTemplates.Items.Add(currentTemplate);
                    toolStripComboBoxTemplates.SelectedIndex = index;
                }
            }

            UpdateExport();
        }

        /// <summary>
        /// File.Move throws if a file with the new name already exists, leaving the object under
        /// its old name.
        /// </summary>
        private void toolStripButtonRenameTemplate_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            foreach (MdxTemplate item in toolStripComboBoxTemplates.Items)
                names.Add(item.Name);

            using (Name name = new Name(names.ToArray(), currentTemplate.Name, Properties.Resources.renameTemplate))
            {
                if (name.ShowDialog() == DialogResult.OK)
                {
                    Save();
                    File.Move(folderPath + "\\" + currentTemplate.Name + ".pmdx", folderPath + "\\" + name.NewName + ".pmdx");
                    // Renamed before it is removed: removing the selected item can run the selection
                    // handler, which saves the template and clears currentTemplate.
                    MdxTemplate renamed = currentTemplate;
                    renamed.Name = name.NewName;
                    toolStripComboBoxTemplates.Items.Remove(renamed);
                    // Removing and re-adding places the item by its new name in the sorted combo
                    // and refreshes its displayed text.
                    toolStripComboBoxTemplates.Items.Add(renamed);
                    toolStripComboBoxTemplates.SelectedItem = renamed;
                }
            }

            UpdateExport();
        }

        private void toolStripButtonCopyTemplate_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            foreach (MdxTemplate item in toolStripComboBoxTemplates.Items)
                names.Add(item.Name);

            using (Name name = new Name(names.ToArray(), "", Properties.Resources.copyTemplate))
            {
                if (name.ShowDialog() == DialogResult.OK)
                {
                    // Saves the current template under its old name first, then loads that file as a
                    // new object under the new name and saves it as a second file, so that the old
                    // template stays in the combo beside the copy.
                    Save();
                    string source = folderPath + "\\" + currentTemplate.Name + ".pmdx";
                    currentTemplate = new MdxTemplate();
                    currentTemplate.Load(name.NewName, source);
                    Save();
                    toolStripComboBoxTemplates.Items.Add(currentTemplate);
                    // Selecting the copy runs the selection handler, which saves it again and
                    // loads it into both tabs.
                    toolStripComboBoxTemplates.SelectedItem = currentTemplate;
                }
            }

            UpdateExport();
        }

        private void toolStripButtonDeleteTemplate_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Properties.Resources.delTemplate, Properties.Resources.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                File.Delete(folderPath + "\\" + currentTemplate.Name + ".pmdx");
                // Cleared first, so that a selection handler run by the removal does not save it again.
                currentTemplate = null;
                // When templates remain the first is selected, otherwise the template control is
                // disabled since nothing is left to edit.
                toolStripComboBoxTemplates.Items.RemoveAt(toolStripComboBoxTemplates.SelectedIndex);

                if (toolStripComboBoxTemplates.Items.Count > 0)
                    toolStripComboBoxTemplates.SelectedIndex = 0;
                else
                    templateControl1.Enabled = false;

                UpdateExport();
            }
        }

        /// <summary>
        /// The layout is removed from the template, the combo and the template control, but the
        /// file is only rewritten at the next Save. Afterwards the first entry is selected, or the
        /// editor's prototype is cleared when the combo is empty.
        /// </summary>
        private void toolStripButtonDeleteLayout_Click(object sender, EventArgs e)
        {
            if (currentTemplate != null && toolStripComboBoxLayouts.SelectedItem != null && MessageBox.Show(this, Properties.Resources.delLayout, Properties.Resources.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                MdxLayout layout = (MdxLayout)toolStripComboBoxLayouts.SelectedItem;
                currentTemplate.Layouts.Remove(layout);
                toolStripComboBoxLayouts.Items.Remove(layout);
                templateControl1.DeleteLayout(layout.Name);

                if (toolStripComboBoxLayouts.Items.Count > 0)
                    toolStripComboBoxLayouts.SelectedIndex = 0;
                else
                    zalvoVelEditor1.ClearPrototype();

                UpdateButtons();
            }
        }
        #endregion

        /// <summary>
        /// The previous template is saved while the template control still shows it, so ToTemplate
        /// writes its own data and not the new one's.
        /// </summary>
        private void toolStripComboBoxTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            loading = true;
            if (toolStripComboBoxTemplates.SelectedIndex >= 0)
            {
                Save();
                currentTemplate = (MdxTemplate)toolStripComboBoxTemplates.SelectedItem;
                templateControl1.Enabled = true;
            }
            else 
            {
                currentTemplate = null;
                templateControl1.FromTemplate(new MdxTemplate());
                toolStripComboBoxLayouts.Items.Clear();
                zalvoVelEditor1.ClearPrototype();
                templateControl1.SetLayouts(new string[0]);
                templateControl1.Enabled = false;
            }

            if (currentTemplate != null)
            {
                templateControl1.FromTemplate(currentTemplate);
                toolStripComboBoxLayouts.Items.Clear();
                // The default layout always takes index 0, ahead of the template's own layouts.
                toolStripComboBoxLayouts.Items.Add(currentTemplate.DefaultLayout);
                foreach (MdxLayout layout in currentTemplate.Layouts)
                    toolStripComboBoxLayouts.Items.Add(layout);
                // Selecting index 0 runs the layout handler, which sets the editor context again
                // for the default layout, so the editor ends on the default layout. When the
                // template has no layouts of its own, nothing is selected and SetContext is not
                // called here.
                if (currentTemplate.Layouts.Count > 0)
                {
                    zalvoVelEditor1.SetContext(currentTemplate, currentTemplate.Layouts[0], currentTemplate.GetFields(true, true), textEngine);
                    toolStripComboBoxLayouts.SelectedIndex = 0;
                }

                List<string> layouts = new List<string>();
                foreach (MdxLayout layout in currentTemplate.Layouts)
                    layouts.Add(layout.Name);
                templateControl1.SetLayouts(layouts.ToArray());
                templateControl1.Enabled = true;
            }
            else 
            {
                templateControl1.FromTemplate(new MdxTemplate());
                toolStripComboBoxLayouts.Items.Clear();
                zalvoVelEditor1.ClearPrototype();
                templateControl1.SetLayouts(new string[0]);
                templateControl1.Enabled = false;
            }

            UpdateButtons();

            // The stored splitter distance is applied once, after the first template has set the
            // editor's context.
            if (sDist > 0)
            {
                this.zalvoVelEditor1.SetSplitterDistance(sDist);
                sDist = 0;
            }

            loading = false;
        }

        /// <summary>
        /// Hooks the hosting form's closing, so the template is saved and the session stored when
        /// the form closes.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (ParentForm != null)
                ParentForm.FormClosing += new FormClosingEventHandler(ParentForm_FormClosing);
            base.OnParentChanged(e);
        }

        /// <summary>
        /// The combo texts are stored for the case-insensitive match in SetNames; the splitter and
        /// tab index are stored as integers, matching the int casts in the constructor.
        /// </summary>
        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Save();
            using (RegistryKey productKey = Registry.CurrentUser.CreateSubKey("Software\\GalviVel\\MdxControl"))
            {
                productKey.SetValue("template", toolStripComboBoxTemplates.Text);
                productKey.SetValue("layout", toolStripComboBoxLayouts.Text);
                productKey.SetValue("zoom", zalvoVelEditor1.ZoomText);
                productKey.SetValue("splitter", zalvoVelEditor1.GetSplitterDistance());
                productKey.SetValue("selection", tabControl1.SelectedIndex);
            }
        }

        #region Add Layout
        /// <summary>
        /// Rebuilt on each opening, it offers only stationery names the current template has no
        /// layout for, compared case-insensitively: with {"A4","Letter"} and a layout "a4", only
        /// "Letter" is listed.
        /// </summary>
        private void toolStripDropDownButtonAddLayout_DropDownOpening(object sender, EventArgs e)
        {
            toolStripDropDownButtonAddLayout.DropDownItems.Clear();

            if (currentTemplate != null)
            {
                foreach (string layout in layouts)
                {
                    bool found = false;
                    foreach (MdxLayout l in currentTemplate.Layouts)
                        if (layout.ToLower() == l.Name.ToLower())
                        {
                            found = true;
                            break;
                        }

                    if (!found)
                        toolStripDropDownButtonAddLayout.DropDownItems.Add(layout);
                }
            }
        }

        /// <summary>
        /// The new layout is named after the clicked text; selecting it in the combo runs the
        /// layout handler, which sets the editor context and updates the buttons, and the editor
        /// tab is then shown.
        /// </summary>
        private void toolStripDropDownButtonAddLayout_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            MdxLayout lay = new MdxLayout(e.ClickedItem.Text);
            currentTemplate.Layouts.Add(lay);
            templateControl1.AddLayout(lay.Name);
            toolStripComboBoxLayouts.SelectedIndex = toolStripComboBoxLayouts.Items.Add(lay);
            tabControl1.SelectedIndex = 1;
        }

        /// <summary>
        /// OCR settings are copied from the template into the editor before SetContext, so the
        /// editor reads the layout with them.
        /// </summary>
        private void toolStripComboBoxLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentTemplate != null && toolStripComboBoxLayouts.SelectedItem != null)
            {
                zalvoVelEditor1.OcrSettings = currentTemplate.OcrSettings;
                zalvoVelEditor1.OcrResolution = currentTemplate.OcrResolution;
                zalvoVelEditor1.OcrLanguage = currentTemplate.OcrLanguage;
                zalvoVelEditor1.SetContext(currentTemplate, (MdxLayout)toolStripComboBoxLayouts.SelectedItem, currentTemplate.GetFields(true, true), textEngine);
                if(!loading)
                    tabControl1.SelectedIndex = 1;
                UpdateButtons();
            }
        }
        #endregion

        /// <summary>
        /// Saves on every tab change, in either direction.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Save();

            //to layout show fields
            if (tabControl1.SelectedIndex == 1)
            {
                // Switching to the editor refreshes it with the selected layout and passes the
                // current layout names to the template control.
                if (currentTemplate != null)
                {
                    zalvoVelEditor1.OcrSettings = currentTemplate.OcrSettings;
                    zalvoVelEditor1.OcrResolution = currentTemplate.OcrResolution;
                    zalvoVelEditor1.OcrLanguage = currentTemplate.OcrLanguage;
                    zalvoVelEditor1.SetContext(currentTemplate, (MdxLayout)toolStripComboBoxLayouts.SelectedItem, currentTemplate.GetFields(true, true), textEngine);

                    List<string> list = new List<string>();
                    foreach (MdxLayout layout in currentTemplate.Layouts)
                        list.Add(layout.Name);
                    templateControl1.SetLayouts(list.ToArray());
                }
                else 
                {
                    templateControl1.FromTemplate(new MdxTemplate());
                    toolStripComboBoxLayouts.Items.Clear();
                    zalvoVelEditor1.ClearPrototype();
                    templateControl1.SetLayouts(new string[0]);
                }
            }
        }

        #region Import
        /// <summary>
        /// Unsaved changes of the current template are copied from the template control and written
        /// with the template's own Save before the file dialog opens.
        /// </summary>
        private void toolStripButtonImport_Click(object sender, EventArgs e)
        {
            if (currentTemplate != null && currentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(currentTemplate);
                currentTemplate.Save();
            }
            Import();
        }

        private void Import()
        {
            using (OpenFileDialog fd = new OpenFileDialog())
            {
                fd.Filter = Properties.Resources.templates + " (*.pmdx)|*.pmdx";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    Import(fd.FileName);
                }
            }
        }

        /// <summary>
        /// Returns the path unchanged if free, otherwise appends 1, 2, ... to the name: with
        /// "Inv.pmdx" taken it tries "Inv1.pmdx", then "Inv2.pmdx", and returns the first that does
        /// not exist.
        /// </summary>
        private string MakeUnique(string path)
        {
            if (!File.Exists(path))
                return path;

            string name = Path.GetFileNameWithoutExtension(path);
            int index = 1;

            while (true)
            {
                string name2 = Path.GetDirectoryName(path) + "\\" + name + index.ToString() + Path.GetExtension(path);
                if (!File.Exists(name2))
                    return name2;
                index++;
            }
        }

        /// <summary>
        /// Unlike SetNames, this removes no layouts from the imported templates.
        /// </summary>
        private void Import(string filePath)
        {
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader reader = new BinaryReader(fileStream))
                {
                    // Reads the last 14 bytes of the file, where a zip archive ends with its
                    // comment when the comment is the final data. An archive written by ExportAll
                    // carries the comment "ZalvoVel multitemplate", whose last 14 characters equal "
                    // multitemplate", so only a match on all 14 bytes is treated as a bundle of
                    // templates and anything else as a single template file.
                    reader.BaseStream.Position = fileStream.Length - 14;
                    byte[] comment = reader.ReadBytes(14);
                    bool multitemplate = true;
                    string mtxt = " multitemplate";

                    for (int i = 0; i < 14; i++)
                    {
                        // Each char is compared with a byte by its numeric code.
                        if (mtxt[i] != comment[i])
                        {
                            multitemplate = false;
                            break;
                        }
                    }

                    if (multitemplate)
                    {
                        // Each entry is extracted under a unique file name and added to the combo
                        // without being selected.
                        using (ZipStorer zip = ZipStorer.Open(fileStream, FileAccess.Read))
                        {
                            List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                            foreach (ZipStorer.ZipFileEntry e in dir)
                            {
                                string nam = Path.GetFileNameWithoutExtension(e.FilenameInZip);
                                // TrimEnd gives exactly one separator whether or not the folder
                                // path ends with a backslash.
                                string pat = MakeUnique(folderPath.TrimEnd(new[] { '\\' }) + "\\" + nam + ".pmdx");
                                zip.ExtractFile(e, pat);

                                MdxTemplate template = new MdxTemplate();
                                template.Load(Path.GetFileNameWithoutExtension(pat), pat);
                                toolStripComboBoxTemplates.Items.Add(template);
                            }
                        }
                    }
                    else
                    {
                        // The single file is copied under a unique name, so the copy never
                        // overwrites; selecting it runs the selection handler, which saves the
                        // previous template and loads this one.
                        string name = Path.GetFileNameWithoutExtension(filePath);
                        string path = MakeUnique(folderPath.TrimEnd(new[] { '\\' }) + "\\" + name + ".pmdx");
                        File.Copy(filePath, path, false);

                        MdxTemplate template = new MdxTemplate();
                        template.Load(Path.GetFileNameWithoutExtension(path), path);
                        toolStripComboBoxTemplates.SelectedIndex = toolStripComboBoxTemplates.Items.Add(template);
                    }

                    reader.Close();
                    fileStream.Close();
                }
            }

            UpdateExport();
        }

        #endregion

        #region Export

        /// <summary>
        /// The export copies the file on disk, so unsaved changes are written first; an existing
        /// target file is overwritten.
        /// </summary>
        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            if (currentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(currentTemplate);
                currentTemplate.Save();
            }

            using (SaveFileDialog fd = new SaveFileDialog())
            {
                fd.Filter = Properties.Resources.templates + " (*.pmdx)|*.pmdx";
                fd.FileName = currentTemplate.Name;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(folderPath.TrimEnd(new[] { '\\' }) + "\\" + currentTemplate.Name + ".pmdx", fd.FileName, true);
                }
            }
        }

        private void toolStripButtonExportAll_Click(object sender, EventArgs e)
        {
            if (currentTemplate.IsDirty())
            {
                templateControl1.ToTemplate(currentTemplate);
                currentTemplate.Save();
            }

            ExportAll();
        }

        /// <summary>
        /// Each .pmdx file in the folder is stored in the archive under its name without extension,
        /// which Import turns back into the template name.
        /// </summary>
        private void ExportAll()
        {
            using (SaveFileDialog fd = new SaveFileDialog())
            {
                fd.Filter = Properties.Resources.templates + " (*.pmdx)|*.pmdx";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    using (ZipStorer zip = ZipStorer.Create(fd.FileName, "ZalvoVel multitemplate"))
                    {
                        string[] files = Directory.GetFiles(folderPath, "*.pmdx");
                        foreach (string file in files)
                            zip.AddFile(ZipStorer.Compression.Deflate, file, Path.GetFileNameWithoutExtension(file), "ZalvoVel template");
                    }
                }
            }
        }

        /// <summary>
        /// Export needs a selected template; Export All needs at least one in the combo.
        /// </summary>
        private void UpdateExport()
        {
            toolStripButtonExport.Enabled = toolStripComboBoxTemplates.SelectedIndex >= 0;
            toolStripButtonExportAll.Enabled = toolStripComboBoxTemplates.Items.Count > 0;
        }
        #endregion
    }
}
