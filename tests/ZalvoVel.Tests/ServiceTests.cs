using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using ZalvoVelWebService;
using static ZalvoVel.Tests.ProcessingFixture;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// The web service's hosts started as its program starts them, on a free port of this machine, with the bindings of
    /// the service's .config (the test assembly's .config) and the jobs in a folder of their own.
    /// </summary>
    public class ServiceHostFixture : IDisposable
    {
        public readonly string Jobs = Path.Combine(Path.GetTempPath(), "zvjobs-" + Guid.NewGuid().ToString("N"));

        public ServiceHostFixture()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            WebHelper.zalvoVelWebHelper.JobsFolder = Jobs;
            WCFHost.EnableHttpEndpoints = true;
            WCFHost.WCFHostName = "127.0.0.1";
            WCFHost.WCFPort = port;
            WCFUser.AdminPassword = ConfigurationManager.AppSettings["AdminPassword"];
            WCFUser.AddDefaultUser();
            WCFHost.StartHost();
        }

        public void Dispose()
        {
            WCFHost.EndHost();
            try { Directory.Delete(Jobs, true); } catch { }
        }

        public string Url(bool rest) { return WCFHost.GetUrl(false, rest); }

        /// <summary>The SOAP contract as a client calls it, with Basic credentials over HTTP.</summary>
        public IWCFService Soap(string user = "admin", string password = "fileconverter")
        {
            BasicHttpBinding b = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly) { MaxReceivedMessageSize = int.MaxValue };
            b.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            ChannelFactory<IWCFService> f = new ChannelFactory<IWCFService>(b, Url(false));
            f.Credentials.UserName.UserName = user;
            f.Credentials.UserName.Password = password;
            return f.CreateChannel();
        }

        /// <summary>Uploads a template, named name, reading the number after "Invoice" (20 mm, 30 mm) into the field
        /// "number", and makes the template job name + "T" that processes it.</summary>
        internal int TemplateJob(ProcessingFixture fx, string name)
        {
            Template t = new Template("Main", fx.Output);
            t.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
            t.Save(fx, name);
            IWCFService s = Soap();
            s.UploadTemplate(name, File.ReadAllBytes(Path.Combine(fx.Templates, name + ".pmdx")));
            int id = s.CreateJob(name + "T", "invoices", 0);
            s.SetJobIsTemplate(id, true);
            s.AddJobTemplateLayoutPair(id, name, "Main");
            return id;
        }
    }

    /// <summary>The service's operations through its contracts (SOAP, and REST where it differs).</summary>
    [Collection("ZalvoVel-CL settings")]
    public class ServiceTests : IClassFixture<ServiceHostFixture>, IDisposable
    {
        readonly ServiceHostFixture host;
        readonly ProcessingFixture fx = new ProcessingFixture();
        readonly string name;

        public ServiceTests(ServiceHostFixture host)
        {
            this.host = host;
            name = "svc" + fx.Id;
        }

        public void Dispose()
        {
            File.Delete(MdxTemplate.GetFolder() + name + ".pmdx");
            fx.Dispose();
        }

        [Fact]
        public void TheProgramEndsWithAMessageWhenNoEndpointOpens()
        {
            // The HTTP port of the program's .config is held here; its HTTPS endpoints can't be configured on this machine.
            TcpListener taken = new TcpListener(IPAddress.Parse(ConfigurationManager.AppSettings["WCFHostName"]), int.Parse(ConfigurationManager.AppSettings["WCFPort"]));
            taken.Start();
            try
            {
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("mono", "\"" + typeof(WCFHost).Assembly.Location + "\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardError = true;
                using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi))
                {
                    bool ended = p.WaitForExit(30000);
                    if (!ended)
                        p.Kill();
                    Assert.True(ended, "the service waits with no endpoint open");
                    Assert.Equal(1, p.ExitCode);
                    Assert.Contains("no endpoint could be opened", p.StandardError.ReadToEnd());
                }
            }
            finally
            {
                taken.Stop();
            }
        }

        [Fact]
        public void TemplatesAreListedDescribedDownloadedAndDeleted()
        {
            IWCFService s = host.Soap();
            host.TemplateJob(fx, name);
            Assert.Contains(name, s.GetTemplates());
            Assert.Equal(new[] { "Main" }, s.GetTemplateLayouts(name));
            Assert.Equal(new[] { "number:number" }, s.GetTemplateFields(name).Select(f => f.Name + ":" + f.Type));
            Assert.Equal(15 / 25.4f, s.GetLayoutFields(name, "Main").Single(a => a.Name == "number").Rectangle.X, 3);
            Assert.Equal(File.ReadAllBytes(Path.Combine(fx.Templates, name + ".pmdx")), s.DownloadTemplate(name));
            using (ZipArchive zip = new ZipArchive(new MemoryStream(s.DownloadTemplates(name))))
                Assert.Equal(new[] { name + ".pmdx" }, zip.Entries.Select(e => e.Name));
            s.DeleteTemplate(name);
            Assert.DoesNotContain(name, s.GetTemplates());
            Assert.Null(s.DownloadTemplate(name));
        }

        [Fact]
        public void JobsAreMadeFromTemplateJobsRenamedAndRemoved()
        {
            IWCFService s = host.Soap();
            int template = host.TemplateJob(fx, name);
            s.SetJobPresplitOption(template, splitMode.pages, "", "", activeSplitMode.none, "", 3, true);
            int job = s.CreateJob(s.GetUniqueJobName(name + "T"), "", template);

            JobInfo info = s.GetJobInfo(job);
            Assert.Equal(name + "T_1", info.JobName);
            Assert.Equal(Status.created, info.JobStatus);
            Assert.Equal(template, info.TemplateID);
            Assert.Equal(new[] { name + "/Main" }, info.TemplateLayoutPairs.Select(p => p.TemplateName + "/" + p.LayoutName));
            PresplitOption split = s.GetJobPresplitOption(job);
            Assert.Equal(splitMode.pages, split.SplitMode);
            Assert.Equal(3, split.Pages);
            Assert.True(split.SkipConditions);
            s.SetJobPresplitOption(job, splitMode.active, name, "Main", activeSplitMode.area, "number", 0, false);
            split = s.GetJobPresplitOption(job);
            Assert.Equal(splitMode.active + "/" + activeSplitMode.area + "/" + name + "/Main/number/False",
                string.Join("/", split.SplitMode, split.ActiveMode, split.TemplateName, split.LayoutName, split.Area, split.SkipConditions));
            Assert.Equal(new[] { template }, s.GetJobIDsFromName(name + "T"));

            s.ChangeJobName(job, name + "J");
            s.ChangeJobDescription(job, "renamed");
            Assert.Contains(s.GetJobsInfoByUserName("admin"), j => j.ID == job && j.JobName == name + "J" && j.Description == "renamed");
            Assert.True(s.RemoveJob(job));
            Assert.Equal(Status.notFound, s.GetJobInfo(job).JobStatus);
            Assert.False(s.RemoveJob(job));
        }

        [Fact]
        public void UploadedFilesAreProcessedAndEachEndsWithTheLicenceMessage()
        {
            IWCFService s = host.Soap();
            int job = s.CreateJob(name, "", host.TemplateJob(fx, name));
            byte[] pdf = VintaTestPdfs.TextPages(Page("Invoice 4711", 20, 30));
            Assert.True(s.UploadJobFile(job, "a.pdf", pdf));
            Assert.False(s.UploadJobFile(job + 1000, "a.pdf", pdf));
            Assert.Equal(Status.uploaded, s.GetJobInfo(job).JobStatus);

            for (int run = 0; run < 2; run++)
            {
                if (run == 0)
                    Assert.True(s.StartJob(job));
                else
                    s.RestartJob(job);
                Thread.Sleep(500);
                while (s.GetJobInfo(job).JobStatus != Status.finished)
                    Thread.Sleep(200);
                JobProcessingError error = s.GetJobErrors(job).Single();
                Assert.Equal("a.pdf", error.FileName);
                Assert.Equal(Res("lic"), error.ErrorDescription);
            }
            Assert.Empty(s.GetJobResults(job, false));
            Assert.Equal(new[] { "a.pdf" }, s.GetJobInputFiles(job));
            Assert.Equal(pdf, s.DownloadInputFile(job, "a.pdf"));
            Assert.Equal(new[] { "a.pdf" }, s.GetJobErrorFiles(job));
            Assert.Equal(pdf, s.DownloadErrorFile(job, "a.pdf"));
        }

        [Fact]
        public void OnlyTheAdminManagesUsersAndAWrongPasswordIsRefused()
        {
            string user = "u" + fx.Id;
            Assert.True(host.Soap().AddUser(user, "pw1"));
            Assert.False(host.Soap(user, "pw1").AddUser(user + "x", "pw"));
            Assert.ThrowsAny<Exception>(() => host.Soap(user, "wrong").GetServerVersion());
            Assert.True(host.Soap(user, "pw1").ChangePassword(user, "pw1", "pw2"));
            string reset = host.Soap().ResetPassword(user);
            Assert.Equal("", host.Soap(user, reset).ResetPassword(user));
            Assert.Contains(user, host.Soap(user, reset).GetUsers());
            int days = WebHelper.zalvoVelWebHelper.RetentionDays;
            host.Soap(user, reset).SetRetentionDays(days + 7);
            Assert.Equal(days, WebHelper.zalvoVelWebHelper.RetentionDays);
            host.Soap().SetRetentionDays(days + 7);
            Assert.Equal(days + 7, WebHelper.zalvoVelWebHelper.RetentionDays);
            host.Soap().SetRetentionDays(days);
            Assert.True(host.Soap().RemoveUser(user));
            Assert.DoesNotContain(user, host.Soap().GetUsers());

            // The admin made at the start takes its password from the setting AdminPassword.
            try
            {
                WCFUser.AdminPassword = "set" + fx.Id;
                WCFUser.GetUserByName("admin").Delete();
                WCFUser.AddDefaultUser();
                Assert.Contains("admin", host.Soap("admin", "set" + fx.Id).GetUsers());
                Assert.ThrowsAny<Exception>(() => host.Soap().GetUsers());
            }
            finally
            {
                WCFUser.AdminPassword = "fileconverter";
                WCFUser.GetUserByName("admin").Delete();
                WCFUser.AddDefaultUser();
            }
        }

        [Fact]
        public void RestGivesTheVersionCreatesAJobByItsNamedQueryAndTakesPasswordsInABody()
        {
            string version = typeof(WCFHost).Assembly.GetName().Version.ToString(3);
            Assert.Equal(version, host.Soap().GetServerVersion());
            using (WebClient c = new WebClient())
            {
                c.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:fileconverter"));
                Assert.Contains(version, c.DownloadString(host.Url(true) + "/GetServerVersion"));
                c.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:fileconverter"));
                string created = c.DownloadString(host.Url(true) + "/CreateJob?jobName=" + name + "&description=rest&fromJobTemplateID=0");
                JobInfo info = host.Soap().GetJobInfo(int.Parse(Regex.Match(created, @"\d+").Value));
                Assert.Equal(name, info.JobName);
                Assert.Equal("rest", info.Description);
                // Passwords that stay valid go in a POST body, not the query (Mono reads one value from a body).
                string user = "r" + fx.Id, rest = host.Url(true);
                Func<string, string, string> post = (path, body) =>
                {
                    c.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:fileconverter"));
                    c.Headers[HttpRequestHeader.ContentType] = "application/json";
                    return c.UploadString(rest + path, body);
                };
                Assert.Contains("true", post("/AddUser?userName=" + user, "{\"password\":\"pw1\"}"));
                Assert.Contains("true", post("/VerifyCredentials?userName=" + user, "{\"password\":\"pw1\"}"));
                Assert.Contains("false", post("/VerifyCredentials?userName=" + user, "{\"password\":\"pw2\"}"));
                Assert.Contains("true", post("/ChangePassword?userName=" + user + "&oldPassword=pw1", "{\"newPassword\":\"pw2\"}"));
                Assert.Equal(version, host.Soap(user, "pw2").GetServerVersion());
                Assert.True(host.Soap().RemoveUser(user));
            }
        }
    }
}
