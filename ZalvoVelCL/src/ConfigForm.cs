/*
 * Edits the client's connection, folder, logging and language settings, and shows the current
 * user's server jobs and templates in two grids. The constructor reads the auto-connect flag from
 * the registry. The Load handler then copies Program.Config into the controls. ConnectAndrefresh
 * stores the typed credentials in Program.Config and the JobsManager, tests them and fills both
 * grids. RefreshJobs and RefreshTemplates share GetServerJobInfos and key their rows by the job ID
 * string in column 0, which the remove, info and details handlers read back for their server
 * calls. OK writes the settings file through SaveServiceSettings, while auto-connect and language
 * go to the registry when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using ZalvoVel_CL.Properties;

namespace ZalvoVel_CL
{
	public class ConfigForm : System.Windows.Forms.Form
	{
		#region Members
		private System.Windows.Forms.Label labelSoapUrl;
		private System.Windows.Forms.TextBox textBoxSoapUrl;
		private System.Windows.Forms.TextBox textBoxUser;
		private System.Windows.Forms.Label labelUser;
		private System.Windows.Forms.TextBox textBoxPw;
		private System.Windows.Forms.Label labelPw;
		private System.Windows.Forms.Button buttonConnect;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVer1;
		private System.Windows.Forms.DataGridView dataGridViewJobs;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxCreated;
		private System.Windows.Forms.CheckBox checkBoxUploaded;
		private System.Windows.Forms.CheckBox checkBoxStarted;
		private System.Windows.Forms.CheckBox checkBoxDownloaded;
		private System.Windows.Forms.CheckBox checkBoxFinished;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonInfo;
		private System.Windows.Forms.RadioButton radioButtonAll;
		private System.Windows.Forms.RadioButton radioButtonWork;
		private System.Windows.Forms.RadioButton radioButtonStatus;
		private System.Windows.Forms.Label labelFilter;
		/// <summary>
		/// Holds the jobs grid, its filter and its buttons; ConnectAndrefresh enables it after a
		/// successful test and disables it, together with panelTemp, after a failed one.
		/// </summary>
		private System.Windows.Forms.Panel panelMain;
		/// <summary>
		/// Supplied by the constructor and used for every server call in this form: listing,
		/// testing, removing and fetching job details.
		/// </summary>
		private JobsManager configManager = null;
		private bool showCalls = true;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox comboBoxDownloadMode;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabControl tabs;
		private System.Windows.Forms.TabPage tabJobs;
		private System.Windows.Forms.TabPage tabFiles;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox cbSubfolders;
		private System.Windows.Forms.TextBox txtErrorFolder;
		private System.Windows.Forms.TextBox txtInputFolder;
		private System.Windows.Forms.Button btnMonitoredFolder;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnOpenInput;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button btnOpenError;
		private System.Windows.Forms.Button btnErrorFolder;
		private System.Windows.Forms.Button btnOpenOutput;
		private System.Windows.Forms.TextBox txtOutputFolder;
		private System.Windows.Forms.Button btnOutputFolder;
		private NETCommon.FileFolderBrowserExtension fdMonitoredFolder;
		private NETCommon.FileFolderBrowserExtension fdOutputFolder;
		private NETCommon.FileFolderBrowserExtension fdErrorFolder;
		private System.Windows.Forms.Label labelLevels;
		private System.Windows.Forms.ComboBox cbSubfolderLevels;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtLOGname;
		private System.Windows.Forms.TextBox txtLOGpath;
		private System.Windows.Forms.Button btnOpenLOGfile;
		private System.Windows.Forms.Button btnLOGpath;
		/// <summary>
		/// The four job columns are, in order, ID, name, status and description. RefreshJobs reads
		/// and writes cells by index 0 to 3, so reordering these columns changes what the code
		/// compares and overwrites.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn JobID;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
		private System.Windows.Forms.DataGridViewTextBoxColumn Status;
		private System.Windows.Forms.DataGridViewTextBoxColumn Desc;
		private NETCommon.FileFolderBrowserExtension fdLOGpath;
		private NETCommon.FileFolderBrowserExtension fdErrorpath;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton rbLogDetalied;
		private System.Windows.Forms.RadioButton rbLogErrorsOnly;
		private System.Windows.Forms.RadioButton rbNoLog;
		private System.Windows.Forms.Button buttonRefreshJobs;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox checkBoxAuto;
		/// <summary>
		/// The template grid uses the same column order as the jobs grid, because RefreshTemplates
		/// and the template handlers use the same cell indexes.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.TabPage tabTemplates;
		private System.Windows.Forms.Button buttonTempRefresh;
		private System.Windows.Forms.Button buttonTempDetails;
		private System.Windows.Forms.Button buttonTempDelete;
		private System.Windows.Forms.DataGridView dataGridViewTemplates;
		private System.Windows.Forms.Panel panelTemp;
		private System.Windows.Forms.TabPage tabPageCmd;
		private System.Windows.Forms.TextBox textBoxCmd;
		private System.Windows.Forms.ComboBox comboBoxLanguage;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonAbout;
		#endregion

		#region Constructor/Dispose
		/// <summary>
		/// The auto-connect flag is read from the per-user registry key before the form loads,
		/// because ConfigForm_Load checks it to decide whether to connect right away.
		/// </summary>
		public ConfigForm(JobsManager manager, string lang)
		{
			// Must come first, because the lines below set checkBoxAuto and comboBoxLanguage,
			// which exist only after InitializeComponent.
			InitializeComponent();

			configManager = manager;

			// CreateSubKey opens the key or creates it, so on a first run there is no "auto" value
			// and the "no" default leaves auto-connect off.
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\GalviVel\\ZalvoVel\\ZalvoVel-CL"))
			{
				// The comparison is exact and case-sensitive, so any stored text other than "yes"
				// turns auto-connect off.
				checkBoxAuto.Checked = (key.GetValue("auto", "no").ToString() == "yes");
			}

			// Combo indexes map 0 to the OS language, 1 to English and 2 to German. Any other
			// value, including null, falls back to index 0. OnFormClosing writes the same mapping
			// back.
			if (lang == "english")
			{
				comboBoxLanguage.SelectedIndex = 1;
			}
			else if (lang == "german")
			{
				comboBoxLanguage.SelectedIndex = 2;
			}
			else
			{
				comboBoxLanguage.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Auto-connect and language are saved on every close, including Cancel, unlike the
		/// settings that btnOK_Click saves.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\GalviVel\\ZalvoVel\\ZalvoVel-CL"))
			{
				// Written as the same "yes"/"no" strings that the constructor compares against.
				key.SetValue("auto", checkBoxAuto.Checked ? "yes" : "no");
				// "os" is stored for index 0 and for any other index outside 1 and 2.
				string language = "os";
				if (comboBoxLanguage.SelectedIndex == 1)
				{
					language = "english";
				}
				if (comboBoxLanguage.SelectedIndex == 2)
				{
					language = "german";
				}
				key.SetValue("language", language);
			}

			// The registry is written before the base call raises FormClosing, so the values are
			// stored even if a FormClosing handler cancels the close.
			base.OnFormClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			// components holds toolTip1, which was created with this container in
			// InitializeComponent.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Returns null instead of throwing when the service call fails; callers treat null as
		/// "nothing to show". An empty user name asks for every job, otherwise only that user's
		/// jobs.
		/// </summary>
		public ZalvoVel_CL.ServiceReference1.JobInfo[] GetServerJobInfos(string userName)
		{
			ZalvoVel_CL.ServiceReference1.JobInfo[] infos = null;
			try
			{
				if (string.IsNullOrEmpty(userName))
				{
					infos = configManager.GetJobsInfos();
				}
				else
				{
					infos = configManager.GetJobsInfoByUserName(userName);
				}
			}
			catch
			{
			}

			return infos;
		}

		/// <summary>
		/// Brings the jobs grid in line with the server list in place: rows are updated, removed or
		/// appended rather than rebuilt, keyed by job ID. Templates are excluded, and the radio
		/// buttons pick all jobs, only jobs being uploaded, processed or downloaded, or the
		/// statuses ticked in the check boxes.
		/// </summary>
		private void RefreshJobs()
		{
			// Before the first connect, this is the user name loaded from the settings. After
			// ConnectAndrefresh, it is the trimmed text from textBoxUser.
			string userName = Program.Config.UserName;
			try
			{
				ZalvoVel_CL.ServiceReference1.JobInfo[] infos = GetServerJobInfos(userName);
				// A null result means the server call failed or returned nothing, and the grid is
				// left unchanged. GetServerJobInfos swallows the error, so no message is shown.
				if (infos == null) return;

				Dictionary<string, ZalvoVel_CL.ServiceReference1.JobInfo> serverJobs = new Dictionary<string, ZalvoVel_CL.ServiceReference1.JobInfo>();

				// filter out 
				foreach (ZalvoVel_CL.ServiceReference1.JobInfo info in infos)
				{
					// Templates share the job list and are shown only on the templates tab.
					if (info.IsTemplate) continue;

					// Example: in status mode with only Created and Finished ticked, a finished
					// job is kept and a started job is skipped. In status mode with no box ticked,
					// nothing is kept, so every row is removed below.
					bool add = false;
					if (radioButtonAll.Checked)
					{
						add = true;
					}
					else if (radioButtonWork.Checked)
					{
						if (info.JobStatus == ZalvoVel_CL.ServiceReference1.Status.downloading ||
							info.JobStatus == ZalvoVel_CL.ServiceReference1.Status.processing ||
							info.JobStatus == ZalvoVel_CL.ServiceReference1.Status.uploading)
						{
							add = true;
						}
					}
					else
					{
						if (checkBoxCreated.Checked && info.JobStatus == ZalvoVel_CL.ServiceReference1.Status.created) add = true;
						if (checkBoxUploaded.Checked && info.JobStatus == ZalvoVel_CL.ServiceReference1.Status.uploaded) add = true;
						if (checkBoxStarted.Checked && info.JobStatus == ZalvoVel_CL.ServiceReference1.Status.started) add = true;
						if (checkBoxFinished.Checked && info.JobStatus == ZalvoVel_CL.ServiceReference1.Status.finished) add = true;
						if (checkBoxDownloaded.Checked && info.JobStatus == ZalvoVel_CL.ServiceReference1.Status.downloaded) add = true;
					}

					if (add)
					{
						// Dictionary.Add throws on a duplicate ID, and the catch below then
						// reports it through ExceptionHappened, leaving the grid partly updated.
						serverJobs.Add(info.ID.ToString(), info);
					}
				}

				// Rows are collected first and removed afterwards because removing from
				// dataGridViewJobs.Rows while enumerating it would invalidate the enumeration.
				List<DataGridViewRow> removedRows = new List<DataGridViewRow>();

				// A row whose job still exists on the server but no longer passes the filter is
				// missing from serverJobs too, so changing the filter removes it here.
				foreach (DataGridViewRow row in dataGridViewJobs.Rows)
				{
					// Column 0 holds the job ID as a string, the same form as the dictionary keys
					// built from info.ID.ToString().
					string key = row.Cells[0].Value.ToString();
					if (!serverJobs.ContainsKey(key))
					{
						removedRows.Add(row);
					}
					else
					{
						ZalvoVel_CL.ServiceReference1.JobInfo info = serverJobs[key];
						row.Cells[1].Value = info.JobName;
						row.Cells[2].Value = info.JobStatus.ToString();
						row.Cells[3].Value = info.Description;
						// Zeroing the ID marks this server entry as already shown, so the add loop
						// below skips it and only jobs with no existing row get a new one. This
						// changes the JobInfo objects returned by the server call, so they must
						// not be reused after this method.
						info.ID = 0;
					}
				}

				// remove from the grid if there
				foreach (DataGridViewRow row in removedRows)
				{
					// Removing a selected row changes the selection, which is why EnableButtons
					// runs after the grid has been rebuilt.
					dataGridViewJobs.Rows.Remove(row);
				}

				// add new jobs
				foreach (string key in serverJobs.Keys)
				{
					ZalvoVel_CL.ServiceReference1.JobInfo info = serverJobs[key];
					// Entries matched to an existing row had their ID set to 0 above; any server
					// job whose own ID is 0 or negative is also never added.
					if (info.ID > 0)
					{
						string serverName = info.JobName;
						// New rows are appended after the rows that were kept, so existing rows
						// keep their place in the grid.
						int newRowID = dataGridViewJobs.Rows.Add(new object[] {
																								  info.ID.ToString(),
																								  serverName,
																								  info.JobStatus.ToString(),
																								  info.Description});
					}
				}

				// Reached only when no exception occurred, because the catch goes straight to the
				// error box.
				EnableButtons();
			}
			catch (Exception ex)
			{
				ExceptionHappened(ex);
			}
		}

		/// <summary>
		/// Same in-place update as RefreshJobs, but it keeps only entries flagged IsTemplate and
		/// applies no status filter.
		/// </summary>
		private void RefreshTemplates()
		{
			string userName = Program.Config.UserName;
			try
			{
				ZalvoVel_CL.ServiceReference1.JobInfo[] infos = GetServerJobInfos(userName);
				if (infos == null) return;

				Dictionary<string, ZalvoVel_CL.ServiceReference1.JobInfo> serverJobs = new Dictionary<string, ZalvoVel_CL.ServiceReference1.JobInfo>();

				// filter out 
				foreach (ZalvoVel_CL.ServiceReference1.JobInfo info in infos)
				{
					if (!info.IsTemplate) continue;

					// A duplicate template ID throws here, as in RefreshJobs, and the catch below
					// shows the error.
					serverJobs.Add(info.ID.ToString(), info);
				}

				List<DataGridViewRow> removedRows = new List<DataGridViewRow>();

				// Column 0 is compared with keys built from info.ID.ToString(), as in the jobs
				// grid.
				foreach (DataGridViewRow row in dataGridViewTemplates.Rows)
				{
					string key = row.Cells[0].Value.ToString();
					if (!serverJobs.ContainsKey(key))
					{
						removedRows.Add(row);
					}
					else
					{
						ZalvoVel_CL.ServiceReference1.JobInfo info = serverJobs[key];
						row.Cells[1].Value = info.JobName;
						row.Cells[2].Value = info.JobStatus.ToString();
						row.Cells[3].Value = info.Description;
						// Marks the template as already shown so the add loop below skips it, as
						// in RefreshJobs.
						info.ID = 0;
					}
				}

				// remove from the grid if there
				foreach (DataGridViewRow row in removedRows)
				{
					dataGridViewTemplates.Rows.Remove(row);
				}

				// add new jobs
				foreach (string key in serverJobs.Keys)
				{
					ZalvoVel_CL.ServiceReference1.JobInfo info = serverJobs[key];
					if (info.ID > 0)
					{
						string serverName = info.JobName;
						int newRowID = dataGridViewTemplates.Rows.Add(new object[] {
																								  info.ID.ToString(),
																								  serverName,
																								  info.JobStatus.ToString(),
																								  info.Description});
					}
				}

				// Selects the first row so the details and delete buttons become enabled by
				// EnableButtons below.
				if (dataGridViewTemplates.Rows.Count > 0)
				{
					dataGridViewTemplates.Rows[0].Selected = true;
				}

				EnableButtons();
			}
			catch (Exception ex)
			{
				ExceptionHappened(ex);
			}
		}

		private void Disconnect()
		{
		}

		private ZalvoVel_CL.ServiceReference1.JobInfo GetJobInfo(int jobID, ZalvoVel_CL.ServiceReference1.JobInfo[] infos)
		{
			foreach (ZalvoVel_CL.ServiceReference1.JobInfo jobInfo in infos)
			{
				if (jobID == jobInfo.ID)
				{
					return jobInfo;
				}
			}
			return null;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// The grid and button handlers in this form send their exceptions here. The message
		/// appears in a modal error box owned by this form.
		/// </summary>
		private void ExceptionHappened(Exception ex)
		{
			Disconnect();

			MessageBox.Show(this, ex.Message , "Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Copies the entered connection data into Program.Config and the manager before testing
		/// it, so a failed test still leaves the new values in memory. The job and template panels
		/// are enabled only after a successful test and refresh.
		/// </summary>
		private void ConnectAndrefresh(bool showError)
		{
			// check service
			if (!ValidateWebService(true)) return;

			// set conn data
			Program.Config.Url = textBoxSoapUrl.Text.Trim();
			// These values are now in Program.Config even if TestConnection fails below, but they
			// reach the settings file only when OK is pressed.
			Program.Config.UserName = textBoxUser.Text.Trim();
			Program.Config.Password = textBoxPw.Text.Trim();

			configManager.URL = Program.Config.Url;
			configManager.UserName = Program.Config.UserName;
			configManager.Password = Program.Config.Password;
			// The thread count is fixed here and overrides whatever the manager held before.
			configManager.NumThreads = 5;

			if (configManager == null)
			{
				MessageBox.Show(Resources.ERR_CONNECT2, "ZalvoVel-CL", MessageBoxButtons.OK);
				return;
			}
			// Tested with the same trimmed text box values that were just copied into
			// Program.Config and the manager.
			if (!configManager.TestConnection(textBoxSoapUrl.Text.Trim(), textBoxUser.Text.Trim(), textBoxPw.Text.Trim()))
			{
				// Disabling both panels prevents the remove, info, details and delete handlers
				// from calling the manager after a failed test.
				panelMain.Enabled = false;
				panelTemp.Enabled = false;
				MessageBox.Show(Resources.ERR_CONNECT2, "ZalvoVel-CL", MessageBoxButtons.OK); 
				return;
			}

			// Templates are loaded before the grids are refreshed; each step reports its own
			// errors through ExceptionHappened and does not stop the next one.
			LoadTemplates();
			RefreshJobs();
			RefreshTemplates();

			//show server
			String serverVersion = "";
			configManager.GetServerVersion(out serverVersion);

			// The showError flag only controls the server-version popup. The auto-connect at load
			// passes false, so it shows only the status bar version.
			if (showError)
			{
				MessageBox.Show(Resources.INFO_SERVER + " " + serverVersion, Resources.CMD_LINE, MessageBoxButtons.OK);
			}

			// The status bar shows the version on both the manual and the automatic connect.
			toolStripStatusLabelVer1.Text = serverVersion;

			panelMain.Enabled = true;
			panelTemp.Enabled = true;
		}

		private void buttonConnect_Click(object sender, System.EventArgs e)
		{
			// A manual connect passes true, so the server version also appears in a popup.
			ConnectAndrefresh(true);
		}

		/// <summary>
		/// Returns an empty string when no row is selected or the name cell is empty.
		/// </summary>
		private string GetTemplateName()
		{
			string name = "";
			if (dataGridViewTemplates.SelectedRows.Count > 0)
			{
				try
				{
					// A null cell value makes ToString throw, and the catch then leaves the empty
					// name in place.
					name = dataGridViewTemplates.SelectedRows[0].Cells[1].Value.ToString();
				}
				catch
				{
				}
			}
			return name;
		}

		/// <summary>
		/// Returns 0 when nothing is selected or the ID cell does not parse; 0 is never a real ID
		/// shown in the grids, since rows are added only for IDs above 0.
		/// </summary>
		private int GetTemplateID()
		{
			int id = 0;
			if (dataGridViewTemplates.SelectedRows.Count > 0)
			{
				try
				{
					id = int.Parse(dataGridViewTemplates.SelectedRows[0].Cells[0].Value.ToString());
				}
				catch
				{
				}
			}
			return id;
		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog is given the same manager, and the using block disposes it when it
				// closes.
				using (NewJob newDlg = new NewJob(configManager))
				{
					if (newDlg.ShowDialog() == DialogResult.OK)
					{
						// Only the templates grid is refreshed after a new job, and only when the
						// dialog returns OK with a non-null newJob.
						if (newDlg.newJob != null)
						{
							RefreshTemplates();
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHappened(ex);
			}
		}

		private void buttonStart_Click(object sender, System.EventArgs e)
		{
		}

		private void dataGridViewJobs_SelectionChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}
		
		/// <summary>
		/// The info, remove, details and delete buttons need exactly one selected row; the grids
		/// are single-select.
		/// </summary>
		private void EnableButtons()
		{
			// The template buttons are updated only from RefreshTemplates and
			// buttonTempDelete_Click, because only dataGridViewJobs wires SelectionChanged to this
			// method.
			buttonInfo.Enabled = dataGridViewJobs.SelectedRows.Count == 1;
			buttonRemove.Enabled = dataGridViewJobs.SelectedRows.Count == 1;
			buttonTempDetails.Enabled = dataGridViewTemplates.SelectedRows.Count == 1;
			buttonTempDelete.Enabled = dataGridViewTemplates.SelectedRows.Count == 1;
		}

		/// <summary>
		/// The status check boxes are read only in status mode in RefreshJobs, so they are enabled
		/// only while radioButtonStatus is checked.
		/// </summary>
		private void EnableFilter(bool enable)
		{
			labelFilter.Enabled = enable;
			checkBoxCreated.Enabled = enable;
			checkBoxUploaded.Enabled = enable;
			checkBoxStarted.Enabled = enable;
			checkBoxFinished.Enabled = enable;
			checkBoxDownloaded.Enabled = enable;
		}

		private void radioButtonWork_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons raise CheckedChanged when the choice moves between them, so the
			// jobs list can be refreshed twice for one click.
			EnableFilter(radioButtonStatus.Checked);
			RefreshJobs();
		}

		private void radioButtonStatus_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableFilter(radioButtonStatus.Checked);
			RefreshJobs();
		}

		/// <summary>
		/// Each tick or untick causes a full server round trip through RefreshJobs.
		/// </summary>
		private void checkBoxCreated_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshJobs();
		}

		private void checkBoxUploaded_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshJobs();
		}

		private void checkBoxStarted_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshJobs();
		}

		private void checkBoxFinished_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshJobs();
		}

		private void checkBoxDownloaded_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshJobs();
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (dataGridViewJobs.SelectedRows.Count == 1)
				{
					// The job ID is passed as the string shown in column 0, without parsing it.
					// The row is removed locally only when the manager returns true.
					if (configManager.RemoveClientJob(dataGridViewJobs.SelectedRows[0].Cells[0].Value.ToString()))
					{
						dataGridViewJobs.Rows.Remove(dataGridViewJobs.SelectedRows[0]);

						EnableButtons();
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHappened(ex);
			}
		}

		/// <summary>
		/// Writes "&lt;Template&gt;=", "&lt;Layout&gt;=" and the top-level fields, then each record
		/// numbered from 1 with tab-indented fields. For example, two records give "RECORD 1" and
		/// "RECORD 2" sections. The file is fully overwritten.
		/// </summary>
		public static void WriteTextResult(ZalvoVel_CL.ServiceReference1.JobResult result, string destPath)
		{
			// Example: TemplateName "Inv", LayoutName "L1", one field Total=5 and one record
			// holding Item=X produce the lines "<Template>=Inv", "<Layout>=L1", "Total=5", "RECORD
			// 1" and a tab followed by "Item=X". Each line ends with CRLF.
			string text = "<Template>=" + result.TemplateName + "\r\n<Layout>=" + result.LayoutName + "\r\n";

			foreach (ZalvoVel_CL.ServiceReference1.JobResultField field in result.Fields)
			{
				text += field.Name + "=" + field.Value + "\r\n";
			}

			// The record counter starts at 1, so the first record is written as "RECORD 1".
			int i = 1;
			foreach (ZalvoVel_CL.ServiceReference1.JobResultField[] record in result.Records)
			{
				text += "RECORD " + i.ToString() + "\r\n";
				foreach (ZalvoVel_CL.ServiceReference1.JobResultField field in record)
				{
					text += "\t" + field.Name + "=" + field.Value + "\r\n";
				}
				i++;
			}

			// WriteAllText creates the file or replaces its contents and writes UTF-8 text.
			System.IO.File.WriteAllText(destPath, text);
		}

		private void buttonUpload_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonInfo_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (dataGridViewJobs.SelectedRows.Count == 1)
				{
					// A cell that is not a number makes int.Parse throw FormatException, which the
					// catch reports through ExceptionHappened.
					int id = int.Parse(dataGridViewJobs.SelectedRows[0].Cells[0].Value.ToString());
					if (id >0)
					{
						// The details come from a fresh server call, not from the grid cells, so
						// the dialog can show a status newer than the grid's.
						ZalvoVel_CL.ServiceReference1.JobInfo jobInfo = configManager.GetJobInfo(id);

						using (JobDetails dlg = new JobDetails(configManager, jobInfo))
						{
							dlg.ShowDialog();
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHappened(ex);
			}
		}

		private void buttonTemplate_Click(object sender, System.EventArgs e)
		{
		}

		private void LoadTemplates()
		{
			try
			{
				// An exception from GetTemplates goes to ExceptionHappened. ConnectAndrefresh then
				// still runs the refreshes that follow.
				string [] templates = configManager.GetTemplates();
				foreach (string templateID in templates)
				{
				}
			}
			catch (Exception ex)
			{
				ExceptionHappened(ex);
			}
		}

		private void buttonDownloadTemplate_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonDeleteTemplate_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonRefreshTemplates_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Program.Config must already be loaded when the form is shown, because every field here
		/// is filled from it.
		/// </summary>
		private void ConfigForm_Load(object sender, System.EventArgs e)
		{
			textBoxSoapUrl.Text = Program.Config.Url;
			textBoxUser.Text = Program.Config.UserName;
			textBoxPw.Text = Program.Config.Password;
			txtInputFolder.Text = Program.Config.InputFolder;
			txtOutputFolder.Text = Program.Config.OutputFolder;
			txtErrorFolder.Text = Program.Config.ErrorsFolder;
			cbSubfolders.Checked = Program.Config.ProcessSubfolders;
			// The stored subfolder level and download mode are used directly as combo indexes; a
			// value outside the item range makes SelectedIndex throw.
			cbSubfolderLevels.SelectedIndex = Program.Config.SubfoldersLevel;
			comboBoxDownloadMode.SelectedIndex = Program.Config.DownloadMode;

			List<string> list = new List<string>();

			// The command tab shows the usage lines, then a line-break entry, then the sample
			// lines, in a read-only text box.
			list.AddRange(Program.GetUsage());
			list.Add("\r\n");
			list.AddRange(Program.GetSamples());

			textBoxCmd.Lines = list.ToArray();

			// Called directly because setting cbSubfolders.Checked raises CheckedChanged only when
			// the value changes. With false, the default, the handler would not run.
			EnableSubfolders(Program.Config.ProcessSubfolders);

			txtLOGpath.Text = Program.Config.LOGpath;
			// An empty log path is shown as the app settings folder, and an empty name as "LOG".
			// Saving then stores these defaults.
			if (txtLOGpath.Text.Trim().Length == 0)
			{
				// if path not specified set the app settings folder as default
				txtLOGpath.Text = Program.Config.GetAppSettingsPath();
			}

			txtLOGname.Text = Program.Config.LOGname;
			if (txtLOGname.Text.Trim().Length == 0)
			{
				txtLOGname.Text = "LOG";
			}

			// Log level 0 means no log and 1 means errors only; any other stored value is shown as
			// detailed.
			if (Program.Config.WriteLogErrorLevel == 0)
			{
				rbNoLog.Checked = true;
			}
			else if (Program.Config.WriteLogErrorLevel == 1)
			{
				rbLogErrorsOnly.Checked = true;
			}
			else
			{
				rbLogDetalied.Checked = true;
			}

			// Runs last so that every field is filled before the connection uses the text boxes.
			if (checkBoxAuto.Checked)
			{
				ConnectAndrefresh(false);
			}
		}

		/// <summary>
		/// Only the URL and user name are required; an empty password is accepted.
		/// </summary>
		private bool ValidateWebService(bool showError)
		{
			// Whitespace is trimmed, so a password made only of spaces is stored as empty.
			String url = textBoxSoapUrl.Text.Trim();
			string user = textBoxUser.Text.Trim();
			string pw = textBoxPw.Text.Trim();

			if ( string.IsNullOrEmpty(url))
			{
				// Only the first failing check is reported: an empty URL returns before the user
				// name is checked.
				if (showError )NETCommon.UI.Utils.AppMessageBox.DisplayError(ZalvoVel_CL.Properties.Resources.INVALID_URL);
				return false;
			}
			if ( string.IsNullOrEmpty(user))
			{
				if (showError )NETCommon.UI.Utils.AppMessageBox.DisplayError(ZalvoVel_CL.Properties.Resources.INVALID_USER);
				return false;
			}
			if ( string.IsNullOrEmpty(pw))
			{
			}
			return true;
		}

		/// <summary>
		/// Only the values are stored when validation fails, and nothing is written. The settings
		/// file is deleted before saving so Save writes a fresh file; a failed delete is shown but
		/// saving still goes ahead.
		/// </summary>
		private void SaveServiceSettings(bool showMessage)
		{
			// check service
			if (!ValidateWebService(false)) return;

			// set conn data
			Program.Config.Url = textBoxSoapUrl.Text.Trim();
			Program.Config.UserName = textBoxUser.Text.Trim();
			Program.Config.Password = textBoxPw.Text.Trim();
			// The folder paths are stored exactly as typed, without the trimming applied to the
			// URL, user name and log fields.
			Program.Config.InputFolder = txtInputFolder.Text;
			Program.Config.OutputFolder = txtOutputFolder.Text;
			Program.Config.ErrorsFolder = txtErrorFolder.Text;
			Program.Config.ProcessSubfolders = cbSubfolders.Checked;
			// cbSubfolderLevels is not a drop-down list, so typed text can leave SelectedIndex at
			// -1. That value is stored, and the Load handler can assign it back as "no selection".
			Program.Config.SubfoldersLevel = cbSubfolderLevels.SelectedIndex;
			Program.Config.DownloadMode = comboBoxDownloadMode.SelectedIndex;
			Program.Config.LOGpath = txtLOGpath.Text.Trim();
			Program.Config.LOGname = txtLOGname.Text.Trim();

			if (rbNoLog.Checked)
			{
				Program.Config.WriteLogErrorLevel = 0;
			}
			else if (rbLogErrorsOnly.Checked)
			{
				Program.Config.WriteLogErrorLevel = 1;
			}
			else
			{
				// Any state other than the no-log and errors-only buttons is saved as level 2, the
				// detailed level.
				Program.Config.WriteLogErrorLevel = 2;
			}

			String path = Program.Config.GetAppSettingsFilePath();
			try
			{
				// File.Delete does not throw when the file is absent, so the catch only sees real
				// failures such as access or sharing errors.
				System.IO.File.Delete(path);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// Save runs even when the delete above failed, after its message has been shown.
			Program.Config.Save(path);
		}
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Validated here with messages shown, because SaveServiceSettings validates silently
			// and would just skip saving.
			if (!ValidateWebService(true)) return;

			SaveServiceSettings(true);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnOpenInput_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The folder is created if missing so the shell has something to open. A creation
				// error is ignored, and Process.Start below reports the problem instead.
				System.IO.Directory.CreateDirectory(txtInputFolder.Text.Trim());
			}
			catch
			{
			}

			try
			{
				System.Diagnostics.Process.Start(txtInputFolder.Text.Trim());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnOpenOutput_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.IO.Directory.CreateDirectory(txtOutputFolder.Text.Trim());
			}
			catch
			{
			}

			try
			{
				System.Diagnostics.Process.Start(txtOutputFolder.Text.Trim());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnOpenError_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.IO.Directory.CreateDirectory(txtErrorFolder.Text.Trim());
			}
			catch
			{
			}

			try
			{
				System.Diagnostics.Process.Start(txtErrorFolder.Text.Trim());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void EnableSubfolders(bool bEnable)
		{
			cbSubfolderLevels.Enabled = bEnable;
			labelLevels.Enabled = bEnable;
		}

		private void cbSubfolders_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableSubfolders(cbSubfolders.Checked);
		}

		private void tabFiles_Click(object sender, System.EventArgs e)
		{
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// btnCancel also has DialogResult.Cancel in the designer, and it is the form's
			// CancelButton, so Esc closes the form the same way. OnFormClosing still saves
			// auto-connect and the language.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOpenLOGfile_Click(object sender, System.EventArgs e)
		{
			// The log file path is the folder with trailing backslashes removed, plus "\", the
			// name and ".txt", e.g. "C:\Logs\" and "LOG" give "C:\Logs\LOG.txt".
			if (txtLOGpath.Text.TrimEnd('\\').Trim().Length == 0)
			{
				return;
			}

			// An empty name gives "C:\Logs\.txt" for the folder "C:\Logs".
			String fileName = txtLOGpath.Text.TrimEnd('\\').Trim() + "\\" + txtLOGname.Text.Trim() + ".txt";

			if (!System.IO.File.Exists(fileName))
			{
				// Creates the file with a single space so the shell can open it. Up to 10 attempts
				// are made at once to ride out a brief lock by the log writer; if all fail,
				// Process.Start reports the error.
				for (int attempt = 0; attempt < 10; attempt++)
				{
					try
					{
						// AppendAllText creates the file when it does not exist. The break stops
						// retrying after the first write succeeds.
						System.IO.File.AppendAllText(fileName, " ");
						break;
					}
					catch
					{
					}
				}
			}

			try
			{
				System.Diagnostics.Process.Start(fileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void buttonRefreshJobs_Click(object sender, System.EventArgs e)
		{
			RefreshJobs();
		}
		
		private void cbShowTemplate_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshJobs();
		}
		
		/// <summary>
		/// No EnableFilter call is needed here. The radio button being unchecked also raises
		/// CheckedChanged, and its handler passes radioButtonStatus.Checked, which is then false.
		/// </summary>
		private void radioButtonAll_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshJobs();
		}

		private void buttonTempDetails_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (dataGridViewTemplates.SelectedRows.Count == 1)
				{
					// Same flow as buttonInfo_Click, but it reads the selected row of the
					// templates grid.
					int id = int.Parse(dataGridViewTemplates.SelectedRows[0].Cells[0].Value.ToString());
					if (id >0)
					{
						ZalvoVel_CL.ServiceReference1.JobInfo jobInfo = configManager.GetJobInfo(id);

						using (JobDetails dlg = new JobDetails(configManager, jobInfo))
						{
							dlg.ShowDialog();
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHappened(ex);
			}
		}
		#endregion

		#region buttonTempRefresh_Click
		private void buttonTempRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshTemplates();
		}
		#endregion

		#region buttonTempDelete_Click
		private void buttonTempDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (dataGridViewTemplates.SelectedRows.Count == 1)
				{
					// The grid row is removed only when the server reports success, so a failed
					// delete leaves the list unchanged.
					if (configManager.RemoveClientJob(dataGridViewTemplates.SelectedRows[0].Cells[0].Value.ToString()))
					{
						// SelectedRows[0] is still the row whose ID was sent, because the grid is
						// single-select and nothing changes the selection between the two calls.
						dataGridViewTemplates.Rows.Remove(dataGridViewTemplates.SelectedRows[0]);

						EnableButtons();
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHappened(ex);
			}
		}

		#endregion

		#region toolStripButtonAbout_Click
		private void toolStripButtonAbout_Click(object sender, System.EventArgs e)
		{
			// The About dialog is modal and is disposed when the using block ends.
			using (About dlg = new About())
			{
				dlg.ShowDialog();
			}
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Owns the components created with it, here toolTip1, so Dispose can release them
		/// together.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds every control, applies localized text and layout through ComponentResourceManager
		/// and wires the event handlers. It also makes btnOK the AcceptButton, so Enter runs the OK
		/// validation and save.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
			this.labelSoapUrl = new System.Windows.Forms.Label();
			this.textBoxSoapUrl = new System.Windows.Forms.TextBox();
			this.textBoxUser = new System.Windows.Forms.TextBox();
			this.labelUser = new System.Windows.Forms.Label();
			this.textBoxPw = new System.Windows.Forms.TextBox();
			this.labelPw = new System.Windows.Forms.Label();
			this.buttonConnect = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelVer1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.dataGridViewJobs = new System.Windows.Forms.DataGridView();
			this.JobID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxCreated = new System.Windows.Forms.CheckBox();
			this.checkBoxUploaded = new System.Windows.Forms.CheckBox();
			this.checkBoxStarted = new System.Windows.Forms.CheckBox();
			this.checkBoxDownloaded = new System.Windows.Forms.CheckBox();
			this.checkBoxFinished = new System.Windows.Forms.CheckBox();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonInfo = new System.Windows.Forms.Button();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.radioButtonWork = new System.Windows.Forms.RadioButton();
			this.radioButtonStatus = new System.Windows.Forms.RadioButton();
			this.labelFilter = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.buttonRefreshJobs = new System.Windows.Forms.Button();
			this.comboBoxDownloadMode = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabJobs = new System.Windows.Forms.TabPage();
			this.tabTemplates = new System.Windows.Forms.TabPage();
			this.panelTemp = new System.Windows.Forms.Panel();
			this.dataGridViewTemplates = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonTempRefresh = new System.Windows.Forms.Button();
			this.buttonTempDetails = new System.Windows.Forms.Button();
			this.buttonTempDelete = new System.Windows.Forms.Button();
			this.tabFiles = new System.Windows.Forms.TabPage();
			this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxAuto = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rbLogDetalied = new System.Windows.Forms.RadioButton();
			this.rbLogErrorsOnly = new System.Windows.Forms.RadioButton();
			this.rbNoLog = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnLOGpath = new System.Windows.Forms.Button();
			this.btnOpenLOGfile = new System.Windows.Forms.Button();
			this.txtLOGpath = new System.Windows.Forms.TextBox();
			this.txtLOGname = new System.Windows.Forms.TextBox();
			this.labelLevels = new System.Windows.Forms.Label();
			this.cbSubfolderLevels = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cbSubfolders = new System.Windows.Forms.CheckBox();
			this.txtErrorFolder = new System.Windows.Forms.TextBox();
			this.txtInputFolder = new System.Windows.Forms.TextBox();
			this.btnMonitoredFolder = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.btnOpenInput = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.btnOpenError = new System.Windows.Forms.Button();
			this.btnErrorFolder = new System.Windows.Forms.Button();
			this.btnOpenOutput = new System.Windows.Forms.Button();
			this.txtOutputFolder = new System.Windows.Forms.TextBox();
			this.btnOutputFolder = new System.Windows.Forms.Button();
			this.tabPageCmd = new System.Windows.Forms.TabPage();
			this.textBoxCmd = new System.Windows.Forms.TextBox();
			this.fdMonitoredFolder = new NETCommon.FileFolderBrowserExtension();
			this.fdOutputFolder = new NETCommon.FileFolderBrowserExtension();
			this.fdErrorFolder = new NETCommon.FileFolderBrowserExtension();
			this.fdLOGpath = new NETCommon.FileFolderBrowserExtension();
			this.fdErrorpath = new NETCommon.FileFolderBrowserExtension();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewJobs)).BeginInit();
			this.panelMain.SuspendLayout();
			this.tabs.SuspendLayout();
			this.tabJobs.SuspendLayout();
			this.tabTemplates.SuspendLayout();
			this.panelTemp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTemplates)).BeginInit();
			this.tabFiles.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabPageCmd.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelSoapUrl
			// 
			resources.ApplyResources(this.labelSoapUrl, "labelSoapUrl");
			this.labelSoapUrl.Name = "labelSoapUrl";
			// 
			// textBoxSoapUrl
			// 
			resources.ApplyResources(this.textBoxSoapUrl, "textBoxSoapUrl");
			this.textBoxSoapUrl.Name = "textBoxSoapUrl";
			// 
			// textBoxUser
			// 
			resources.ApplyResources(this.textBoxUser, "textBoxUser");
			this.textBoxUser.Name = "textBoxUser";
			// 
			// labelUser
			// 
			resources.ApplyResources(this.labelUser, "labelUser");
			this.labelUser.Name = "labelUser";
			// 
			// textBoxPw
			// 
			resources.ApplyResources(this.textBoxPw, "textBoxPw");
			this.textBoxPw.Name = "textBoxPw";
			// 
			// labelPw
			// 
			resources.ApplyResources(this.labelPw, "labelPw");
			this.labelPw.Name = "labelPw";
			// 
			// buttonConnect
			// 
			resources.ApplyResources(this.buttonConnect, "buttonConnect");
			this.buttonConnect.Name = "buttonConnect";
			this.toolTip1.SetToolTip(this.buttonConnect, resources.GetString("buttonConnect.ToolTip"));
			this.buttonConnect.UseVisualStyleBackColor = true;
			this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelVer1});
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			// 
			// toolStripStatusLabelVersion
			// 
			this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
			resources.ApplyResources(this.toolStripStatusLabelVersion, "toolStripStatusLabelVersion");
			// 
			// toolStripStatusLabelVer1
			// 
			this.toolStripStatusLabelVer1.Name = "toolStripStatusLabelVer1";
			resources.ApplyResources(this.toolStripStatusLabelVer1, "toolStripStatusLabelVer1");
			// 
			// dataGridViewJobs
			// 
			this.dataGridViewJobs.AllowUserToAddRows = false;
			this.dataGridViewJobs.AllowUserToDeleteRows = false;
			this.dataGridViewJobs.AllowUserToResizeRows = false;
			this.dataGridViewJobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewJobs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.JobID,
            this.ColName,
            this.Status,
            this.Desc});
			resources.ApplyResources(this.dataGridViewJobs, "dataGridViewJobs");
			this.dataGridViewJobs.MultiSelect = false;
			this.dataGridViewJobs.Name = "dataGridViewJobs";
			this.dataGridViewJobs.ReadOnly = true;
			this.dataGridViewJobs.RowHeadersVisible = false;
			this.dataGridViewJobs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewJobs.SelectionChanged += new System.EventHandler(this.dataGridViewJobs_SelectionChanged);
			// 
			// JobID
			// 
			resources.ApplyResources(this.JobID, "JobID");
			this.JobID.Name = "JobID";
			this.JobID.ReadOnly = true;
			// 
			// ColName
			// 
			resources.ApplyResources(this.ColName, "ColName");
			this.ColName.Name = "ColName";
			this.ColName.ReadOnly = true;
			// 
			// Status
			// 
			this.Status.FillWeight = 80F;
			resources.ApplyResources(this.Status, "Status");
			this.Status.Name = "Status";
			this.Status.ReadOnly = true;
			// 
			// Desc
			// 
			this.Desc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.Desc, "Desc");
			this.Desc.Name = "Desc";
			this.Desc.ReadOnly = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// checkBoxCreated
			// 
			resources.ApplyResources(this.checkBoxCreated, "checkBoxCreated");
			this.checkBoxCreated.Name = "checkBoxCreated";
			this.checkBoxCreated.UseVisualStyleBackColor = true;
			this.checkBoxCreated.CheckedChanged += new System.EventHandler(this.checkBoxCreated_CheckedChanged);
			// 
			// checkBoxUploaded
			// 
			resources.ApplyResources(this.checkBoxUploaded, "checkBoxUploaded");
			this.checkBoxUploaded.Name = "checkBoxUploaded";
			this.checkBoxUploaded.UseVisualStyleBackColor = true;
			this.checkBoxUploaded.CheckedChanged += new System.EventHandler(this.checkBoxUploaded_CheckedChanged);
			// 
			// checkBoxStarted
			// 
			resources.ApplyResources(this.checkBoxStarted, "checkBoxStarted");
			this.checkBoxStarted.Name = "checkBoxStarted";
			this.checkBoxStarted.UseVisualStyleBackColor = true;
			this.checkBoxStarted.CheckedChanged += new System.EventHandler(this.checkBoxStarted_CheckedChanged);
			// 
			// checkBoxDownloaded
			// 
			resources.ApplyResources(this.checkBoxDownloaded, "checkBoxDownloaded");
			this.checkBoxDownloaded.Name = "checkBoxDownloaded";
			this.checkBoxDownloaded.UseVisualStyleBackColor = true;
			this.checkBoxDownloaded.CheckedChanged += new System.EventHandler(this.checkBoxDownloaded_CheckedChanged);
			// 
			// checkBoxFinished
			// 
			resources.ApplyResources(this.checkBoxFinished, "checkBoxFinished");
			this.checkBoxFinished.Name = "checkBoxFinished";
			this.checkBoxFinished.UseVisualStyleBackColor = true;
			this.checkBoxFinished.CheckedChanged += new System.EventHandler(this.checkBoxFinished_CheckedChanged);
			// 
			// buttonNew
			// 
			resources.ApplyResources(this.buttonNew, "buttonNew");
			this.buttonNew.Name = "buttonNew";
			this.toolTip1.SetToolTip(this.buttonNew, resources.GetString("buttonNew.ToolTip"));
			this.buttonNew.UseVisualStyleBackColor = true;
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// buttonRemove
			// 
			resources.ApplyResources(this.buttonRemove, "buttonRemove");
			this.buttonRemove.Name = "buttonRemove";
			this.toolTip1.SetToolTip(this.buttonRemove, resources.GetString("buttonRemove.ToolTip"));
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonInfo
			// 
			resources.ApplyResources(this.buttonInfo, "buttonInfo");
			this.buttonInfo.Name = "buttonInfo";
			this.toolTip1.SetToolTip(this.buttonInfo, resources.GetString("buttonInfo.ToolTip"));
			this.buttonInfo.UseVisualStyleBackColor = true;
			this.buttonInfo.Click += new System.EventHandler(this.buttonInfo_Click);
			// 
			// radioButtonAll
			// 
			resources.ApplyResources(this.radioButtonAll, "radioButtonAll");
			this.radioButtonAll.Checked = true;
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.TabStop = true;
			this.radioButtonAll.UseVisualStyleBackColor = true;
			this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
			// 
			// radioButtonWork
			// 
			resources.ApplyResources(this.radioButtonWork, "radioButtonWork");
			this.radioButtonWork.Name = "radioButtonWork";
			this.radioButtonWork.UseVisualStyleBackColor = true;
			this.radioButtonWork.CheckedChanged += new System.EventHandler(this.radioButtonWork_CheckedChanged);
			// 
			// radioButtonStatus
			// 
			resources.ApplyResources(this.radioButtonStatus, "radioButtonStatus");
			this.radioButtonStatus.Name = "radioButtonStatus";
			this.radioButtonStatus.UseVisualStyleBackColor = true;
			this.radioButtonStatus.CheckedChanged += new System.EventHandler(this.radioButtonStatus_CheckedChanged);
			// 
			// labelFilter
			// 
			resources.ApplyResources(this.labelFilter, "labelFilter");
			this.labelFilter.Name = "labelFilter";
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.buttonRefreshJobs);
			this.panelMain.Controls.Add(this.labelFilter);
			this.panelMain.Controls.Add(this.radioButtonStatus);
			this.panelMain.Controls.Add(this.radioButtonWork);
			this.panelMain.Controls.Add(this.radioButtonAll);
			this.panelMain.Controls.Add(this.buttonInfo);
			this.panelMain.Controls.Add(this.buttonRemove);
			this.panelMain.Controls.Add(this.dataGridViewJobs);
			this.panelMain.Controls.Add(this.checkBoxFinished);
			this.panelMain.Controls.Add(this.label1);
			this.panelMain.Controls.Add(this.checkBoxDownloaded);
			this.panelMain.Controls.Add(this.checkBoxCreated);
			this.panelMain.Controls.Add(this.checkBoxStarted);
			this.panelMain.Controls.Add(this.checkBoxUploaded);
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Name = "panelMain";
			// 
			// buttonRefreshJobs
			// 
			resources.ApplyResources(this.buttonRefreshJobs, "buttonRefreshJobs");
			this.buttonRefreshJobs.Name = "buttonRefreshJobs";
			this.toolTip1.SetToolTip(this.buttonRefreshJobs, resources.GetString("buttonRefreshJobs.ToolTip"));
			this.buttonRefreshJobs.UseVisualStyleBackColor = true;
			this.buttonRefreshJobs.Click += new System.EventHandler(this.buttonRefreshJobs_Click);
			// 
			// comboBoxDownloadMode
			// 
			this.comboBoxDownloadMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDownloadMode.FormattingEnabled = true;
			this.comboBoxDownloadMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxDownloadMode.Items"),
            resources.GetString("comboBoxDownloadMode.Items1"),
            resources.GetString("comboBoxDownloadMode.Items2")});
			resources.ApplyResources(this.comboBoxDownloadMode, "comboBoxDownloadMode");
			this.comboBoxDownloadMode.Name = "comboBoxDownloadMode";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabJobs);
			this.tabs.Controls.Add(this.tabTemplates);
			this.tabs.Controls.Add(this.tabFiles);
			this.tabs.Controls.Add(this.tabPageCmd);
			resources.ApplyResources(this.tabs, "tabs");
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			// 
			// tabJobs
			// 
			this.tabJobs.Controls.Add(this.panelMain);
			resources.ApplyResources(this.tabJobs, "tabJobs");
			this.tabJobs.Name = "tabJobs";
			this.tabJobs.UseVisualStyleBackColor = true;
			// 
			// tabTemplates
			// 
			this.tabTemplates.Controls.Add(this.panelTemp);
			resources.ApplyResources(this.tabTemplates, "tabTemplates");
			this.tabTemplates.Name = "tabTemplates";
			this.tabTemplates.UseVisualStyleBackColor = true;
			// 
			// panelTemp
			// 
			this.panelTemp.Controls.Add(this.dataGridViewTemplates);
			this.panelTemp.Controls.Add(this.buttonTempRefresh);
			this.panelTemp.Controls.Add(this.buttonNew);
			this.panelTemp.Controls.Add(this.buttonTempDetails);
			this.panelTemp.Controls.Add(this.buttonTempDelete);
			resources.ApplyResources(this.panelTemp, "panelTemp");
			this.panelTemp.Name = "panelTemp";
			// 
			// dataGridViewTemplates
			// 
			this.dataGridViewTemplates.AllowUserToAddRows = false;
			this.dataGridViewTemplates.AllowUserToDeleteRows = false;
			this.dataGridViewTemplates.AllowUserToResizeRows = false;
			this.dataGridViewTemplates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewTemplates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
			resources.ApplyResources(this.dataGridViewTemplates, "dataGridViewTemplates");
			this.dataGridViewTemplates.MultiSelect = false;
			this.dataGridViewTemplates.Name = "dataGridViewTemplates";
			this.dataGridViewTemplates.ReadOnly = true;
			this.dataGridViewTemplates.RowHeadersVisible = false;
			this.dataGridViewTemplates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// dataGridViewTextBoxColumn1
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn2
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.FillWeight = 80F;
			resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			// 
			// buttonTempRefresh
			// 
			resources.ApplyResources(this.buttonTempRefresh, "buttonTempRefresh");
			this.buttonTempRefresh.Name = "buttonTempRefresh";
			this.toolTip1.SetToolTip(this.buttonTempRefresh, resources.GetString("buttonTempRefresh.ToolTip"));
			this.buttonTempRefresh.UseVisualStyleBackColor = true;
			this.buttonTempRefresh.Click += new System.EventHandler(this.buttonTempRefresh_Click);
			// 
			// buttonTempDetails
			// 
			resources.ApplyResources(this.buttonTempDetails, "buttonTempDetails");
			this.buttonTempDetails.Name = "buttonTempDetails";
			this.toolTip1.SetToolTip(this.buttonTempDetails, resources.GetString("buttonTempDetails.ToolTip"));
			this.buttonTempDetails.UseVisualStyleBackColor = true;
			this.buttonTempDetails.Click += new System.EventHandler(this.buttonTempDetails_Click);
			// 
			// buttonTempDelete
			// 
			resources.ApplyResources(this.buttonTempDelete, "buttonTempDelete");
			this.buttonTempDelete.Name = "buttonTempDelete";
			this.toolTip1.SetToolTip(this.buttonTempDelete, resources.GetString("buttonTempDelete.ToolTip"));
			this.buttonTempDelete.UseVisualStyleBackColor = true;
			this.buttonTempDelete.Click += new System.EventHandler(this.buttonTempDelete_Click);
			// 
			// tabFiles
			// 
			this.tabFiles.Controls.Add(this.comboBoxLanguage);
			this.tabFiles.Controls.Add(this.label2);
			this.tabFiles.Controls.Add(this.checkBoxAuto);
			this.tabFiles.Controls.Add(this.panel2);
			this.tabFiles.Controls.Add(this.labelLevels);
			this.tabFiles.Controls.Add(this.panel1);
			this.tabFiles.Controls.Add(this.comboBoxDownloadMode);
			this.tabFiles.Controls.Add(this.label3);
			this.tabFiles.Controls.Add(this.cbSubfolderLevels);
			this.tabFiles.Controls.Add(this.labelSoapUrl);
			this.tabFiles.Controls.Add(this.label9);
			this.tabFiles.Controls.Add(this.cbSubfolders);
			this.tabFiles.Controls.Add(this.textBoxSoapUrl);
			this.tabFiles.Controls.Add(this.buttonConnect);
			this.tabFiles.Controls.Add(this.txtErrorFolder);
			this.tabFiles.Controls.Add(this.labelUser);
			this.tabFiles.Controls.Add(this.txtInputFolder);
			this.tabFiles.Controls.Add(this.textBoxPw);
			this.tabFiles.Controls.Add(this.btnMonitoredFolder);
			this.tabFiles.Controls.Add(this.labelPw);
			this.tabFiles.Controls.Add(this.label8);
			this.tabFiles.Controls.Add(this.textBoxUser);
			this.tabFiles.Controls.Add(this.btnOpenInput);
			this.tabFiles.Controls.Add(this.label15);
			this.tabFiles.Controls.Add(this.btnOpenError);
			this.tabFiles.Controls.Add(this.btnErrorFolder);
			this.tabFiles.Controls.Add(this.btnOpenOutput);
			this.tabFiles.Controls.Add(this.txtOutputFolder);
			this.tabFiles.Controls.Add(this.btnOutputFolder);
			resources.ApplyResources(this.tabFiles, "tabFiles");
			this.tabFiles.Name = "tabFiles";
			this.tabFiles.UseVisualStyleBackColor = true;
			this.tabFiles.Click += new System.EventHandler(this.tabFiles_Click);
			// 
			// comboBoxLanguage
			// 
			this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLanguage.FormattingEnabled = true;
			this.comboBoxLanguage.Items.AddRange(new object[] {
            resources.GetString("comboBoxLanguage.Items"),
            resources.GetString("comboBoxLanguage.Items1"),
            resources.GetString("comboBoxLanguage.Items2")});
			resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
			this.comboBoxLanguage.Name = "comboBoxLanguage";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// checkBoxAuto
			// 
			resources.ApplyResources(this.checkBoxAuto, "checkBoxAuto");
			this.checkBoxAuto.Name = "checkBoxAuto";
			this.checkBoxAuto.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.rbLogDetalied);
			this.panel2.Controls.Add(this.rbLogErrorsOnly);
			this.panel2.Controls.Add(this.rbNoLog);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.btnLOGpath);
			this.panel2.Controls.Add(this.btnOpenLOGfile);
			this.panel2.Controls.Add(this.txtLOGpath);
			this.panel2.Controls.Add(this.txtLOGname);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// rbLogDetalied
			// 
			resources.ApplyResources(this.rbLogDetalied, "rbLogDetalied");
			this.rbLogDetalied.Name = "rbLogDetalied";
			this.rbLogDetalied.TabStop = true;
			this.rbLogDetalied.UseVisualStyleBackColor = true;
			// 
			// rbLogErrorsOnly
			// 
			resources.ApplyResources(this.rbLogErrorsOnly, "rbLogErrorsOnly");
			this.rbLogErrorsOnly.Name = "rbLogErrorsOnly";
			this.rbLogErrorsOnly.TabStop = true;
			this.rbLogErrorsOnly.UseVisualStyleBackColor = true;
			// 
			// rbNoLog
			// 
			resources.ApplyResources(this.rbNoLog, "rbNoLog");
			this.rbNoLog.Name = "rbNoLog";
			this.rbNoLog.TabStop = true;
			this.rbNoLog.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// btnLOGpath
			// 
			resources.ApplyResources(this.btnLOGpath, "btnLOGpath");
			this.btnLOGpath.Name = "btnLOGpath";
			this.toolTip1.SetToolTip(this.btnLOGpath, resources.GetString("btnLOGpath.ToolTip"));
			this.btnLOGpath.UseVisualStyleBackColor = true;
			// 
			// btnOpenLOGfile
			// 
			this.btnOpenLOGfile.Image = global::ZalvoVel_CL.Properties.Resources.document_notebook;
			resources.ApplyResources(this.btnOpenLOGfile, "btnOpenLOGfile");
			this.btnOpenLOGfile.Name = "btnOpenLOGfile";
			this.toolTip1.SetToolTip(this.btnOpenLOGfile, resources.GetString("btnOpenLOGfile.ToolTip"));
			this.btnOpenLOGfile.UseVisualStyleBackColor = true;
			this.btnOpenLOGfile.Click += new System.EventHandler(this.btnOpenLOGfile_Click);
			// 
			// txtLOGpath
			// 
			resources.ApplyResources(this.txtLOGpath, "txtLOGpath");
			this.txtLOGpath.Name = "txtLOGpath";
			// 
			// txtLOGname
			// 
			resources.ApplyResources(this.txtLOGname, "txtLOGname");
			this.txtLOGname.Name = "txtLOGname";
			// 
			// labelLevels
			// 
			resources.ApplyResources(this.labelLevels, "labelLevels");
			this.labelLevels.Name = "labelLevels";
			// 
			// cbSubfolderLevels
			// 
			this.cbSubfolderLevels.FormattingEnabled = true;
			this.cbSubfolderLevels.Items.AddRange(new object[] {
            resources.GetString("cbSubfolderLevels.Items"),
            resources.GetString("cbSubfolderLevels.Items1"),
            resources.GetString("cbSubfolderLevels.Items2"),
            resources.GetString("cbSubfolderLevels.Items3"),
            resources.GetString("cbSubfolderLevels.Items4")});
			resources.ApplyResources(this.cbSubfolderLevels, "cbSubfolderLevels");
			this.cbSubfolderLevels.Name = "cbSubfolderLevels";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// cbSubfolders
			// 
			resources.ApplyResources(this.cbSubfolders, "cbSubfolders");
			this.cbSubfolders.Name = "cbSubfolders";
			this.cbSubfolders.UseVisualStyleBackColor = true;
			this.cbSubfolders.CheckedChanged += new System.EventHandler(this.cbSubfolders_CheckedChanged);
			// 
			// txtErrorFolder
			// 
			resources.ApplyResources(this.txtErrorFolder, "txtErrorFolder");
			this.txtErrorFolder.Name = "txtErrorFolder";
			// 
			// txtInputFolder
			// 
			resources.ApplyResources(this.txtInputFolder, "txtInputFolder");
			this.txtInputFolder.Name = "txtInputFolder";
			// 
			// btnMonitoredFolder
			// 
			resources.ApplyResources(this.btnMonitoredFolder, "btnMonitoredFolder");
			this.btnMonitoredFolder.Name = "btnMonitoredFolder";
			this.toolTip1.SetToolTip(this.btnMonitoredFolder, resources.GetString("btnMonitoredFolder.ToolTip"));
			this.btnMonitoredFolder.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// btnOpenInput
			// 
			this.btnOpenInput.Image = global::ZalvoVel_CL.Properties.Resources.folder_open;
			resources.ApplyResources(this.btnOpenInput, "btnOpenInput");
			this.btnOpenInput.Name = "btnOpenInput";
			this.toolTip1.SetToolTip(this.btnOpenInput, resources.GetString("btnOpenInput.ToolTip"));
			this.btnOpenInput.UseVisualStyleBackColor = true;
			this.btnOpenInput.Click += new System.EventHandler(this.btnOpenInput_Click);
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// btnOpenError
			// 
			this.btnOpenError.Image = global::ZalvoVel_CL.Properties.Resources.folder_open;
			resources.ApplyResources(this.btnOpenError, "btnOpenError");
			this.btnOpenError.Name = "btnOpenError";
			this.toolTip1.SetToolTip(this.btnOpenError, resources.GetString("btnOpenError.ToolTip"));
			this.btnOpenError.UseVisualStyleBackColor = true;
			this.btnOpenError.Click += new System.EventHandler(this.btnOpenError_Click);
			// 
			// btnErrorFolder
			// 
			resources.ApplyResources(this.btnErrorFolder, "btnErrorFolder");
			this.btnErrorFolder.Name = "btnErrorFolder";
			this.toolTip1.SetToolTip(this.btnErrorFolder, resources.GetString("btnErrorFolder.ToolTip"));
			this.btnErrorFolder.UseVisualStyleBackColor = true;
			// 
			// btnOpenOutput
			// 
			this.btnOpenOutput.Image = global::ZalvoVel_CL.Properties.Resources.folder_open;
			resources.ApplyResources(this.btnOpenOutput, "btnOpenOutput");
			this.btnOpenOutput.Name = "btnOpenOutput";
			this.toolTip1.SetToolTip(this.btnOpenOutput, resources.GetString("btnOpenOutput.ToolTip"));
			this.btnOpenOutput.UseVisualStyleBackColor = true;
			this.btnOpenOutput.Click += new System.EventHandler(this.btnOpenOutput_Click);
			// 
			// txtOutputFolder
			// 
			resources.ApplyResources(this.txtOutputFolder, "txtOutputFolder");
			this.txtOutputFolder.Name = "txtOutputFolder";
			// 
			// btnOutputFolder
			// 
			resources.ApplyResources(this.btnOutputFolder, "btnOutputFolder");
			this.btnOutputFolder.Name = "btnOutputFolder";
			this.toolTip1.SetToolTip(this.btnOutputFolder, resources.GetString("btnOutputFolder.ToolTip"));
			this.btnOutputFolder.UseVisualStyleBackColor = true;
			// 
			// tabPageCmd
			// 
			this.tabPageCmd.Controls.Add(this.textBoxCmd);
			resources.ApplyResources(this.tabPageCmd, "tabPageCmd");
			this.tabPageCmd.Name = "tabPageCmd";
			this.tabPageCmd.UseVisualStyleBackColor = true;
			// 
			// textBoxCmd
			// 
			resources.ApplyResources(this.textBoxCmd, "textBoxCmd");
			this.textBoxCmd.Name = "textBoxCmd";
			this.textBoxCmd.ReadOnly = true;
			// 
			// fdMonitoredFolder
			// 
			this.fdMonitoredFolder.Button = this.btnMonitoredFolder;
			this.fdMonitoredFolder.Filter = "";
			this.fdMonitoredFolder.TextBox = this.txtInputFolder;
			this.fdMonitoredFolder.Type = NETCommon.FileFolderBrowserExtensionType.Folder;
			// 
			// fdOutputFolder
			// 
			this.fdOutputFolder.Button = this.btnOutputFolder;
			this.fdOutputFolder.Filter = "";
			this.fdOutputFolder.TextBox = this.txtOutputFolder;
			this.fdOutputFolder.Type = NETCommon.FileFolderBrowserExtensionType.Folder;
			// 
			// fdErrorFolder
			// 
			this.fdErrorFolder.Button = this.btnErrorFolder;
			this.fdErrorFolder.Filter = "";
			this.fdErrorFolder.TextBox = this.txtErrorFolder;
			this.fdErrorFolder.Type = NETCommon.FileFolderBrowserExtensionType.Folder;
			// 
			// fdLOGpath
			// 
			this.fdLOGpath.Button = this.btnLOGpath;
			this.fdLOGpath.Filter = "";
			this.fdLOGpath.TextBox = this.txtLOGpath;
			this.fdLOGpath.Type = NETCommon.FileFolderBrowserExtensionType.Folder;
			// 
			// fdErrorpath
			// 
			this.fdErrorpath.Button = this.btnErrorFolder;
			this.fdErrorpath.Filter = "";
			this.fdErrorpath.TextBox = this.txtErrorFolder;
			this.fdErrorpath.Type = NETCommon.FileFolderBrowserExtensionType.Folder;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAbout});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripButtonAbout
			// 
			this.toolStripButtonAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonAbout, "toolStripButtonAbout");
			this.toolStripButtonAbout.Name = "toolStripButtonAbout";
			this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
			// 
			// ConfigForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.tabs);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigForm";
			this.Load += new System.EventHandler(this.ConfigForm_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewJobs)).EndInit();
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.tabs.ResumeLayout(false);
			this.tabJobs.ResumeLayout(false);
			this.tabTemplates.ResumeLayout(false);
			this.panelTemp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTemplates)).EndInit();
			this.tabFiles.ResumeLayout(false);
			this.tabFiles.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.tabPageCmd.ResumeLayout(false);
			this.tabPageCmd.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
