/*
 * Edits a tree of AND/OR conditions, converts it to and from ZalvoVel.MdxCondition objects, and
 * exposes split options as properties backed by the controls. Leaves are named "Condition" and
 * hold their settings as text such as "TYPE=D;TEXT=...;PAGES=...;AREA=...", with optional
 * ";WILDCARDS", ";LAYOUT=" and ";FUZZY=" parts; groups are named "OR" or "AND" and sit below a
 * node named "Root". SetCondition fills the tree, selecting a node runs UpdateFields to load its
 * text into the controls, control edits run ChangeCondition to write the text back, and
 * GetCondition parses the tree again. The allowEvent flag is cleared while code fills controls so
 * the write-back does not fire on its own output, and SetDirty raises Dirty after edits. A
 * one-node clipboard in clipboardNode supports copy, cut and paste.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalvoVelCore
{
    public partial class ConditionsEditor : UserControl
    {
        #region Fields

        /// <summary>
        /// Holds the node for the next paste, never attached to the tree: a deep copy after copy,
        /// the removed node itself after cut, and a fresh copy after each paste. It stays null
        /// until the first copy or cut, which keeps the paste menu item disabled.
        /// </summary>
        TreeNode clipboardNode = null;

        public delegate void DirtyDelegate();
        /// <summary>
        /// Raised through SetDirty when the tree or the split settings are edited; it carries no
        /// arguments, so listeners read the state back through the public members.
        /// </summary>
        public event DirtyDelegate Dirty;
        #endregion

        #region Constructor

        public ConditionsEditor()
        {
            InitializeComponent();
            // Mono drops the serialized node's Name; the handlers recognise the root by it.
            treeViewConditions.Nodes[0].Name = "Root";
        }

        #endregion

        #region Methods

        /// <summary>
        /// While false, ChangeCondition and the handlers that test this flag return early, so
        /// control values set by code are not written back into the selected node. SetCondition and
        /// UpdateFields clear it while they fill controls, and the two page-removal handlers clear
        /// it while they set each other.
        /// </summary>
        private bool allowEvent = true;

        /// <summary>
        /// Setting a new value raises the check box's CheckedChanged, which re-enables the split
        /// controls, raises Dirty and refreshes the warning icons.
        /// </summary>
        public bool SplitDocument
        {
            get { return checkBoxSplitDocument.Checked; }
            set { checkBoxSplitDocument.Checked = value; }
        }

        public bool RemoveBlank
        {
            get { return checkBoxBlank.Checked; }
            set { checkBoxBlank.Checked = value; }
        }

        public bool RemovePages
        {
            get { return checkBoxSplitRemovePages.Checked; }
            set { checkBoxSplitRemovePages.Checked = value; }
        }

        /// <summary>
        /// The control's range is 1 to 10, so setting a value outside it makes NumericUpDown throw.
        /// </summary>
        public int Pages
        {
            get { return (int)numericUpDownRemovePages.Value; }
            set { numericUpDownRemovePages.Value = (decimal)value; }
        }

        /// <summary>
        /// SplitPages, SplitOnChange and SplitOnCondition map to three radio buttons in the same
        /// container, so setting one to true unchecks the other two; setting one to false checks
        /// none of them.
        /// </summary>
        public bool SplitPages
        {
            get { return radioButtonFix.Checked; }
            set { radioButtonFix.Checked = value; }
        }

        public bool SplitOnChange
        {
            get { return radioButtonArea.Checked; }
            set { radioButtonArea.Checked = value; }
        }

        public bool SplitOnCondition
        {
            get { return radioButtonCond.Checked; }
            set { radioButtonCond.Checked = value; }
        }

        /// <summary>
        /// The control's minimum is 1, so a smaller value makes NumericUpDown throw.
        /// </summary>
        public int SplitCount
        {
            get { return (int)numericUpDownPages.Value; }
            set { numericUpDownPages.Value = (decimal)value; }
        }

        public string SplitArea
        {
            get { return (string)comboBoxSplitArea.SelectedItem; }
            // A null or empty value clears the selection; a name not found in the list leaves the
            // current selection as it was. Items are compared as exact strings.
            set
            {
                if (value == null || value.Length == 0)
                {
                    comboBoxSplitArea.SelectedIndex = -1;
                    return;
                }
                for (int i = 0; i < comboBoxSplitArea.Items.Count; i++)
                {
                    if ((string)comboBoxSplitArea.Items[i] == value)
                    {
                        comboBoxSplitArea.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Renames a layout in every condition that uses it and in the layout list. The current
        /// text is saved first because removing the selected item clears the selection; afterwards
        /// the saved name, switched to newName when it was oldName, is selected again, or item 0
        /// when nothing was selected. Both searches start at 1, so the first item is never removed,
        /// and newName is added whether or not oldName was found.
        /// </summary>
        public void RenameLayout(string oldName, string newName)
        {
            foreach (TreeNode tn in this.treeViewConditions.Nodes)
            {
                RenameLayout(tn, oldName, newName);
            }
            string s = this.comboBoxLayouts.Text;
            if (s == oldName)
            {
                s = newName;
            }
            for (int i = 1; i < this.comboBoxLayouts.Items.Count; i++)
            {
                if (this.comboBoxLayouts.Items[i].ToString() == oldName)
                {
                    this.comboBoxLayouts.Items.RemoveAt(i);
                    break;
                }
            }
            this.comboBoxLayouts.Items.Add(newName);
            if (s.Length == 0)
            {
                this.comboBoxLayouts.SelectedIndex = 0;
                return;
            }
            for (int i = 1; i < this.comboBoxLayouts.Items.Count; i++)
            {
                if (this.comboBoxLayouts.Items[i].ToString() == s)
                {
                    this.comboBoxLayouts.SelectedIndex = i;
                    break;
                }
            }
        }

        private void RenameLayout(TreeNode tn, string oldName, string newName)
        {
            // FindLayout needs the whole name, so with old name "A" a node using "AB" is left
            // alone.
            int n = FindLayout(tn.Text, oldName);
            // Example: "TYPE=D;TEXT=a;PAGES=1;AREA=;LAYOUT=Inv;FUZZY=2" with old name "Inv" and
            // new name "Bill" becomes "...;LAYOUT=Bill;FUZZY=2".
            if (n > 0)
            {
                // Only the layout name is replaced (n + 7 is just past "LAYOUT="), so a ";FUZZY="
                // part after it is kept.
                tn.Text = tn.Text.Substring(0, n + 7) + newName + tn.Text.Substring(n + 7 + oldName.Length);
                this.SetDirty();
            }
            // Children are searched even when this node matched, so conditions at any depth are
            // renamed.
            foreach (TreeNode tn1 in tn.Nodes)
            {
                RenameLayout(tn1, oldName, newName);
            }
            return;
        }

        /// <summary>
        /// Removes every condition that uses the layout, with anything below it, then drops the
        /// name from the layout list and clears the tree selection. Matches are gathered first and
        /// removed afterwards, so the recursive walk never enumerates a collection it is changing.
        /// Dirty is raised even when nothing matched.
        /// </summary>
        public void DeleteLayout(string name)
        {
            List<TreeNode> forDel = new List<TreeNode>();
            foreach (TreeNode tn in this.treeViewConditions.Nodes)
            {
                DeleteLayout(tn, name, forDel);
            }
            foreach (TreeNode tn in forDel)
            {
                tn.Parent.Nodes.Remove(tn);
            }
            for (int i = 1; i < this.comboBoxLayouts.Items.Count; i++)
            {
                if (this.comboBoxLayouts.Items[i].ToString() == name)
                {
                    this.comboBoxLayouts.Items.RemoveAt(i);
                    this.treeViewConditions.SelectedNode = null;
                    break;
                }
            }
            this.SetDirty();
        }

        /// <summary>
        /// The list is sorted, so the control places the name by sort order; duplicates are not
        /// checked.
        /// </summary>
        public void AddLayout(string name)
        {
            this.comboBoxLayouts.Items.Add(name);
        }

        /// <summary>
        /// Returns the position of "LAYOUT=" followed by exactly this name, or -1. The name must
        /// end at a ';' or at the end of the text.
        /// </summary>
        private static int FindLayout(string text, string name)
        {
            // Only the first occurrence of "LAYOUT=" plus the name is tested. With text ending
            // ";LAYOUT=Inv;FUZZY=2", the name "Inv" matches because a ';' follows it, while "In"
            // gives -1 because a 'v' follows it.
            int n = text.IndexOf("LAYOUT=" + name);
            int end = n + 7 + name.Length;
            // When n is -1 the && stops before text[end] is read.
            if (n >= 0 && (end == text.Length || text[end] == ';'))
            {
                return n;
            }
            return -1;
        }

        /// <summary>
        /// Adds this node when it names the layout, then searches its children, filling forDel in
        /// tree order for the caller to remove.
        /// </summary>
        private void DeleteLayout(TreeNode tn, string name, List<TreeNode> forDel)
        {
            if (FindLayout(tn.Text, name) > 0)
            {
                forDel.Add(tn);
            }
            foreach (TreeNode tn1 in tn.Nodes)
            {
                DeleteLayout(tn1, name, forDel);
            }
            return;
        }

        /// <summary>
        /// Makes one tidying pass below tn and reports whether it changed anything. A node with no
        /// children is removed unless it is a condition leaf. A group with one child is replaced by
        /// that child, which is appended at the end of the grandparent's list rather than taking
        /// the group's place. A group with two or more children stays, and its children are
        /// compacted in turn.
        /// </summary>
        private bool Compact(TreeNode tn)
        {
            bool ret = false;
            if (tn.Nodes.Count == 0)
            {
                if (tn.Name != "Condition")
                {
                    ret = true;
                    tn.Remove();
                }
            }
            else if (tn.Nodes.Count == 1)
            {
                ret = true;
                TreeNode t0 = tn.Nodes[0];
                t0.Remove();
                tn.Parent.Nodes.Add(t0);
                tn.Remove();
            }
            else
            {
                foreach (TreeNode t in tn.Nodes)
                {
                    if (t != null && Compact(t))
                    {
                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Repeats passes over the top nodes until one changes nothing, because a change can leave
        /// a group with one or no child that only a later pass handles. Example: an AND holding
        /// only an OR that holds only a leaf; the first pass moves the OR up and drops the AND, the
        /// second moves the leaf up and drops the OR, and the third finds nothing to do.
        /// </summary>
        public void CompactTree()
        {
            bool done = true;
            do
            {
                done = false;
                foreach (TreeNode tn in treeViewConditions.Nodes[0].Nodes)
                {
                    if (tn != null && Compact(tn))
                    {
                        done = true;
                    }
                }
            } while (done);
        }

        /// <summary>
        /// Selects the first node under the root, not the root itself; the root must have a child
        /// or the index throws. A changed selection runs AfterSelect and so UpdateFields.
        /// </summary>
        public void SelectRoot()
        {
            treeViewConditions.SelectedNode = treeViewConditions.Nodes[0].Nodes[0];
        }

        /// <summary>
        /// Builds nodes under tn from con's child conditions, recursing into OR and AND entries.
        /// With a null tn it starts at the root and clears it, so the call replaces the whole tree.
        /// Other entries become leaves named "Condition", with LAYOUT written only for a non-empty
        /// layout and FUZZY only with tolerance on. Example: type "DS", text "Total", pages "1-$",
        /// field "Sum", no wildcards, no layout, tolerance 2 gives
        /// "TYPE=DS;TEXT=Total;PAGES=1-$;AREA=Sum;FUZZY=2".
        /// </summary>
        public void SetCondition(ZalvoVel.MdxCondition con, TreeNode tn)
        {
            allowEvent = false;
            if (tn == null)
            {
                tn = treeViewConditions.Nodes[0];
                tn.Nodes.Clear();
            }
            foreach (ZalvoVel.MdxCondition mc in con.Conditions)
            {
                TreeNode tnChild = new TreeNode();
                tnChild.Name = mc.Name;
                if (mc.Name == "OR" || mc.Name == "AND")
                {
                    tnChild.Text = tnChild.Name;
                    tn.Nodes.Add(tnChild);
                    SetCondition(mc, tnChild);
                }
                else
                {
                    tnChild.Name = "Condition";
                    tnChild.Text = "TYPE=" + mc.Type
                        + ";TEXT=" + mc.Text
                        + ";PAGES=" + mc.Pages
                        + ";AREA=" + mc.Field
                        + (mc.Wild ? ";WILDCARDS" : "")
                        + (mc.Layout.Length > 0 ? ";LAYOUT=" + mc.Layout : "")
                        + (mc.Toler ? ";FUZZY=" + mc.Distance.ToString() : "");
                    tn.Nodes.Add(tnChild);
                }
            }
            tn.Expand();
            allowEvent = true;
        }

        /// <summary>
        /// Reverses SetCondition: appends one MdxCondition to con per child of tn, in tree order.
        /// For a leaf the type is the text between "TYPE=" (5 characters) and ";TEXT=", the other
        /// fields come from MdxCondition.GetParam, and wildcards count as set when their GetParam
        /// result is not empty. A group becomes an MdxCondition with empty fields, the group's node
        /// name, no tolerance and distance 2, which then receives its own children.
        /// </summary>
        public void GetCondition(ZalvoVel.MdxCondition con, TreeNode tn)
        {
            if (tn == null)
            {
                tn = treeViewConditions.Nodes[0];
            }
            foreach (TreeNode tnChild in tn.Nodes)
            {
                if (tnChild.Name == "Condition")
                {
                    // The guard order fixes the GetParam indexes used below: 0 text, 1 pages, 2
                    // area, 3 wildcards, 4 layout, 5 fuzzy.
                    string[] guards = { ";TEXT=", ";PAGES=", ";AREA=", ";WILDCARDS", ";LAYOUT=", ";FUZZY=" };
                    string s = tnChild.Text;
                    int i = s.IndexOf(";TEXT=");
                    bool toler = false;
                    int distance = 2;
                    string toleranceString = ZalvoVel.MdxCondition.GetParam(s, guards, 5);
                    // A FUZZY part turns tolerance on and gives the distance; int.Parse throws if
                    // that part is not a whole number. Without it, tolerance stays off and the
                    // distance stays 2.
                    if (toleranceString.Length > 0)
                    {
                        toler = true;
                        distance = int.Parse(toleranceString);
                    }
                    con.AddCondition(new ZalvoVel.MdxCondition(s.Substring(5, i - 5), tnChild.Name,
                        ZalvoVel.MdxCondition.GetParam(s, guards, 0),
                        ZalvoVel.MdxCondition.GetParam(s, guards, 1),
                        ZalvoVel.MdxCondition.GetParam(s, guards, 2),
                        ZalvoVel.MdxCondition.GetParam(s, guards, 3).Length > 0,
                        ZalvoVel.MdxCondition.GetParam(s, guards, 4),
                        toler,
                        distance));
                }
                else
                {
                    ZalvoVel.MdxCondition mc = new ZalvoVel.MdxCondition("", tnChild.Name, "", "", "", false, "", false, 2);
                    con.AddCondition(mc);
                    GetCondition(mc, tnChild);
                }
            }
        }

        /// <summary>
        /// Loads the selected node into the controls and sets which buttons apply; AfterSelect runs
        /// it on every selection change. A selected leaf fills and enables the fields from its
        /// text, and anything else clears and disables them. allowEvent is cleared meanwhile so
        /// ChangeCondition does not rewrite the node from half-filled controls, but handlers that
        /// do not test it, such as checkBoxToler_CheckedChanged, still run their own steps and
        /// raise Dirty when a value changes.
        /// </summary>
        public void UpdateFields()
        {
            allowEvent = false;
            buttonOr.Enabled = treeViewConditions.SelectedNode != null;
            buttonAnd.Enabled = treeViewConditions.SelectedNode != null;
            // On the root, Delete is off and a new leaf is allowed only while the root is empty; a
            // leaf never takes a child, while any other group does.
            if (treeViewConditions.SelectedNode == treeViewConditions.Nodes[0])
            {
                buttonDelete.Enabled = false;
                if (treeViewConditions.SelectedNode.Nodes.Count > 0)
                {
                    buttonCond.Enabled = false;
                }
                else
                {
                    buttonCond.Enabled = true;
                }
            }
            else
            {
                buttonDelete.Enabled = true;
            }
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Name == "Condition")
            {
                buttonCond.Enabled = false;
            }
            else if (treeViewConditions.SelectedNode != treeViewConditions.Nodes[0])
            {
                buttonCond.Enabled = true;
            }
            if (treeViewConditions.SelectedNode != null && treeViewConditions.SelectedNode.Name == "Condition")
            {
                string s = treeViewConditions.SelectedNode.Text;
                // Same guard order as in GetCondition.
                string[] guards = { ";TEXT=", ";PAGES=", ";AREA=", ";WILDCARDS", ";LAYOUT=", ";FUZZY=" };
                int i = s.IndexOf(";TEXT=");
                string type = s.Substring(5, i - 5);
                string text = ZalvoVel.MdxCondition.GetParam(s, guards, 0);
                string pages = ZalvoVel.MdxCondition.GetParam(s, guards, 1);
                string area = ZalvoVel.MdxCondition.GetParam(s, guards, 2);
                bool wild = ZalvoVel.MdxCondition.GetParam(s, guards, 3).Length > 0;
                string layout = ZalvoVel.MdxCondition.GetParam(s, guards, 4);

                // Each type letter maps to one check box; Before is checked only when the type has
                // both B and R, matching ChangeCondition, which writes B only after R. Example:
                // type "RB" checks Delete and Before and clears the others.
                checkBoxDetection.Checked = type.Contains("D");
                checkBoxSplit.Checked = type.Contains("S");
                checkBoxSlid.Checked = type.Contains("G");
                checkBoxDelete.Checked = type.Contains("R");
                checkBoxBefore.Checked = type.Contains("B") && type.Contains("R");
                textBoxText.Text = text;
                textBoxPages.Text = pages;

                // EnableBefore can turn this off again when the type boxes change.
                this.checkBoxSplitRemovePages.Enabled = true;

                string tolerance = ZalvoVel.MdxCondition.GetParam(s, guards, 5);
                // numericUpDownToler accepts 0 to 10, so a FUZZY value outside that range makes
                // this setter throw.
                if (tolerance.Length > 0)
                {
                    checkBoxToler.Checked = true;
                    numericUpDownToler.Value = int.Parse(tolerance);
                }
                else
                {
                    checkBoxToler.Checked = false;
                    numericUpDownToler.Value = 2;
                }

                // An area not in the list leaves no area selected, while a layout not in the list
                // falls back to item 0, which ChangeCondition treats as no layout.
                bool found = false;
                foreach (object o in comboBoxArea.Items)
                {
                    if (o.ToString() == area)
                    {
                        comboBoxArea.SelectedItem = o;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    comboBoxArea.SelectedIndex = -1;
                }
                found = false;
                foreach (object o in this.comboBoxLayouts.Items)
                {
                    if (o.ToString() == layout)
                    {
                        this.comboBoxLayouts.SelectedItem = o;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    this.comboBoxLayouts.SelectedIndex = 0;
                }
                this.labelType.Enabled =
                    this.checkBoxDetection.Enabled =
                    this.checkBoxSplit.Enabled =
                    this.checkBoxSlid.Enabled =
                    this.checkBoxDelete.Enabled = true;
                this.labelText.Enabled =
                    this.textBoxText.Enabled = true;
                this.labelPages.Enabled =
                    this.textBoxPages.Enabled = true;
                this.labelArea.Enabled =
                    this.comboBoxArea.Enabled = true;
                this.labelLayout.Enabled =
                    this.comboBoxLayouts.Enabled = true;

                // Wildcards are set last; if this turns them on, their handler unchecks tolerance,
                // as the two exclude each other.
                this.checkBoxWild.Enabled = true;
                this.checkBoxWild.Checked = wild;
                this.checkBoxToler.Enabled = true;
            }
            else
            {
                // With no leaf selected the fields are reset: the area goes to the first item when
                // one exists and the distance to its default of 2.
                textBoxText.Text = "";
                textBoxPages.Text = "";
                if (comboBoxArea.Items.Count > 0)
                {
                    comboBoxArea.SelectedIndex = 0;
                }
                this.labelType.Enabled =
                    this.checkBoxDetection.Enabled =
                    this.checkBoxSplit.Enabled =
                    this.checkBoxSlid.Enabled =
                    this.checkBoxDelete.Enabled = false;
                this.checkBoxDetection.Checked =
                    this.checkBoxSplit.Checked =
                    this.checkBoxSlid.Checked =
                    this.checkBoxDelete.Checked = false;
                this.labelText.Enabled =
                    this.textBoxText.Enabled = false;
                this.labelPages.Enabled =
                    this.textBoxPages.Enabled = false;
                this.labelArea.Enabled =
                    this.comboBoxArea.Enabled = false;
                this.labelLayout.Enabled =
                    this.comboBoxLayouts.Enabled = false;
                this.checkBoxWild.Enabled = false;
                this.checkBoxToler.Enabled = false;
                this.numericUpDownToler.Value = 2;
            }
            allowEvent = true;
        }

        private void treeViewConditions_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateFields();
        }

        /// <summary>
        /// Adds an OR according to the selection. On a leaf, the leaf is wrapped in a new OR
        /// appended to the leaf's parent, so the pair ends up last in that list; on a group, an
        /// empty OR is added as its child and selected.
        /// </summary>
        private void buttonOr_Click(object sender, EventArgs e)
        {
            TreeNode tSel = treeViewConditions.SelectedNode;
            if (tSel == null)
            {
                return;
            }
            // On the root the existing top nodes are moved under a new OR, so the root keeps one
            // top node: the previous tree, now wrapped in the OR.
            if (tSel.Name == "Root")
            {
                TreeNode[] children = new TreeNode[tSel.Nodes.Count];
                // All children are copied out before Clear, so none of them is dropped.
                tSel.Nodes.CopyTo(children, 0);
                tSel.Nodes.Clear();
                TreeNode tn = tSel.Nodes.Add("OR");
                tn.Name = "OR";
                foreach (TreeNode child in children)
                {
                    tn.Nodes.Add(child);
                    child.Expand();
                }
                tSel.Expand();
                tn.Expand();
            }
            else if (tSel.Name == "Condition")
            {
                if (tSel.Parent != null)
                {
                    // The OR is added before the leaf is removed, while tSel.Parent still points
                    // to the parent; after Remove it is null.
                    TreeNode tn = tSel.Parent.Nodes.Add("OR");
                    tSel.Parent.Nodes.Remove(tSel);
                    tn.Name = "OR";
                    tn.Nodes.Add(tSel);
                    tSel.Expand();
                    tn.Expand();
                }
            }
            else
            {
                TreeNode tn = tSel.Nodes.Add("OR");
                tn.Name = "OR";
                treeViewConditions.SelectedNode = tn;
                SetDirty();
                tSel.Expand();
            }
        }

        /// <summary>
        /// Works like buttonOr_Click with an AND node: a selected leaf is wrapped in a new AND
        /// appended to its parent, and a selected group gets an empty AND child, which is selected.
        /// </summary>
        private void buttonAnd_Click(object sender, EventArgs e)
        {
            TreeNode tSel = treeViewConditions.SelectedNode;
            if (tSel == null)
            {
                return;
            }
            if (tSel.Name == "Root")
            {
                TreeNode child = null;
                if (tSel.Nodes.Count > 0)
                {
                    child = tSel.Nodes[0];
                    tSel.Nodes.Clear();
                }
                TreeNode tn = tSel.Nodes.Add("AND");
                tn.Name = "AND";
                if (child != null)
                {
                    tn.Nodes.Add(child);
                    child.Expand();
                }
                tSel.Expand();
                tn.Expand();
            }
            else if (tSel.Name == "Condition")
            {
                if (tSel.Parent != null)
                {
                    TreeNode tn = tSel.Parent.Nodes.Add("AND");
                    tSel.Parent.Nodes.Remove(tSel);
                    tn.Name = "AND";
                    tn.Nodes.Add(tSel);
                    tSel.Expand();
                    tn.Expand();
                }
            }
            else
            {
                TreeNode tn = tSel.Nodes.Add("AND");
                tn.Name = "AND";
                treeViewConditions.SelectedNode = tn;
                SetDirty();
                tSel.Expand();
            }
        }

        /// <summary>
        /// Removes a selected leaf or top node with everything under it; a deeper group is removed
        /// alone, and its children, with their subtrees, are appended to its parent. UpdateFields
        /// keeps the button disabled while the root is selected.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            TreeNode tSel = treeViewConditions.SelectedNode;
            if (tSel == null)
            {
                return;
            }
            if (tSel.Name == "Condition" || tSel.Parent == treeViewConditions.Nodes[0])
            {
                tSel.Remove();
            }
            else
            {
                // Adding a child to the parent moves it out of tSel.Nodes, so the children are
                // listed first rather than moved while that collection is enumerated.
                List<TreeNode> children = new List<TreeNode>();
                foreach (TreeNode tn in tSel.Nodes)
                {
                    children.Add(tn);
                }
                TreeNode parent = tSel.Parent;
                tSel.Remove();
                foreach (TreeNode tn in children)
                {
                    parent.Nodes.Add(tn);
                }
            }
            SetDirty();
        }

        /// <summary>
        /// Adds a leaf with default text under the selection and selects it, which runs
        /// UpdateFields to show the defaults. UpdateFields disables the button on leaves and on a
        /// non-empty root.
        /// </summary>
        private void buttonCond_Click(object sender, EventArgs e)
        {
            TreeNode tSel = treeViewConditions.SelectedNode;
            if (tSel == null)
            {
                return;
            }
            TreeNode tn = new TreeNode();
            tn.Name = "Condition";
            tn.Text = "TYPE=D;TEXT=text;PAGES=1-$;AREA=";
            tSel.Nodes.Add(tn);
            treeViewConditions.SelectedNode = tn;
            SetDirty();
        }

        private void buttonCompact_Click(object sender, EventArgs e)
        {
            CompactTree();
            SetDirty();
        }

        /// <summary>
        /// Writes the controls back into the selected leaf's text, the inverse of UpdateFields.
        /// Type letters follow the fixed order D, S, G, R, then B only after R. Example: text
        /// "Total", pages "1", area "&lt;PAGE&gt;", with Delete, Before and Wildcards checked gives
        /// "TYPE=RB;TEXT=Total;PAGES=1;AREA=&lt;PAGE&gt;;WILDCARDS". A layout is written only when
        /// an item after index 0 is selected, and FUZZY only while tolerance is checked.
        /// </summary>
        private void ChangeCondition()
        {
            if (!allowEvent)
            {
                return;
            }
            TreeNode tSel = treeViewConditions.SelectedNode;
            // The root and AND or OR groups are never rewritten; only a selected leaf gets its
            // text replaced by a condition string.
            if (tSel != null && tSel != treeViewConditions.Nodes[0] && tSel.Name == "Condition")
            {
                String type = "";
                if (checkBoxDetection.Checked)
                {
                    type += "D";
                }
                if (checkBoxSplit.Checked)
                {
                    type += "S";
                }
                if (checkBoxSlid.Checked)
                {
                    type += "G";
                }
                if (checkBoxDelete.Checked)
                {
                    type += "R";
                    if (checkBoxBefore.Checked)
                    {
                        type += "B";
                    }
                }
                String layout = "";
                if (this.comboBoxLayouts.SelectedIndex > 0)
                {
                    layout = comboBoxLayouts.Text;
                }
                if (layout.Length > 0)
                {
                    layout = ";LAYOUT=" + layout;
                }
                String tolerance = "";
                if (checkBoxToler.Checked)
                {
                    tolerance = ";FUZZY=" + numericUpDownToler.Value.ToString();
                }
                tSel.Text = "TYPE=" + type
                    + ";TEXT=" + textBoxText.Text
                    + ";PAGES=" + textBoxPages.Text
                    + ";AREA=" + (comboBoxArea.SelectedItem == null ? ";"
                    : comboBoxArea.SelectedItem.ToString())
                    + (checkBoxWild.Checked ? ";WILDCARDS" : "")
                    + layout
                    + tolerance;
            }
        }

        /// <summary>
        /// Each field edit rewrites the node through ChangeCondition and then raises Dirty; Dirty
        /// is raised even while allowEvent is false, since only ChangeCondition tests it.
        /// </summary>
        private void textBoxText_TextChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        private void textBoxPages_TextChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        private void comboBoxArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            SetDirty();
        }

        /// <summary>
        /// Wildcards and tolerance exclude each other: checking wildcards unchecks tolerance, whose
        /// handler then resets the distance to 2.
        /// </summary>
        private void checkBoxWild_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxWild.Checked)
            {
                this.checkBoxToler.Checked = false;
            }
            ChangeCondition();
            SetDirty();
        }

        /// <summary>
        /// Refills the area list and the split area list from areas, with "&lt;PAGE&gt;" added to
        /// the area list only, then reselects the earlier choices by text. The area list falls back
        /// to its first item when the old choice is gone, and the split area stays unselected.
        /// allowEvent stays true, so a selection change here runs
        /// comboBoxArea_SelectedIndexChanged, which rewrites a selected leaf and raises Dirty.
        /// </summary>
        public void SetFields(string[] areas)
        {
            String currentArea = comboBoxArea.Text;
            String currentSplitArea = comboBoxSplitArea.Text;
            comboBoxArea.Items.Clear();
            comboBoxArea.Items.Add("<PAGE>");
            comboBoxSplitArea.Items.Clear();
            foreach (String s in areas)
            {
                comboBoxArea.Items.Add(s);
                comboBoxSplitArea.Items.Add(s);
            }
            for (int i = 0; i < comboBoxArea.Items.Count; i++)
            {
                if (comboBoxArea.Items[i].ToString() == currentArea)
                {
                    comboBoxArea.SelectedIndex = i;
                    break;
                }
            }
            for (int i = 0; i < comboBoxSplitArea.Items.Count; i++)
            {
                if (comboBoxSplitArea.Items[i].ToString() == currentSplitArea)
                {
                    comboBoxSplitArea.SelectedIndex = i;
                    break;
                }
            }
            if (comboBoxArea.SelectedIndex < 0 && comboBoxArea.Items.Count > 0)
            {
                comboBoxArea.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Replaces the AREA value of every leaf whose area equals oldName exactly; the rest of
        /// each text is kept.
        /// </summary>
        public void UpdateConditions(String oldName, String newName)
        {
            UpdateConditions(treeViewConditions.Nodes[0], oldName, newName);
        }

        /// <summary>
        /// Nodes without "AREA=", the groups, are searched recursively; leaves have no children.
        /// The area value runs to the next ';' or the end of the text. Example:
        /// "TYPE=D;TEXT=x;PAGES=1;AREA=Total;WILDCARDS" with old "Total" and new "Sum" becomes
        /// "...;AREA=Sum;WILDCARDS", while an area "Totals" is left as it is.
        /// </summary>
        private void UpdateConditions(TreeNode treeNode, String oldName, String newName)
        {
            foreach (TreeNode tn in treeNode.Nodes)
            {
                int i1 = tn.Text.IndexOf("AREA=");
                if (i1 > 0)
                {
                    int i2 = tn.Text.IndexOf(';', i1 + 1);
                    String s = "";
                    if (i2 > 0)
                    {
                        s = tn.Text.Substring(i1 + 5, i2 - i1 - 5);
                    }
                    else
                    {
                        s = tn.Text.Substring(i1 + 5);
                    }
                    if (s == oldName)
                    {
                        if (i2 > 0)
                        {
                            tn.Text = tn.Text.Substring(0, i1 + 5) + newName + tn.Text.Substring(i2);
                        }
                        else
                        {
                            tn.Text = tn.Text.Substring(0, i1 + 5) + newName;
                        }
                    }
                }
                else
                {
                    UpdateConditions(tn, oldName, newName);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns at once while allowEvent is false, so loading a node in UpdateFields neither
        /// runs EnableBefore nor raises Dirty from here.
        /// </summary>
        private void checkBoxDetection_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.allowEvent)
            {
                return;
            }
            ChangeCondition();
            this.EnableBefore();
            this.SetDirty();
        }

        /// <summary>
        /// Before and the remove-pages box are enabled only for a delete-only type: Delete checked
        /// and Detection, Split and Slid all clear. Disabling Before also unchecks it, and that
        /// change runs checkBoxBefore_CheckedChanged, which rewrites the leaf without the B.
        /// EnableSplit and UpdateFields also set checkBoxSplitRemovePages.Enabled, so whichever
        /// runs last decides it.
        /// </summary>
        private void EnableBefore()
        {
            this.checkBoxSplitRemovePages.Enabled = this.checkBoxBefore.Enabled = !this.checkBoxDetection.Checked
                && !this.checkBoxSplit.Checked
                && !this.checkBoxSlid.Checked
                && this.checkBoxDelete.Checked;

            if (!this.checkBoxBefore.Enabled)
            {
                this.checkBoxBefore.Checked = false;
            }
        }

        /// <summary>
        /// ChangeCondition runs before ShowWarnings so the S letter is already in the node text
        /// when CheckSplit scans the tree for it.
        /// </summary>
        private void checkBoxSplit_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.allowEvent)
            {
                return;
            }
            ChangeCondition();
            this.EnableBefore();
            this.SetDirty();
            ShowWarnings();
        }

        private void checkBoxSlid_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            this.EnableBefore();
            this.SetDirty();
        }

        /// <summary>
        /// Enables the split options only while SplitDocument is checked; the page count also needs
        /// the fixed option, the split area needs the area option, and the removed-page count needs
        /// its own check box.
        /// </summary>
        private void EnableSplit()
        {
            this.radioButtonFix.Enabled = this.checkBoxSplitDocument.Checked;
            this.numericUpDownPages.Enabled = this.checkBoxSplitDocument.Checked && radioButtonFix.Checked;

            this.radioButtonArea.Enabled = this.checkBoxSplitDocument.Checked;
            this.comboBoxSplitArea.Enabled = this.checkBoxSplitDocument.Checked && radioButtonArea.Checked;

            this.radioButtonCond.Enabled = this.checkBoxSplitDocument.Checked;
            this.checkBoxBlank.Enabled = this.checkBoxSplitDocument.Checked;
            this.checkBoxSplitRemovePages.Enabled = this.checkBoxSplitDocument.Checked;
            this.numericUpDownRemovePages.Enabled = this.checkBoxSplitDocument.Checked && this.checkBoxSplitRemovePages.Checked;
        }

        private void checkBoxSplitDocument_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableSplit();
            this.SetDirty();
            this.ShowWarnings();
        }

        /// <summary>
        /// Raises Dirty only when a listener is attached, so a control with no subscribers does not
        /// throw.
        /// </summary>
        private void SetDirty()
        {
            if (this.Dirty != null)
            {
                this.Dirty();
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the button turning on and for the one turning off; only
        /// the newly checked one enables controls and raises Dirty, while both refresh the
        /// warnings. Clearing a chosen split area also runs comboBoxSplitArea_SelectedIndexChanged.
        /// </summary>
        private void radioButtonFix_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonFix.Checked)
            {
                this.EnableSplit();
                this.comboBoxSplitArea.SelectedIndex = -1;
                this.SetDirty();
            }
            ShowWarnings();
        }

        private void numericUpDownPages_ValueChanged(object sender, EventArgs e)
        {
            this.SetDirty();
        }

        /// <summary>
        /// Returns true when this node's TYPE value, or that of any node below, contains S. The
        /// value runs from after "TYPE=" to the next ';', and i is measured from ti, so its length
        /// is i - 5. Example: "TYPE=DS;TEXT=x" gives ti 0, i 7 and value "DS". Groups made here
        /// have the text "OR" or "AND", so they only pass the search on to their children.
        /// </summary>
        private Boolean CheckSplit(TreeNode node)
        {
            string s = node.Text;
            int ti = s.IndexOf("TYPE=");
            if (ti >= 0)
            {
                int i = s.Substring(ti).IndexOf(";");
                s = s.Substring(ti + 5, i - 5);
                if (s.Contains("S"))
                {
                    return true;
                }
            }

            foreach (TreeNode tn in node.Nodes)
            {
                if (CheckSplit(tn))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the warning icons by split mode: the area icon when splitting on an area with no
        /// split area chosen, the conditions icon when splitting on conditions and no node has an S
        /// type. Splitting by fixed pages, or not splitting at all, hides both.
        /// </summary>
        private void ShowWarnings()
        {
            if (this.checkBoxSplitDocument.Checked)
            {
                if (this.radioButtonFix.Checked)
                {
                    this.pictureBoxArea.Visible = false;
                    this.pictureBoxConditions.Visible = false;
                }
                if (this.radioButtonArea.Checked)
                {
                    this.pictureBoxArea.Visible = this.comboBoxSplitArea.SelectedIndex < 0;
                    this.pictureBoxConditions.Visible = false;
                }
                if (this.radioButtonCond.Checked)
                {
                    this.pictureBoxArea.Visible = false;
                    Boolean found = false;
                    foreach (TreeNode node in this.treeViewConditions.Nodes)
                    {
                        if (CheckSplit(node))
                        {
                            found = true;
                            break;
                        }
                    }
                    this.pictureBoxConditions.Visible = !found;
                }

            }
            else
            {
                this.pictureBoxArea.Visible = false;
                this.pictureBoxConditions.Visible = false;
            }
        }

        /// <summary>
        /// The split area is not cleared here, since this mode uses it.
        /// </summary>
        private void radioButtonArea_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonArea.Checked)
            {
                this.EnableSplit();
                this.SetDirty();
            }
            ShowWarnings();
        }

        /// <summary>
        /// Choosing or clearing the split area shows or hides the area warning.
        /// </summary>
        private void comboBoxSplitArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetDirty();
            ShowWarnings();
        }

        private void radioButtonCond_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonCond.Checked)
            {
                this.EnableSplit();
                this.comboBoxSplitArea.SelectedIndex = -1;
                this.SetDirty();
            }
            ShowWarnings();
        }

        /// <summary>
        /// Does not test allowEvent: ChangeCondition still returns early, but EnableBefore runs and
        /// Dirty is raised when UpdateFields changes this box.
        /// </summary>
        private void checkBoxDelete_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            this.EnableBefore();
            this.SetDirty();
        }

        /// <summary>
        /// Narrows the type choice to detection: the Slid and Delete boxes are hidden, and
        /// Detection is checked and disabled. A change in Checked runs
        /// checkBoxDetection_CheckedChanged, which rewrites a selected leaf and raises Dirty while
        /// allowEvent is true.
        /// </summary>
        public void HideControls()
        {

            this.checkBoxSlid.Visible = false;
            this.checkBoxDelete.Visible = false;
            this.checkBoxDetection.Enabled = false;
            this.checkBoxDetection.Checked = true;
        }

        private void comboBoxLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            this.SetDirty();
        }

        /// <summary>
        /// Keeps item 0, which ChangeCondition treats as no layout, and replaces every other item
        /// with layouts; the sorted control orders the new names. A removed selected item leaves no
        /// selection.
        /// </summary>
        public void SetLayouts(string[] layouts)
        {
            while (this.comboBoxLayouts.Items.Count > 1)
            {
                this.comboBoxLayouts.Items.RemoveAt(1);
            }
            foreach (String ss in layouts)
            {
                this.comboBoxLayouts.Items.Add(ss);
            }
        }

        private void checkBoxBefore_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCondition();
            this.SetDirty();
        }

        /// <summary>
        /// A right click selects the clicked node before showing the menu, so the menu items act on
        /// that node and not on the earlier selection.
        /// </summary>
        private void treeViewConditions_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.Node != null)
                {
                    this.treeViewConditions.SelectedNode = e.Node;
                }
                this.contextMenuStripTree.Show(Cursor.Position);
            }
        }

        private void copyConditionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyCondition();
        }

        /// <summary>
        /// Stores a deep copy of the selected node, with each node's name and text, so later edits
        /// in the tree leave the clipboard unchanged; ShowClip then lists it in the tooltip.
        /// </summary>
        private void CopyCondition()
        {
            if (this.treeViewConditions.SelectedNode != null)
            {
                clipboardNode = new TreeNode(treeViewConditions.SelectedNode.Text);
                clipboardNode.Name = treeViewConditions.SelectedNode.Name;
                CopyNodes(treeViewConditions.SelectedNode, clipboardNode);
                ShowClip();
            }
        }

        /// <summary>
        /// Nodes.Add(key, text) sets the new node's Name to the key, so the names "Condition", "OR"
        /// and "AND" that the rest of the code tests survive the copy.
        /// </summary>
        private void CopyNodes(TreeNode srcNode, TreeNode dstNode)
        {
            foreach (TreeNode tn in srcNode.Nodes)
            {
                CopyNodes(tn, dstNode.Nodes.Add(tn.Name, tn.Text));
            }
        }

        /// <summary>
        /// Detaches the selected node and keeps the node itself, children included, as the
        /// clipboard. The root has no parent and cannot be cut.
        /// </summary>
        private void CutCondition()
        {
            if (this.treeViewConditions.SelectedNode != null && this.treeViewConditions.SelectedNode.Parent != null)
            {
                clipboardNode = treeViewConditions.SelectedNode;
                this.treeViewConditions.SelectedNode.Remove();
                ShowClip();
            }
        }

        private void cutConditionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CutCondition();
        }

        /// <summary>
        /// Shows the clip icon and puts the clipboard tree in its tooltip, one node per line.
        /// Example: an OR with two leaves shows "OR", then each leaf text on its own line after six
        /// spaces.
        /// </summary>
        private void ShowClip()
        {
            this.pictureBoxClip.Visible = true;
            string s = clipboardNode.Text;
            s = AddText(clipboardNode, s, 1);
            this.toolTip1.SetToolTip(pictureBoxClip, s);
        }

        /// <summary>
        /// Appends each descendant depth first after a CR LF, indented six spaces per level, so a
        /// node at level 2 gets twelve spaces.
        /// </summary>
        private string AddText(TreeNode node, string text, int level)
        {
            foreach (TreeNode tn in node.Nodes)
            {
                text += "\r\n";
                for (int i = 0; i < level; i++)
                {
                    text += "      ";
                }
                text += tn.Text;
                text = AddText(tn, text, level + 1);
            }
            return text;
        }

        /// <summary>
        /// Pasting adds the stored node itself and keeps a fresh node with the same text and name
        /// for the next paste. That fresh node gets a copy of the children, so a second paste of a
        /// group gives the whole group again. A null SelectedNode is not checked for the keyboard
        /// shortcut.
        /// </summary>
        private void PasteCondition()
        {
            if (this.clipboardNode != null)
            {
                TreeNode tn2 = new TreeNode(clipboardNode.Text);
                tn2.Name = clipboardNode.Name;
                CopyNodes(clipboardNode, tn2);
                // A leaf takes no children, so with a leaf selected the paste goes to its parent.
                TreeNode target = treeViewConditions.SelectedNode;
                if (target.Name == "Condition" && target.Parent != null)
                {
                    target = target.Parent;
                }
                // A stored node whose text starts with "Cond" is not added itself; its children go
                // to the target instead.
                if (clipboardNode.Text.StartsWith("Cond"))
                {
                    foreach (TreeNode tn in clipboardNode.Nodes)
                    {
                        target.Nodes.Add(tn);
                    }
                }
                else
                {
                    target.Nodes.Add(clipboardNode);
                }
                target.ExpandAll();
                clipboardNode = tn2;
                SetDirty();
            }
        }

        private void pasteConditionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteCondition();
        }

        /// <summary>
        /// Items are addressed by position: 0 copy, 1 cut, 2 paste, 3 the separator, 4 remove. Cut
        /// and remove need a parent, so they stay off for the root; paste needs both a selection
        /// and a stored node.
        /// </summary>
        private void contextMenuStripTree_Opening(object sender, CancelEventArgs e)
        {
            this.contextMenuStripTree.Items[0].Enabled = this.treeViewConditions.SelectedNode != null;
            this.contextMenuStripTree.Items[1].Enabled = this.treeViewConditions.SelectedNode != null && this.treeViewConditions.SelectedNode.Parent != null;
            this.contextMenuStripTree.Items[2].Enabled = this.treeViewConditions.SelectedNode != null && this.clipboardNode != null;
            this.contextMenuStripTree.Items[4].Enabled = this.treeViewConditions.SelectedNode != null && this.treeViewConditions.SelectedNode.Parent != null;
        }

        /// <summary>
        /// Removes the selected node and its subtree; unlike cut, it keeps nothing on the
        /// clipboard.
        /// </summary>
        private void removeConditionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.treeViewConditions.SelectedNode != null && this.treeViewConditions.SelectedNode.Parent != null)
            {
                this.treeViewConditions.SelectedNode.Remove();
            }
        }

        /// <summary>
        /// Ctrl+C, Ctrl+X and Ctrl+V run copy, cut and paste directly, without the menu's Opening
        /// checks.
        /// </summary>
        private void treeViewConditions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    CopyCondition();
                }
                if (e.KeyCode == Keys.X)
                {
                    CutCondition();
                }
                if (e.KeyCode == Keys.V)
                {
                    PasteCondition();
                }
            }
        }

        /// <summary>
        /// Page removal and blank removal exclude each other: checking this unchecks checkBoxBlank
        /// with allowEvent cleared, so the blank handler returns at once instead of running its own
        /// steps.
        /// </summary>
        private void checkBoxSplitRemovePages_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.allowEvent)
            {
                return;
            }
            if (this.checkBoxSplitRemovePages.Checked)
            {
                this.allowEvent = false;
                this.checkBoxBlank.Checked = false;
                this.allowEvent = true;
            }
            this.EnableSplit();
            this.SetDirty();
        }

        private void numericUpDownRemovePages_ValueChanged(object sender, EventArgs e)
        {
            if (this.allowEvent)
            {
                this.SetDirty();
            }
        }

        /// <summary>
        /// Checking blank removal clears page removal and resets its count to 1, again with
        /// allowEvent cleared so those changes run no handler logic and raise no extra Dirty.
        /// </summary>
        private void checkBoxBlank_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.allowEvent)
            {
                return;
            }
            if (this.checkBoxBlank.Checked)
            {
                this.allowEvent = false;
                this.checkBoxSplitRemovePages.Checked = false;
                this.numericUpDownRemovePages.Value = 1;
                this.allowEvent = true;
            }
            this.EnableSplit();
            this.SetDirty();
        }

        private void numericUpDownPercent_ValueChanged(object sender, EventArgs e)
        {
            if (this.allowEvent)
            {
                this.SetDirty();
            }
        }

        /// <summary>
        /// Tolerance and wildcards exclude each other. Unchecking resets the distance to 2, the
        /// same default GetCondition uses, and the distance box is enabled only while tolerance is
        /// on.
        /// </summary>
        private void checkBoxToler_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxToler.Checked)
            {
                this.checkBoxWild.Checked = false;
            }
            else
            {
                this.numericUpDownToler.Value = 2;
            }
            this.numericUpDownToler.Enabled = this.checkBoxToler.Checked;
            this.ChangeCondition();
            this.SetDirty();
        }

        /// <summary>
        /// A new distance is written into the FUZZY part of the selected leaf through
        /// ChangeCondition.
        /// </summary>
        private void numericUpDownToler_ValueChanged(object sender, EventArgs e)
        {
            this.ChangeCondition();
            this.SetDirty();
        }
    }
}
