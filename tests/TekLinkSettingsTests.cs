/*
 * Saves tekLink settings to a file in a fresh temporary folder and reads them back, then
 * overwrites the file with other bytes and checks that opening it yields an empty LastFileOpened.
 */
using System.IO;
using tekLink;
using Xunit;

namespace mineTix.Tests
{
    public class TekLinkSettingsTests
    {
        [Fact]
        public void SettingsFileSavedAndOpenedAgain_ForeignMarkerGivesDefaults()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            tvTekLinkSettings settings = new tvTekLinkSettings { LastFileOpened = "macro.tlk" };

            Directory.CreateDirectory(folder);
            // Save takes a full path while Open takes the file name and folder separately, so both
            // must name the same file.
            Assert.True(tvDataServiceTekLinkSettings.Save(Path.Combine(folder, "teklink.dat"), ref settings));
            Assert.Equal("macro.tlk", tvDataServiceTekLinkSettings.Open("teklink.dat", folder).LastFileOpened);

            File.WriteAllBytes(Path.Combine(folder, "teklink.dat"), new byte[] { 0x00, 0x71, 0x01, 0x00 });
            Assert.Equal(string.Empty, tvDataServiceTekLinkSettings.Open("teklink.dat", folder).LastFileOpened);
        }
    }
}
