using System;
using System.IO;
using System.Text;
using mineTix.Common.Helpers;

namespace mineTix.Common.DriverFile
{
    /// <summary>
    /// One file inside a tvFileGroup image. HTML files get an HTTP header in front of their data;
    /// .txt files do not, unlike cobFileItem.
    /// </summary>
    public class tvFileItem
    {
        const int FILENAME_MAX_LENGTH = 255;

        const int FILENAME_LENGTH_POSITION = 0x00;
        const int FILENAME_LENGTH_SIZE = 0x01;
        /// <summary>
        /// Positions 0x00–0x06 hold name length, data length and start offset; the name begins at
        /// 0x07.
        /// </summary>
        const int FILENAME_POSITION = 0x07;

        const int FILEDATA_MAX_SIZE = 65535;
        const int FILEDATA_LENGTH_POSITION = 0x01;
        const int FILEDATA_LENGTH_SIZE = 0x02;
        const int FILEDATA_STARTPOSITION_POS = 0x03;
        const int FILEDATA_STARTPOSITION_SIZE = 0x04;

        /// <summary>
        /// The length of this prefix is included in FileDataLength and in the length field of the
        /// header.
        /// </summary>
        const string TEXTHTML_HEADER = "HTTP/1.1 200\r\n" +
                                       "Content-type: text/html\r\n\r\n";

        private bool _isROMPrimary = false;
        private bool _isROMSecondary = false;
        private bool _isTextHTML=false;

		private string _fileNameOnServer = String.Empty;
        private string _filePathOnServer = String.Empty;
        private string _fileNameOnLocalPC = String.Empty;
        private string _filePathOnLocalPC = string.Empty;

        private int _fileStartPosition = 0x00;
        private byte[] _fileData;

        public tvFileItem(string filePathNameOnLocalPC)
        {
            parseFilePathNameOnLocalPC(filePathNameOnLocalPC);
            parseFilePathNameOnServer(_fileNameOnLocalPC);

            if (_fileNameOnLocalPC.EndsWith(".htm") || _fileNameOnLocalPC.EndsWith(".html"))
            {
                _isTextHTML = true;
            }

            if (File.Exists(filePathNameOnLocalPC))
                loadFile(filePathNameOnLocalPC);
        }

        public tvFileItem(string filePathNameOnLocalPC, string filePathNameOnServer)
        {
            parseFilePathNameOnServer(filePathNameOnServer);
            // An empty local path leaves _fileData null, so FileHeader and FileDataLength throw
            // until FileData is set.
            if (filePathNameOnLocalPC != String.Empty)
            {
                parseFilePathNameOnLocalPC(filePathNameOnLocalPC);
                _isTextHTML = _fileNameOnLocalPC.EndsWith(".htm") || _fileNameOnLocalPC.EndsWith(".html");
                if (File.Exists(filePathNameOnLocalPC)) loadFile(filePathNameOnLocalPC);
            }
        }

        public tvFileItem(string filePathNameOnServer, byte[] fileData)
        {
            parseFilePathNameOnServer(filePathNameOnServer);
            _fileData = fileData;
        }

        public string FileNameOnServer
        {
            get { return _fileNameOnServer; }
            set { _fileNameOnServer = value; }
        }

        public string FilePathOnServer
        {
            get { return _filePathOnServer; }
            set { _filePathOnServer = value; }
        }

        public string FileNameOnLocalPC
        {
            get { return _fileNameOnLocalPC; }
            set { _fileNameOnLocalPC = value; }
        }

        public string FilePathOnLocalPC
        {
            get { return _filePathOnLocalPC; }
            set { _filePathOnLocalPC = value; }
        }

        public int FileStartPosition
        {
            get { return _fileStartPosition; }
            set { _fileStartPosition = value; }
        }

        /// <summary>
        /// Here the two zero bytes come after both words, the reverse of cobFileItem's order; the
        /// device reader must use the same layout.
        /// </summary>
        public byte[] FileHeader
        {
            get
            {
                MemoryStream fileHeader = new MemoryStream();
                BinaryWriter fileHeaderWriter = new BinaryWriter(fileHeader);

                fileHeaderWriter.Write((byte)FilePathNameOnServer.Length);                
                // Passing true to GetWordFromInteger selects the helper's byte order for both
                // words.
                fileHeaderWriter.Write(tvByteArrayHelper.GetWordFromInteger(_fileData.Length, true)); 
                fileHeaderWriter.Write(tvByteArrayHelper.GetWordFromInteger(_fileStartPosition, true));
                fileHeaderWriter.Write(false);
                fileHeaderWriter.Write(false);
                fileHeaderWriter.Write(Encoding.ASCII.GetBytes(FilePathNameOnServer));

                byte[] returnValue = fileHeader.ToArray();
                fileHeaderWriter.Close();
                fileHeader.Close();
                return returnValue;
            }
        }

