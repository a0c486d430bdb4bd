using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalvoVel
{
    /// <summary>
    /// Edits the merge options (MergeSettings): the field whose value joins split parts into one
    /// document (Split), and the fields, in order, by which the parts of a merged document are
    /// sorted, each with its sort (ZalvoVelHelper.FileFolderCompareFunction: 0 text ascending,
    /// 1 text descending, 2 number ascending, 3 number descending, -1 by date). The settings given
    /// are not changed; MergeSettings returns a new instance.
    /// </summary>
    public class MergeDefinition : System.Windows.Forms.Form
    {
        private Label labelSplit;
        private ComboBox comboBoxSplit;
        private Label labelFields;
        private ListView listViewFields;
        private ColumnHeader columnHeaderField;
        private ColumnHeader columnHeaderSort;
        private Button buttonUp;
        private Button buttonDown;
        private Button buttonRemove;
        private Label labelField;
        private ComboBox comboBoxField;
        private Label labelSort;
        private ComboBox comboBoxSort;
        private Button buttonAdd;
        private Button buttonOK;
        private Button buttonCancel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// items: the names offered for the split field and the sort fields.
        /// </summary>
        public MergeDefinition(string[] items)
        {
            InitializeComponent();
            comboBoxSplit.Items.AddRange(items);
            comboBoxField.Items.AddRange(items);
            comboBoxSort.SelectedIndex = 0;
        }

        public MergeSettings MergeSettings
        {
            get
            {
                MergeSettings ms = new MergeSettings();
                ms.Split = comboBoxSplit.SelectedItem == null ? "" : comboBoxSplit.SelectedItem.ToString();
                List<KeyValuePair<string, int>> fields = new List<KeyValuePair<string, int>>();
                foreach (ListViewItem item in listViewFields.Items)
                {
                    fields.Add(new KeyValuePair<string, int>(item.Text, (int)item.Tag));
                }
                ms.Fields = fields.ToArray();
                return ms;
            }
            set
            {
                // A stored name that is no longer offered is kept, so OK does not drop it.
                if (value.Split.Length > 0 && !comboBoxSplit.Items.Contains(value.Split))
                    comboBoxSplit.Items.Add(value.Split);
                comboBoxSplit.SelectedItem = value.Split;
                listViewFields.Items.Clear();
                if (value.Fields != null)
                {
                    foreach (KeyValuePair<string, int> field in value.Fields)
                    {
                        AddField(field.Key, field.Value);
                    }
                }
            }
        }

        /// <summary>
        /// The sort combo lists 0 to 3 in order and then "by date" (-1).
        /// </summary>
        private int SortIndex(int sort)
        {
            if (sort < 0)
                return comboBoxSort.Items.Count - 1;
            return Math.Min(sort, comboBoxSort.Items.Count - 2);
        }

        private void AddField(string name, int sort)
        {
            ListViewItem item = new ListViewItem(name);
            item.SubItems.Add(comboBoxSort.Items[SortIndex(sort)].ToString());
            item.Tag = sort;
            listViewFields.Items.Add(item);
        }

        private void MoveSelected(int step)
        {
            if (listViewFields.SelectedItems.Count == 0)
                return;
            ListViewItem item = listViewFields.SelectedItems[0];
            int index = item.Index + step;
            if (index < 0 || index >= listViewFields.Items.Count)
                return;
            listViewFields.Items.Remove(item);
            listViewFields.Items.Insert(index, item);
            item.Selected = true;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (comboBoxField.SelectedItem == null)
                return;
            int index = comboBoxSort.SelectedIndex;
            AddField(comboBoxField.SelectedItem.ToString(), index == comboBoxSort.Items.Count - 1 ? -1 : index);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (listViewFields.SelectedItems.Count > 0)
                listViewFields.Items.Remove(listViewFields.SelectedItems[0]);
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeDefinition));
            this.labelSplit = new System.Windows.Forms.Label();
            this.comboBoxSplit = new System.Windows.Forms.ComboBox();
            this.labelFields = new System.Windows.Forms.Label();
            this.listViewFields = new System.Windows.Forms.ListView();
            this.columnHeaderField = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSort = new System.Windows.Forms.ColumnHeader();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.labelField = new System.Windows.Forms.Label();
            this.comboBoxField = new System.Windows.Forms.ComboBox();
            this.labelSort = new System.Windows.Forms.Label();
            this.comboBoxSort = new System.Windows.Forms.ComboBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSplit
            // 
            resources.ApplyResources(this.labelSplit, "labelSplit");
            this.labelSplit.Name = "labelSplit";
            // 
            // comboBoxSplit
            // 
            resources.ApplyResources(this.comboBoxSplit, "comboBoxSplit");
            this.comboBoxSplit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSplit.FormattingEnabled = true;
            this.comboBoxSplit.Name = "comboBoxSplit";
            // 
            // labelFields
            // 
            resources.ApplyResources(this.labelFields, "labelFields");
            this.labelFields.Name = "labelFields";
            // 
            // listViewFields
            // 
            this.listViewFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderField,
            this.columnHeaderSort});
            this.listViewFields.FullRowSelect = true;
            this.listViewFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFields.HideSelection = false;
            resources.ApplyResources(this.listViewFields, "listViewFields");
            this.listViewFields.MultiSelect = false;
            this.listViewFields.Name = "listViewFields";
            this.listViewFields.UseCompatibleStateImageBehavior = false;
            this.listViewFields.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderField
            // 
            resources.ApplyResources(this.columnHeaderField, "columnHeaderField");
            // 
            // columnHeaderSort
            // 
            resources.ApplyResources(this.columnHeaderSort, "columnHeaderSort");
            // 
            // buttonUp
            // 
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // labelField
            // 
            resources.ApplyResources(this.labelField, "labelField");
            this.labelField.Name = "labelField";
            // 
            // comboBoxField
            // 
            resources.ApplyResources(this.comboBoxField, "comboBoxField");
            this.comboBoxField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxField.FormattingEnabled = true;
            this.comboBoxField.Name = "comboBoxField";
            // 
            // labelSort
            // 
            resources.ApplyResources(this.labelSort, "labelSort");
            this.labelSort.Name = "labelSort";
            // 
            // comboBoxSort
            // 
            resources.ApplyResources(this.comboBoxSort, "comboBoxSort");
            this.comboBoxSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSort.FormattingEnabled = true;
            this.comboBoxSort.Items.AddRange(new object[] {
            resources.GetString("comboBoxSort.Items"),
            resources.GetString("comboBoxSort.Items1"),
            resources.GetString("comboBoxSort.Items2"),
            resources.GetString("comboBoxSort.Items3"),
            resources.GetString("comboBoxSort.Items4")});
            this.comboBoxSort.Name = "comboBoxSort";
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // MergeDefinition
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelSplit);
            this.Controls.Add(this.comboBoxSplit);
            this.Controls.Add(this.labelFields);
            this.Controls.Add(this.listViewFields);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.labelField);
            this.Controls.Add(this.comboBoxField);
            this.Controls.Add(this.labelSort);
            this.Controls.Add(this.comboBoxSort);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MergeDefinition";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
