/*
 * A settings panel edits the properties of one field that it takes from a parent template control.
 * SetValues copies a field's stored settings into the editors while change events are muted. After
 * that, most editor handlers write one value back into whatever field parent.GetMdxField returns
 * and then call parent.SetDirty. EnableControls works out from that same field and the checkbox
 * states which editors can be used, and EnableRep does the same for the replacement grid's
 * buttons. After every grid edit, move or delete, ChangeRep rebuilds the field's Replace
 * dictionary from the grid rows.
 */
using System;
using System.Windows.Forms;

namespace MdxComponents
{
	public class FieldProps : UserControl
	{
		/// <summary>
		/// Null until SetParent runs. While it is null, the guarded handlers store nothing and
		/// EnableControls treats the panel as having no field.
		/// </summary>
		private ZalvoVel.TemplateControl parent = null;

		private System.ComponentModel.IContainer components = null;
		private TextBox textBoxDefValue;
		private Label label30;
		private CheckBox checkBoxSliding;
		private Label labelTexts;
		private Button buttonMoveTextDown;
		private Button buttonMoveTextUp;
		private Button buttonDeleteText;
		private Button buttonAddText;
		private TextBox textBoxRex;
		private CheckBox checkBoxRex;
		private TextBox textBoxDateOut;
		private TextBox textBoxDateIn;
		private Label labelDateOut;
		private Label labelDateIn;
		private Label labelTo;
		private NumericUpDown numericUpDownTo;
		private Label labelFr;
		private NumericUpDown numericUpDownFrom;
		private CheckBox checkBoxSubstr;
		private DataGridView dataGridViewRep;
		private CheckBox checkBoxSpace;
		private ComboBox comboBoxRight;
		private CheckBox checkBoxZero;
		private Label labelType;
		private ComboBox comboBoxLeft;
		private ComboBox comboBoxType;
		private CheckBox checkBoxIgnore;
		private Label labelAdditional;
		private TextBox textBoxAdditional;
		private TextBox textBoxTrimEnd;
		private Label labelStart;
		private Label labelEnd;
		private TextBox textBoxTrimStart;
		private DataGridViewTextBoxColumn OldText;
		private DataGridViewTextBoxColumn NewText;
		private CheckBox checkBoxMatch;
		private NumericUpDown numericUpDownMatch;

		/// <summary>
		/// Guard read by the value handlers: false while SetValues is filling the editors, true at
		/// all other times. The grid and button handlers never read it.
		/// </summary>
		private bool enableEvents = true;

		/// <summary>
		/// Only builds the child controls; nothing is shown for a field until SetValues is called.
		/// </summary>
		public FieldProps()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores the template control that the handlers ask for the current field and notify of
		/// changes. It does not reload or re-enable anything itself.
		/// </summary>
		public void SetParent( ZalvoVel.TemplateControl parent )
		{
			this.parent = parent;
		}

		/// <summary>
		/// Events stay on here, so while the parent has a field, each reset that actually changes a
		/// control runs that control's handler and writes the default into the field. The type
		/// combo and both block combos go to index 0.
		/// </summary>
		public void ClearFields()
		{
			checkBoxMatch.Checked = false;
			numericUpDownMatch.Value = 1;
			checkBoxRex.Checked = false;
			textBoxRex.Clear();
			comboBoxType.SelectedIndex = 0;
			checkBoxSubstr.Checked = false;
			numericUpDownFrom.Value = 1;
			numericUpDownTo.Value = 1;
			checkBoxSpace.Checked = false;
			checkBoxZero.Checked = false;
			textBoxAdditional.Clear();
			checkBoxIgnore.Checked = false;
			textBoxTrimStart.Clear();
			comboBoxLeft.SelectedIndex = 0;
			textBoxTrimEnd.Clear();
			comboBoxRight.SelectedIndex = 0;
			// These default date pattern texts stay until SetValues replaces them with the field's
			// DateIn and DateOut.
			textBoxDateIn.Text = "dd.mm.yyyy";
			textBoxDateOut.Text = "yyyymmdd";
			// Clearing the rows does not call ChangeRep, so the field's Replace dictionary keeps
			// its entries.
			dataGridViewRep.Rows.Clear();
		}

