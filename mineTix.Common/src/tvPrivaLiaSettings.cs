/*
 * Holds the application's stored preferences (folder paths, last project and layout, usage report
 * addresses, main and wizard window geometry, panel visibility and sizes, feature toggles and
 * button colors) and converts them to and from a versioned binary form. ToBytes always writes the
 * newest layout, VERSION 7, after a fixed 16-bit marker. SettingsGet expects the reader to be
 * positioned just past that marker, reads the version byte and dispatches to one of seven readers,
 * each matching the field order of one stored version. Every reader starts from the parameterless
 * constructor, so fields a given version never stored keep their constructor defaults.
 */
using System.Linq;
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common
{
    #region tvPrivaLiaSettings

    public class tvPrivaLiaSettings
    {
        #region CONSTANTS
        /// <summary>
        /// Format version written by ToBytes and the highest one SettingsGet understands; readers
        /// are picked by exact value, so raising it needs a new reader and a new switch case.
        /// </summary>
        private const byte VERSION = 7;
        #endregion

        #region DEFAULTS

        /// <summary>
        /// Relative folder names appended to a base path by the second constructor, each starting
        /// with the platform separator, so a base of "/opt/app" on Unix gives "/opt/app/Drivers".
        /// No trimming is done, so a base ending in a separator yields two separators in a row.
        /// </summary>
        private static readonly string DEFAULT_DRIVER_PATH = Path.DirectorySeparatorChar + "Drivers";
        private static readonly string DEFAULT_TEMPLATE_PATH = Path.DirectorySeparatorChar + "Templates";
        private static readonly string DEFAULT_PROJECT_PATH = Path.DirectorySeparatorChar + "Projects";

        #endregion

        #region PRIVATE
        //paths
        private string _driversPath = string.Empty;
        /// <summary>
        /// Path and address strings are written with BinaryWriter.Write(string), which throws on
        /// null, so they start as empty strings; setting any of them to null would make ToBytes
        /// throw.
        /// </summary>
        private string _templatesPath = string.Empty;
        private string _projectsPath = string.Empty;
        private string _lastProjectFileName = string.Empty;

        private string _usageReportPath = string.Empty;
        private string _usageReportToEmail = string.Empty;
        private string _usageReportCopyEmail = string.Empty;

        private string _lastLayout = string.Empty;

        //main window settings
        private int _mainTop;
        /// <summary>
        /// Main window position and size, written by ToBytes as 32-bit ints in top, left, height,
        /// width order.
        /// </summary>
        private int _mainLeft;
        private int _mainHeight;
        private int _mainWidth;
        //wizard window settings
        private int _wizardTop;
        private int _wizardLeft;
        private int _wizardHeight;
        private int _wizardWidth;

        //toggles
        private bool _listShow;
        /// <summary>
        /// Visibility and feature flags, each written as a single byte; several were added in later
        /// format versions, so readers for older versions leave them at constructor values.
        /// </summary>
        private bool _projectShow;
        private bool _propertiesShow;
        private bool _monitorViewShow;
        private bool _toolTipEnabled;
        private bool _loggingEnabled;
        private bool _enableEmailUsageReport;
        private bool _enableFiltering;
        private bool _disableLostMonitorSearch;

        //panel sizes
        private int _detailsHeight;
        /// <summary>
        /// Panel sizes; _monitorViewWidth and _projectWidth are not assigned by either constructor
        /// and stay 0 unless a version 3 or later stream supplies them.
        /// </summary>
        private int _listWidth;
        private int _propertiesWidth;
        private int _monitorViewWidth;
        private int _projectWidth;

        //button colors
        private tvButtonColor _buttonColors = new tvButtonColor();


        #endregion

        #region PUBLIC
        /// <summary>
        /// Sets the defaults every version reader starts from: empty paths, main window at 100,100
        /// sized 400 high by 650 wide, wizard at 100,100 sized 485 high by 648 wide, all panels
        /// shown and all feature flags off. _toolTipEnabled, _projectWidth and _monitorViewWidth
        /// are not assigned here and so keep false and 0.
        /// </summary>
        public tvPrivaLiaSettings()
        {
            _projectsPath = string.Empty;
            _driversPath = string.Empty;
            _templatesPath = string.Empty;
            _lastProjectFileName = string.Empty;
            _usageReportPath = string.Empty;
            _usageReportToEmail = string.Empty;
            _usageReportCopyEmail = string.Empty;
            _lastLayout = string.Empty;
            _mainTop = 100;
            _mainLeft = 100;
            _mainHeight = 400;
            _mainWidth = 650;
            _wizardTop = 100;
            _wizardLeft = 100;
            _wizardHeight = 485;
            _wizardWidth = 648;
            _listShow = true;
            _propertiesShow = true;
            _monitorViewShow = true;
            _projectShow = true;
            _loggingEnabled = false;
            _enableEmailUsageReport = false;
            _enableFiltering = false;
            _disableLostMonitorSearch = false;
            _detailsHeight = 250;
            _listWidth = 150;
            _propertiesWidth = 250;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor, except that the three folder paths are
        /// built from basePath instead of being left empty.
        /// </summary>
        public tvPrivaLiaSettings(string basePath)
        {
            _driversPath = basePath + DEFAULT_DRIVER_PATH;
            _templatesPath = basePath + DEFAULT_TEMPLATE_PATH;
            _projectsPath = basePath + DEFAULT_PROJECT_PATH;

            _lastProjectFileName = string.Empty;

            _usageReportPath = string.Empty;
            _usageReportToEmail = string.Empty;
            _usageReportCopyEmail = string.Empty;

            _lastLayout = string.Empty;

            _mainTop = 100;
            _mainLeft = 100;
            _mainHeight = 400;
            _mainWidth = 650;

            _wizardTop = 100;
            _wizardLeft = 100;
            _wizardHeight = 485;
            _wizardWidth = 648;
            _listShow = true;
            _propertiesShow = true;
            _monitorViewShow = true;
            _projectShow = true;
            _loggingEnabled = false;
            _enableEmailUsageReport = false;
            _enableFiltering = false;
            _disableLostMonitorSearch = false;

            _detailsHeight = 250;
            _listWidth = 150;
            _propertiesWidth = 250;
        }

        #region paths
        /// <summary>
        /// No validation is done on any path; whatever string is set is written verbatim by
        /// ToBytes.
        /// </summary>
        public string PathProjects
        {
            get { return _projectsPath; }
            set { _projectsPath = value; }
        }

        public string PathDrivers
        {
            get { return _driversPath; }
            set { _driversPath = value; }
        }

        public string PathTemplates
        {
            get { return _templatesPath; }
            set { _templatesPath = value; }
        }

        public string LastProjectFileName
        {
            get { return _lastProjectFileName; }
            set { _lastProjectFileName = value; }
        }

        public string LastLayout
        {
            get { return _lastLayout; }
            set { _lastLayout = value; }
        }

        public string UsageReportPath
        {
            get { return _usageReportPath; }
            set { _usageReportPath = value; }
        }

        public string UsageReportToEmail
        {
            get { return _usageReportToEmail; }
            set { _usageReportToEmail = value; }
        }

        public string UsageReportCopyEmail
        {
            get { return _usageReportCopyEmail; }
            set { _usageReportCopyEmail = value; }
        }
        #endregion

        /////////////////window settings
        #region main window overall
        public int MainTop
        {
            get { return _mainTop; }
            set { _mainTop = value; }
        }

        public int MainLeft
        {
            get { return _mainLeft; }
            set { _mainLeft = value; }
        }

        public int MainHeight
        {
            get { return _mainHeight; }
            set { _mainHeight = value; }
        }

        public int MainWidth
        {
            get { return _mainWidth; }
            set { _mainWidth = value; }
        }
        #endregion

        #region wiaard window overall
        public int WizardTop
        {
            get { return _wizardTop; }
            set { _wizardTop = value; }
        }

        public int WizardLeft
        {
            get { return _wizardLeft; }
            set { _wizardLeft = value; }
        }

        public int WizardHeight
        {
            get { return _wizardHeight; }
            set { _wizardHeight = value; }
        }

        public int WizardWidth
        {
            get { return _wizardWidth; }
            set { _wizardWidth = value; }
        }
        #endregion
        ///////////////window settings

        ////////////toggles
        #region toggles
        public bool ListShow
        {
            get { return _listShow; }
            set { _listShow = value; }
        }

        public bool ProjectShow
        {
            get { return _projectShow; }
            set { _projectShow = value; }
        }

        public bool PropertiesShow
        {
            get { return _propertiesShow; }
            set { _propertiesShow = value; }
        }

        public bool MonitorViewShow
        {
            get { return _monitorViewShow; }
            set { _monitorViewShow = value; }
        }

        /// <summary>
        /// Exposes _toolTipEnabled, which is stored directly after the panel widths rather than
        /// next to the other visibility flags.
        /// </summary>
        public bool ToolTipShow
        {
            get { return _toolTipEnabled; }
            set { _toolTipEnabled = value; }
        }

        public bool LoggingEnabled
        {
            get { return _loggingEnabled; }
            set { _loggingEnabled = value; }
        }

        public bool EnableEmailUsageReport
        {
            get { return _enableEmailUsageReport; }
            set { _enableEmailUsageReport = value; }
        }

        public bool EnableFiltering
        {
            get { return _enableFiltering; }
            set { _enableFiltering = value; }

        }

        public bool DisableLostMonitorSearch
        {
            get { return _disableLostMonitorSearch; }
            set { _disableLostMonitorSearch = value; }
        }

        #endregion
        //////////toggles

        #region window sizes
        public int DetailsHeight
        {
            get { return _detailsHeight; }
            set { _detailsHeight = value; }
        }

        public int ListWidth
        {
            get { return _listWidth; }
            set { _listWidth = value; }
        }

        public int PropertiesWidth
        {
            get { return _propertiesWidth; }
            set { _propertiesWidth = value; }
        }

        public int MonitorViewWidth
        {
            get { return _monitorViewWidth; }
            set { _monitorViewWidth = value; }
        }

        public int ProjectWidth
        {
            get { return _projectWidth; }
            set { _projectWidth = value; }
        }
        #endregion

        #region button colors
        /// <summary>
        /// The setter replaces the whole instance; ToBytes calls toBytes on it, so it must not be
        /// null when saving.
        /// </summary>
        public tvButtonColor ButtonColors
        {
            get { return _buttonColors; }
            set { _buttonColors = value; }
        }
        #endregion
        #region Export/Import
        /// <summary>
        /// Serializes every field in the version 7 order, which must stay identical to
        /// SettingsGetFromBinaryReaderV7: a 16-bit marker, the version byte, four path strings,
        /// eight window ints, four visibility bools, five panel ints, five flag bools, four report
        /// and layout strings, then the button color bytes. Strings are length-prefixed UTF-8, ints
        /// take four bytes little-endian and bools one byte.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            //send all data to the binary writer
            bw.Write((short)28928);
            // The version byte follows the marker and is the value SettingsGet switches on.
            bw.Write(VERSION);
            bw.Write(_driversPath);
            bw.Write(_templatesPath);
            bw.Write(_projectsPath);
            bw.Write(_lastProjectFileName);
            bw.Write(_mainTop);
            bw.Write(_mainLeft);
            bw.Write(_mainHeight);
            bw.Write(_mainWidth);
            bw.Write(_wizardTop);
            bw.Write(_wizardLeft);
            bw.Write(_wizardHeight);
            bw.Write(_wizardWidth);
            bw.Write(_listShow);
            bw.Write(_projectShow);
            bw.Write(_propertiesShow);
            bw.Write(_monitorViewShow);
            bw.Write(_detailsHeight);
            bw.Write(_listWidth);
            bw.Write(_propertiesWidth);
            bw.Write(_projectWidth);
            bw.Write(_monitorViewWidth);
            bw.Write(_toolTipEnabled);
            bw.Write(_loggingEnabled);
            bw.Write(_enableEmailUsageReport);
            bw.Write(_enableFiltering);
            bw.Write(_disableLostMonitorSearch);
            bw.Write(_usageReportPath);
            bw.Write(_usageReportToEmail);
            bw.Write(_usageReportCopyEmail);
            bw.Write(_lastLayout);

            // The button color block is written as raw bytes with no length prefix, so reading
            // depends on tvButtonColor.ColorGet consuming exactly what toBytes produced.
            bw.Write(_buttonColors.toBytes());

            //we have to return a byte array
            byte[] settings = ms.ToArray();

            //close the binary writer and the memmory stream
            bw.Close();
            ms.Close();

            return settings;
        }

        /// <summary>
        /// Reads one version byte and hands the same reader to the matching versioned parser, which
        /// advances it past all the settings fields. The caller must already have consumed the
        /// 16-bit marker that ToBytes writes first, because it is not read here. Any version byte
        /// outside 1 to 7 leaves settings null and reads nothing more, so callers get null for
        /// unknown data.
        /// </summary>
        public static tvPrivaLiaSettings SettingsGet(ref BinaryReader br)
        {
            tvPrivaLiaSettings settings = null;

            //we look at the version
            switch (br.ReadByte())
            {
                //incase this is the first version
                case 1:
                    // For example, a stream written as version 5 has a 5 here and goes to the V5
                    // parser, which expects the filtering flag but not the lost monitor search
                    // flag.
                    settings = SettingsGetFromBinaryReaderV1(ref br);
                    break;
                case 2:
                    settings = SettingsGetFromBinaryReaderV2(ref br);
                    break;
                case 3:
                    settings = SettingsGetFromBinaryReaderV3(ref br);
                    break;
                case 4:
                    settings = SettingsGetFromBinaryReaderV4(ref br);
                    break;
                case 5:
                    settings = SettingsGetFromBinaryReaderV5(ref br);
                    break;
                case 6:
                    settings = SettingsGetFromBinaryReaderV6(ref br);
                    break;
                case 7:
                    settings = SettingsGetFromBinaryReaderV7(ref br);
                    break;
            }

            return settings;
        }

        /// <summary>
        /// Version 1 layout: four path strings, four main window ints, three visibility bools and
        /// three panel ints. Everything else, including wizard geometry, monitor view settings,
        /// report addresses and button colors, keeps the parameterless constructor's defaults.
        /// </summary>
        private static tvPrivaLiaSettings SettingsGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvPrivaLiaSettings s = new tvPrivaLiaSettings();
            s.PathDrivers = br.ReadString();
            s.PathTemplates = br.ReadString();
            s.PathProjects = br.ReadString();
            s.LastProjectFileName = br.ReadString();
            s.MainTop = br.ReadInt32();
            s.MainLeft = br.ReadInt32();
            s.MainHeight = br.ReadInt32();
            s.MainWidth = br.ReadInt32();
            s.ListShow = br.ReadBoolean();
            s.ProjectShow = br.ReadBoolean();
            s.PropertiesShow = br.ReadBoolean();
            s.DetailsHeight = br.ReadInt32();
            s.ListWidth = br.ReadInt32();
            s.PropertiesWidth = br.ReadInt32();

            return s;
        }

        /// <summary>
        /// Version 2 is version 1 with the logging and email report flags and the three usage
        /// report strings appended after the panel sizes.
        /// </summary>
        private static tvPrivaLiaSettings SettingsGetFromBinaryReaderV2(ref BinaryReader br)
        {
            tvPrivaLiaSettings s = new tvPrivaLiaSettings();
            s.PathDrivers = br.ReadString();
            s.PathTemplates = br.ReadString();
            s.PathProjects = br.ReadString();
            s.LastProjectFileName = br.ReadString();
            s.MainTop = br.ReadInt32();
            s.MainLeft = br.ReadInt32();
            s.MainHeight = br.ReadInt32();
            s.MainWidth = br.ReadInt32();
            s.ListShow = br.ReadBoolean();
            s.ProjectShow = br.ReadBoolean();
            s.PropertiesShow = br.ReadBoolean();
            s.DetailsHeight = br.ReadInt32();
            s.ListWidth = br.ReadInt32();
            s.PropertiesWidth = br.ReadInt32();
            s._loggingEnabled = br.ReadBoolean();
            s.EnableEmailUsageReport = br.ReadBoolean();
            s.UsageReportPath = br.ReadString();
            s.UsageReportToEmail = br.ReadString();
            s.UsageReportCopyEmail = br.ReadString();

            return s;
        }

        /// <summary>
        /// Version 3 inserts MonitorViewShow after the other visibility bools, ProjectWidth and
        /// MonitorViewWidth after the panel sizes and the tooltip flag before logging, and appends
        /// LastLayout; since fields were inserted mid-stream, a version 2 stream cannot be read
        /// with this method.
        /// </summary>
        private static tvPrivaLiaSettings SettingsGetFromBinaryReaderV3(ref BinaryReader br)
        {
            tvPrivaLiaSettings s = new tvPrivaLiaSettings();
            s.PathDrivers = br.ReadString();
            s.PathTemplates = br.ReadString();
            s.PathProjects = br.ReadString();
            s.LastProjectFileName = br.ReadString();
            s.MainTop = br.ReadInt32();
            s.MainLeft = br.ReadInt32();
            s.MainHeight = br.ReadInt32();
            s.MainWidth = br.ReadInt32();
            s.ListShow = br.ReadBoolean();
            s.ProjectShow = br.ReadBoolean();
            s.PropertiesShow = br.ReadBoolean();
            s.MonitorViewShow = br.ReadBoolean();
            s.DetailsHeight = br.ReadInt32();
            s.ListWidth = br.ReadInt32();
            s.PropertiesWidth = br.ReadInt32();
            s.ProjectWidth = br.ReadInt32();
            s.MonitorViewWidth = br.ReadInt32();
            s.ToolTipShow = br.ReadBoolean();
            s._loggingEnabled = br.ReadBoolean();
            s.EnableEmailUsageReport = br.ReadBoolean();
            s.UsageReportPath = br.ReadString();
            s.UsageReportToEmail = br.ReadString();
            s.UsageReportCopyEmail = br.ReadString();
            s.LastLayout = br.ReadString();

            return s;
        }

        /// <summary>
        /// Version 4 is version 3 followed by the button color block, which ColorGet reads from the
        /// same reader position.
        /// </summary>
        private static tvPrivaLiaSettings SettingsGetFromBinaryReaderV4(ref BinaryReader br)
        {
            tvPrivaLiaSettings s = new tvPrivaLiaSettings();
            s.PathDrivers = br.ReadString();
            s.PathTemplates = br.ReadString();
            s.PathProjects = br.ReadString();
            s.LastProjectFileName = br.ReadString();
            s.MainTop = br.ReadInt32();
            s.MainLeft = br.ReadInt32();
            s.MainHeight = br.ReadInt32();
            s.MainWidth = br.ReadInt32();
            s.ListShow = br.ReadBoolean();
            s.ProjectShow = br.ReadBoolean();
            s.PropertiesShow = br.ReadBoolean();
            s.MonitorViewShow = br.ReadBoolean();
            s.DetailsHeight = br.ReadInt32();
            s.ListWidth = br.ReadInt32();
            s.PropertiesWidth = br.ReadInt32();
            s.ProjectWidth = br.ReadInt32();
            s.MonitorViewWidth = br.ReadInt32();
            s.ToolTipShow = br.ReadBoolean();
            s._loggingEnabled = br.ReadBoolean();
            s.EnableEmailUsageReport = br.ReadBoolean();
            s.UsageReportPath = br.ReadString();
            s.UsageReportToEmail = br.ReadString();
            s.UsageReportCopyEmail = br.ReadString();
            s.LastLayout = br.ReadString();
            s._buttonColors = tvButtonColor.ColorGet(br);

            return s;
        }

        private static tvPrivaLiaSettings SettingsGetFromBinaryReaderV5(ref BinaryReader br)
        {
            tvPrivaLiaSettings s = new tvPrivaLiaSettings();
            s.PathDrivers = br.ReadString();
            s.PathTemplates = br.ReadString();
            s.PathProjects = br.ReadString();
            s.LastProjectFileName = br.ReadString();
            s.MainTop = br.ReadInt32();
            s.MainLeft = br.ReadInt32();
            s.MainHeight = br.ReadInt32();
            s.MainWidth = br.ReadInt32();
            s.ListShow = br.ReadBoolean();
            s.ProjectShow = br.ReadBoolean();
            s.PropertiesShow = br.ReadBoolean();
            s.MonitorViewShow = br.ReadBoolean();
            s.DetailsHeight = br.ReadInt32();
            s.ListWidth = br.ReadInt32();
            s.PropertiesWidth = br.ReadInt32();
            s.ProjectWidth = br.ReadInt32();
            s.MonitorViewWidth = br.ReadInt32();
            s.ToolTipShow = br.ReadBoolean();
            s._loggingEnabled = br.ReadBoolean();
            s.EnableEmailUsageReport = br.ReadBoolean();
            // Version 5 adds EnableFiltering between the email report flag and the report strings,
            // so everything after it sits one byte later than in version 4.
            s.EnableFiltering = br.ReadBoolean();
            s.UsageReportPath = br.ReadString();
            s.UsageReportToEmail = br.ReadString();
            s.UsageReportCopyEmail = br.ReadString();
            s.LastLayout = br.ReadString();
            s._buttonColors = tvButtonColor.ColorGet(br);

            return s;
        }

        /// <summary>
        /// Version 6 adds the lost monitor search flag directly after EnableFiltering.
        /// </summary>
        private static tvPrivaLiaSettings SettingsGetFromBinaryReaderV6(ref BinaryReader br)
        {
            tvPrivaLiaSettings s = new tvPrivaLiaSettings();
            s.PathDrivers = br.ReadString();
            s.PathTemplates = br.ReadString();
            s.PathProjects = br.ReadString();
            s.LastProjectFileName = br.ReadString();
            s.MainTop = br.ReadInt32();
            s.MainLeft = br.ReadInt32();
            s.MainHeight = br.ReadInt32();
            s.MainWidth = br.ReadInt32();
            s.ListShow = br.ReadBoolean();
            s.ProjectShow = br.ReadBoolean();
            s.PropertiesShow = br.ReadBoolean();
            s.MonitorViewShow = br.ReadBoolean();
            s.DetailsHeight = br.ReadInt32();
            s.ListWidth = br.ReadInt32();
            s.PropertiesWidth = br.ReadInt32();
            s.ProjectWidth = br.ReadInt32();
            s.MonitorViewWidth = br.ReadInt32();
            s.ToolTipShow = br.ReadBoolean();
            s._loggingEnabled = br.ReadBoolean();
            s.EnableEmailUsageReport = br.ReadBoolean();
            s.EnableFiltering = br.ReadBoolean();
            s._disableLostMonitorSearch = br.ReadBoolean();
            s.UsageReportPath = br.ReadString();
            s.UsageReportToEmail = br.ReadString();
            s.UsageReportCopyEmail = br.ReadString();
            s.LastLayout = br.ReadString();
            s._buttonColors = tvButtonColor.ColorGet(br);

            return s;
        }

        /// <summary>
        /// Version 7 is the current layout and must mirror ToBytes field for field; it adds the
        /// four wizard window ints right after the main window ints.
        /// </summary>
        private static tvPrivaLiaSettings SettingsGetFromBinaryReaderV7(ref BinaryReader br)
        {
            tvPrivaLiaSettings s = new tvPrivaLiaSettings();
            s.PathDrivers = br.ReadString();
            s.PathTemplates = br.ReadString();
            s.PathProjects = br.ReadString();
            s.LastProjectFileName = br.ReadString();
            s.MainTop = br.ReadInt32();
            s.MainLeft = br.ReadInt32();
            s.MainHeight = br.ReadInt32();
            s.MainWidth = br.ReadInt32();
            // Wizard geometry exists only from version 7 on; older streams keep the
            // 100,100,485,648 defaults.
            s.WizardTop = br.ReadInt32();
            s.WizardLeft = br.ReadInt32();
            s.WizardHeight = br.ReadInt32();
            s.WizardWidth = br.ReadInt32();
            s.ListShow = br.ReadBoolean();
            s.ProjectShow = br.ReadBoolean();
            s.PropertiesShow = br.ReadBoolean();
            s.MonitorViewShow = br.ReadBoolean();
            s.DetailsHeight = br.ReadInt32();
            s.ListWidth = br.ReadInt32();
            s.PropertiesWidth = br.ReadInt32();
            s.ProjectWidth = br.ReadInt32();
            s.MonitorViewWidth = br.ReadInt32();
            s.ToolTipShow = br.ReadBoolean();
            s._loggingEnabled = br.ReadBoolean();
            s.EnableEmailUsageReport = br.ReadBoolean();
            s.EnableFiltering = br.ReadBoolean();
            s._disableLostMonitorSearch = br.ReadBoolean();
            s.UsageReportPath = br.ReadString();
            s.UsageReportToEmail = br.ReadString();
            s.UsageReportCopyEmail = br.ReadString();
            s.LastLayout = br.ReadString();
            s._buttonColors = tvButtonColor.ColorGet(br);
            return s;
        }






        #endregion
        #endregion
    }

    #endregion

}
