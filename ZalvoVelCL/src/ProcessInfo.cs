/*
 * Holds the input and output paths, job name, job description and error-file path for one PDF
 * rendering run; every field starts empty and is private to the class.
 */
namespace ZalvoVel_CL
{
  public class ProcessInfo
  {


    // MAIN PARAMETERS
    string inputFilePath = "";      // PDF file to be rendered
    string outputFilePath = "";     // Expected output file
    string jobName = "";            // Name of the job the PDF file is embodied in
    string jobDescription = "";     // Description of the job the PDF file is embodied in
    string errFilePath = "";        // Error file to appear in case of an error


    public ProcessInfo ()
    {
    }


    public void AddInputFile (string filePath)
    {
    }



  }
}
