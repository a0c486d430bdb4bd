/*
 * Turns command-line options into a new-job request. GetNewJobInfo marks the request as new only
 * when the process option equals "newjob", ignoring case. It then reads the name and description,
 * plus a template ID or, when no ID option is given, a template name. If neither template option
 * is present, all fields are cleared but IsNewJob still returns true.
 */
using System;

using NETCommon.App;


namespace ZalvoVel_CL
{
  public class NewJobInfo
  {
    public string jobName = "";
    public string jobDescr = "";
    public int templateID = 0;
    public string templateName = "";

    private bool bNewJob = false;


    public NewJobInfo ()
    {

    }

    public bool IsNewJob ()
    {
        return (bNewJob);
    }

    public bool GetNewJobInfo (string [] args)
    {
      CommandLine cmdLine = new CommandLine (args);
      string sProcess = cmdLine.GetOption ("process", "").ToString().ToLower();
      bNewJob = (sProcess == "newjob");

      if ( bNewJob )
      {
        // Get parameters

        jobName = (string) cmdLine.GetOption ("job_name", "");
        jobDescr = (string) cmdLine.GetOption ("job_description", "");


        if ( cmdLine.IsOptionExists ("template_id") )
        {
            string sID = (string) cmdLine.GetOption ("template_id", "");
            try
            {
                // A non-numeric ID is ignored, leaving templateID at its previous value, 0 on a
                // fresh object.
                templateID = Int32.Parse (sID);
            }
            catch
            {
            }
        }
        else if ( cmdLine.IsOptionExists ("template_name") )
        {
            templateName = (string) cmdLine.GetOption ("template_name", "");
        }
        else
        {
            // Incomplete parameters, cancel this request
            jobName = "";
            jobDescr = "";
            templateID = 0;
            templateName = "";
        }
      }
      return bNewJob;
    }
  }
}
