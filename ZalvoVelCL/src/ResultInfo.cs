namespace ZalvoVel_CL
{
    /// <summary>
    /// One server result attached to an input file (InputFileInfo.AddResult); FileJob downloads
    /// from it.
    /// </summary>
    public class ResultInfo
    {
        public ResultInfo(ZalvoVel_CL.ServiceReference1.JobResult result)
        {
            Result = result;
        }

        public ZalvoVel_CL.ServiceReference1.JobResult Result { get; private set; }
    }
}