        public byte[] FileData
        {
            get { return _fileData; }
            set { _fileData = value; }
        }

        public bool IsROM
        {
            get { return ((_isROMPrimary == true) || (_isROMSecondary == true)); }
        }

        public int FileHeaderLength
        {
            // Includes the server folder, so it matches the path FileHeader actually writes.
            get { return _fileNameOnServer.Length + _filePathOnServer.Length + FILENAME_LENGTH_SIZE + FILEDATA_LENGTH_SIZE + FILEDATA_STARTPOSITION_SIZE; }
        }

        public int FileDataLength
        {
            get { return _fileData.Length; }
        }

        public int FileSize
        {
            get { return FileHeaderLength + FileDataLength; }
        }

        public string FilePathNameOnServer
        {
            get { return _filePathOnServer + _fileNameOnServer; }
        }

        public string FilePathNameOnLocalPC
        {
            get { return _filePathOnLocalPC + _fileNameOnLocalPC; }
        }

        public void SetFileOnLocalPC(string filePathName)
        {
            parseFilePathNameOnLocalPC(filePathName);
            if (_fileNameOnServer == String.Empty) parseFilePathNameOnServer(_fileNameOnLocalPC);
            _isTextHTML = _fileNameOnLocalPC.EndsWith(".htm") || _fileNameOnLocalPC.EndsWith(".html");
            if (File.Exists(filePathName)) loadFile(filePathName);
        }

        public void parseFilePathNameOnServer(string filePathName)
        {
            int iPos = filePathName.LastIndexOf("\\");

            if (iPos == -1)
            {
                _fileNameOnServer = filePathName;
                _filePathOnServer = string.Empty;
            }
            else
            {
                _fileNameOnServer = filePathName.Substring(iPos + 1, filePathName.Length - iPos - 1);
                _filePathOnServer = filePathName.Substring(0, iPos + 1);
            }
        }

        private void parseFilePathNameOnLocalPC(string filePathName)
        {
            int iPos = filePathName.LastIndexOf("\\");

            if (iPos == -1)
            {
                _fileNameOnLocalPC = filePathName;
                _filePathOnLocalPC = string.Empty;
            }
            else
            {
                _fileNameOnLocalPC = filePathName.Substring(iPos + 1, (filePathName.Length - iPos - 1));
                _filePathOnLocalPC = filePathName.Substring(0, (iPos + 1));
            }
        }

        private void loadFile(string filePathName)
        {
            // The file is opened for reading only and may stay open elsewhere.
            FileStream fs = new FileStream(filePathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            int fileSizeOnDisk = (int)fs.Length;

            if (_isTextHTML == false)
            {
                _fileData = new byte[fileSizeOnDisk];
                fs.Read(_fileData, 0, fileSizeOnDisk);
            }
            else
            {
                _fileData = new byte[fileSizeOnDisk + TEXTHTML_HEADER.Length];
                Encoding.ASCII.GetBytes(TEXTHTML_HEADER, 0, TEXTHTML_HEADER.Length, _fileData, 0);
                fs.Read(_fileData, TEXTHTML_HEADER.Length, fileSizeOnDisk);
            }

            fs.Close();
        }
    }

    public class tvFileItemCollection : System.Collections.CollectionBase 
    {
        public tvFileItemCollection() { }
        public tvFileItem this[int index] 
        {
            get { return (tvFileItem)List[index]; }
            set { List[index] = (tvFileItem)value;} 
        }
        public int Add(tvFileItem item) { return List.Add(item); }
        public void Insert(int index, tvFileItem item) { List.Insert(index, item); }
        public void Remove(tvFileItem item) { List.Remove(item); }
        public int IndexOf(tvFileItem item) { return List.IndexOf(item); }
        public bool Contains(tvFileItem item) { return List.Contains(item); }
    }
}
