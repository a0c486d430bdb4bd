/*
 * Declares the WCF web contract that maps HTTP requests onto service operations. Each method's
 * WebInvoke attribute binds an HTTP verb and a URI template path, and WCF fills the parameters
 * named in the template's query string from the URL, converting the text to int, bool or enum
 * values. Parameters missing from the template are read from the request body. For the password
 * operations that body is a wrapped JSON object, and for the Stream uploads it is the raw body.
 * Results come back as JSON objects keyed by the method name plus Result, except Stream results,
 * which are written as raw bytes.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.ServiceModel.Activation;

namespace ZalvoVelWebService
{
    /// <summary>
    /// Only methods marked OperationContract are exposed over HTTP, and every method declared here
    /// carries that attribute.
    /// </summary>
    [ServiceContract]
    public interface IRESTService
    {
        /// <summary>
        /// retentionDays is converted from query text to int before the method runs, so text that
        /// is not an integer fails conversion. A void operation answers with an empty body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/SetRetentionDays?retentionDays={retentionDays}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        void SetRetentionDays(int retentionDays);

        /// <summary>
        /// The wrapped style puts the array inside an object, for example
        /// {"GetTemplatesResult":["a","b"]}, so clients must read the result from that key rather
        /// than from a bare array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetTemplates",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        string[] GetTemplates();

        /// <summary>
        /// templateName is taken from the URL, so a name containing spaces, ampersands or other
        /// reserved characters must be percent-encoded by the caller.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetTemplateLayouts?templateName={templateName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        string[] GetTemplateLayouts(string templateName);

        /// <summary>
        /// The TemplateField array is serialized to JSON according to that type's data contract,
        /// under the key GetTemplateFieldsResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetTemplateFields?templateName={templateName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        TemplateField[] GetTemplateFields(string templateName);

        /// <summary>
        /// Both query values are required for the template to match, and each must be
        /// percent-encoded on its own so that an ampersand inside a name does not split the query.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetLayoutFields?templateName={templateName}&layoutName={layoutName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        LayoutField[] GetLayoutFields(string templateName, string layoutName);

        /// <summary>
        /// Template variables bind to parameters by name, not by position, so description coming
        /// first in the URL while jobName comes first in the signature has no effect. The int
        /// result arrives as {"CreateJobResult":n}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/CreateJob?description={description}&jobName={jobName}&fromJobTemplateID={fromJobTemplateID}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        int CreateJob(string jobName, string description, int fromJobTemplateID);

        /// <summary>
        /// jobID and fileName come from the query string and stm receives the PUT body. Because
        /// that body is read as a stream, it is not parsed as JSON despite RequestFormat.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT",
                UriTemplate = "/UploadJobFile?jobID={jobID}&fileName={fileName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        bool UploadJobFile(int jobID, string fileName, Stream stm);

        /// <summary>
        /// Like UploadJobFile, the template's content is the raw PUT body delivered through stm,
        /// and its name travels in the query string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT",
                UriTemplate = "/UploadTemplate?templateName={templateName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        void UploadTemplate(string templateName, Stream stm);

        /// <summary>
        /// Takes its only input from the query string on a GET, so the request carries no body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/DeleteTemplate?templateName={templateName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        void DeleteTemplate(string templateName);

        /// <summary>
        /// All three values are query parameters. jobID must parse as an int, while the two names
        /// pass through as strings.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/AddJobTemplateLayoutPair?jobID={jobID}&templateName={templateName}&layoutName={layoutName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName);

        /// <summary>
        /// Eight query values feed this call. splitMode and activeMode are converted to their enum
        /// types from the text sent, for example a member name. pages must parse as an int, and
        /// skipConditions must parse as a bool, such as "true" or "false".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/SetJobPresplitOption?jobID={jobID}&splitMode={splitMode}&templateName={templateName}&layoutName={layoutName}&activeMode={activeMode}&area={area}&pages={pages}&skipConditions={skipConditions}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        void SetJobPresplitOption(int jobID, 
                                splitMode splitMode, 
                                string templateName, 
                                string layoutName, 
                                activeSplitMode activeMode, 
                                string area, 
                                int pages, 
                                bool skipConditions);

        /// <summary>
        /// The PresplitOption object is returned as JSON under GetJobPresplitOptionResult, with its
        /// members laid out by that type's data contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetJobPresplitOption?jobID={jobID}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        PresplitOption GetJobPresplitOption(int jobID);
        
        /// <summary>
        /// Returns a single JobInfo, wrapped under the key GetJobInfoResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetJobInfo?jobID={jobID}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        JobInfo GetJobInfo(int jobID);

        /// <summary>
        /// Takes no parameters. The JobInfo array comes back under GetJobsInfoResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetJobsInfo",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        JobInfo[] GetJobsInfo();

        /// <summary>
        /// userName is the only filter value sent, and it travels as a percent-encoded query
        /// string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetJobsInfoByUserName?userName={userName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        JobInfo[] GetJobsInfoByUserName(string userName);

        /// <summary>
        /// The query key here is spelled jobId, unlike jobID in most other operations, so clients
        /// should send it exactly as the template writes it. The bool result comes back as
        /// {"StartJobResult":true} or false.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/StartJob?jobId={jobId}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        bool StartJob(int jobId);

        /// <summary>
        /// Uses the same jobId spelling as StartJob and returns an empty body, since the method is
        /// void.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/RestartJob?jobId={jobId}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        void RestartJob(int jobId);

        /// <summary>
        /// Also keyed by jobId. The bool result is wrapped under RemoveJobResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/RemoveJob?jobId={jobId}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        bool RemoveJob(int jobId);

        /// <summary>
        /// No ResponseFormat is given, and none would apply: a Stream return value is written to
        /// the response as raw bytes rather than serialized to JSON.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/DownloadResultFile?jobID={jobID}&fileName={fileName}",
                RequestFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        Stream DownloadResultFile(int jobID, string fileName);

        /// <summary>
        /// Returns raw bytes like DownloadResultFile, selected by the single templateName query
        /// value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/DownloadTemplate?templateName={templateName}",
                RequestFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        Stream DownloadTemplate(string templateName);

        /// <summary>
        /// Every requested name arrives in one templateNames query string, and the response is a
        /// single raw byte stream.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/DownloadTemplates?templateNames={templateNames}",
                RequestFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        Stream DownloadTemplates(string templateNames);

        /// <summary>
        /// The string result is wrapped as {"GetServerVersionResult":"..."}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetServerVersion",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        string GetServerVersion();

        /// <summary>
        /// skipMetadata must parse as a bool. The JobResult array is wrapped under
        /// GetJobResultsResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetJobResults?jobID={jobID}&skipMetadata={skipMetadata}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        JobResult[] GetJobResults(int jobID, bool skipMetadata);

        /// <summary>
        /// Returns the JobProcessingError array for the job, serialized as JSON under
        /// GetJobErrorsResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetJobErrors?jobID={jobID}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        JobProcessingError[] GetJobErrors(int jobID);

        /// <summary>
        /// Takes no input and returns a string array wrapped under GetActiveUsersResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetActiveUsers",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        string[] GetActiveUsers();

        /// <summary>
        /// Lists names as a string array. Each name can be passed back as fileName to
        /// DownloadInputFile.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetJobInputFiles?jobID={jobID}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        string[] GetJobInputFiles(int jobID);

        /// <summary>
        /// ResponseFormat is set to Json here, but the Stream result is still sent as raw bytes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/DownloadInputFile?jobID={jobID}&fileName={fileName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        Stream DownloadInputFile(int jobID, string fileName);

        /// <summary>
        /// Returns a string array wrapped under GetJobErrorFilesResult. Its entries pair with
        /// DownloadErrorFile.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetJobErrorFiles?jobID={jobID}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        string[] GetJobErrorFiles(int jobID);

        /// <summary>
        /// Works like DownloadInputFile, taking jobID and fileName from the query string and
        /// streaming raw bytes back.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/DownloadErrorFile?jobID={jobID}&fileName={fileName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        Stream DownloadErrorFile(int jobID, string fileName);

        /// <summary>
        /// userName comes from the query string, but password is absent from the template and so
        /// must be in the POST body. In the wrapped style the body is a JSON object such as
        /// {"password":"..."}, sent with a JSON content type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
                UriTemplate = "/AddUser?userName={userName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        bool AddUser(string userName, string password);

        /// <summary>
        /// Only userName is needed, taken from the query string. The bool result is wrapped under
        /// RemoveUserResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/RemoveUser?userName={userName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        bool RemoveUser(string userName);

        /// <summary>
        /// Binds the same way as AddUser: userName from the URL, and password from the wrapped JSON
        /// body {"password":"..."}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
                UriTemplate = "/VerifyCredentials?userName={userName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        bool VerifyCredentials(string userName, string password);

        // The new password, which stays valid, comes in the body: Mono reads one value from a body.
        [OperationContract]
        [WebInvoke(Method = "POST",
                UriTemplate = "/ChangePassword?userName={userName}&oldPassword={oldPassword}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        bool ChangePassword(string userName, string oldPassword, string newPassword);

        /// <summary>
        /// The string result is wrapped as {"ResetPasswordResult":"..."}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/ResetPassword?userName={userName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        string ResetPassword(string userName);

        /// <summary>
        /// Returns every user name as a string array under GetUsersResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetUsers",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        string[] GetUsers();

        /// <summary>
        /// isTemplate must parse as a bool, and jobID as an int.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/SetJobIsTemplate?jobID={jobID}&isTemplate={isTemplate}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        void SetJobIsTemplate(int jobID, bool isTemplate);

        /// <summary>
        /// The URL path is /GetJobIDFromName, which differs from the method name. The wrapped
        /// response key still follows the method name, so the result arrives as
        /// {"GetJobIDsFromNameResult":[...]}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetJobIDFromName?jobName={jobName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        int[] GetJobIDsFromName(string jobName);

        /// <summary>
        /// jobName is a query value, so the new name must be percent-encoded.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/ChangeJobName?jobID={jobID}&jobName={jobName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        void ChangeJobName(int jobID, string jobName);

        /// <summary>
        /// description is taken from the query string, so its full text sits in the URL and must be
        /// percent-encoded.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/ChangeJobDescription?jobID={jobID}&description={description}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        void ChangeJobDescription(int jobID, string description);

        /// <summary>
        /// Takes a name as a query value and returns a string under GetUniqueJobNameResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
                UriTemplate = "/GetUniqueJobName?jobName={jobName}",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped)]
        string GetUniqueJobName(string jobName);
    }
}
