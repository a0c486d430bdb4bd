/*
 * A dialog in which the user picks template and layout pairs and sets up an optional pre-split
 * template, along with its split mode, page count, area name and layout change flag. The
 * constructor fills two tree views from the .pmdx templates, with one node per template and its
 * layouts as children. It then restores the caller's earlier choices. A layout's check state lives
 * in StateImageIndex: 0 is unchecked, 1 is checked, and -1 shows no box. The three check box
 * handlers keep the active, pages and layouts boxes exclusive of each other, and UpdateControls
 * enables the dependent controls.
 */
namespace ZalvoVel
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;

    /// <summary>
    /// ユーザーの指定したテンプレートの一覧
    /// </summary>
    public partial class SelectTemplates : Form
    {
        /// <summary>
        /// ユーザーの選択したテンプレート
        /// </summary>
        /// <remarks>キーはテンプレート名、値はレイアウト名</remarks>
        private List<KeyValuePair<string, string>> templates = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// ユーザーの指定したテンプレートの一覧
        /// </summary>
        /// <param name="templates">それまでに選択されたテンプレートの一覧</param>
        /// <param name="skipCond">現在の必須項目チェックの状態</param>
        public SelectTemplates(List<KeyValuePair<string, string>> templates, bool skipCond, KeyValuePair<string, string> splitTemplate, SplitOption opt, int pages, string area, bool layoutChanged)
        {
            // InitializeComponent has to run first, because the images below are added to
            // imageList2, which it creates.
            InitializeComponent();

            // Two 16x16 check box pictures are drawn by hand, unchecked and then checked. The rest
            // of the class reads state index 0 as unchecked and 1 as checked, so these two adds
            // must stay in this order.
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                CheckBoxRenderer.DrawCheckBox(g, new Point(0, 1), System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            }
            imageList2.Images.Add(bitmap);
            bitmap = new Bitmap(16, 16);
            using (Graphics g2 = Graphics.FromImage(bitmap))
            {
                CheckBoxRenderer.DrawCheckBox(g2, new Point(0, 1), System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal);
            }
            imageList2.Images.Add(bitmap);

            // Only files whose extension is .pmdx are listed, and ToLower makes the match ignore
            // case. Each template goes into both trees under the same name, without its extension.
            foreach (string template in MdxTemplate.GetTemplates())
            {
                if (Path.GetExtension(template).ToLower() == ".pmdx")
                {
                    TreeNode node = treeViewTemplates.Nodes.Add(Path.GetFileNameWithoutExtension(template));
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    TreeNode node2 = treeViewPreSplit.Nodes.Add(Path.GetFileNameWithoutExtension(template));
                    node2.ImageIndex = 0;
                    node2.SelectedImageIndex = 0;
                    MdxTemplate mdx = new MdxTemplate();
                    mdx.Load(Path.GetFileNameWithoutExtension(template), "");
                    foreach (MdxLayout layout in mdx.Layouts)
                    {
                        TreeNode child = new TreeNode(layout.Name);
                        child.ImageIndex = 1;
                        child.SelectedImageIndex = 1;
                        child.Tag = layout;
                        // Every layout in the main tree gets an unchecked box.
                        child.StateImageIndex = 0;
                        node.Nodes.Add(child);
                        TreeNode child2 = new TreeNode(layout.Name);
                        child2.ImageIndex = 1;
                        child2.SelectedImageIndex = 1;
                        child2.Tag = layout;
                        // Pre-split layouts get a box only when a split template was passed in.
                        // Otherwise they keep TreeNode's default index of -1 until checkBoxActive
                        // is toggled.
                        if (splitTemplate.Key.Length > 0)
                        {
                            child2.StateImageIndex = 0;
                        }
                        node2.Nodes.Add(child2);
                    }
                }
            }

            // Earlier selections are restored by matching template name, then layout name. A pair
            // with no matching node is skipped. The constructor's list is only read here and is
            // not kept in the templates field.
            foreach (KeyValuePair<string, string> t in templates)
            {
                foreach (TreeNode n in treeViewTemplates.Nodes)
                {
                    if (n.Text == t.Key)
                    {
                        foreach (TreeNode m in n.Nodes)
                        {
                            if (m.Text == t.Value)
                            {
                                m.StateImageIndex = 1;
                            }
                        }
                    }
                }
            }

            // Expanding both trees makes every layout box visible and clickable right away.
            treeViewTemplates.ExpandAll();
            treeViewPreSplit.ExpandAll();
            checkBoxCond.Checked = skipCond;

            if (splitTemplate.Key.Length > 0)
            {
                // Checking this fires checkBoxActive_CheckedChanged, which resets every pre-split
                // box to 0. That is why the matching layout is marked only after this line.
                checkBoxActive.Checked = true;
                foreach (TreeNode node3 in treeViewPreSplit.Nodes)
                {
                    if (node3.Text == splitTemplate.Key)
                    {
                        foreach (TreeNode node4 in node3.Nodes)
                        {
                            if (node4.Text == splitTemplate.Value)
                            {
                                node4.StateImageIndex = 1;
                                // Loads the area list for the restored split template so the Area
                                // value set below can refer to one of its fields.
                                FillAreas(node4);
                            }
                        }
                    }
                }
            }

            // When true, this handler unchecks checkBoxActive, which in turn hides every pre-split
            // box. For example, a split template together with layoutChanged=true ends with no
            // split template selected.
            checkBoxLayouts.Checked = layoutChanged;

            // Option is assigned last, so its handlers win. For example, opt=pages checks
            // checkBoxPages, which unchecks both checkBoxActive and checkBoxLayouts.
            this.Option = opt;
            // NumericUpDown throws ArgumentOutOfRangeException when the value falls outside its
            // range, and its Minimum is 1.
            this.Pages = pages;
            this.Area = area;
        }

        /// <summary>
        /// ユーザーの選択したテンプレートの一覧
        /// </summary>
        /// <remarks>
        /// キーはテンプレート名
        /// 値はレイアウト名
        /// </remarks>
        public List<KeyValuePair<string, string>> Templates
        {
            get
            {
                // Returns the live field, which buttonOK_Click rebuilds. It stays empty until OK
                // is pressed.
                return this.templates;
            }
        }

        /// <summary>
        /// ユーザーの選択した必須項目チェック状態
        /// </summary>
        public bool SkipConditions
        {
            get
            {
                return this.checkBoxCond.Checked;
            }
        }

        /// <summary>
        /// ユーザーの選択した前処理テンプレート
        /// </summary>
        public KeyValuePair<string, string> SplitTemplate
        {
            get
            {
                // Returns the first checked layout, as a (template, layout) pair. The click
                // handler keeps at most one checked. While checkBoxActive is off, the result is
                // always an empty pair.
                if (this.checkBoxActive.Checked)
                {
                    foreach (TreeNode node in treeViewPreSplit.Nodes)
                    {
                        foreach (TreeNode node2 in node.Nodes)
                        {
                            if (node2.StateImageIndex == 1)
                            {
                                return new KeyValuePair<string, string>(node.Text, node2.Text);
                            }
                        }
                    }
                }
                return new KeyValuePair<string, string>("", "");
            }
        }

        /// <summary>
        /// ユーザーの選択した分割オプション
        /// </summary>
        public SplitOption Option
        {
            get
            {
                // checkBoxPages sits outside the radio group, so it takes priority over both radio
                // buttons. For example, pages checked with radioButtonArea also checked still
                // yields pages.
                if (checkBoxPages.Checked) return SplitOption.pages;
                else if (radioButtonArea.Checked) return SplitOption.text;
                else return SplitOption.condition;
            }
            set
            {
                // Setting pages leaves the radio buttons as they are and only checks
                // checkBoxPages, which unchecks the active and layouts boxes.
                if (value == SplitOption.condition) radioButtonCond.Checked = true;
                if (value == SplitOption.pages) checkBoxPages.Checked = true;
                if (value == SplitOption.text) radioButtonArea.Checked = true;
            }
        }

        /// <summary>
        /// ユーザーの選択した分割用ページ数
        /// </summary>
        public int Pages
        {
            get
            {
                return (int)this.numericUpDownPages.Value;
            }
            set
            {
                this.numericUpDownPages.Value = value;
            }
        }

        /// <summary>
        /// ユーザーの選択した分割領域名
        /// </summary>
        public string Area
        {
            get
            {
                return this.comboBoxSplitArea.Text;
            }
            set
            {
                this.comboBoxSplitArea.Text = value;
            }
        }

        /// <summary>
        /// ユーザーの選択したレイアウト変換指定
        /// </summary>
        public bool LayoutChanged
        {
            get
            {
                return this.checkBoxLayouts.Checked;
            }
            set
            {
                this.checkBoxLayouts.Checked = value;
            }
        }



        /// <summary>
        /// 「OK」ボタンオブジェクトのクリックイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // チェックが入ったものだけを templates リストに入れ直す
            templates.Clear();
            // Only layouts whose state index is 1 are collected, in tree order, as (template name,
            // layout name) pairs.
            foreach (TreeNode node in this.treeViewTemplates.Nodes)
            {
                foreach (TreeNode node2 in node.Nodes)
                {
                    if (node2.StateImageIndex == 1)
                    {
                        templates.Add(new KeyValuePair<string, string>(node.Text, node2.Text));
                    }
                }
            }
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 「キャンセル」ボタンオブジェクトのクリックイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// チェック状態に合わせて各コントロールの有効・無効を更新する
        /// </summary>
        private void UpdateControls()
        {
            // Recomputes enablement from the current check states. It is called after every
            // related change, so the order of the handlers does not matter to the result.
            numericUpDownPages.Enabled = checkBoxPages.Checked;
            radioButtonArea.Enabled = checkBoxActive.Checked;
            // The area list can be used only while splitting is active and area mode is selected.
            comboBoxSplitArea.Enabled = checkBoxActive.Checked && radioButtonArea.Checked;
            radioButtonCond.Enabled = checkBoxActive.Checked;
            treeViewPreSplit.Enabled = checkBoxActive.Checked;
        }

        /// <summary>
        /// 「条件が一致する場合分割する」チェックボックスをクリックしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxActive_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();

            // 前処理要項目のアイコンを更新
            foreach (TreeNode node in treeViewPreSplit.Nodes)
            {
                foreach (TreeNode node2 in node.Nodes)
                {
                    // Turning splitting off hides the boxes with -1, and turning it on shows them
                    // unchecked with 0. Either way, any earlier pre-split choice is cleared.
                    node2.StateImageIndex = checkBoxActive.Checked?0:-1;
                }
            }
            if (checkBoxActive.Checked)
            {
                // Keeps the three modes exclusive. Each uncheck fires that box's own handler,
                // which finds its box unchecked and only calls UpdateControls.
                checkBoxPages.Checked = false;
                checkBoxLayouts.Checked = false;
            }
        }

        /// <summary>
        /// 「分割領域」ラジオボタンをクリックしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonArea_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// 「分割条件」ラジオボタンをクリックしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonCond_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// テンプレートー覧のノードをクリックしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewTemplates_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeViewHitTestInfo info = treeViewTemplates.HitTest(e.X, e.Y);
            // The box toggles only when the click lands on the state image, so a click on the node
            // text does not change the selection.
            if (info == null || info.Location == TreeViewHitTestLocations.StateImage)
            {
                // 1 - index flips a layout's box: 0 becomes 1, and 1 becomes 0.
                e.Node.StateImageIndex = 1 - e.Node.StateImageIndex;
            }
        }

        /// <summary>
        /// 前処理テンプレートを選択するノードをクリックしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewPreSplit_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeViewHitTestInfo info = treeViewPreSplit.HitTest(e.X, e.Y);
            if (info == null || info.Location == TreeViewHitTestLocations.StateImage)
            {
                e.Node.StateImageIndex = 1 - e.Node.StateImageIndex;
            }

            // A newly checked layout unchecks every other pre-split layout, in every template,
            // which keeps the choice single, and its areas are loaded.
            if(e.Node.StateImageIndex == 1)
            {
                // チェックが入った場合は、他のチェックを全部外す
                foreach (TreeNode node2 in treeViewPreSplit.Nodes)
                {
                    foreach (TreeNode node3 in node2.Nodes)
                    {
                        if (node3 != e.Node)
                        {
                            node3.StateImageIndex = 0;
                        }
                    }
                }
                FillAreas(e.Node);
            }
            else if (this.SplitTemplate.Key.Length == 0)
            {
                // チェック解除された場合は領域名を空にする
                comboBoxSplitArea.Items.Clear();
            }
        }

        /// <summary>
        /// 領域名リストを前処理テンプレートで設定された情報から読み込む
        /// </summary>
        /// <param name="n">前処理テンプレートを選択した新しいチェックボックスのノード</param>
        private void FillAreas(TreeNode n)
        {
            // 領域一覧を前処理用テンプレートから作り直す
            MdxTemplate mdx = new MdxTemplate();
            // The template name is taken from the parent node, so n must be a layout node, one
            // level below a template.
            mdx.Load(n.Parent.Text, "");
            // Clearing first stops fields of an earlier template from staying in the list.
            comboBoxSplitArea.Items.Clear();
            foreach (MdxField f in mdx.GetFields(true, true))
            {
                comboBoxSplitArea.Items.Add(f.Name);
            }
        }

        /// <summary>
        /// 「レイアウトを変換する」チェックボックスをクリックしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxLayouts_CheckedChanged(object sender, EventArgs e)
        {
            // Checking layout conversion turns off both the pages and split modes before
            // enablement is updated.
            if (checkBoxLayouts.Checked)
            {
                checkBoxPages.Checked = false;
                checkBoxActive.Checked = false;
            }
            UpdateControls();
        }

        /// <summary>
        /// 「ページ単位で分割する」チェックボックスをクリックしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxPages_CheckedChanged(object sender, EventArgs e)
        {
            // Checking page splitting turns off both the split and layout modes. Unchecking it
            // only updates enablement and leaves the other boxes unchanged.
            if (checkBoxPages.Checked)
            {
                checkBoxActive.Checked = false;
                checkBoxLayouts.Checked = false;
            }
            UpdateControls();
        }
    }
}
