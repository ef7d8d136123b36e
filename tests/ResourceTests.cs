using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.WinControls;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// The designers of the controls library read icons, pictures and image lists from each class's
    /// embedded resources. A missing resource set throws while the form or control is built, and an
    /// image list with fewer images than the designer names throws as well.
    /// </summary>
    public class ResourceTests
    {
        [Fact]
        public void FormsAndControls_BuildFromTheirDesignerResources()
        {
            tvPrivaLiaSettings settings = new tvPrivaLiaSettings();
            Control[] built =
            {
                new frmMonitorControl(),
                new frmMonitorSearch(null),
                new frmProjectSettings(),
                new frmDeviceCommandSerial(),
                new frmDeviceCommandOutput(frmDeviceCommandOutputOption.OutputType.IO_Type),
                new frmMonitorWizard(ref settings),
                new ucMonitorTree(),
                new ucMonitorList(),
                new ucMonitorGrid(),
                new ucMapView(),
                new ucWizardMonitorTemplateList(),
                new ucWizardDeviceTemplateList(),
                new ucWizardHardwareInformation(),
                new ucMonitorPanel(),
            };
            foreach (Control control in built)
            {
                control.Dispose();
            }
        }

        [Fact]
        public void MonitorPanel_ShowsAPictureForEveryModel()
        {
            // GetObject gives null for a key the resources lack, so a wrong key only empties the picture.
            ucMonitorPanel panel = new ucMonitorPanel();
            PictureBox picture = (PictureBox)panel.Controls.Find("pictureBox1", true)[0];
            for (int model = 0; model <= 6; model++)
            {
                panel.ChangeImage(model);
                Assert.True(picture.Image != null, "model " + model);
            }
        }
    }
}
