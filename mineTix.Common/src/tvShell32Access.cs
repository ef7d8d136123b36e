using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
 
namespace mineTix.Common
{
    /// <summary>
    /// Wraps shell32 calls for one file at a time. The last SHGetFileInfo result is cached and
    /// reused until a different file name is asked for.
    /// </summary>
    public class tvShell32Access
    {
        // SHGetFileInfo constants
        private const uint SHGFI_ICON              = 0x100;
        private const uint SHGFI_DISPLAYNAME       = 0x200;
        //SHGetFileInfo constants for clearer code
        private const uint SHGFI_LARGEICON = 0x000000000;
        private const uint SHGFI_SMALLICON = 0x000000001;

        //FindExecutableA return value - for successful api call it is a number greater than 32
        private const uint S_OK = 32;

        // ShowOptions declared in the API call ShellExecute
        private enum ShowOptions : int
        {
            SW_HIDE                     = 0,
            SW_SHOWNORMAL               = 1,
            SW_SHOWMAXIMIZED            = 2,
            SW_SHOWMINIMIZED            = 3,
            SW_SHOWNOACTIVE             = 4,
            SW_SHOW                     = 5,
            SW_MINIMIZE                 = 6,
            SW_SHOWMINNOACTIVE          = 7,
            SW_SHOWNA                   = 8,
            SW_RESTORE                  = 9,
        }

 
        // SHFILEINFO structure used by the API call SHGetFileInfo
        private struct SHFILEINFO
        {
            public IntPtr   hIcon;
            public int      iIcon;   //!< icon
            public uint     dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]   //!< size, in TCHARs, of the szDisplayName member
            public string   szDisplayName;   //!< display name (or path name) of the file
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]   //!< size, in TCHARs, of the szTypeName member
            public string   szTypeName;   //!< type name of the file      
        }

        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(
            string pszPath,             //!< [in] pointer to a null-terminated string of maximum length MAX_PATH that contains the full path and file name of the file to be examined
            uint dwFileAttributes,             //!< [in] combination of one or more file attribute flags (FILE_ATTRIBUTE_ values as defined in Winnt.h)
            ref SHFILEINFO psfi,         //!< [out] pointer to a SHFILEINFO structure to receive the file information
            uint cbSizeFileInfo,             //!< [in] size, in bytes, of the SHFILEINFO structure pointed to by the psfi parameter.
            uint uFlags                      //!< [in] flags that specify the file information to retrieve
        );

        [DllImport("shell32.dll")]
        private static extern long FindExecutableA(string 
        lpFile, string lpDirectory, StringBuilder lpResult);

        [DllImport("shell32.dll")]
        private static extern IntPtr ShellExecute(IntPtr handle, string operation, 
        string file, string parameters, string directory, int cmdShow);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, 
        [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

        private SHFILEINFO  _shinfo;
        private string      _currentFileName;

        public tvShell32Access()
        {
            _shinfo = new SHFILEINFO();
            _currentFileName = "";
        }

        public tvShell32Access(string fileName)
        {
            _shinfo     = new SHFILEINFO();
            _currentFileName = fileName;

            // Both display name and icon are fetched in one call, so later GetFileDescriptor and
            // GetFileIcon calls for the same name need no new call.
            SHGetFileInfo(
                fileName, 
                0,
                ref _shinfo,
                (uint)Marshal.SizeOf(_shinfo),
                SHGFI_DISPLAYNAME | SHGFI_ICON );
        }

        public string GetFileDescriptor(string fileName)
        {
            // The cache is keyed on the exact name string, so a name differing only in case or
            // separators triggers a fresh lookup.
            if(fileName != _currentFileName)
            {
                if(_shinfo.hIcon != IntPtr.Zero)
                {
                    DestroyIcon(_shinfo.hIcon);
                }
                if(SHGetFileInfo(
                    fileName, 
                    0,
                    ref _shinfo,
                    (uint)Marshal.SizeOf(_shinfo),
                    SHGFI_DISPLAYNAME | SHGFI_ICON ) == IntPtr.Zero)
                {
                    _shinfo = new SHFILEINFO();
                }
                _currentFileName = fileName;
            }
            // If SHGetFileInfo failed, this returns null.
            return _shinfo.szDisplayName;
        }

        public Icon GetFileIcon(string fileName)
        {
            if(fileName != _currentFileName)
            {
                if(_shinfo.hIcon != IntPtr.Zero)
                {
                    DestroyIcon(_shinfo.hIcon);
                }
                if(SHGetFileInfo(
                    fileName, 
                    0,
                    ref _shinfo,
                    (uint)Marshal.SizeOf(_shinfo),
                    SHGFI_DISPLAYNAME | SHGFI_ICON ) == IntPtr.Zero)
                {
                    _shinfo = new SHFILEINFO();
                }
                _currentFileName = fileName;
            }

            // A zero handle means the shell returned no icon, so null is returned instead of
            // wrapping an empty handle.
            if((int)_shinfo.hIcon != 0)
            {
                // The Icon holds its own copy of the shell's handle, so it stays valid after the
                // cached handle is released on a later lookup.
                return (Icon)Icon.FromHandle(_shinfo.hIcon).Clone();
            }
            else
            {
                return null;
            }
        }

        public bool FileExecute(string fileName)
        {
            // ShellExecute reports success with a value greater than 32. Values of 32 or below are
            // error codes, so they map to false.
            if(ShellExecute(IntPtr.Zero, null, fileName, null, null, (int)ShowOptions.SW_SHOW).ToInt64() >  S_OK)
            {
                return true;
            }
            return false;
        }

        public string GetAppDataPath()
        {
            // 260 characters matches MAX_PATH, which the shell expects as the minimum buffer for a
            // folder path.
            StringBuilder sb = new StringBuilder(260);
            SHGetSpecialFolderPath(IntPtr.Zero, sb, 0x23, false);
            return sb.ToString();
        }

        public string GetProgramPath()
        {
            StringBuilder sb = new StringBuilder(260);
            // The SpecialFolder value is passed straight through as the CSIDL folder number.
            SHGetSpecialFolderPath(IntPtr.Zero, sb, (int)Environment.SpecialFolder.ProgramFiles, false);
            return sb.ToString();
        }
    }
}
