using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalvoVel_CL;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// ZalvoVel-CL (003). Runs of the program go through ZalvoVel-CL.exe as a child process (Main shows
    /// message boxes and reads its endpoint from ZalvoVel-CL.exe.config), with a settings file written
    /// here and put back afterwards.
    /// </summary>
    [Collection("ZalvoVel-CL settings")]
    public class ClTests : IClassFixture<ServiceHostFixture>, IDisposable
    {
        private readonly ServiceHostFixture host;
        private readonly string settingsPath;
        private readonly string savedSettings;
        private readonly string folder;

        public ClTests(ServiceHostFixture host)
        {
            this.host = host;
            settingsPath = new XmlAppConfig().GetAppSettingsFilePath();
            savedSettings = File.Exists(settingsPath) ? File.ReadAllText(settingsPath) : null;
            folder = Path.Combine(Path.GetTempPath(), "cltest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            if (savedSettings != null)
                File.WriteAllText(settingsPath, savedSettings);
            else if (File.Exists(settingsPath))
                File.Delete(settingsPath);
            Directory.Delete(folder, true);
        }

        /// <summary>Settings with the log in the test folder, logging errors, and the given service URL.</summary>
        private XmlAppConfig WriteSettings(string url)
        {
            XmlAppConfig config = new XmlAppConfig();
            config.Url = url;
            config.UserName = "admin";
            config.Password = "fileconverter";
            config.ErrorsFolder = Path.Combine(folder, "err");
            config.LOGpath = folder;
            config.LOGname = "log";
            config.WriteLogErrorLevel = 1;
            config.Save(settingsPath);
            return config;
        }

        private string LogText()
        {
            string log = Path.Combine(folder, "log.txt");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        private static int RunCl(params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono",
                "\"" + new Uri(typeof(Program).Assembly.CodeBase).LocalPath + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                p.StandardError.ReadToEndAsync();
                if (!p.WaitForExit(60000))
                {
                    p.Kill();
                    throw new TimeoutException("ZalvoVel-CL " + string.Join(" ", args));
                }
                return p.ExitCode;
            }
        }

        /// <summary>Exit codes reach the shell as one byte.</summary>
        private static int Byte(int code)
        {
            return code & 0xFF;
        }

        private static int ClosedPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void UsageNamesEveryOptionWithItsText()
        {
            string[] usage = Program.GetUsage();
            Assert.Contains(usage, l => l.StartsWith("/process=newjob (") && l.Length > "/process=newjob ()".Length);
            Assert.Contains(usage, l => l.StartsWith("/template_name=") );
            Assert.DoesNotContain(usage, l => l.EndsWith("()"));
            Assert.False(string.IsNullOrEmpty(usage[0]));
        }

        [Fact]
        public void UnknownProcessExitsWithInvalidCommand()
        {
            WriteSettings("https://127.0.0.1:" + ClosedPort() + "/ZalvoVelWebServiceSOAP");

            Assert.Equal(Byte(-11), RunCl("/process=foo"));
            Assert.Contains("Invalid command line", LogText());
        }

        [Fact]
        public void NewJobWithoutServiceExitsWithNoConnection()
        {
            WriteSettings("https://127.0.0.1:" + ClosedPort() + "/ZalvoVelWebServiceSOAP");

            Assert.Equal(Byte(-7), RunCl("/process=newjob", "/template_name=x"));
            Assert.Contains("No connection to the service", LogText());

            // Without a connection, the job's info and errors are left out of the log, and nothing throws.
            PropertyInfo config = typeof(Program).GetProperty("Config", BindingFlags.Public | BindingFlags.Static);
            object before = config.GetValue(null);
            XmlAppConfig settings = WriteSettings("https://127.0.0.1:" + ClosedPort() + "/ZalvoVelWebServiceSOAP");
            config.SetValue(null, settings);
            try
            {
                JobsManager manager = new JobsManager { URL = settings.Url, UserName = settings.UserName, Password = settings.Password };
                manager.AddLogJobInfo();
                manager.AddLogJobErrors();
            }
            finally
            {
                config.SetValue(null, before);
            }
        }

        [Fact]
        public void UploadStartsTheNumberOfThreadsSetAfterConstruction()
        {
            JobsManager manager = new JobsManager();
            manager.NumThreads = 7;
            manager.StartUpload();
            Assert.Equal(7, Field<System.Threading.Thread[]>(manager, "threads").Length);
        }

        [Fact]
        public void SettingsSavedWithOkOpenInTheNextWindow()
        {
            WriteSettings("https://localhost:9001/ZalvoVelWebServiceSOAP");
            PropertyInfo config = typeof(Program).GetProperty("Config", BindingFlags.Public | BindingFlags.Static);
            XmlAppConfig loaded = new XmlAppConfig();
            loaded.Load(settingsPath);
            config.SetValue(null, loaded);

            using (ConfigForm form = new ConfigForm(new JobsManager(), ""))
            {
                Call(form, "ConfigForm_Load", null, EventArgs.Empty);
                Field<TextBox>(form, "textBoxSoapUrl").Text = "http://127.0.0.1:9002/ZalvoVelWebServiceSOAP";
                Field<TextBox>(form, "textBoxUser").Text = "operator";
                Field<TextBox>(form, "textBoxPw").Text = "secret1";
                Field<TextBox>(form, "txtInputFolder").Text = Path.Combine(folder, "in");
                Field<CheckBox>(form, "cbSubfolders").Checked = true;
                Field<ComboBox>(form, "comboBoxDownloadMode").SelectedIndex = 0;
                Field<RadioButton>(form, "rbLogDetalied").Checked = true;
                Call(form, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            XmlAppConfig saved = new XmlAppConfig();
            saved.Load(settingsPath);
            Assert.Equal("http://127.0.0.1:9002/ZalvoVelWebServiceSOAP", saved.Url);
            Assert.Equal("operator", saved.UserName);
            Assert.Equal("secret1", saved.Password);
            Assert.DoesNotContain("secret1", File.ReadAllText(settingsPath));
            Assert.Equal(Path.Combine(folder, "in"), saved.InputFolder);
            Assert.True(saved.ProcessSubfolders);
            Assert.Equal(0, saved.DownloadMode);
            Assert.Equal(2, saved.WriteLogErrorLevel);

            config.SetValue(null, saved);
            using (ConfigForm form = new ConfigForm(new JobsManager(), ""))
            {
                Call(form, "ConfigForm_Load", null, EventArgs.Empty);
                Assert.Equal("operator", Field<TextBox>(form, "textBoxUser").Text);
                Assert.Equal("secret1", Field<TextBox>(form, "textBoxPw").Text);
                Assert.True(Field<CheckBox>(form, "cbSubfolders").Checked);
                Assert.Equal(0, Field<ComboBox>(form, "comboBoxDownloadMode").SelectedIndex);
                Assert.True(Field<RadioButton>(form, "rbLogDetalied").Checked);
            }
        }

        [Fact]
        public void InputFolderTakesPdfAndZipAndUnpacksZipsWithinZips()
        {
            File.WriteAllText(Path.Combine(folder, "a.pdf"), "%PDF-1.4");
            File.WriteAllText(Path.Combine(folder, "b.txt"), "not an input");
            string inner = Path.Combine(folder, "inner.bin");
            using (ZipArchive zip = ZipFile.Open(inner, ZipArchiveMode.Create))
                Write(zip, "y.pdf", "%PDF-1.4 y");
            string zipName = "c" + Guid.NewGuid().ToString("N") + ".zip";
            string innerName = "i" + Guid.NewGuid().ToString("N") + ".zip";
            using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, zipName), ZipArchiveMode.Create))
            {
                Write(zip, "docs/x.pdf", "%PDF-1.4 x");
                Write(zip, "readme.txt", "skipped");
                zip.CreateEntryFromFile(inner, "nested/" + innerName);
            }
            File.Delete(inner);

            InputFileInfoList list = new InputFileInfoList();
            list.AddFilesFromFolder(folder, FileOperations.download, Path.Combine(folder, "out"));
            try
            {
                Assert.Equal(new[] { "a.pdf", "x.pdf", "y.pdf" },
                    list.Files.Values.Select(f => Path.GetFileName(Norm(f.FileNamePath))).OrderBy(n => n).ToArray());
                InputFileInfo x = list.Files.Values.Single(f => f.FileNamePath.EndsWith("x.pdf"));
                InputFileInfo y = list.Files.Values.Single(f => f.FileNamePath.EndsWith("y.pdf"));
                Assert.Equal("%PDF-1.4 x", File.ReadAllText(x.FileNamePath));
                Assert.Equal("%PDF-1.4 y", File.ReadAllText(y.FileNamePath));
                Assert.True(x.fromZip && y.fromZip);
                Assert.Equal(Path.Combine(folder, zipName), y.zipPath);
                Assert.False(list.Files.Values.Single(f => f.FileNamePath.EndsWith("a.pdf")).fromZip);
            }
            finally
            {
                // The unpacked copies and the zip's copy live under the program's data folder, in ZIPs.
                InputFileInfo y = list.Files.Values.SingleOrDefault(f => f.FileNamePath.EndsWith("y.pdf"));
                foreach (InputFileInfo f in list.Files.Values.Where(f => f.fromZip))
                {
                    string dir = Path.GetDirectoryName(Norm(f.FileNamePath));
                    Assert.EndsWith("/ZIPs/" + Path.GetFileNameWithoutExtension(f == y ? innerName : zipName), dir);
                    if (Directory.Exists(dir))
                        Directory.Delete(dir, true);
                    if (File.Exists(dir + ".zip"))
                        File.Delete(dir + ".zip");
                }
            }
        }

        [Fact]
        public void ZipWithTheSameFileNameInTwoFoldersListsBothFiles()
        {
            string zipPath = Path.Combine(folder, "d" + Guid.NewGuid().ToString("N") + ".zip");
            using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                Write(zip, "march/invoice.pdf", "%PDF-1.4 march");
                Write(zip, "april/invoice.pdf", "%PDF-1.4 april");
            }

            InputFileInfoList list = new InputFileInfoList();
            list.AddFile(zipPath, FileOperations.download, Path.Combine(folder, "out"));
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZalvoVel-CL", "ZIPs", Path.GetFileNameWithoutExtension(zipPath));
            try
            {
                Assert.Equal(2, list.Files.Count);
                Assert.Equal(2, list.Files.Values.Select(f => f.FileNamePath).Distinct().Count());
                Assert.Equal(new[] { "%PDF-1.4 april", "%PDF-1.4 march" },
                    list.Files.Values.Select(f => File.ReadAllText(f.FileNamePath)).OrderBy(t => t).ToArray());
            }
            finally
            {
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
                File.Delete(dir + ".zip");
            }
        }

        [Fact]
        public void FlushLogToAnEmptyOrMissingPathReturns()
        {
            PropertyInfo config = typeof(Program).GetProperty("Config", BindingFlags.Public | BindingFlags.Static);
            object before = config.GetValue(null);
            config.SetValue(null, WriteSettings("https://127.0.0.1:" + ClosedPort() + "/ZalvoVelWebServiceSOAP"));
            try
            {
                foreach (string path in new[] { "", Path.Combine(folder, "missing", "log.txt") })
                {
                    LogLines log = new LogLines();
                    log.logPath = path;
                    log.AddLine(new LogLine { type = 1, errorDesciprion = "failed" });
                    System.Threading.Tasks.Task flush = System.Threading.Tasks.Task.Run(() => log.FlushLog());
                    Assert.True(flush.Wait(10000), "FlushLog to \"" + path + "\" did not return");
                }
            }
            finally
            {
                config.SetValue(null, before);
            }
        }

        /// <summary>The program builds its data paths with backslashes (MONO_IOMAP maps them for file access).</summary>
        private static string Norm(string path)
        {
            return path.Replace('\\', '/');
        }

        private static void Write(ZipArchive zip, string name, string text)
        {
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open()))
                w.Write(text);
        }

        /// <summary>A run of newjob on two invoices against the service started here; with the licence verdict set by
        /// the test, the fields that the job's template reads come back with each file.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NewJobUploadsStartsAndDownloadsWhatTheJobProduced(bool licensed)
        {
            ProcessingFixture fx = new ProcessingFixture();
            string name = "cl" + fx.Id;
            try
            {
                host.TemplateJob(fx, name);
                fx.Pdf("a.pdf", ProcessingFixture.Page("Invoice 4711", 20, 30));
                fx.Pdf("b.pdf", ProcessingFixture.Page("Invoice 4712", 20, 30));
                WriteSettings(host.Url(false));
                ZalvoVelWebService.WebHelper.zalvoVelWebHelper.Licensed = licensed;

                Assert.Equal(0, RunCl("/process=newjob", "/template_name=" + name + "T", "/infolder=" + fx.Input, "/outfolder=" + fx.Output));
                if (licensed)
                {
                    Assert.Equal(new[] { "a.pdf", "a.txt", "b.pdf", "b.txt" }, fx.OutputFiles("*.*"));
                    Assert.Contains("number=4711", File.ReadAllText(Path.Combine(fx.Output, "a.txt")));
                    Assert.Contains("number=4712", File.ReadAllText(Path.Combine(fx.Output, "b.txt")));
                }
                else
                {
                    Assert.Empty(fx.OutputFiles("*.*"));
                    Assert.Contains("a.pdf >> " + ProcessingFixture.Res("lic"), LogText());
                    Assert.Contains("b.pdf >> " + ProcessingFixture.Res("lic"), LogText());
                }
            }
            finally
            {
                ZalvoVelWebService.WebHelper.zalvoVelWebHelper.Licensed = false;
                File.Delete(ZalvoVel.MdxTemplate.GetFolder() + name + ".pmdx");
                fx.Dispose();
            }
        }

        /// <summary>A template job that the server won't start ends the run with the invalid job message, and a
        /// missing input folder searched with its subfolders gives no input files.</summary>
        [Fact]
        public void RefusedStartAndMissingInputFolderEndTheRunWithTheirMessages()
        {
            ProcessingFixture fx = new ProcessingFixture();
            string name = "cl" + fx.Id;
            try
            {
                host.TemplateJob(fx, name);
                fx.Pdf("a.pdf", ProcessingFixture.Page("Invoice 4711", 20, 30));
                WriteSettings(host.Url(false));

                Assert.Equal(0, RunCl("/process=existingjob", "/job_name=" + name + "T", "/infolder=" + fx.Input, "/outfolder=" + fx.Output));
                Assert.Contains("Invalid job ID", LogText());
                Assert.Equal(Byte(-1), RunCl("/process=newjob", "/template_name=" + name + "T", "/subfolders", "/infolder=" + Path.Combine(folder, "missing"), "/outfolder=" + fx.Output));
            }
            finally
            {
                File.Delete(ZalvoVel.MdxTemplate.GetFolder() + name + ".pmdx");
                fx.Dispose();
            }
        }

        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        internal static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
