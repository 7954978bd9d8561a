/*
 * Checks PersistentSettings.Load. A path with no file leaves GetValue returning the caller's
 * default, and an appSettings file makes its stored value come back for the key.
 */
using System.IO;
using Xunit;

namespace SystemDashboard.Tests
{
    public class PersistentSettingsTests
    {
        [Fact]
        public void LoadReadsSavedValuesAndStartsWithoutAFile()
        {
            PersistentSettings settings = new PersistentSettings();
            settings.Load(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            Assert.Equal("default", settings.GetValue("mainForm.Location.X", "default"));

            string fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, "<configuration><appSettings><add key=\"mainForm.Location.X\" value=\"120\" /></appSettings></configuration>");
            settings.Load(fileName);
            // Deleting the file before GetValue shows that Load keeps the values in memory.
            File.Delete(fileName);
            Assert.Equal("120", settings.GetValue("mainForm.Location.X", "default"));
        }
    }
}
