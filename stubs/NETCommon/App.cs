// Stand-in for NETCommon.App (the maker's common library, which can't be had):
// the application base with its command line and single-instance check, as 003 calls them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace NETCommon.App
{
    /// <summary>Command-line options in the "/name" and "/name=value" forms (names ignore case).</summary>
    public class CommandLine
    {
        private readonly Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CommandLine(string[] args)
        {
            foreach (string arg in args ?? new string[0])
            {
                if (arg.Length < 2 || (arg[0] != '/' && arg[0] != '-'))
                    continue;
                int eq = arg.IndexOf('=');
                string name = eq < 0 ? arg.Substring(1) : arg.Substring(1, eq - 1);
                options[name] = eq < 0 ? null : arg.Substring(eq + 1);
            }
        }

        public bool IsOptionExists(string name)
        {
            return options.ContainsKey(name);
        }

        /// <summary>The option's value, or defaultValue when the option is missing or has no value.</summary>
        public object GetOption(string name, object defaultValue)
        {
            string value;
            return options.TryGetValue(name, out value) && value != null ? value : defaultValue;
        }
    }

    public class NETApplication
    {
        public static CommandLine CommandLine { get; private set; } = new CommandLine(new string[0]);
        public static string ApplicationName { get; private set; }
        public static string ApplicationTitle { get; private set; }

        public static bool Init(string[] args, string applicationName, string applicationTitle)
        {
            ApplicationName = applicationName;
            ApplicationTitle = applicationTitle;
            CommandLine = new CommandLine(args);
            return true;
        }

        /// <summary>
        /// True when another live process has registered under this name (a pid file in the temp folder);
        /// otherwise this process registers itself and false is returned.
        /// </summary>
        public static bool ActivateAnotherInstance(string name)
        {
            string pidFile = Path.Combine(Path.GetTempPath(), name + ".instance");
            int own = Process.GetCurrentProcess().Id;
            try
            {
                int pid;
                if (File.Exists(pidFile) && int.TryParse(File.ReadAllText(pidFile).Trim(), out pid) && pid != own)
                {
                    try
                    {
                        if (!Process.GetProcessById(pid).HasExited)
                            return true;
                    }
                    catch (ArgumentException) { }
                }
                File.WriteAllText(pidFile, own.ToString());
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return false;
        }
    }
}
