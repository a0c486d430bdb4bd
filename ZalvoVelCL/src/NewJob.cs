/*
 * Dialog that creates a job through the JobsManager and remembers the user's choices between
 * sessions. The constructor fills two parallel trees with every template and its layouts, then
 * restores earlier selections from the per-user application registry keys "templays", "presplit",
 * "active" and "skip". The first tree picks any number of template and layout pairs for the job.
 * The second tree, together with the check boxes, radio buttons, page counter and area list, picks
 * one pre-split mode. On Create the job is made, its pairs and pre-split option are sent to the
 * manager, the same choices are written back to the registry, and the dialog result becomes OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ZalvoVel_CL
{
    public class NewJob : System.Windows.Forms.Form
    {
        private TreeView treeViewTemplates;
        private ImageList imageListChecks;
        private Label label1;
        private TextBox textBoxDescription;
        private Label label2;
        private Button buttonCreate;
        private CheckBox checkBoxPages;
        private CheckBox checkBoxLayouts;
        private TreeView treeViewPreSplit;
        private RadioButton radioButtonCond;
        private RadioButton radioButtonArea;
        private NumericUpDown numericUpDownPages;
        private ComboBox comboBoxSplitArea;
        private CheckBox checkBoxActive;
        private CheckBox checkBoxCond;
        private TextBox textBoxName;
        private Label label3;
        /// <summary>
        /// Source of templates, layouts, fields and job creation; set once in the constructor.
        /// </summary>
        private JobsManager jobManager = null;
        /// <summary>
        /// Set by the Create button to the created job's info, or left null when creation returned
        /// no positive ID.
        /// </summary>
        public ServiceReference1.JobInfo newJob = null;

        private System.ComponentModel.IContainer components = null;
        public NewJob(JobsManager jobManager)
        {
            InitializeComponent();
            this.jobManager = jobManager;
            // Two 16x16 check-box pictures are drawn into the shared image list, index 0 unchecked
            // and index 1 checked; both trees use it as their state image list, so StateImageIndex
            // 0 or 1 shows the box cleared or ticked.
            Bitmap bmpChecks = new Bitmap(16, 16);
            using (Graphics gg = Graphics.FromImage(bmpChecks))
            {
                CheckBoxRenderer.DrawCheckBox(gg, new Point(0, 1), CheckBoxState.UncheckedNormal);
            }
            imageListChecks.Images.Add(bmpChecks);

            bmpChecks = new Bitmap(16, 16);
            using (Graphics gg = Graphics.FromImage(bmpChecks))
            {
                CheckBoxRenderer.DrawCheckBox(gg, new Point(0, 1), CheckBoxState.CheckedNormal);
            }
            imageListChecks.Images.Add(bmpChecks);

            // Separate node objects are built for each tree because a TreeNode can belong to only
            // one tree at a time. Layout nodes get an unchecked state image while template nodes
            // are left without one, so only layouts show a check box.
            foreach (string templ in jobManager.GetTemplates())
            {
                TreeNode ntempl = treeViewTemplates.Nodes.Add(templ);
                ntempl.ImageIndex = 0;
                ntempl.SelectedImageIndex = 0;

                TreeNode ntempl1 = treeViewPreSplit.Nodes.Add(templ);
                ntempl1.ImageIndex = 0;
                ntempl1.SelectedImageIndex = 0;

                foreach (string layout in jobManager.GetTemplateLayouts(templ))
                {
                    TreeNode nlayout = new TreeNode(layout);
                    nlayout.ImageIndex = 1;
                    nlayout.SelectedImageIndex = 1;
                    nlayout.StateImageIndex = 0;
                    ntempl.Nodes.Add(nlayout);

                    TreeNode nlayout1 = new TreeNode(layout);
                    nlayout1.ImageIndex = 1;
                    nlayout1.SelectedImageIndex = 1;
                    nlayout1.StateImageIndex = 0;
                    ntempl1.Nodes.Add(nlayout1);
                }
            }
            treeViewTemplates.ExpandAll();
            treeViewPreSplit.ExpandAll();
            // The stored value alternates template and layout names, each followed by a semicolon.
            // Example: "T1;L1;T2;L2;" splits into five parts, the last one empty; the loop reads
            // pairs at 0 and 2 and stops at 4, so the trailing empty part is never taken as a
            // template name.
            string tmpls = Application.UserAppDataRegistry.GetValue("templays", "").ToString();
            if (tmpls.Length > 0)
            {
                string[] tmplays = tmpls.Split(';');
                for (int i = 0; i < tmplays.Length - 1; i += 2)
                {
                    foreach (TreeNode ntempl in treeViewTemplates.Nodes)
                    {
                        if (ntempl.Text == tmplays[i])
                        {
                            foreach (TreeNode nlayout in ntempl.Nodes)
                            {
                                if (nlayout.Text == tmplays[i + 1])
                                {
                                    nlayout.StateImageIndex = 1;
                                }
                            }
                        }
                    }
                }
            }

            // Stored forms are "Active;template;layout;", "Pages;n;" or "Changed;" for presplit,
            // and "Area;field;" or "Conditions;" for active, matching what the Create button
            // writes.
            string[] presplits = Application.UserAppDataRegistry.GetValue("presplit", "").ToString().Split(';');
            string[] actives = Application.UserAppDataRegistry.GetValue("active", "").ToString().Split(';');
            if (presplits.Length > 0)
            {
                if (presplits[0] == "Active")
                {
                    // Setting Checked fires checkBoxActive_CheckedChanged, which resets every
                    // pre-split layout to unchecked and clears the other two mode boxes, so the
                    // stored layout has to be ticked after this line.
                    checkBoxActive.Checked = true;
                    if (presplits.Length > 2)
                    {
                        foreach (TreeNode ntempl in treeViewPreSplit.Nodes)
                        {
                            if (ntempl.Text == presplits[1])
                            {
                                foreach (TreeNode nlayout in ntempl.Nodes)
                                {
                                    if (nlayout.Text == presplits[2])
                                    {
                                        nlayout.StateImageIndex = 1;
                                        // The area list is filled from this layout's template
                                        // before the stored field name is searched for below; with
                                        // an empty list no item would match.
                                        FillAreas(nlayout);
                                    }
                                }
                            }
                        }
                    }
                    if (actives.Length > 0)
                    {
                        if (actives[0] == "Area")
                        {
                            radioButtonArea.Checked = true;
                            if (actives.Length > 1)
                            {
                                for (int i = 0; i < comboBoxSplitArea.Items.Count; i++)
                                {
                                    if (comboBoxSplitArea.Items[i].ToString() == actives[1])
                                    {
                                        comboBoxSplitArea.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                        if (actives[0] == "Conditions")
                        {

                            radioButtonCond.Checked = true;


                        }
                    }
                }
                if (presplits[0] == "Pages")
                {
                    checkBoxPages.Checked = true;
                    if (presplits.Length > 1)
                    {
                        numericUpDownPages.Value = int.Parse(presplits[1]);
                    }
                }
                if (presplits[0] == "Changed")
                {
                    checkBoxLayouts.Checked = true;
                }
            }
            // The skip option stays unticked when the key is absent, since only the exact text
            // "yes" ticks it.
            checkBoxCond.Checked = Application.UserAppDataRegistry.GetValue("skip", "no").ToString()=="yes";
        }

 

        /// <summary>
        /// Flips a layout's check box between 0 and 1 when the click lands on its state image; a
        /// null hit test is treated the same as a click on the box.
        /// </summary>
        private void treeViewTemplates_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeViewHitTestInfo hit = treeViewTemplates.HitTest(e.X, e.Y);
            if ((hit == null) || (hit.Location == TreeViewHitTestLocations.StateImage))
            {
                e.Node.StateImageIndex = 1 - e.Node.StateImageIndex;
            }
        }

        /// <summary>
        /// The name is trimmed only for the emptiness check; the untrimmed text goes to
        /// GetUniqueName, whose result becomes the job name.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show(Properties.Resources.INVALID_NAME);
                textBoxName.Focus();
                return;
            }

            string tmpls = "";
            ServiceReference1.splitMode splitmode = ServiceReference1.splitMode.none;
            string startPageCondition = "";
            string endPageCondition = "";
            ServiceReference1.activeSplitMode activemode = ServiceReference1.activeSplitMode.none;
            string actsplit = "";
            int pages = 0;
            bool pageOnPage = false;
            string newName = jobManager.GetUniqueName(textBoxName.Text);
            // A positive ID counts as success and the job's info is fetched into newJob; any other
            // value leaves newJob null.
            int jID = jobManager.CreateJob(newName, textBoxDescription.Text, 0, true);
            if (jID > 0)
            {
                newJob = jobManager.GetJobInfo(jID);
            }
            else
            {
                newJob = null;
            }
            // Each ticked layout is attached to the job and recorded as "template;layout;" for the
            // "templays" key.
            foreach (TreeNode ntempl in treeViewTemplates.Nodes)
            {
                foreach (TreeNode nlayout in ntempl.Nodes)
                {
                    if (nlayout.StateImageIndex == 1)
                    {
                        jobManager.AddJobTemplateLayoutPair(jID, ntempl.Text, nlayout.Text);
                        tmpls += ntempl.Text + ";" + nlayout.Text + ";";

                    }
                }
            }

            // The check-box handlers keep at most one of the three modes ticked, so only one
            // branch below sets splitmode; the start and end page conditions and pageOnPage are
            // always sent as empty or false.
            if (checkBoxActive.Checked || checkBoxPages.Checked || checkBoxLayouts.Checked)
            {
                if (checkBoxActive.Checked)
                {
                    splitmode = ServiceReference1.splitMode.active;
                    // Area mode sends the field name chosen in the area list; conditions mode
                    // sends an empty area name.
                    if (radioButtonArea.Checked)
                    {
                        activemode = ServiceReference1.activeSplitMode.area;
                        actsplit = comboBoxSplitArea.Text;
                    }
                    else
                    {
                        activemode = ServiceReference1.activeSplitMode.conditions;
                    }
                }
                if (checkBoxPages.Checked)
                {
                    splitmode = ServiceReference1.splitMode.pages;
                    pages = (int)numericUpDownPages.Value;
                }
                if (checkBoxLayouts.Checked)
                {
                    splitmode = ServiceReference1.splitMode.changed;
                }
                jobManager.SetJobPresplitOption(jID, splitmode, startPageCondition, endPageCondition, activemode, actsplit, pages, pageOnPage);
            }

            // Registry text is rebuilt in the form the constructor parses; with no mode ticked
            // both keys become empty strings, so nothing is restored next time.
            string presplits = "";
            string actives = "";
            if (checkBoxActive.Checked)
            {
                presplits = "Active;";
                // The pre-split tree's click handler leaves at most one layout ticked, so this
                // adds a single "template;layout;" pair.
                foreach (TreeNode ntempl in treeViewPreSplit.Nodes)
                {
                    foreach (TreeNode nlayout in ntempl.Nodes)
                    {
                        if (nlayout.StateImageIndex == 1)
                        {
                            presplits += ntempl.Text + ";" + nlayout.Text + ";";

                        }
                    }
                }

                if (radioButtonArea.Checked)
                {
                    actives = "Area;" + comboBoxSplitArea.Text + ";";
                }
                else
                {
                    actives = "Conditions;";
                }
            }
            if (checkBoxPages.Checked)
            {
                presplits = "Pages;" + numericUpDownPages.Value.ToString() + ";";
            }
            if (checkBoxLayouts.Checked)
            {
                presplits = "Changed;";
            }
            Application.UserAppDataRegistry.SetValue("templays", tmpls);
            Application.UserAppDataRegistry.SetValue("presplit", presplits);
            Application.UserAppDataRegistry.SetValue("active", actives);
            Application.UserAppDataRegistry.SetValue("skip", checkBoxCond.Checked ? "yes" : "no");
            // Setting DialogResult closes the dialog when it is shown modally and reports OK.
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Builds the pre-split choice as one string: the first ticked layout with "Active" plus
        /// the area field or "Conditions", else a page count, else "Change;"; returns empty when
        /// nothing is chosen or no layout is ticked in active mode.
        /// </summary>
        private string GetPresplit()
        {
            if (checkBoxActive.Checked)
            {
                foreach (TreeNode ntempl in treeViewPreSplit.Nodes)
                {
                    foreach (TreeNode nlayout in ntempl.Nodes)
                    {
                        if (nlayout.StateImageIndex == 1)
                        {
                            string pres = "Active;" + ntempl.Text + ";" + nlayout.Text + ";";
                            if (radioButtonArea.Checked)
                            {
                                pres += "Area;" + comboBoxSplitArea.Text + ";";
                            }
                            else
                            {
                                pres += "Conditions;";
                            }
                            return pres;
                        }
                    }
                }
            }
            else
            {
                if (checkBoxPages.Checked)
                {
                    return "Pages;" + numericUpDownPages.Value.ToString() + ";";
                }
                if (checkBoxLayouts.Checked)
                {
                    return "Change;";
                }
            }
            return "";
        }
        /// <summary>
        /// Enables only the inputs of the ticked mode; the area list also needs the Area radio
        /// button, and the pre-split tree is usable only in active mode.
        /// </summary>
        private void UpdateControls()
        {
            numericUpDownPages.Enabled = checkBoxPages.Checked;
            radioButtonArea.Enabled = checkBoxActive.Checked;
            comboBoxSplitArea.Enabled = checkBoxActive.Checked && radioButtonArea.Checked;
            radioButtonCond.Enabled = checkBoxActive.Checked;
            treeViewPreSplit.Enabled = checkBoxActive.Checked;

        }

        private void checkBoxActive_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();

            // Turning active mode on clears every layout tick; turning it off sets the state index
            // to -1, which hides the check boxes.
            foreach (TreeNode ntempl in treeViewPreSplit.Nodes)
            {
                foreach (TreeNode nlayout in ntempl.Nodes)
                {
                    nlayout.StateImageIndex = (checkBoxActive.Checked) ? 0 : -1;


                }
            }
            // Ticking this mode unticks the other two, whose own handlers then run in turn;
            // unticking leaves them alone.
            if (checkBoxActive.Checked)
            {
                checkBoxPages.Checked = false;
                checkBoxLayouts.Checked = false;
            }
        }

        /// <summary>
        /// Replaces the area list with the field names of the node's parent template, so n must be
        /// a layout node rather than a template node; the list is sorted, so names show
        /// alphabetically.
        /// </summary>
        private void FillAreas(TreeNode n)
        {
            comboBoxSplitArea.Items.Clear();
            foreach (ZalvoVel_CL.ServiceReference1.TemplateField f in jobManager.GetTemplateFields(n.Parent.Text))
            {
                comboBoxSplitArea.Items.Add(f.Name);
            }
        }
        private void treeViewPreSplit_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeViewHitTestInfo hit = treeViewPreSplit.HitTest(e.X, e.Y);
            if ((hit == null) || (hit.Location == TreeViewHitTestLocations.StateImage))
            {
                e.Node.StateImageIndex = 1 - e.Node.StateImageIndex;
            }
            // A newly ticked layout acts like a radio button: every other layout is cleared and
            // the area list is refilled from its template. Unticking it empties the area list.
            if (e.Node.StateImageIndex == 1)
            {
                foreach (TreeNode ntempl in treeViewPreSplit.Nodes)
                {
                    foreach (TreeNode nlayout in ntempl.Nodes)
                    {

                        if (nlayout != e.Node)
                        {
                            nlayout.StateImageIndex = 0;
                        }
                    }
                }
                FillAreas(e.Node);
            }
            else
            {
                comboBoxSplitArea.Items.Clear();
            }
        }

        private void radioButtonArea_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void radioButtonCond_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void checkBoxPages_CheckedChanged(object sender, EventArgs e)
        {
            // Same exclusion as in checkBoxActive_CheckedChanged: ticking pages clears the other
            // two modes.
            if (checkBoxPages.Checked)
            {
                checkBoxActive.Checked = false;
                checkBoxLayouts.Checked = false;
            }
            UpdateControls();
        }

        private void checkBoxLayouts_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLayouts.Checked)
            {

                checkBoxPages.Checked = false;
                checkBoxActive.Checked = false;
            }
            UpdateControls();
        }

        private void NewJob_Load(object sender, EventArgs e)
        {

        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns imageListChecks, so disposing it also frees the drawn check images.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewJob));
            this.treeViewTemplates = new System.Windows.Forms.TreeView();
            this.imageListChecks = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.checkBoxPages = new System.Windows.Forms.CheckBox();
            this.checkBoxLayouts = new System.Windows.Forms.CheckBox();
            this.treeViewPreSplit = new System.Windows.Forms.TreeView();
            this.radioButtonCond = new System.Windows.Forms.RadioButton();
            this.radioButtonArea = new System.Windows.Forms.RadioButton();
            this.numericUpDownPages = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSplitArea = new System.Windows.Forms.ComboBox();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.checkBoxCond = new System.Windows.Forms.CheckBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).BeginInit();
            this.SuspendLayout();
            // 
            // treeViewTemplates
            // 
            resources.ApplyResources(this.treeViewTemplates, "treeViewTemplates");
            this.treeViewTemplates.Name = "treeViewTemplates";
            this.treeViewTemplates.ShowRootLines = false;
            this.treeViewTemplates.StateImageList = this.imageListChecks;
            this.treeViewTemplates.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewTemplates_NodeMouseClick);
            // 
            // imageListChecks
            // 
            this.imageListChecks.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListChecks, "imageListChecks");
            this.imageListChecks.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonCreate
            // 
            resources.ApplyResources(this.buttonCreate, "buttonCreate");
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // checkBoxPages
            // 
            resources.ApplyResources(this.checkBoxPages, "checkBoxPages");
            this.checkBoxPages.Name = "checkBoxPages";
            this.checkBoxPages.UseVisualStyleBackColor = true;
            this.checkBoxPages.CheckedChanged += new System.EventHandler(this.checkBoxPages_CheckedChanged);
            // 
            // checkBoxLayouts
            // 
            resources.ApplyResources(this.checkBoxLayouts, "checkBoxLayouts");
            this.checkBoxLayouts.Name = "checkBoxLayouts";
            this.checkBoxLayouts.UseVisualStyleBackColor = true;
            this.checkBoxLayouts.CheckedChanged += new System.EventHandler(this.checkBoxLayouts_CheckedChanged);
            // 
            // treeViewPreSplit
            // 
            resources.ApplyResources(this.treeViewPreSplit, "treeViewPreSplit");
            this.treeViewPreSplit.Name = "treeViewPreSplit";
            this.treeViewPreSplit.ShowRootLines = false;
            this.treeViewPreSplit.StateImageList = this.imageListChecks;
            this.treeViewPreSplit.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewPreSplit_NodeMouseClick);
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
            // radioButtonArea
            // 
            resources.ApplyResources(this.radioButtonArea, "radioButtonArea");
            this.radioButtonArea.Name = "radioButtonArea";
            this.radioButtonArea.TabStop = true;
            this.radioButtonArea.UseVisualStyleBackColor = true;
            this.radioButtonArea.CheckedChanged += new System.EventHandler(this.radioButtonArea_CheckedChanged);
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
            // comboBoxSplitArea
            // 
            resources.ApplyResources(this.comboBoxSplitArea, "comboBoxSplitArea");
            this.comboBoxSplitArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSplitArea.FormattingEnabled = true;
            this.comboBoxSplitArea.Name = "comboBoxSplitArea";
            this.comboBoxSplitArea.Sorted = true;
            // 
            // checkBoxActive
            // 
            resources.ApplyResources(this.checkBoxActive, "checkBoxActive");
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.UseVisualStyleBackColor = true;
            this.checkBoxActive.CheckedChanged += new System.EventHandler(this.checkBoxActive_CheckedChanged);
            // 
            // checkBoxCond
            // 
            resources.ApplyResources(this.checkBoxCond, "checkBoxCond");
            this.checkBoxCond.Name = "checkBoxCond";
            this.checkBoxCond.UseVisualStyleBackColor = true;
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // NewJob
            // 
            this.AcceptButton = this.buttonCreate;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBoxCond);
            this.Controls.Add(this.checkBoxPages);
            this.Controls.Add(this.checkBoxLayouts);
            this.Controls.Add(this.treeViewPreSplit);
            this.Controls.Add(this.radioButtonCond);
            this.Controls.Add(this.radioButtonArea);
            this.Controls.Add(this.numericUpDownPages);
            this.Controls.Add(this.comboBoxSplitArea);
            this.Controls.Add(this.checkBoxActive);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeViewTemplates);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewJob";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.NewJob_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
