using System;
using System.Windows.Forms;

namespace ZalvoVel_CL
{
    /// <summary>
    /// Read-only view of one job or template job: its data from JobInfo, and its input files and
    /// processing errors asked from the service through the manager.
    /// </summary>
    public class JobDetails : System.Windows.Forms.Form
    {
        private Label labelID;
        private TextBox textBoxID;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelStatus;
        private TextBox textBoxStatus;
        private Label labelDescription;
        private TextBox textBoxDescription;
        private Label labelCreated;
        private TextBox textBoxCreated;
        private Label labelStarted;
        private TextBox textBoxStarted;
        private Label labelProcessed;
        private TextBox textBoxProcessed;
        private Label labelPairs;
        private ListBox listBoxPairs;
        private Label labelInputFiles;
        private ListBox listBoxInputFiles;
        private Label labelErrors;
        private ListBox listBoxErrors;
        private Button buttonClose;

        private System.ComponentModel.IContainer components = null;

        public JobDetails(JobsManager jobManager, ServiceReference1.JobInfo jobInfo)
        {
            InitializeComponent();

            textBoxID.Text = jobInfo.ID.ToString();
            textBoxName.Text = jobInfo.JobName;
            textBoxStatus.Text = jobInfo.JobStatus.ToString() + (string.IsNullOrEmpty(jobInfo.ErrorDescription) ? "" : " - " + jobInfo.ErrorDescription);
            textBoxDescription.Text = jobInfo.Description;
            textBoxCreated.Text = DateText(jobInfo.CreationDate);
            textBoxStarted.Text = DateText(jobInfo.StartedDate);
            textBoxProcessed.Text = DateText(jobInfo.ProcessedDate);

            if (jobInfo.TemplateLayoutPairs != null)
            {
                foreach (ServiceReference1.TemplateLayoutPair pair in jobInfo.TemplateLayoutPairs)
                {
                    listBoxPairs.Items.Add(pair.TemplateName + " / " + pair.LayoutName);
                }
            }

            string[] inputFiles = jobManager.GetJobInputFiles(jobInfo.ID);
            if (inputFiles != null)
            {
                listBoxInputFiles.Items.AddRange(inputFiles);
            }

            ServiceReference1.JobProcessingError[] errors = jobManager.GetJobErrors(jobInfo.ID);
            if (errors != null)
            {
                foreach (ServiceReference1.JobProcessingError err in errors)
                {
                    listBoxErrors.Items.Add(err.FileName + " >> " + err.ErrorDescription);
                }
            }
        }

        /// <summary>
        /// DateTime.MinValue stands for a date not reached yet and shows as an empty box.
        /// </summary>
        private static string DateText(DateTime date)
        {
            return date == DateTime.MinValue ? "" : date.ToString();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobDetails));
            this.labelID = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelCreated = new System.Windows.Forms.Label();
            this.textBoxCreated = new System.Windows.Forms.TextBox();
            this.labelStarted = new System.Windows.Forms.Label();
            this.textBoxStarted = new System.Windows.Forms.TextBox();
            this.labelProcessed = new System.Windows.Forms.Label();
            this.textBoxProcessed = new System.Windows.Forms.TextBox();
            this.labelPairs = new System.Windows.Forms.Label();
            this.listBoxPairs = new System.Windows.Forms.ListBox();
            this.labelInputFiles = new System.Windows.Forms.Label();
            this.listBoxInputFiles = new System.Windows.Forms.ListBox();
            this.labelErrors = new System.Windows.Forms.Label();
            this.listBoxErrors = new System.Windows.Forms.ListBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelID .. textBoxProcessed
            // 
            resources.ApplyResources(this.labelID, "labelID");
            this.labelID.Name = "labelID";
            resources.ApplyResources(this.textBoxID, "textBoxID");
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.ReadOnly = true;
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            resources.ApplyResources(this.textBoxStatus, "textBoxStatus");
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            resources.ApplyResources(this.labelCreated, "labelCreated");
            this.labelCreated.Name = "labelCreated";
            resources.ApplyResources(this.textBoxCreated, "textBoxCreated");
            this.textBoxCreated.Name = "textBoxCreated";
            this.textBoxCreated.ReadOnly = true;
            resources.ApplyResources(this.labelStarted, "labelStarted");
            this.labelStarted.Name = "labelStarted";
            resources.ApplyResources(this.textBoxStarted, "textBoxStarted");
            this.textBoxStarted.Name = "textBoxStarted";
            this.textBoxStarted.ReadOnly = true;
            resources.ApplyResources(this.labelProcessed, "labelProcessed");
            this.labelProcessed.Name = "labelProcessed";
            resources.ApplyResources(this.textBoxProcessed, "textBoxProcessed");
            this.textBoxProcessed.Name = "textBoxProcessed";
            this.textBoxProcessed.ReadOnly = true;
            // 
            // listBoxPairs, listBoxInputFiles, listBoxErrors
            // 
            resources.ApplyResources(this.labelPairs, "labelPairs");
            this.labelPairs.Name = "labelPairs";
            resources.ApplyResources(this.listBoxPairs, "listBoxPairs");
            this.listBoxPairs.Name = "listBoxPairs";
            resources.ApplyResources(this.labelInputFiles, "labelInputFiles");
            this.labelInputFiles.Name = "labelInputFiles";
            resources.ApplyResources(this.listBoxInputFiles, "listBoxInputFiles");
            this.listBoxInputFiles.Name = "listBoxInputFiles";
            resources.ApplyResources(this.labelErrors, "labelErrors");
            this.labelErrors.Name = "labelErrors";
            resources.ApplyResources(this.listBoxErrors, "listBoxErrors");
            this.listBoxErrors.Name = "listBoxErrors";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // JobDetails
            // 
            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.textBoxID);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelCreated);
            this.Controls.Add(this.textBoxCreated);
            this.Controls.Add(this.labelStarted);
            this.Controls.Add(this.textBoxStarted);
            this.Controls.Add(this.labelProcessed);
            this.Controls.Add(this.textBoxProcessed);
            this.Controls.Add(this.labelPairs);
            this.Controls.Add(this.listBoxPairs);
            this.Controls.Add(this.labelInputFiles);
            this.Controls.Add(this.listBoxInputFiles);
            this.Controls.Add(this.labelErrors);
            this.Controls.Add(this.listBoxErrors);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
