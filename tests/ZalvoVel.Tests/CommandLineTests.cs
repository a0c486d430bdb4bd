using NETCommon.App;
using Xunit;

namespace ZalvoVel.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void OptionsInBothFormsAndMissingDefault()
        {
            CommandLine cmd = new CommandLine(new[] { "/config", "/process=NewJob", "/job_name=a=b", "loose" });
            Assert.True(cmd.IsOptionExists("config"));
            Assert.True(cmd.IsOptionExists("PROCESS"));
            Assert.Equal("NewJob", cmd.GetOption("process", ""));
            Assert.Equal("a=b", cmd.GetOption("job_name", ""));
            Assert.Equal("", cmd.GetOption("config", ""));
            Assert.False(cmd.IsOptionExists("loose"));
            Assert.Equal("none", cmd.GetOption("template_name", "none"));
        }
    }
}
