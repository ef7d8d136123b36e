/*
 * Describes one file to be packed into an image: its local path, the path it will have on the
 * server side, and its raw bytes. The constructors and SetFileOnLocalPC split a path at its last
 * backslash and load the local file if it exists. Text and HTML files get a fixed HTTP-style
 * header in front of their bytes. FileHeader serialises the directory entry for the image, using a
 * start position that the owning container assigns first, while ToDefinition stores both paths
 * together with the data. The typed collection at the end holds these items in order.
 */
using System;
using System.IO;
using System.Text;
using mineTix.Common.Helpers;

namespace mineTix.Common.DriverFile
{
	public class cobFileItem
	{
		/// <summary>
		/// The layout offsets chain from one another: name length at 0, data length at 1, start
		/// position at 3 and the name itself at 7.
		/// </summary>
		private const int FILEDATA_MAX_SIZE					= 0x10000;
		private const int FILENAME_LENGTH_POSITION			= 0x00;
		private const int FILENAME_LENGTH_SIZE				= 0x01;
		private const int FILEDATA_LENGTH_POSITION			= FILENAME_LENGTH_POSITION + FILENAME_LENGTH_SIZE;
		private const int FILEDATA_LENGTH_SIZE				= 0x02;
		private const int FILEDATA_STARTPOSITION_POSITION	= FILEDATA_LENGTH_POSITION + FILEDATA_LENGTH_SIZE;
		private const int FILEDATA_STARTPOSITION_SIZE		= 0x04;
		private const int FILENAME_POSITION					= FILEDATA_STARTPOSITION_POSITION + FILEDATA_STARTPOSITION_SIZE;
		private const int FILENAME_MAX_SIZE					= 0xFF;

        private int    _fileStartPosition = 0x00;
		private string _fileNameOnServer  = String.Empty;
		private string _filePathOnServer  = String.Empty;
		private string _fileNameOnLocalPC = String.Empty;
		private string _filePathOnLocalPC = String.Empty;

        private byte[] _fileData          = new byte[0];

		public cobFileItem()
		{
		}

        /// <summary>
        /// The server name is taken from the local file name alone, so the server path is empty; a
        /// missing file leaves the data as the empty array from the field initialiser.
        /// </summary>
        public cobFileItem(string fileName)
        {
            bool isTextHTML=false;
            // The extension test is case-sensitive, so ".TXT" or ".HTML" files are loaded without
            // the text header.
            if (fileName.EndsWith(".txt") || fileName.EndsWith(".htm") || fileName.EndsWith(".html")) 
            {
                isTextHTML = true;
            }

            _fileStartPosition = 0x00;

            ParseOnLocalPCFilePathName(fileName);
            ParseOnServerFilePathName(_fileNameOnLocalPC);

            if (File.Exists(fileName)) 
                setFileContents(isTextHTML);
		}

        public cobFileItem(string fileNameLocal, string fileNameRemote)
		{			
            bool isTextHTML=false;
            if (fileNameLocal.EndsWith(".txt") || fileNameLocal.EndsWith(".htm") || fileNameLocal.EndsWith(".html")) 
            {
                isTextHTML = true;
            }

            _fileStartPosition = 0x00;

            ParseOnLocalPCFilePathName(fileNameLocal);
            ParseOnServerFilePathName(fileNameRemote);

            if (File.Exists(fileNameLocal))
                  setFileContents(isTextHTML);
            else
                  _fileData = new byte[0];			
		}

		/// <summary>
		/// Counts only the server file name, not its path, unlike the header, which uses the full
		/// server path.
		/// </summary>
		public int fileNameLength
		{
			get{return _fileNameOnServer.Length;}
		}

        public int fileLength
        {
            get 
            {
               int fileSize = 0x00;
               // _fileData can become null through the fileContents setter, and this property then
               // reports 0.
               if (_fileData != null)
                   fileSize = _fileData.Length;
	
                return fileSize;
            }
        }

        public int fileStartPosition
        {
            get{return _fileStartPosition;}
            set{_fileStartPosition = value;}
        }

		public string FileNameOnLocalPC
		{
			get{return _fileNameOnLocalPC;}
		}

		public string FileNameOnServer
		{
			get{return _fileNameOnServer;}
		}

		public byte[] FileHeader
		{
			get 
			{
				MemoryStream fileHeader = new MemoryStream();
				BinaryWriter fileHeaderWriter = new BinaryWriter(fileHeader);

				// A single byte holds the path length, so paths over 255 characters would wrap;
				// the two false values add two zero bytes between the data length and the start
				// position.
				fileHeaderWriter.Write((byte)FilePathNameOnServer.Length);
				fileHeaderWriter.Write(tvByteArrayHelper.Instance.getWord(_fileData.Length));
				fileHeaderWriter.Write(false); 
				fileHeaderWriter.Write(false);
                fileHeaderWriter.Write(tvByteArrayHelper.Instance.getWord(_fileStartPosition));
				fileHeaderWriter.Write(Encoding.ASCII.GetBytes(FilePathNameOnServer));
				
				return fileHeader.ToArray();
			}
		}	

