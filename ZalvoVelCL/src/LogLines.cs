/*
 * Buffers log entries in memory and writes them to a file in batches. Callers add LogLine objects
 * through AddLine, possibly from several threads. FlushLog later renders each one with GetLine in
 * the chosen format, empties the buffer and appends the text to logPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ZalvoVel_CL
{
    public class LogLines
    {
        /// <summary>
        /// Shared buffer; AddLine and FlushLog lock on this list itself.
        /// </summary>
        public List<LogLine> logLines = new List<LogLine>();
        public string logPath = "";
        public int writeType = 1; //1 - classic, 2 for csv

        public LogLines() { }

        public void AddLine(LogLine line)
        {
            lock (logLines)
            {
                logLines.Add(line);
            }
        }

        public void FlushLog()
        {
            if (logLines.Count == 0)
                return;

            // When logging is turned off in the configuration, nothing is written and the buffered
            // lines are kept.
            if (Program.Config.WriteLogErrorLevel == 0)
                return;
            lock (logLines)
            {
                string toWrite = "";
                lock (logLines)
                {
                    foreach (LogLine line in logLines)
                    {
                        toWrite += line.GetLine(writeType);
                    }

                    logLines.Clear();
                }
                // Retries every 500 ms while the file is in use; a path that cannot be written at all
                // ends the attempt and the taken lines are dropped.
                while (true)
                {
                    try
                    {
                        File.AppendAllText(logPath, toWrite);
                        break;
                    }
                    catch (DirectoryNotFoundException) { break; }
                    catch (PathTooLongException) { break; }
                    catch (IOException) { Thread.Sleep(500); }
                    catch { break; }

                }

            }
            
        }
    }

    public class LogLine
    {
        public int type = 0;
        public int errorCode = 0;
        public string errorDesciprion = "";
        private List<string> otherDesciptions = new List<string>();

        public LogLine() { }

        public void AddOtherDescriptions(List<string> others)
        {
            otherDesciptions.AddRange(others);
        }

        public string GetLine(int writeType)
        {
            string res = "";
            if (type == 0)
            {
                res += "SUCCES:";
            }
            else
            {
                res += "ERROR:";
            }
            // Example: type 0, description "Done" and code 5 give "SUCCES:>>Done(5)" plus a line
            // break; a code of zero or below leaves out the parentheses.
            res += ">>" + errorDesciprion + ((errorCode > 0) ? "(" + errorCode.ToString() + ")\r\n" : "\r\n");
            if (writeType == 2)
            {
                // For CSV output the line break is stripped so the extra descriptions follow on
                // the same line, each ending in a semicolon, before a new break is added.
                res = res.TrimEnd('\n');
                res = res.TrimEnd('\r');
                foreach (string otherz in otherDesciptions)
                {
                    res += otherz + ";";
                }
                res += "\r\n";
            }
            return res;
        }
    }
}
