using System.Configuration;
using DICOMIZER;
using Xunit;

namespace MODALIZER.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void StartCopiesTheExeConfigAndKeepsSavedValuesPerLevel()
        {
            // A first start: the user file (under the test run's own XDG_CONFIG_HOME) is made anew.
            string userCopy = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DALVONEX", "MODALIZER.exe.config");
            File.Delete(userCopy);
            string error;
            var config = new ConfigurationHandler(TestSetup.ExePath, out error);
            Assert.Equal("", error);

            config.IsUserLevel = true;
            string userFile = config.CurrentConfPath;
            config.IsUserLevel = false;
            string sharedFile = config.CurrentConfPath;
            Assert.True(File.Exists(userFile));
            Assert.True(File.Exists(sharedFile));
            Assert.NotEqual(userFile, sharedFile);

            config.IsUserLevel = true;
            // Every default of the shipped config reaches the copy.
            Assert.Equal("11113", config.GetStringValue("MWPortEdit"));
            string marker = Guid.NewGuid().ToString("N");
            config.ResetOneSettingValue("StationMarker", marker);
            config.Save();

            var reloaded = new ConfigurationHandler(TestSetup.ExePath, out error);
            reloaded.IsUserLevel = true;
            Assert.Equal(marker, reloaded.GetStringValue("StationMarker"));
            reloaded.IsUserLevel = false;
            Assert.False(reloaded.IsKeyExists("StationMarker"));

            // A copy that can't be written (a folder stands in its place) is reported, not thrown.
            File.Delete(userCopy);
            Directory.CreateDirectory(userCopy);
            try
            {
                new ConfigurationHandler(TestSetup.ExePath, out error);
                Assert.Contains("can not be created.", error);
            }
            finally
            {
                Directory.Delete(userCopy);
            }
        }
    }
}
