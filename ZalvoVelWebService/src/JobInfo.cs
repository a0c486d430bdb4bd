using System;

namespace ZalvoVelWebService
{
    /// <summary> Job information class </summary>
    public class JobInfo
    {
        /// <summary> ID of this job </summary>
        public Int32 ID { get; set; }
        /// <summary> Current status of the job </summary>
        public Status JobStatus { get; set; }
        /// <summary> User defined job name. Default - string format of ID </summary>
        public String JobName { get; set; }
        /// <summary> User defined username. Default emtpy string </summary>
        public String UserName { get; set; }
        /// <summary> User defined description. Default empty string </summary>
        public String Description { get; set; }
        /// <summary> Time job was created </summary>
        public DateTime CreationDate { get; set; }
        /// <summary> Date job started being processed </summary>
        public DateTime StartedDate { get; set; }
        /// <summary> Date job processing finished </summary>
        public DateTime ProcessedDate { get; set; }
        /// <summary> Error description if job status is error. Empty string if job is not in error status. </summary>
        public String ErrorDescription { get; set; }
        /// <summary> Template layout pairs in this job </summary>
        public TemplateLayoutPair[] TemplateLayoutPairs { get; set; }
        /// <summary> Determines if this job is template job </summary>
        public Boolean IsTemplate { get; set; }
        /// <summary> ID of the parent
        /// <para>All pages belonging to one Template have the same ID</para>
        /// <para>Default = -1 when file does not belong to any particular template.</para>
        /// </summary>
        public Int32 TemplateID { get; set; }
        

        /// <summary> Constructor </summary>
        public JobInfo()
        {
            // The defaults describe a job that does not exist: ID 0, status notFound, and MinValue
            // for every date.
            ID = 0;
            JobStatus = Status.notFound;
            JobName = "";
            UserName = "";
            Description = "";
            CreationDate = DateTime.MinValue;
            StartedDate = DateTime.MinValue;
            ProcessedDate = DateTime.MinValue;
            ErrorDescription = "";
            // Always a non-null empty array, never null.
            TemplateLayoutPairs = new TemplateLayoutPair[]{};
        }
    }
}