		/// <summary>
		/// Loads the field passed in, but EnableControls below decides enabled states from
		/// parent.GetMdxField. The two give consistent results only when they are the same field.
		/// </summary>
		public void SetValues( ZalvoVel.MdxField field )
		{
			// Events stay off while the panel is filled, so loading a field neither writes back
			// into it nor marks the template dirty. Everything up to the closing line must not
			// throw, or the flag stays false and every handler is ignored.
			enableEvents = false;

			// The combo index is the enum value: item order in comboBoxType must match
			// MdxFieldType, and a value of six or more throws here.
			comboBoxType.SelectedIndex = ( int )field.Type;
			textBoxAdditional.Text = field.Additional;
			textBoxDefValue.Text = field.DefValue;

			// An empty Regex means no expression. In that case checkBoxMatch and
			// numericUpDownMatch are left showing whatever they held before.
			if( field.Regex.Length > 0 )
			{
				textBoxRex.Text = field.Regex;
				checkBoxRex.Checked = true;
				checkBoxMatch.Checked = ( field.Match > 0 );
				// The stored Match of 0 means "no match number"; the spinner cannot show 0
				// (minimum 1), so it shows 1 and the checkbox state carries the meaning.
				numericUpDownMatch.Value = ( decimal )( field.Match == 0 ? 1 : field.Match );
			}
			else
			{
				textBoxRex.Text = "";
				checkBoxRex.Checked = false;
			}

			checkBoxSliding.Checked = field.Sliding;
			textBoxTrimStart.Text = field.TrimStart;
			textBoxTrimEnd.Text = field.TrimEnd;
			// True maps to combo index 1 and false to index 0, which mirrors the Left and Right
			// handlers that store index == 1.
			comboBoxLeft.SelectedIndex = ( field.BlockStart ? 1 : 0 );
			comboBoxRight.SelectedIndex = ( field.BlockEnd ? 1 : 0 );
			checkBoxIgnore.Checked = field.IgnoreCase;
			checkBoxZero.Checked = field.RemoveZero;
			checkBoxSpace.Checked = field.RemoveSpaces;
			checkBoxSubstr.Checked = field.Substring;
			// Assigning a value outside the spinner's Minimum/Maximum throws; SubstringFrom and
			// SubstringTo must be at least 1 here.
			numericUpDownFrom.Value = field.SubstringFrom;
			numericUpDownTo.Value = field.SubstringTo;
			textBoxDateIn.Text = field.DateIn;
			textBoxDateOut.Text = field.DateOut;
			dataGridViewRep.Rows.Clear();
			// Rows are added in the dictionary's enumeration order, which is the order ChangeRep
			// inserted them; the grid order is the replacement order the user set.
			foreach( string key in field.Replace.Keys )
			{
				// The key goes into the first column (OldText) and its replacement into the second
				// (NewText), which is the column order ChangeRep reads back.
				dataGridViewRep.Rows.Add( new object[] { key, field.Replace[ key ] } );
			}

			// EnableControls runs while events are still off, so its clearing of checkboxes and
			// text does not reach the field.
			EnableControls();
			EnableRep();

			enableEvents = true;
		}

		/// <summary>
		/// Sets which controls are usable from the field the parent currently selects. With no
		/// field, it also blanks the editors so no stale values remain visible.
		/// </summary>
		public void EnableControls()
		{
			// The parent is asked on every call, so the result follows its current selection
			// rather than the field last passed to SetValues.
			ZalvoVel.MdxField field = null;
			if( parent != null )
				field = parent.GetMdxField();

			// The From and To spinners need both a field and a ticked substring box. For example,
			// with a field present but the box clear, both stay disabled.
			labelFr.Enabled = ( field != null && checkBoxSubstr.Checked );
			numericUpDownFrom.Enabled = ( field != null && checkBoxSubstr.Checked );
			labelTo.Enabled = ( field != null && checkBoxSubstr.Checked );
			numericUpDownTo.Enabled = ( field != null && checkBoxSubstr.Checked );

			// These enable the grid buttons whenever a field exists. EnableRep then narrows delete
			// and move to the current selection, and SetValues calls it right after this method.
			labelTexts.Enabled = ( field != null );
			dataGridViewRep.Enabled = ( field != null );
			buttonAddText.Enabled = ( field != null );
			buttonDeleteText.Enabled = ( field != null );
			buttonMoveTextUp.Enabled = ( field != null );
			buttonMoveTextDown.Enabled = ( field != null );

			labelType.Enabled = ( field != null );

			// checkBoxMatch and numericUpDownMatch are not changed in this branch. Setting the
			// type combo to -1 raises comboBoxType_SelectedIndexChanged, which calls this method
			// again when events are on and the index was not already -1.
			if( field == null )
			{
				checkBoxSubstr.Enabled = false;
				checkBoxSpace.Enabled = false;
				checkBoxRex.Enabled = false;
				checkBoxRex.Checked = false;
				textBoxRex.Enabled = false;
				textBoxRex.Text = "";
				comboBoxType.Enabled = false;
				// Index -1 leaves the type combo empty; the date controls below then stay disabled
				// because they require index 4.
				comboBoxType.SelectedIndex = -1;
				checkBoxSliding.Enabled = false;
				labelAdditional.Enabled = false;
				textBoxAdditional.Enabled = false;
				textBoxAdditional.Text = "";
				labelStart.Enabled = false;
				textBoxTrimStart.Enabled = false;
				textBoxDefValue.Enabled = false;
				textBoxTrimStart.Text = "";
				labelEnd.Enabled = false;
				textBoxTrimEnd.Enabled = false;
				textBoxTrimEnd.Text = "";
				buttonAddText.Enabled = false;
				dataGridViewRep.Rows.Clear();
				comboBoxLeft.Enabled = false;
				comboBoxLeft.SelectedIndex = -1;
				comboBoxRight.Enabled = false;
				comboBoxRight.SelectedIndex = -1;
				checkBoxIgnore.Enabled = false;
				checkBoxIgnore.Checked = false;
				checkBoxZero.Enabled = false;
				checkBoxZero.Checked = false;
			}
			else
			{
				checkBoxRex.Enabled = true;
				// With a regular expression on, the other clean-up controls keep whatever enabled
				// state they had; only the else branch turns them back on.
				if( checkBoxRex.Checked )
				{
					checkBoxMatch.Enabled = true;
					numericUpDownMatch.Enabled = checkBoxMatch.Checked;
					textBoxRex.Enabled = true;
				}
				else
				{
					// Clearing textBoxRex below raises textBoxRex_TextChanged, which stores an
					// empty Regex into the field when events are on and the text was not already
					// empty.
					checkBoxMatch.Enabled = false;
					numericUpDownMatch.Enabled = false;
					textBoxRex.Enabled = false;
					checkBoxSubstr.Enabled = ( field != null );
					checkBoxSpace.Enabled = ( field != null );
					textBoxRex.Enabled = false;
					textBoxRex.Text = "";
					buttonAddText.Enabled = true;
					comboBoxType.Enabled = true;
					checkBoxSliding.Enabled = true;
					// The additional text can be used for any chosen type (indices 0 to 5) but not
					// while the combo is empty at -1.
					labelAdditional.Enabled = ( comboBoxType.SelectedIndex >= 0 );
					textBoxAdditional.Enabled = ( comboBoxType.SelectedIndex >= 0 );
					labelStart.Enabled = true;
					textBoxTrimStart.Enabled = true;
					textBoxDefValue.Enabled = true;
					labelEnd.Enabled = true;
					textBoxTrimEnd.Enabled = true;
					comboBoxLeft.Enabled = true;
					comboBoxRight.Enabled = true;
					checkBoxIgnore.Enabled = true;
					checkBoxZero.Enabled = true;
				}
			}

			// Date formats apply only to the type at combo index 4.
			labelDateIn.Enabled = ( comboBoxType.SelectedIndex == 4 );
			labelDateOut.Enabled = ( comboBoxType.SelectedIndex == 4 );
			textBoxDateIn.Enabled = ( comboBoxType.SelectedIndex == 4 );
			textBoxDateOut.Enabled = ( comboBoxType.SelectedIndex == 4 );
		}

