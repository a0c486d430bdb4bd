using System;
using System.Drawing;
using System.IO;
using AppConfig;
using Xunit;

namespace ZalvoVel.Tests
{
    public class AppConfigTests
    {
        private class TestConfig : ConfigFile
        {
            protected override void InitConfig()
            {
                ConfigSection s = AddSection("General", true, "general settings");
                s.AddProperty("Name", typeof(string), "default");
                s.AddProperty("Count", typeof(int), 1);
                s.AddProperty("Big", typeof(long), 1L);
                s.AddProperty("Ratio", typeof(double), 0.5);
                s.AddProperty("Flag", typeof(bool), false);
                s.AddProperty("Window", typeof(string), null);
                AddSection("View", false, "").AddProperty("Zoom", typeof(int), 100);
            }
        }

        [Fact]
        public void SettingsWrittenAreReadBackWithTheirTypes()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                TestConfig saved = new TestConfig();
                ConfigSection s = saved["General"];
                s["Name"].StringValue = "ZalvoVel";
                s["Count"].IntValue = 42;
                s["Flag"].BoolValue = true;
                s["Window"].RectValue = new Rectangle(10, 20, 300, 200);
                saved.Save(path);

                TestConfig loaded = new TestConfig();
                loaded.Load(path);
                ConfigSection l = loaded["General"];
                Assert.Equal("ZalvoVel", l["Name"].StringValue);
                Assert.Equal(42, l["Count"].IntValue);
                Assert.Equal(1L, (long)GetValue(l["Big"]));
                Assert.Equal(0.5, (double)GetValue(l["Ratio"]));
                Assert.True(l["Flag"].BoolValue);
                Assert.Equal(new Rectangle(10, 20, 300, 200), l["Window"].RectValue);
                Assert.True(l.IsMachineDependent);
                Assert.Equal(Environment.MachineName, loaded.MachineName);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MissingValueAndMalformedRectangleGiveDefaults()
        {
            TestConfig config = new TestConfig();
            ConfigProperty window = config["General"]["Window"];
            Assert.False(window.HasValue);
            Assert.False(config["General"]["Flag"].BoolValue);
            Assert.Equal(Rectangle.Empty, window.RectValue);
            window.StringValue = "1,2,x,4";
            Assert.Equal(Rectangle.Empty, window.RectValue);
        }

        [Fact]
        public void MissingOrMalformedFileKeepsTheCodeDefaults()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            TestConfig config = new TestConfig();
            config.Load(path);
            Assert.Equal("default", config["General"]["Name"].StringValue);
            try
            {
                File.WriteAllText(path, "<Config><General>");
                config.Load(path);
                Assert.Equal(1, config["General"]["Count"].IntValue);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FileWithAnUnparsableValueKeepsTheEarlierSettingsAndEverySection()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                TestConfig config = new TestConfig();
                config["General"]["Name"].StringValue = "kept";
                config["General"]["Count"].IntValue = 7;
                config["View"]["Zoom"].IntValue = 150;
                config.Save(path);
                config.Load(path);

                // Name parses, Count does not, and the View section is not in the file.
                File.WriteAllText(path, "<Config><General><Name Type=\"System.String\" Value=\"new\" /><Count Type=\"System.Int32\" Value=\"seven\" /></General></Config>");
                config.Load(path);
                Assert.Equal("kept", config["General"]["Name"].StringValue);
                Assert.Equal(7, config["General"]["Count"].IntValue);

                config.Save(path);
                TestConfig loaded = new TestConfig();
                loaded.Load(path);
                Assert.Equal("kept", loaded["General"]["Name"].StringValue);
                Assert.Equal(7, loaded["General"]["Count"].IntValue);
                Assert.Equal(150, loaded["View"]["Zoom"].IntValue);
            }
            finally
            {
                File.Delete(path);
            }
        }

        private static object GetValue(ConfigProperty p)
        {
            return typeof(ConfigProperty).GetProperty("Value", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p);
        }
    }
}
