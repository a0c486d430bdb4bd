namespace ZalvoVel_CL.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Status", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    public enum Status : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        notFound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        created = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        uploading = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        uploaded = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        started = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        processing = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        finished = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        restarting = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        downloading = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        downloaded = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="splitMode", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    public enum splitMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        none = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        active = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        pages = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        changed = 3,
    }
    
    /// <summary>
    /// Results of Jobs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobResult", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    [System.SerializableAttribute()]
    public class JobResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalvoVel_CL.ServiceReference1.JobResultField[] FieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LayoutNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutputPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalvoVel_CL.ServiceReference1.JobResultField[][] RecordsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResultIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SkipMetadataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalvoVel_CL.ServiceReference1.JobResultField[] Fields {
            get {
                return this.FieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldsField, value) != true)) {
                    this.FieldsField = value;
                    this.RaisePropertyChanged("Fields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputPath {
            get {
                return this.InputPathField;
            }
            set {
                if ((object.ReferenceEquals(this.InputPathField, value) != true)) {
                    this.InputPathField = value;
                    this.RaisePropertyChanged("InputPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LayoutName {
            get {
                return this.LayoutNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LayoutNameField, value) != true)) {
                    this.LayoutNameField = value;
                    this.RaisePropertyChanged("LayoutName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutputPath {
            get {
                return this.OutputPathField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputPathField, value) != true)) {
                    this.OutputPathField = value;
                    this.RaisePropertyChanged("OutputPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalvoVel_CL.ServiceReference1.JobResultField[][] Records {
            get {
                return this.RecordsField;
            }
            set {
                if ((object.ReferenceEquals(this.RecordsField, value) != true)) {
                    this.RecordsField = value;
                    this.RaisePropertyChanged("Records");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultID {
            get {
                return this.ResultIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultIDField, value) != true)) {
                    this.ResultIDField = value;
                    this.RaisePropertyChanged("ResultID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipMetadata {
            get {
                return this.SkipMetadataField;
            }
            set {
                if ((this.SkipMetadataField.Equals(value) != true)) {
                    this.SkipMetadataField = value;
                    this.RaisePropertyChanged("SkipMetadata");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateName {
            get {
                return this.TemplateNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateNameField, value) != true)) {
                    this.TemplateNameField = value;
                    this.RaisePropertyChanged("TemplateName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IWCFService")]
    public interface IWCFService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/SetRetentionDays", ReplyAction="http://tempuri.org/IWCFService/SetRetentionDaysResponse")]
        void SetRetentionDays(int retentionDays);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetTemplates", ReplyAction="http://tempuri.org/IWCFService/GetTemplatesResponse")]
        string[] GetTemplates();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetTemplateLayouts", ReplyAction="http://tempuri.org/IWCFService/GetTemplateLayoutsResponse")]
        string[] GetTemplateLayouts(string templateName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetTemplateFields", ReplyAction="http://tempuri.org/IWCFService/GetTemplateFieldsResponse")]
        ZalvoVel_CL.ServiceReference1.TemplateField[] GetTemplateFields(string templateName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetLayoutFields", ReplyAction="http://tempuri.org/IWCFService/GetLayoutFieldsResponse")]
        ZalvoVel_CL.ServiceReference1.LayoutField[] GetLayoutFields(string templateName, string layoutName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/CreateJob", ReplyAction="http://tempuri.org/IWCFService/CreateJobResponse")]
        int CreateJob(string name, string description, int fromJobTemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/AddJobTemplateLayoutPair", ReplyAction="http://tempuri.org/IWCFService/AddJobTemplateLayoutPairResponse")]
        void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/SetJobPresplitOption", ReplyAction="http://tempuri.org/IWCFService/SetJobPresplitOptionResponse")]
        void SetJobPresplitOption(int jobID, ZalvoVel_CL.ServiceReference1.splitMode splitMode, string templateName, string layoutName, ZalvoVel_CL.ServiceReference1.activeSplitMode activeMode, string area, int pages, bool skipConditions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobPresplitOption", ReplyAction="http://tempuri.org/IWCFService/GetJobPresplitOptionResponse")]
        ZalvoVel_CL.ServiceReference1.PresplitOption GetJobPresplitOption(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/UploadJobFile", ReplyAction="http://tempuri.org/IWCFService/UploadJobFileResponse")]
        bool UploadJobFile(int jobID, string fileName, byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/UploadTemplate", ReplyAction="http://tempuri.org/IWCFService/UploadTemplateResponse")]
        void UploadTemplate(string templateName, byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DeleteTemplate", ReplyAction="http://tempuri.org/IWCFService/DeleteTemplateResponse")]
        void DeleteTemplate(string templateName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobInfo", ReplyAction="http://tempuri.org/IWCFService/GetJobInfoResponse")]
        ZalvoVel_CL.ServiceReference1.JobInfo GetJobInfo(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobsInfo", ReplyAction="http://tempuri.org/IWCFService/GetJobsInfoResponse")]
        ZalvoVel_CL.ServiceReference1.JobInfo[] GetJobsInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobsInfoByUserName", ReplyAction="http://tempuri.org/IWCFService/GetJobsInfoByUserNameResponse")]
        ZalvoVel_CL.ServiceReference1.JobInfo[] GetJobsInfoByUserName(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadResultFile", ReplyAction="http://tempuri.org/IWCFService/DownloadResultFileResponse")]
        byte[] DownloadResultFile(int jobID, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadTemplate", ReplyAction="http://tempuri.org/IWCFService/DownloadTemplateResponse")]
        byte[] DownloadTemplate(string templateName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadTemplates", ReplyAction="http://tempuri.org/IWCFService/DownloadTemplatesResponse")]
        byte[] DownloadTemplates(string templateNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/StartJob", ReplyAction="http://tempuri.org/IWCFService/StartJobResponse")]
        bool StartJob(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/RestartJob", ReplyAction="http://tempuri.org/IWCFService/RestartJobResponse")]
        void RestartJob(int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/RemoveJob", ReplyAction="http://tempuri.org/IWCFService/RemoveJobResponse")]
        bool RemoveJob(int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobResults", ReplyAction="http://tempuri.org/IWCFService/GetJobResultsResponse")]
        ZalvoVel_CL.ServiceReference1.JobResult[] GetJobResults(int jobID, bool skipMetadata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobErrors", ReplyAction="http://tempuri.org/IWCFService/GetJobErrorsResponse")]
        ZalvoVel_CL.ServiceReference1.JobProcessingError[] GetJobErrors(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetServerVersion", ReplyAction="http://tempuri.org/IWCFService/GetServerVersionResponse")]
        string GetServerVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetActiveUsers", ReplyAction="http://tempuri.org/IWCFService/GetActiveUsersResponse")]
        string[] GetActiveUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobInputFiles", ReplyAction="http://tempuri.org/IWCFService/GetJobInputFilesResponse")]
        string[] GetJobInputFiles(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadInputFile", ReplyAction="http://tempuri.org/IWCFService/DownloadInputFileResponse")]
        byte[] DownloadInputFile(int jobID, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobErrorFiles", ReplyAction="http://tempuri.org/IWCFService/GetJobErrorFilesResponse")]
        string[] GetJobErrorFiles(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadErrorFile", ReplyAction="http://tempuri.org/IWCFService/DownloadErrorFileResponse")]
        byte[] DownloadErrorFile(int jobID, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/AddUser", ReplyAction="http://tempuri.org/IWCFService/AddUserResponse")]
        bool AddUser(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/ChangePassword", ReplyAction="http://tempuri.org/IWCFService/ChangePasswordResponse")]
        bool ChangePassword(string userName, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/RemoveUser", ReplyAction="http://tempuri.org/IWCFService/RemoveUserResponse")]
        bool RemoveUser(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/ResetPassword", ReplyAction="http://tempuri.org/IWCFService/ResetPasswordResponse")]
        string ResetPassword(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetUsers", ReplyAction="http://tempuri.org/IWCFService/GetUsersResponse")]
        string[] GetUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/SetJobIsTemplate", ReplyAction="http://tempuri.org/IWCFService/SetJobIsTemplateResponse")]
        void SetJobIsTemplate(int jobID, bool isTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/VerifyCredentials", ReplyAction="http://tempuri.org/IWCFService/VerifyCredentialsResponse")]
        bool VerifyCredentials(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobIDsFromName", ReplyAction="http://tempuri.org/IWCFService/GetJobIDsFromNameResponse")]
        int[] GetJobIDsFromName(string jobName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/ChangeJobName", ReplyAction="http://tempuri.org/IWCFService/ChangeJobNameResponse")]
        void ChangeJobName(int jobID, string jobName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/ChangeJobDescription", ReplyAction="http://tempuri.org/IWCFService/ChangeJobDescriptionResponse")]
        void ChangeJobDescription(int jobID, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetUniqueJobName", ReplyAction="http://tempuri.org/IWCFService/GetUniqueJobNameResponse")]
        string GetUniqueJobName(string jobName);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WCFServiceClient : System.ServiceModel.ClientBase<ZalvoVel_CL.ServiceReference1.IWCFService>, ZalvoVel_CL.ServiceReference1.IWCFService {
        
        public WCFServiceClient() {
        }
        
        public WCFServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WCFServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WCFServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void SetRetentionDays(int retentionDays) {
            base.Channel.SetRetentionDays(retentionDays);
        }
        
        public string[] GetTemplates() {
            return base.Channel.GetTemplates();
        }
        
        public string[] GetTemplateLayouts(string templateName) {
            return base.Channel.GetTemplateLayouts(templateName);
        }
        
        public ZalvoVel_CL.ServiceReference1.TemplateField[] GetTemplateFields(string templateName) {
            return base.Channel.GetTemplateFields(templateName);
        }
        
        public ZalvoVel_CL.ServiceReference1.LayoutField[] GetLayoutFields(string templateName, string layoutName) {
            return base.Channel.GetLayoutFields(templateName, layoutName);
        }
        
        public int CreateJob(string name, string description, int fromJobTemplateID) {
            return base.Channel.CreateJob(name, description, fromJobTemplateID);
        }
        
        public void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName) {
            base.Channel.AddJobTemplateLayoutPair(jobID, templateName, layoutName);
        }
        
        public void SetJobPresplitOption(int jobID, ZalvoVel_CL.ServiceReference1.splitMode splitMode, string templateName, string layoutName, ZalvoVel_CL.ServiceReference1.activeSplitMode activeMode, string area, int pages, bool skipConditions) {
            base.Channel.SetJobPresplitOption(jobID, splitMode, templateName, layoutName, activeMode, area, pages, skipConditions);
        }
        
        public ZalvoVel_CL.ServiceReference1.PresplitOption GetJobPresplitOption(int jobID) {
            return base.Channel.GetJobPresplitOption(jobID);
        }
        
        public bool UploadJobFile(int jobID, string fileName, byte[] data) {
            return base.Channel.UploadJobFile(jobID, fileName, data);
        }
        
        public void UploadTemplate(string templateName, byte[] data) {
            base.Channel.UploadTemplate(templateName, data);
        }
        
        public void DeleteTemplate(string templateName) {
            base.Channel.DeleteTemplate(templateName);
        }
        
        public ZalvoVel_CL.ServiceReference1.JobInfo GetJobInfo(int jobID) {
            return base.Channel.GetJobInfo(jobID);
        }
        
        public ZalvoVel_CL.ServiceReference1.JobInfo[] GetJobsInfo() {
            return base.Channel.GetJobsInfo();
        }
        
        public ZalvoVel_CL.ServiceReference1.JobInfo[] GetJobsInfoByUserName(string userName) {
            return base.Channel.GetJobsInfoByUserName(userName);
        }
        
        public byte[] DownloadResultFile(int jobID, string fileName) {
            return base.Channel.DownloadResultFile(jobID, fileName);
        }
        
        public byte[] DownloadTemplate(string templateName) {
            return base.Channel.DownloadTemplate(templateName);
        }
        
        public byte[] DownloadTemplates(string templateNames) {
            return base.Channel.DownloadTemplates(templateNames);
        }
        
        public bool StartJob(int jobID) {
            return base.Channel.StartJob(jobID);
        }
        
        public void RestartJob(int jobId) {
            base.Channel.RestartJob(jobId);
        }
        
        public bool RemoveJob(int jobId) {
            return base.Channel.RemoveJob(jobId);
        }
        
        public ZalvoVel_CL.ServiceReference1.JobResult[] GetJobResults(int jobID, bool skipMetadata) {
            return base.Channel.GetJobResults(jobID, skipMetadata);
        }
        
        public ZalvoVel_CL.ServiceReference1.JobProcessingError[] GetJobErrors(int jobID) {
            return base.Channel.GetJobErrors(jobID);
        }
        
        public string GetServerVersion() {
            return base.Channel.GetServerVersion();
        }
        
        public string[] GetActiveUsers() {
            return base.Channel.GetActiveUsers();
        }
        
        public string[] GetJobInputFiles(int jobID) {
            return base.Channel.GetJobInputFiles(jobID);
        }
        
        public byte[] DownloadInputFile(int jobID, string fileName) {
            return base.Channel.DownloadInputFile(jobID, fileName);
        }
        
        public string[] GetJobErrorFiles(int jobID) {
            return base.Channel.GetJobErrorFiles(jobID);
        }
        
        public byte[] DownloadErrorFile(int jobID, string fileName) {
            return base.Channel.DownloadErrorFile(jobID, fileName);
        }
        
        public bool AddUser(string userName, string password) {
            return base.Channel.AddUser(userName, password);
        }
        
        public bool ChangePassword(string userName, string oldPassword, string newPassword) {
            return base.Channel.ChangePassword(userName, oldPassword, newPassword);
        }
        
        public bool RemoveUser(string userName) {
            return base.Channel.RemoveUser(userName);
        }
        
        public string ResetPassword(string userName) {
            return base.Channel.ResetPassword(userName);
        }
        
        public string[] GetUsers() {
            return base.Channel.GetUsers();
        }
        
        public void SetJobIsTemplate(int jobID, bool isTemplate) {
            base.Channel.SetJobIsTemplate(jobID, isTemplate);
        }
        
        public bool VerifyCredentials(string userName, string password) {
            return base.Channel.VerifyCredentials(userName, password);
        }
        
        public int[] GetJobIDsFromName(string jobName) {
            return base.Channel.GetJobIDsFromName(jobName);
        }
        
        public void ChangeJobName(int jobID, string jobName) {
            base.Channel.ChangeJobName(jobID, jobName);
        }
        
        public void ChangeJobDescription(int jobID, string description) {
            base.Channel.ChangeJobDescription(jobID, description);
        }
        
        public string GetUniqueJobName(string jobName) {
            return base.Channel.GetUniqueJobName(jobName);
        }
    }
}
