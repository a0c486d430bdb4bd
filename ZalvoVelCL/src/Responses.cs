/*
 * Plain data classes describing service replies. Most wrap a single value in a property named
 * after a service operation plus Result, while Result, FieldResult and InfoResult carry job
 * output, template field settings and job status. Several members use types from the generated
 * service reference, such as JobResultField, JobProcessingError, LayoutField and
 * TemplateLayoutPair. Only InfoResult's constructor and Result.OutputPath set defaults, so every
 * other reference-typed member starts as null.
 */
using System;
using System.Collections.Generic;
using ZalvoVel_CL.ServiceReference1;

namespace ZalvoVel_CL
{
    // ------ Response Classes ------ 
    public class InputFilesResult
    {
        public List<string> GetJobInputFilesResult { get; set; }
    }

    public class UsersResult
    {
        public List<string> GetActiveUsersResult { get; set; }
    }

    // ------ Result (output files) Classes ------  

    public class Result
    {
        public bool SkipMetadata { get; set; }
        public string ResultID { get; set; }
        public string InputPath { get; set; }
        public string TemplateName { get; set; }
        public string LayoutName { get; set; }

        // in line metadata
        public string OutputPath = "";
        /// <summary>
        /// Inline metadata pairs OutputPath with one flat list of fields. Presplit metadata uses
        /// Records instead, a list of field lists, so one result can carry several field sets.
        /// OutputPath is a public field initialised to an empty string, unlike the other members
        /// here, which start as null.
        /// </summary>
        public List<JobResultField> Fields { get; set; }

        // presplit metadata
        public List<List<JobResultField>> Records { get; set; }

    }

    public class Errors
    {
        public List<JobProcessingError> JobProcessingErrorResult { get; set; }
    }

    public class Results
    {
        public List<Result> GetJobResultsResult { get; set; }
    }

    public class TemplateResult
    {
        public bool UploadTemplateResult { get; set; }
    }

    public class FileResult
    {
        public bool UploadJobFileResult { get; set; }
    }

    public class StartResult
    {
        public bool StartJobResult { get; set; }
    }

    public class RemoveResult
    {
        public bool RemoveJobResult { get; set; }
    }

    public class VersionResult
    {
        public string GetServerVersionResult { get; set; }
    }

    public class CreateResult
    {
        /// <summary>
        /// The new job's id is an int, matching the int jobID taken by the client's job methods.
        /// </summary>
        public int CreateJobResult { get; set; }
    }

    public class TemplatesResult
    {
        public List<string> GetTemplatesResult { get; set; }
    }

    // --------- Template Layouts ------------
    public class LayoutsResult
    {
        public List<string> GetTemplateLayoutsResult { get; set; }
    }

    public class FieldResult
    {
        public string Name { get; set; }
        public string Type { get; set; }

        public string DefaultValue { get; set; }
        public bool SlidingGroup { get; set; }
        public string RegularExpression { get; set; }
        public string AdditionalCharacters { get; set; }

        public string TrimStart { get; set; }
        public string TrimEnd { get; set; }
        public bool TrimStartAsText { get; set; }
        public bool TrimEndAsText { get; set; }
        public bool IgnoreCase { get; set; }
        public bool RemoveZero { get; set; }
        public bool RemoveSpaces { get; set; }
        public bool ExtractSubstring { get; set; }
        public int SubstringFrom { get; set; }
        public int SubstringTo { get; set; }

        public string InputDateFormat { get; set; }
        public string OutputDateFormat { get; set; }

        /// <summary>
        /// Replacements are kept as two separate string lists, one of source strings and one of
        /// destination strings, rather than as pairs.
        /// </summary>
        public List<string> ReplaceSourceStrings { get; set; }
        public List<string> ReplaceDestinationStrings { get; set; }

        public bool Stamp { get; set; }
        public string StampText { get; set; }
        public string StampPages { get; set; }

    }


    /// <summary>
    /// The three job-info wrappers differ only in holding one InfoResult or a list of them.
    /// </summary>
    public class JobInfoResult
    {
        public InfoResult GetJobInfoResult { get; set; }
    }

    public class JobInfoByUserResult
    {
        public List<InfoResult> GetJobsInfoByUserNameResult { get; set; }
    }

    public class JobsInfoResult
    {
        public List<InfoResult> GetJobsInfoResult { get; set; }
    }

    public class InfoResult
    {
        /// <summary>
        /// Gives every member a non-null default, so an unfilled instance has ID 0, status
        /// notFound, empty strings, DateTime.MinValue for all three dates and an empty pair list.
        /// </summary>
        public InfoResult()
        {
            ID = 0;

            JobStatus = Status.notFound;
            UserName = "";
            Description = "";
            CreationDate = DateTime.MinValue;
            StartedDate = DateTime.MinValue;
            ProcessedDate = DateTime.MinValue;
            ErrorDescription = "";

            TemplateLayoutPairs = new List<TemplateLayoutPair>();
        }

        public int ID { get; set; }
        public Status JobStatus { get; set; }
        public string UserName { get; set; }

        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime StartedDate { get; set; }
        public DateTime ProcessedDate { get; set; }
        public string ErrorDescription { get; set; }

        public List<TemplateLayoutPair> TemplateLayoutPairs { get; set; }
    }

    /// <summary>
    /// Template fields use this file's FieldResult, while layout fields use the service's own
    /// LayoutField type.
    /// </summary>
    public class TemplateFieldsResult
    {
        public List<FieldResult> GetTemplateFieldsResult { get; set; }
    }

    public class LayoutFieldsResult
    {
        public List<LayoutField> GetLayoutFieldsResult { get; set; }
    }

}