		private void comboBoxType_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Type changes write the combo index straight into the enum, so this relies on the
			// same item order as SetValues.
			if( !enableEvents ) return;

			// With an expression ticked, EnableControls leaves labelAdditional and
			// textBoxAdditional alone, so on a type change these two lines are what update them.
			labelAdditional.Enabled = ( comboBoxType.SelectedIndex >= 0 );
			textBoxAdditional.Enabled = ( comboBoxType.SelectedIndex >= 0 );

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.Type = ( ZalvoVel.MdxFieldType )comboBoxType.SelectedIndex;
					// A barcode field gets its entry in the barcode tab.
					parent.UpdateFields();

					parent.SetDirty();
				}
			}

			// Runs even without a field, so the date controls follow the new index. For example,
			// choosing index 4 enables them.
			EnableControls();
		}

		private void textBoxDefValue_TextChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					// The text is stored exactly as typed, including empty text.
					field.DefValue = textBoxDefValue.Text;

					parent.SetDirty();
				}
			}

		}

		private void checkBoxRex_CheckedChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					if( checkBoxRex.Checked )
					{
						// Both values are taken from the controls as they are at the moment of
						// ticking, and Match follows the same 0 rule as
						// checkBoxMatch_CheckedChanged.
						field.Regex = textBoxRex.Text;
						// Match is 0 unless its checkbox is ticked; 0 means no particular match
						// number is stored.
						field.Match = ( checkBoxMatch.Checked ? ( int )numericUpDownMatch.Value : 0 );
					}
					else
					{
						field.Regex = "";
						// Unticking the regular expression also resets the match controls. The
						// events stay on, so checkBoxMatch_CheckedChanged runs and writes Match =
						// 0 before Regex and dirty state are final.
						checkBoxMatch.Checked = false;
						numericUpDownMatch.Value = 1;
					}

					// Runs after Regex and Match are set. When the expression is off, it clears
					// textBoxRex, and through textBoxRex_TextChanged an empty Regex is stored
					// again.
					EnableControls();

					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// Any change is stored, including the clearing done by EnableControls. SetValues reads an
		/// empty Regex as meaning no expression.
		/// </summary>
		private void textBoxRex_TextChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.Regex = textBoxRex.Text;

					parent.SetDirty();
				}
			}
		}

		private void checkBoxSubstr_CheckedChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.Substring = checkBoxSubstr.Checked;

					// Enables or disables the From and To spinners to match the new checkbox
					// state.
					EnableControls();

					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// The spinner's Minimum is 1, so the stored value is at least 1, which SetValues needs
		/// when it loads the value back.
		/// </summary>
		private void numericUpDownFrom_ValueChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.SubstringFrom = ( int )numericUpDownFrom.Value;

					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// From and To are stored independently; nothing here keeps To at or above From.
		/// </summary>
		private void numericUpDownTo_ValueChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.SubstringTo = ( int )numericUpDownTo.Value;

					parent.SetDirty();
				}
			}
		}

		private void textBoxTrimStart_TextChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.TrimStart = textBoxTrimStart.Text;

					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// Index 1 stores BlockStart as true, and any other index stores false.
		/// </summary>
		private void comboBoxLeft_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.BlockStart = ( comboBoxLeft.SelectedIndex == 1 );

					parent.SetDirty();
				}
			}
		}

		private void textBoxTrimEnd_TextChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.TrimEnd = textBoxTrimEnd.Text;

					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// Same mapping as the left combo: index 1 stores true, any other index stores false.
		/// </summary>
		private void comboBoxRight_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.BlockEnd = ( comboBoxRight.SelectedIndex == 1 );

					parent.SetDirty();
				}
			}
		}

		private void textBoxAdditional_TextChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.Additional = textBoxAdditional.Text;

					parent.SetDirty();
				}
			}
		}

		private void checkBoxIgnore_CheckedChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.IgnoreCase = checkBoxIgnore.Checked;

					parent.SetDirty();
				}
			}
		}

		private void checkBoxSpace_CheckedChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.RemoveSpaces = checkBoxSpace.Checked;

					parent.SetDirty();
				}
			}
		}

		private void checkBoxZero_CheckedChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.RemoveZero = checkBoxZero.Checked;

					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// The pattern text is stored as typed, with no format check. Its box is only enabled when
		/// the type combo is at index 4.
		/// </summary>
		private void textBoxDateIn_TextChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.DateIn = textBoxDateIn.Text;

					parent.SetDirty();
				}
			}

		}

		private void textBoxDateOut_TextChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.DateOut = textBoxDateOut.Text;

					parent.SetDirty();
				}
			}

		}

		private void checkBoxSliding_CheckedChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					field.Sliding = checkBoxSliding.Checked;

					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// Recomputes the button states when an edit starts; CellEndEdit calls EnableRep again once
		/// the edit ends.
		/// </summary>
		private void dataGridViewRep_CellBeginEdit( object sender, DataGridViewCellCancelEventArgs e )
		{
			EnableRep();
		}

		/// <summary>
		/// Delete and move buttons need a selected row and no cell being edited; Up also needs a
		/// row above it and Down a row below it.
		/// </summary>
		private void EnableRep()
		{
			// Example with three rows and index 2 selected: Down is off because 2 is not less than
			// 3 - 1 = 2, while Up and Delete stay on.
			buttonDeleteText.Enabled = ( dataGridViewRep.SelectedRows.Count > 0 && !dataGridViewRep.IsCurrentCellInEditMode );
			buttonMoveTextUp.Enabled = ( dataGridViewRep.SelectedRows.Count > 0 && dataGridViewRep.SelectedRows[ 0 ].Index > 0 && !dataGridViewRep.IsCurrentCellInEditMode );
			buttonMoveTextDown.Enabled = ( dataGridViewRep.SelectedRows.Count > 0 && dataGridViewRep.SelectedRows[ 0 ].Index < dataGridViewRep.Rows.Count - 1 && !dataGridViewRep.IsCurrentCellInEditMode );
		}

		/// <summary>
		/// Rebuilds the replacement dictionary from the grid, top to bottom, so grid order becomes
		/// stored order. Two rows with the same old text make Add throw a duplicate-key exception,
		/// and a cell whose Value is null throws on ToString.
		/// </summary>
		private void ChangeRep()
		{
			// If there is no parent or no field, the dictionary is left untouched.
			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					// Cleared first so that renamed or deleted rows do not survive. If Add throws
					// partway, the dictionary keeps only the rows before the one that failed.
					field.Replace.Clear();
					for( int i = 0; i < dataGridViewRep.Rows.Count; i++ )
					{
						field.Replace.Add( dataGridViewRep.Rows[ i ].Cells[ 0 ].Value.ToString(), dataGridViewRep.Rows[ i ].Cells[ 1 ].Value.ToString() );
					}
				}
			}
		}

		private void dataGridViewRep_SelectionChanged( object sender, EventArgs e )
		{
			EnableRep();
		}

		/// <summary>
		/// This handler has no enableEvents check and calls parent without a null test, so it
		/// assumes SetParent was called before any editing.
		/// </summary>
		private void dataGridViewRep_CellEndEdit( object sender, DataGridViewCellEventArgs e )
		{
			// Only an edit in the old-text column moves the cursor on to the new-text cell;
			// finishing the new-text column just commits.
			if( e.ColumnIndex == 0 )
			{
				//if its left column was changed - let's change focus to right and focus right cell

				try
				{
					// Moving to the right cell and starting its edit can fail while the grid is
					// still ending the current edit; the empty catch lets the commit below run
					// anyway.
					dataGridViewRep.CurrentCell = dataGridViewRep.Rows[ e.RowIndex ].Cells[ 1 ];
					dataGridViewRep.BeginEdit( false );
				}
				catch
				{
				}
			}

			// Runs for either column, so a fresh row is stored as soon as its old text is entered.
			// For example, a blank row whose old text becomes "a" is stored as "a" mapping to ""
			// until its new text is typed.
			ChangeRep();
			EnableRep();

			parent.SetDirty();
		}

		/// <summary>
		/// At most one blank row exists at a time: if a row with empty old text is present it is
		/// reopened for editing instead of adding another one. Every cell must hold a value, or
		/// ToString throws.
		/// </summary>
		private void buttonAddText_Click( object sender, EventArgs e )
		{
			foreach( DataGridViewRow row in dataGridViewRep.Rows )
			{
				if( row.Cells[ 0 ].Value.ToString().Length == 0 )
				{
					//there is new row, let's edit it

					row.Selected = true;
					// Reopening an existing blank row returns before SetDirty, so it does not mark
					// the template dirty.
					dataGridViewRep.CurrentCell = row.Cells[ 0 ];
					dataGridViewRep.BeginEdit( false );
					return;
				}
			}

			//let's add new row

			int row_index = dataGridViewRep.Rows.Add( new object[] { "", "" } );
			dataGridViewRep.CurrentCell = dataGridViewRep.Rows[ row_index ].Cells[ 0 ];
			dataGridViewRep.BeginEdit( false );

			EnableRep();

			parent.SetDirty();
		}

		private void buttonMoveTextUp_Click( object sender, EventArgs e )
		{
			//move selected row UP

			if( dataGridViewRep.SelectedRows.Count > 0 )
			{
				int index = dataGridViewRep.SelectedRows[ 0 ].Index;

				if( index > 0 )
				{
					// Example with rows A, B, C and index 1 selected: the values end up as B, A, C
					// and index 0 becomes current and selected. The cells are read through
					// ToString, so a null cell throws before anything is swapped.
					string key = dataGridViewRep.Rows[ index ].Cells[ 0 ].Value.ToString();
					string val = dataGridViewRep.Rows[ index ].Cells[ 1 ].Value.ToString();

					// Only the cell values are swapped; the row objects stay in place, so the
					// selection is moved to the row above by hand.
					dataGridViewRep.Rows[ index ].Cells[ 0 ].Value = dataGridViewRep.Rows[ index - 1 ].Cells[ 0 ].Value;
					dataGridViewRep.Rows[ index ].Cells[ 1 ].Value = dataGridViewRep.Rows[ index - 1 ].Cells[ 1 ].Value;
					dataGridViewRep.Rows[ index - 1 ].Cells[ 0 ].Value = key;
					dataGridViewRep.Rows[ index - 1 ].Cells[ 1 ].Value = val;

					dataGridViewRep.CurrentCell = dataGridViewRep.Rows[ index - 1 ].Cells[ 0 ];
					dataGridViewRep.Rows[ index - 1 ].Selected = true;

					// The dictionary is rebuilt right after the swap so the stored order follows
					// the grid.
					ChangeRep();
				}
			}

			EnableRep();

			// The template is marked dirty even when nothing moved, as at the first row.
			parent.SetDirty();
		}

		private void buttonMoveTextDown_Click( object sender, EventArgs e )
		{
			//move selected row DOWN

			if( dataGridViewRep.SelectedRows.Count > 0 )
			{
				int index = dataGridViewRep.SelectedRows[ 0 ].Index;
				// The last row cannot move down. Example with rows A, B, C and index 0 selected:
				// the result is B, A, C with index 1 selected.
				if( index < dataGridViewRep.Rows.Count - 1 )
				{
					string key = dataGridViewRep.Rows[ index ].Cells[ 0 ].Value.ToString();
					string val = dataGridViewRep.Rows[ index ].Cells[ 1 ].Value.ToString();

					dataGridViewRep.Rows[ index ].Cells[ 0 ].Value = dataGridViewRep.Rows[ index + 1 ].Cells[ 0 ].Value;
					dataGridViewRep.Rows[ index ].Cells[ 1 ].Value = dataGridViewRep.Rows[ index + 1 ].Cells[ 1 ].Value;
					dataGridViewRep.Rows[ index + 1 ].Cells[ 0 ].Value = key;
					dataGridViewRep.Rows[ index + 1 ].Cells[ 1 ].Value = val;

					// Same swap as moving up, mirrored to the row below.
					dataGridViewRep.CurrentCell = dataGridViewRep.Rows[ index + 1 ].Cells[ 0 ];
					dataGridViewRep.Rows[ index + 1 ].Selected = true;

					ChangeRep();
				}
			}

			EnableRep();

			parent.SetDirty();
		}

		private void buttonDeleteText_Click( object sender, EventArgs e )
		{
			//delete selected row

			if( dataGridViewRep.SelectedRows.Count > 0 )
			{
				// MultiSelect is off, so SelectedRows holds at most one row.
				dataGridViewRep.Rows.Remove( dataGridViewRep.SelectedRows[ 0 ] );
				// The dictionary is rebuilt from the remaining rows, so deleting the only row
				// leaves it empty.
				ChangeRep();
			}

			EnableRep();

			// Marked dirty even when no row was selected and nothing was removed.
			parent.SetDirty();
		}

		private void checkBoxMatch_CheckedChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					// Ticking the checkbox stores the spinner's value (1 to 9); unticking stores
					// 0.
					field.Match = ( checkBoxMatch.Checked ? ( int )numericUpDownMatch.Value : 0 );

					parent.SetDirty();
				}
			}

			// Run outside the null checks so the spinner's enabled state follows the checkbox even
			// without a field.
			EnableControls();
		}

		private void numericUpDownMatch_ValueChanged( object sender, EventArgs e )
		{
			if( !enableEvents ) return;

			if( parent != null )
			{
				ZalvoVel.MdxField field = parent.GetMdxField();
				if( field != null )
				{
					// This stores the spinner value even while checkBoxMatch is unticked, so a 0
					// set by the checkbox can be replaced by a number here.
					field.Match = ( int )numericUpDownMatch.Value;

					parent.SetDirty();
				}
			}
		}

		/// <summary>
		/// Disposes the components container when disposing; base.Dispose takes care of the child
		/// controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the child controls, applies their layout and texts from the control's resources,
		/// and wires each editor's change event to its handler. The type combo gets six items
		/// (indices 0 to 5), the match spinner is limited to 1 to 9, and From and To have a minimum
		/// of 1. The grid lets users neither add nor delete rows, selects one full row at a time
		/// and has no sortable columns, so row order changes only through the buttons.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FieldProps ) );
			this.textBoxDefValue = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.checkBoxSliding = new System.Windows.Forms.CheckBox();
			this.labelTexts = new System.Windows.Forms.Label();
			this.buttonMoveTextDown = new System.Windows.Forms.Button();
			this.buttonMoveTextUp = new System.Windows.Forms.Button();
			this.buttonDeleteText = new System.Windows.Forms.Button();
			this.buttonAddText = new System.Windows.Forms.Button();
			this.textBoxRex = new System.Windows.Forms.TextBox();
			this.checkBoxRex = new System.Windows.Forms.CheckBox();
			this.textBoxDateOut = new System.Windows.Forms.TextBox();
			this.textBoxDateIn = new System.Windows.Forms.TextBox();
			this.labelDateOut = new System.Windows.Forms.Label();
			this.labelDateIn = new System.Windows.Forms.Label();
			this.labelTo = new System.Windows.Forms.Label();
			this.numericUpDownTo = new System.Windows.Forms.NumericUpDown();
			this.labelFr = new System.Windows.Forms.Label();
			this.numericUpDownFrom = new System.Windows.Forms.NumericUpDown();
			this.checkBoxSubstr = new System.Windows.Forms.CheckBox();
			this.dataGridViewRep = new System.Windows.Forms.DataGridView();
			this.OldText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NewText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.checkBoxSpace = new System.Windows.Forms.CheckBox();
			this.comboBoxRight = new System.Windows.Forms.ComboBox();
			this.checkBoxZero = new System.Windows.Forms.CheckBox();
			this.labelType = new System.Windows.Forms.Label();
			this.comboBoxLeft = new System.Windows.Forms.ComboBox();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.checkBoxIgnore = new System.Windows.Forms.CheckBox();
			this.labelAdditional = new System.Windows.Forms.Label();
			this.textBoxAdditional = new System.Windows.Forms.TextBox();
			this.textBoxTrimEnd = new System.Windows.Forms.TextBox();
			this.labelStart = new System.Windows.Forms.Label();
			this.labelEnd = new System.Windows.Forms.Label();
			this.textBoxTrimStart = new System.Windows.Forms.TextBox();
			this.checkBoxMatch = new System.Windows.Forms.CheckBox();
			this.numericUpDownMatch = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewRep)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMatch)).BeginInit();
			this.SuspendLayout();
			// 
			// textBoxDefValue
			// 
			resources.ApplyResources(this.textBoxDefValue, "textBoxDefValue");
			this.textBoxDefValue.Name = "textBoxDefValue";
			this.textBoxDefValue.TextChanged += new System.EventHandler(this.textBoxDefValue_TextChanged);
			// 
			// label30
			// 
			this.label30.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// checkBoxSliding
			// 
			resources.ApplyResources(this.checkBoxSliding, "checkBoxSliding");
			this.checkBoxSliding.Name = "checkBoxSliding";
			this.checkBoxSliding.UseVisualStyleBackColor = true;
			this.checkBoxSliding.CheckedChanged += new System.EventHandler(this.checkBoxSliding_CheckedChanged);
			// 
			// labelTexts
			// 
			resources.ApplyResources(this.labelTexts, "labelTexts");
			this.labelTexts.Name = "labelTexts";
			// 
			// buttonMoveTextDown
			// 
			this.buttonMoveTextDown.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			resources.ApplyResources(this.buttonMoveTextDown, "buttonMoveTextDown");
			this.buttonMoveTextDown.Name = "buttonMoveTextDown";
			this.buttonMoveTextDown.UseVisualStyleBackColor = true;
			this.buttonMoveTextDown.Click += new System.EventHandler(this.buttonMoveTextDown_Click);
			// 
			// buttonMoveTextUp
			// 
			this.buttonMoveTextUp.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			resources.ApplyResources(this.buttonMoveTextUp, "buttonMoveTextUp");
			this.buttonMoveTextUp.Name = "buttonMoveTextUp";
			this.buttonMoveTextUp.UseVisualStyleBackColor = true;
			this.buttonMoveTextUp.Click += new System.EventHandler(this.buttonMoveTextUp_Click);
			// 
			// buttonDeleteText
			// 
			this.buttonDeleteText.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			resources.ApplyResources(this.buttonDeleteText, "buttonDeleteText");
			this.buttonDeleteText.Name = "buttonDeleteText";
			this.buttonDeleteText.UseVisualStyleBackColor = true;
			this.buttonDeleteText.Click += new System.EventHandler(this.buttonDeleteText_Click);
			// 
			// buttonAddText
			// 
			this.buttonAddText.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			resources.ApplyResources(this.buttonAddText, "buttonAddText");
			this.buttonAddText.Name = "buttonAddText";
			this.buttonAddText.UseVisualStyleBackColor = true;
			this.buttonAddText.Click += new System.EventHandler(this.buttonAddText_Click);
			// 
			// textBoxRex
			// 
			resources.ApplyResources(this.textBoxRex, "textBoxRex");
			this.textBoxRex.Name = "textBoxRex";
			this.textBoxRex.TextChanged += new System.EventHandler(this.textBoxRex_TextChanged);
			// 
			// checkBoxRex
			// 
			resources.ApplyResources(this.checkBoxRex, "checkBoxRex");
			this.checkBoxRex.Name = "checkBoxRex";
			this.checkBoxRex.UseVisualStyleBackColor = true;
			this.checkBoxRex.CheckedChanged += new System.EventHandler(this.checkBoxRex_CheckedChanged);
			// 
			// textBoxDateOut
			// 
			resources.ApplyResources(this.textBoxDateOut, "textBoxDateOut");
			this.textBoxDateOut.Name = "textBoxDateOut";
			this.textBoxDateOut.TextChanged += new System.EventHandler(this.textBoxDateOut_TextChanged);
			// 
			// textBoxDateIn
			// 
			resources.ApplyResources(this.textBoxDateIn, "textBoxDateIn");
			this.textBoxDateIn.Name = "textBoxDateIn";
			this.textBoxDateIn.TextChanged += new System.EventHandler(this.textBoxDateIn_TextChanged);
			// 
			// labelDateOut
			// 
			resources.ApplyResources(this.labelDateOut, "labelDateOut");
			this.labelDateOut.Name = "labelDateOut";
			// 
			// labelDateIn
			// 
			resources.ApplyResources(this.labelDateIn, "labelDateIn");
			this.labelDateIn.Name = "labelDateIn";
			// 
			// labelTo
			// 
			this.labelTo.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			resources.ApplyResources(this.labelTo, "labelTo");
			this.labelTo.Name = "labelTo";
			// 
			// numericUpDownTo
			// 
			resources.ApplyResources(this.numericUpDownTo, "numericUpDownTo");
			this.numericUpDownTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTo.Name = "numericUpDownTo";
			this.numericUpDownTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownTo.ValueChanged += new System.EventHandler(this.numericUpDownTo_ValueChanged);
			// 
			// labelFr
			// 
			this.labelFr.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			resources.ApplyResources(this.labelFr, "labelFr");
			this.labelFr.Name = "labelFr";
			// 
			// numericUpDownFrom
			// 
			resources.ApplyResources(this.numericUpDownFrom, "numericUpDownFrom");
			this.numericUpDownFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownFrom.Name = "numericUpDownFrom";
			this.numericUpDownFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownFrom.ValueChanged += new System.EventHandler(this.numericUpDownFrom_ValueChanged);
			// 
			// checkBoxSubstr
			// 
			resources.ApplyResources(this.checkBoxSubstr, "checkBoxSubstr");
			this.checkBoxSubstr.Name = "checkBoxSubstr";
			this.checkBoxSubstr.UseVisualStyleBackColor = true;
			this.checkBoxSubstr.CheckedChanged += new System.EventHandler(this.checkBoxSubstr_CheckedChanged);
			// 
			// dataGridViewRep
			// 
			this.dataGridViewRep.AllowUserToAddRows = false;
			this.dataGridViewRep.AllowUserToDeleteRows = false;
			this.dataGridViewRep.AllowUserToResizeColumns = false;
			this.dataGridViewRep.AllowUserToResizeRows = false;
			this.dataGridViewRep.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridViewRep.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridViewRep.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewRep.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OldText,
            this.NewText});
			resources.ApplyResources(this.dataGridViewRep, "dataGridViewRep");
			this.dataGridViewRep.MultiSelect = false;
			this.dataGridViewRep.Name = "dataGridViewRep";
			this.dataGridViewRep.RowHeadersVisible = false;
			this.dataGridViewRep.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewRep.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewRep_CellBeginEdit);
			this.dataGridViewRep.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRep_CellEndEdit);
			this.dataGridViewRep.SelectionChanged += new System.EventHandler(this.dataGridViewRep_SelectionChanged);
			// 
			// OldText
			// 
			resources.ApplyResources(this.OldText, "OldText");
			this.OldText.Name = "OldText";
			this.OldText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// NewText
			// 
			this.NewText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.NewText, "NewText");
			this.NewText.Name = "NewText";
			this.NewText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// checkBoxSpace
			// 
			resources.ApplyResources(this.checkBoxSpace, "checkBoxSpace");
			this.checkBoxSpace.Name = "checkBoxSpace";
			this.checkBoxSpace.UseVisualStyleBackColor = true;
			this.checkBoxSpace.CheckedChanged += new System.EventHandler(this.checkBoxSpace_CheckedChanged);
			// 
			// comboBoxRight
			// 
			this.comboBoxRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxRight, "comboBoxRight");
			this.comboBoxRight.FormattingEnabled = true;
			this.comboBoxRight.Items.AddRange(new object[] {
            resources.GetString("comboBoxRight.Items"),
            resources.GetString("comboBoxRight.Items1")});
			this.comboBoxRight.Name = "comboBoxRight";
			this.comboBoxRight.SelectedIndexChanged += new System.EventHandler(this.comboBoxRight_SelectedIndexChanged);
			// 
			// checkBoxZero
			// 
			resources.ApplyResources(this.checkBoxZero, "checkBoxZero");
			this.checkBoxZero.Name = "checkBoxZero";
			this.checkBoxZero.UseVisualStyleBackColor = true;
			this.checkBoxZero.CheckedChanged += new System.EventHandler(this.checkBoxZero_CheckedChanged);
			// 
			// labelType
			// 
			this.labelType.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			resources.ApplyResources(this.labelType, "labelType");
			this.labelType.Name = "labelType";
			// 
			// comboBoxLeft
			// 
			this.comboBoxLeft.DisplayMember = "\\";
			this.comboBoxLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxLeft, "comboBoxLeft");
			this.comboBoxLeft.FormattingEnabled = true;
			this.comboBoxLeft.Items.AddRange(new object[] {
            resources.GetString("comboBoxLeft.Items"),
            resources.GetString("comboBoxLeft.Items1")});
			this.comboBoxLeft.Name = "comboBoxLeft";
			this.comboBoxLeft.ValueMember = "=-0897542=43987uisaZazM,XVCZ=--/*/*-/+]";
			this.comboBoxLeft.SelectedIndexChanged += new System.EventHandler(this.comboBoxLeft_SelectedIndexChanged);
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxType, "comboBoxType");
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Items.AddRange(new object[] {
            resources.GetString("comboBoxType.Items"),
            resources.GetString("comboBoxType.Items1"),
            resources.GetString("comboBoxType.Items2"),
            resources.GetString("comboBoxType.Items3"),
            resources.GetString("comboBoxType.Items4"),
            resources.GetString("comboBoxType.Items5")});
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// checkBoxIgnore
			// 
			resources.ApplyResources(this.checkBoxIgnore, "checkBoxIgnore");
			this.checkBoxIgnore.Name = "checkBoxIgnore";
			this.checkBoxIgnore.UseVisualStyleBackColor = true;
			this.checkBoxIgnore.CheckedChanged += new System.EventHandler(this.checkBoxIgnore_CheckedChanged);
			// 
			// labelAdditional
			// 
			this.labelAdditional.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			resources.ApplyResources(this.labelAdditional, "labelAdditional");
			this.labelAdditional.Name = "labelAdditional";
			// 
			// textBoxAdditional
			// 
			resources.ApplyResources(this.textBoxAdditional, "textBoxAdditional");
			this.textBoxAdditional.Name = "textBoxAdditional";
			this.textBoxAdditional.TextChanged += new System.EventHandler(this.textBoxAdditional_TextChanged);
			// 
			// textBoxTrimEnd
			// 
			resources.ApplyResources(this.textBoxTrimEnd, "textBoxTrimEnd");
			this.textBoxTrimEnd.Name = "textBoxTrimEnd";
			this.textBoxTrimEnd.TextChanged += new System.EventHandler(this.textBoxTrimEnd_TextChanged);
			// 
			// labelStart
			// 
			this.labelStart.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			resources.ApplyResources(this.labelStart, "labelStart");
			this.labelStart.Name = "labelStart";
			// 
			// labelEnd
			// 
			this.labelEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			resources.ApplyResources(this.labelEnd, "labelEnd");
			this.labelEnd.Name = "labelEnd";
			// 
			// textBoxTrimStart
			// 
			resources.ApplyResources(this.textBoxTrimStart, "textBoxTrimStart");
			this.textBoxTrimStart.Name = "textBoxTrimStart";
			this.textBoxTrimStart.TextChanged += new System.EventHandler(this.textBoxTrimStart_TextChanged);
			// 
			// checkBoxMatch
			// 
			resources.ApplyResources(this.checkBoxMatch, "checkBoxMatch");
			this.checkBoxMatch.Name = "checkBoxMatch";
			this.checkBoxMatch.UseVisualStyleBackColor = true;
			this.checkBoxMatch.CheckedChanged += new System.EventHandler(this.checkBoxMatch_CheckedChanged);
			// 
			// numericUpDownMatch
			// 
			resources.ApplyResources(this.numericUpDownMatch, "numericUpDownMatch");
			this.numericUpDownMatch.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
			this.numericUpDownMatch.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownMatch.Name = "numericUpDownMatch";
			this.numericUpDownMatch.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownMatch.ValueChanged += new System.EventHandler(this.numericUpDownMatch_ValueChanged);
			// 
			// FieldProps
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numericUpDownMatch);
			this.Controls.Add(this.checkBoxMatch);
			this.Controls.Add(this.textBoxDefValue);
			this.Controls.Add(this.label30);
			this.Controls.Add(this.checkBoxSliding);
			this.Controls.Add(this.labelTexts);
			this.Controls.Add(this.buttonMoveTextDown);
			this.Controls.Add(this.buttonMoveTextUp);
			this.Controls.Add(this.buttonDeleteText);
			this.Controls.Add(this.buttonAddText);
			this.Controls.Add(this.textBoxRex);
			this.Controls.Add(this.checkBoxRex);
			this.Controls.Add(this.textBoxDateOut);
			this.Controls.Add(this.textBoxDateIn);
			this.Controls.Add(this.labelDateOut);
			this.Controls.Add(this.labelDateIn);
			this.Controls.Add(this.labelTo);
			this.Controls.Add(this.numericUpDownTo);
			this.Controls.Add(this.labelFr);
			this.Controls.Add(this.numericUpDownFrom);
			this.Controls.Add(this.checkBoxSubstr);
			this.Controls.Add(this.dataGridViewRep);
			this.Controls.Add(this.checkBoxSpace);
			this.Controls.Add(this.comboBoxRight);
			this.Controls.Add(this.checkBoxZero);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.comboBoxLeft);
			this.Controls.Add(this.comboBoxType);
			this.Controls.Add(this.checkBoxIgnore);
			this.Controls.Add(this.labelAdditional);
			this.Controls.Add(this.textBoxAdditional);
			this.Controls.Add(this.textBoxTrimEnd);
			this.Controls.Add(this.labelStart);
			this.Controls.Add(this.labelEnd);
			this.Controls.Add(this.textBoxTrimStart);
			this.Name = "FieldProps";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewRep)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMatch)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
} //namespace MdxComponents