		/// <summary>
		/// Used to work out data offsets before any header is written; it counts the full server
		/// path, as the real header does.
		/// </summary>
		public int FileHeaderLength
		{
			// Example: a server path "web\index.htm" of 13 characters gives 13 + 1 + 2 + 4 = 20.
			get{return FilePathNameOnServer.Length+FILENAME_LENGTH_SIZE+FILEDATA_LENGTH_SIZE+FILEDATA_STARTPOSITION_SIZE;}
		}
		
		public byte[] fileContents
		{
			get{return _fileData;}
            set{_fileData = value;}
		}

		public string FilePathNameOnLocalPC
		{
			get{return _filePathOnLocalPC+_fileNameOnLocalPC;}
		}

		public string FilePathNameOnServer
		{
			get{return _filePathOnServer+_fileNameOnServer;}
		}

		public int DefinitionLength
		{
			// Always 0, whatever the item holds.
			get{return 0x00;}
		}

		public void SetFileOnLocalPC(string filePathName)
		{
            bool isTextHTML=false;
			ParseOnLocalPCFilePathName(filePathName);
            // A server name that is already set is kept; only an empty one is filled from the
            // local file name.
            if (_fileNameOnServer == String.Empty)
                ParseOnServerFilePathName(_fileNameOnLocalPC);
            if (_fileNameOnLocalPC.EndsWith(".txt") || _fileNameOnLocalPC.EndsWith(".htm") || _fileNameOnLocalPC.EndsWith(".html")) 
            {
                isTextHTML = true;
            }
            if (File.Exists(filePathName)) 
                setFileContents(isTextHTML);
		}

		public void SetFileOnServer(string filePathName)
		{			
			ParseOnServerFilePathName(filePathName);
		}

		public byte[] ToDefinition()
		{
            MemoryStream definitionStream = new MemoryStream();
            BinaryWriter definitionWriter = new BinaryWriter(definitionStream);

		    //write file name	
            definitionWriter.Write(FilePathNameOnLocalPC);
            //write the Server Path name for information in the coBox configuration
            definitionWriter.Write(FilePathNameOnServer);
            //write the file size
		    definitionWriter.Write(tvByteArrayHelper.Instance.getWord(_fileData.Length));
            //write the file
		    definitionWriter.Write(_fileData);

            byte[] returnValue = definitionStream.ToArray();
		    definitionWriter.Close();
		    definitionStream.Close();

            return returnValue;
        }

		private void setFileContents(bool isText)
		{
            // Reopens the file from the parsed path and name joined again, which equals the
            // original argument because the parsed path keeps its trailing backslash.
            FileStream fs = File.Open(FilePathNameOnLocalPC, FileMode.Open, FileAccess.Read, FileShare.Read);
		
            string TEXTHTML_HEADER ="HTTP/1.1 200\r\n" +
                "Content Type: text/plain\r\n\r\n";
	
            // For text files the buffer is the header length plus the file length, and the file
            // bytes are read in right after the header.
            int isTextHTMLHeaderLength = isText ? TEXTHTML_HEADER.Length : 0;
			//allocate the buffer to be the length of the file and contain the header
            _fileData = new byte[fs.Length+isTextHTMLHeaderLength];
						
			//copy the header for content types
            if (isText == true)	Encoding.ASCII.GetBytes(TEXTHTML_HEADER, 0, TEXTHTML_HEADER.Length, _fileData, 0);
		    //copy the file data to the array
            fs.Read(_fileData, isTextHTMLHeaderLength, (int)fs.Length);
		    fs.Close();
        }

		private void ParseOnServerFilePathName(string filePathName)
		{
			// Example: "c:\web\index.htm" yields path "c:\web\" and name "index.htm"; a string
			// with no backslash becomes the name with an empty path, and forward slashes are not
			// treated as separators.
			int iPos = filePathName.LastIndexOf("\\");

			if (iPos == -1)
			{
				_fileNameOnServer = filePathName;
				_filePathOnServer = String.Empty;
			}
			else
			{
				_fileNameOnServer = filePathName.Substring(iPos+1, filePathName.Length - iPos -1);
				_filePathOnServer = filePathName.Substring(0, iPos+1);
			}
		}

		private void ParseOnLocalPCFilePathName(string filePathName)
		{
			int iPos = filePathName.LastIndexOf("\\");

			if (iPos == -1)
			{
				_fileNameOnLocalPC = filePathName;
				_filePathOnLocalPC = String.Empty;
			}
			else
			{
				_fileNameOnLocalPC = filePathName.Substring(iPos+1, filePathName.Length - iPos -1);
				_filePathOnLocalPC = filePathName.Substring(0, iPos+1);
			}
		}
	}

	/// <summary>
	/// Typed wrapper over CollectionBase; its order is the order in which headers and contents are
	/// written.
	/// </summary>
	public class cobFileItemCollection : System.Collections.CollectionBase 
	{
		public cobFileItemCollection() { }
		public cobFileItem this[int index] 
		{
			get { return (cobFileItem)List[index]; }
			set { List[index] = (cobFileItem)value;} 
		}
		public int Add(cobFileItem item) { return List.Add(item); }
		public void Insert(int index, cobFileItem item) { List.Insert(index, item); }
		public void Remove(cobFileItem item) { List.Remove(item); }
		public int IndexOf(cobFileItem item) { return List.IndexOf(item); }
		public bool Contains(cobFileItem item) { return List.Contains(item); }
	}
}
