/*
 * Declares the message-based WCF contract for the same service, together with a set of user-right
 * flags. IWCFService offers the same forty operations as IRESTService with matching parameters,
 * but it carries file content as byte arrays instead of streams, and its CreateJob calls its first
 * parameter name instead of jobName. WCFUserRights is a bit-flag enum whose members combine into
 * one value.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace ZalvoVelWebService
{
    /// <summary>
    /// Each right is a separate bit, so rights combine with | and are tested with &amp;; e.g.
    /// Connect | GetListOfOwnJobs | AllowStartStop is 0x1 | 0x2 | 0x8 = 0xB. A new right needs the
    /// next unused power of two, 0x80, or it will overlap an existing bit.
    /// </summary>
    [Flags]
    public enum WCFUserRights
    {
        /// <summary>
        /// None is zero and has no bit of its own, so (rights &amp; None) != 0 is always false and
        /// rights.HasFlag(None) is always true.
        /// </summary>
        None = 0x00000000,
        Connect = 0x00000001,
        GetListOfOwnJobs = 0x00000002,
        GetListOfAllJobs = 0x00000004,
        AllowStartStop = 0x00000008,
        AllowManageUsers = 0x00000010,
        AllowManagerProfiles = 0x00000020,
        AllowManageJobs = 0x00000040,
    }

    /// <summary>
    /// These operations have no WebInvoke attributes, so they are reached as WCF messages through
    /// an ordinary binding instead of by URL, and their parameters travel in the message body.
    /// </summary>
    [ServiceContract]
    public interface IWCFService
    {
        [OperationContract]
        void SetRetentionDays(int retentionDays);

        [OperationContract]
        string[] GetTemplates();

        [OperationContract]
        string[] GetTemplateLayouts(string templateName);

        [OperationContract]
        TemplateField[] GetTemplateFields(string templateName);

        [OperationContract]
        LayoutField[] GetLayoutFields(string templateName, string layoutName);

        [OperationContract]
        int CreateJob(string name, string description, int fromJobTemplateID);

        [OperationContract]
        void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName);

        [OperationContract]
        void SetJobPresplitOption(int jobID,
                                splitMode splitMode,
                                string templateName,
                                string layoutName,
                                activeSplitMode activeMode,
                                string area,
                                int pages,
                                bool skipConditions);

        [OperationContract]
        PresplitOption GetJobPresplitOption(int jobID);

        /// <summary>
        /// File content is passed as a single byte[] here, so the whole file is held in memory and
        /// must fit within the binding's message size limits.
        /// </summary>
        [OperationContract]
        bool UploadJobFile(int jobID, string fileName, byte[] data);

        [OperationContract]
        void UploadTemplate(string templateName, byte[] data);

        [OperationContract]
        void DeleteTemplate(string templateName);

        [OperationContract]
        JobInfo GetJobInfo(int jobID);

        [OperationContract]
        JobInfo[] GetJobsInfo();

        [OperationContract]
        JobInfo[] GetJobsInfoByUserName(string userName);

        [OperationContract]
        byte[] DownloadResultFile(int jobID, string fileName);

        [OperationContract]
        byte[] DownloadTemplate(string templateName);

        [OperationContract]
        byte[] DownloadTemplates(string templateNames);

        [OperationContract]
        bool StartJob(int jobID);

        [OperationContract]
        void RestartJob(int jobId);

        [OperationContract]
        bool RemoveJob(int jobId);

        [OperationContract]
        JobResult[] GetJobResults(int jobID, bool skipMetadata);

        [OperationContract]
        JobProcessingError[] GetJobErrors(int jobID);

        [OperationContract]
        string GetServerVersion();

        [OperationContract]
        string[] GetActiveUsers();

        [OperationContract]
        string[] GetJobInputFiles(int jobID);

        [OperationContract]
        byte[] DownloadInputFile(int jobID, string fileName);

        [OperationContract]
        string[] GetJobErrorFiles(int jobID);

        [OperationContract]
        byte[] DownloadErrorFile(int jobID, string fileName);

        [OperationContract]
        bool AddUser(string userName, string password);

        [OperationContract]
        bool ChangePassword(string userName, string oldPassword, string newPassword);

        [OperationContract]
        bool RemoveUser(string userName);

        [OperationContract]
        string ResetPassword(string userName);

        [OperationContract]
        string[] GetUsers();

        [OperationContract]
        void SetJobIsTemplate(int jobID, bool isTemplate);

        [OperationContract]
        bool VerifyCredentials(string userName, string password);

        [OperationContract]
        int[] GetJobIDsFromName(string jobName);

        [OperationContract]
        void ChangeJobName(int jobID, string jobName);

        [OperationContract]
        void ChangeJobDescription(int jobID, string description);

        [OperationContract]
        string GetUniqueJobName(string jobName);
    }
}
