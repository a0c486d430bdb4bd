/*
 * A dialog that loads and saves print settings through Settings keys. The constructor restores
 * window size, column width, the print flag, folder, default printer, aliases and area field.
 * SetFolder reads a tab-separated printers.pnames list from the folder into the default-printer
 * combo and, through FillFolderData, into the alias grid's printer column. The connected flag
 * records whether the last folder load succeeded and, together with the print checkbox, governs
 * the OK button. buttonOk_Click writes the choices back, and FormClosing stores size and column
 * width.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using System.Drawing;

namespace ZalvoVel
{
	public partial class PrintingService : Form
	{
		/// <summary>
		/// Set only after SetFolder finds at least one printer entry; while printing is checked, OK
		/// is enabled only when this is true.
		/// </summary>
		bool connected = false;
		/// <summary>
		/// Set by any text change in the folder box and cleared by SetFolder, so leaving the box
		/// reloads only after an edit.
		/// </summary>
		bool folderChanged = false;

		public PrintingService()
		{
			InitializeComponent();

			// Stored as "width;height"; "640;480" restores 640x480, while "400;300" or a malformed
			// value keeps the designer size, since both parts must parse and be at least 500 by
			// 400.
			string size = Settings.GetValue("ps-size", "");
			if (size.Length > 0)
			{
				string[] dims = size.Split(';');
				if (dims.Length == 2)
				{
					int w = 0, h = 0;
					if (int.TryParse(dims[0], out w))
						if (int.TryParse(dims[1], out h))
							if (w >= 500 && h >= 400)
								this.Size = new Size(w, h);
				}
			}

			// The alias column width is restored only if it parses and is at least 100 pixels.
			string colw = Settings.GetValue("ps-column", "");
			if (colw.Length > 0)
			{
				int w = 0;
				if (int.TryParse(colw, out w))
					if (w >= 100)
						this.dataGridViewAliases.Columns[0].Width = w;
			}

			this.checkBoxPrint.Checked = Settings.GetValue("print", "no") == "yes";

			string folder = Settings.GetValue("print-folder", "");
			if (folder.Length > 0)
			{
				// The default printer and aliases are restored only when the folder yields a
				// printer list, because both are matched against the combo items that SetFolder
				// fills.
				if (SetFolder(folder))
				{
					// Matching is case-insensitive; if nothing matches, the first printer is
					// selected instead.
					string def = Settings.GetValue("default-printer", "").ToLower();
					for (int i = 0; i < this.comboBoxDefault.Items.Count; i++)
						if (this.comboBoxDefault.Items[i].ToString().ToLower() == def)
						{
							this.comboBoxDefault.SelectedIndex = i;
							break;
						}

					if (this.comboBoxDefault.SelectedIndex < 0 && this.comboBoxDefault.Items.Count > 0)
						this.comboBoxDefault.SelectedIndex = 0;

					// Aliases are stored as flat "alias;printer;" pairs, so "A;P1;B;P2;" gives
					// rows A/P1 and B/P2. A pair whose printer is not in the loaded list adds no
					// row, and an unpaired last entry is ignored because the loop stops at Length
					// - 1.
					string[] aliases = Settings.GetValue("printer-aliases", "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < aliases.Length - 1; i += 2)
					{
						string al = aliases[i];
						string pr = aliases[i + 1];
						foreach (object o in this.comboBoxDefault.Items)
							if (o.ToString().ToLower() == pr.ToLower())
							{
								int idx = this.dataGridViewAliases.Rows.Add();
								this.dataGridViewAliases.Rows[idx].Cells[0].Value = al;
								// The combo item's own text is stored, not the saved spelling, so
								// the value matches an item of the printer column.
								this.dataGridViewAliases.Rows[idx].Cells[1].Value = o.ToString();
							}
					}
				}
			}

			// When this changes the text, TextChanged enables or disables the alias grid and
			// buttons.
			this.textBoxField.Text = Settings.GetValue("printer-area", "");
		}

		/// <summary>
		/// The new row's printer defaults to the first listed printer, then the alias cell opens
		/// for editing.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			int idx = this.dataGridViewAliases.Rows.Add();

			DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.dataGridViewAliases.Rows[idx].Cells[1];
			if (cell.Items != null && cell.Items.Count > 0)
				cell.Value = cell.Items[0];

            this.dataGridViewAliases.CurrentCell = this.dataGridViewAliases.Rows[idx].Cells[0];
			this.dataGridViewAliases.BeginEdit(true);
		}

		private void dataGridViewAliases_SelectionChanged(object sender, EventArgs e)
		{
			this.buttonRemove.Enabled = this.dataGridViewAliases.SelectedRows.Count > 0 && this.checkBoxPrint.Checked;
		}

		private void checkBoxPrint_CheckedChanged(object sender, EventArgs e)
		{
			this.labelFolder.Enabled = this.checkBoxPrint.Checked;
			this.textBoxFolder.Enabled = this.checkBoxPrint.Checked;
			this.buttonFolder.Enabled = this.checkBoxPrint.Checked;
			this.labelField.Enabled = this.checkBoxPrint.Checked;
			this.textBoxField.Enabled = this.checkBoxPrint.Checked;
			this.labelAliases.Enabled = this.checkBoxPrint.Checked;
			this.dataGridViewAliases.Enabled = this.checkBoxPrint.Checked;
			this.buttonAdd.Enabled = this.checkBoxPrint.Checked;
			this.labelServer.Enabled = this.checkBoxPrint.Checked;
			this.labelDefault.Enabled = this.checkBoxPrint.Checked;
			this.comboBoxDefault.Enabled = this.checkBoxPrint.Checked;
			this.buttonRemove.Enabled = this.dataGridViewAliases.SelectedRows.Count > 0 && this.checkBoxPrint.Checked;
			this.buttonOk.Enabled = this.connected || !this.checkBoxPrint.Checked;
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			// Only the first selected row is removed.
			if (this.dataGridViewAliases.SelectedRows.Count > 0)
				this.dataGridViewAliases.Rows.Remove(this.dataGridViewAliases.SelectedRows[0]);
		}

		private void dataGridViewAliases_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter while editing an alias moves editing to the printer cell of the same row.
			if (e.KeyCode == Keys.Return)
				if (this.dataGridViewAliases.IsCurrentCellInEditMode)
					if (this.dataGridViewAliases.CurrentCell.ColumnIndex == 0)
					{
						this.dataGridViewAliases.CurrentCell = this.dataGridViewAliases.Rows[this.dataGridViewAliases.CurrentCell.RowIndex].Cells[1];
						this.dataGridViewAliases.BeginEdit(true);
					}
		}

		/// <summary>
		/// Each line must split on tabs into exactly two non-empty parts; the first part is a
		/// printer name, and a valid first line also fills the server box. Success needs at least
		/// one valid line. Otherwise, or after an exception, an error is shown and the server,
		/// printer list, alias rows and printer column are cleared. Returns whether the load
		/// succeeded.
		/// </summary>
		private bool SetFolder(string folder)
		{
			this.folderChanged = false;

			try
			{
				this.buttonOk.Enabled = false;
				this.connected = false;
				string fda = folder + "\\printers.pnames";
				if (File.Exists(fda))
				{
					string[] tab = File.ReadAllLines(fda);
					if (tab.Length > 0)
					{
						this.comboBoxDefault.Items.Clear();
						for (int i = 0; i < tab.Length; i++)
						{
							string[] pars = tab[i].Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
							if (pars.Length == 2)
							{
								if (i == 0)
									this.textBoxServer.Text = pars[1];

								this.comboBoxDefault.Items.Add(pars[0]);
							}
						}

						if (this.comboBoxDefault.Items.Count > 0)
						{
							this.comboBoxDefault.SelectedIndex = 0;
							// Setting the text fires TextChanged, so folderChanged is cleared
							// again right after to stop a reload when the box loses focus.
							this.textBoxFolder.Text = folder;
							this.folderChanged = false;
							FillFolderData();
							this.connected = true;
							this.buttonOk.Enabled = this.connected || this.checkBoxPrint.Checked;
							return true;
						}
					}
				}
			}
			catch (Exception xe)
			{
				// After an exception the general error at the end is shown as well.
				MessageBox.Show(xe.Message);
			}

			MessageBox.Show(ZalvoVel.Resources.infoErr);

			this.textBoxServer.Text = "";
			this.comboBoxDefault.Items.Clear();
			this.dataGridViewAliases.Rows.Clear();
			DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)this.dataGridViewAliases.Columns[1];
			col.Items.Clear();
			this.connected = false;
			this.buttonOk.Enabled = this.connected || !this.checkBoxPrint.Checked;

			return false;
		}

		private void buttonFolder_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog fbd = new FolderBrowserDialog())
			{
				if (fbd.ShowDialog() == DialogResult.OK)
					SetFolder(fbd.SelectedPath);
			}

			// Cleared even when the dialog is cancelled, so a pending edit no longer triggers a
			// reload on leave.
			this.folderChanged = false;
		}

		/// <summary>
		/// Every existing row is reset to the first printer, since the new list may not hold its
		/// earlier choice. Items[0] needs a non-empty list, which SetFolder checks before calling.
		/// </summary>
		private void FillFolderData()
		{
			this.buttonAdd.Enabled = this.comboBoxDefault.Items.Count > 0 && this.checkBoxPrint.Checked;

			DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)this.dataGridViewAliases.Columns[1];
			col.Items.Clear();
			foreach (object o in this.comboBoxDefault.Items)
				col.Items.Add(o.ToString());

			foreach (DataGridViewRow row in this.dataGridViewAliases.Rows)
			{
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[1];
				cell.Value = cell.Items[0];
			}
		}

		private void textBoxField_TextChanged(object sender, EventArgs e)
		{
			// A blank or whitespace-only area field disables the alias grid and its buttons
			// whatever the checkbox says.
			if (this.textBoxField.Text.Trim().Length > 0)
			{
				this.dataGridViewAliases.Enabled = this.checkBoxPrint.Checked;
				this.buttonAdd.Enabled = this.comboBoxDefault.Items.Count > 0 && this.checkBoxPrint.Checked;
				this.buttonRemove.Enabled = this.dataGridViewAliases.SelectedRows.Count > 0 && this.checkBoxPrint.Checked;
			}
			else
			{
				this.dataGridViewAliases.Enabled = false;
				this.buttonAdd.Enabled = false;
				this.buttonRemove.Enabled = false;
			}
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			// Aliases are written in the "alias;printer;" form the constructor parses; rows
			// missing either value are skipped.
			Settings.SetValue("print", this.checkBoxPrint.Checked ? "yes" : "no");
			Settings.SetValue("print-folder", this.textBoxFolder.Text);
			Settings.SetValue("printer-area", this.textBoxField.Text);
			Settings.SetValue("default-printer", this.comboBoxDefault.Text);
			string aliases = "";
			foreach (DataGridViewRow row in this.dataGridViewAliases.Rows)
				if (row.Cells[0].Value != null && row.Cells[1].Value != null)
					aliases = aliases + row.Cells[0].Value.ToString() + ";" + row.Cells[1].Value.ToString() + ";";
			Settings.SetValue("printer-aliases", aliases);
		}

		private void PrintingService_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close, including Cancel, so size and width are kept even when settings
			// are not.
			Settings.SetValue("ps-size", this.Size.Width.ToString() + ";" + this.Size.Height.ToString());
			Settings.SetValue("ps-column", this.dataGridViewAliases.Columns[0].Width.ToString());
		}

		private void textBoxFolder_Leave(object sender, EventArgs e)
		{
			if (this.folderChanged)
				SetFolder(this.textBoxFolder.Text);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// 256 is the Windows key-down message; Enter in the folder box loads the folder at
			// once and is consumed rather than passed to the form.
			if (msg.Msg == 256)
				if (msg.WParam == (IntPtr)(int)Keys.Enter)
					if (this.textBoxFolder.Focused)
					{
						SetFolder(this.textBoxFolder.Text);
						return true;
					}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void textBoxFolder_TextChanged(object sender, EventArgs e)
		{
			this.folderChanged = true;
		}
	}
}
