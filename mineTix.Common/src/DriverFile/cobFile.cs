/*
 * Assembles a list of file items into one binary image laid out as a 4-byte magic, one header per
 * file, a single zero byte ending the directory, then every file's contents back to back. Each
 * header carries the offset where its data starts, so that offset is set on the item just before
 * its header is written. It comes from the summed header lengths and the lengths of the earlier
 * files. A separate definition format stores a file count followed by each item's own definition.
 * The collection class at the end is a typed list of these objects.
 */
using System;
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.DriverFile
{
    public class cobFile
    {
	    private const int COBOXFILE_MAX_SIZE        = 0x10000;
	    private const int COBOX_MAGIC_SIZE          = 0x04;
	    private const int COBOX_ENDDIRECTORY_SIZE	= 0x01;

        private string _cobFileName;
	    /// <summary>
	    /// Written verbatim at the start of every image; its length must stay equal to
	    /// COBOX_MAGIC_SIZE, which the offset calculation relies on.
	    /// </summary>
	    private byte[] _coboxMagic = { 0x43, 0x6F, 0x42, 0x31};
        private cobFileItemCollection _files;

        public cobFile(string cobFileName)
        {
            _cobFileName = cobFileName;
            _files = new cobFileItemCollection();
        }

        public string FileName
        {
            get {return _cobFileName;}
            set{_cobFileName=value;}
        }

        public cobFileItemCollection Files
        {
            get{return _files;}
            set{_files=value;}
        }

        public void FileAdd(string filePathName)
        {
           cobFileItem item = new cobFileItem(filePathName);
           _files.Add(item);
        }

        public void FileAdd(string filePathNameOnLocalPC, string filePathNameOnServer)
        {
            cobFileItem item = new cobFileItem(filePathNameOnLocalPC, filePathNameOnServer);
            _files.Add(item);
        }

        /// <summary>
        /// Matches on the local file name without its path and removes only the first match; an
        /// unknown name leaves the list unchanged.
        /// </summary>
        public void FileRemove(string fileName)
        {
            for (int i=0; i< _files.Count; i++)
            {
                if (_files[i].FileNameOnLocalPC == fileName)
                {
                    _files.RemoveAt(i);
                    return;
                }
            }
        }

	    public byte[] ToBytes()
	    {
           return GetByteArray(false);
	    }

	    public byte[] ToDefinition()
	    {
            MemoryStream definitionStream = new MemoryStream();
            BinaryWriter definitionWriter = new BinaryWriter(definitionStream);
		
            // write a file count
           definitionWriter.Write((byte)_files.Count);

            // write a info on each file to the stream
            foreach(cobFileItem file in _files)
            {
               definitionWriter.Write(file.ToDefinition());
            }
	
		    byte[] ReturnValue = definitionStream.ToArray();
		    definitionWriter.Close();
		    definitionStream.Close();

		    return ReturnValue;
	   }

        public byte[] ToDriver()
        {
		    MemoryStream driverStream = new MemoryStream();
		    BinaryWriter driverWriter = new BinaryWriter(driverStream);

		    driverWriter.Write(_coboxMagic);

		    for (int i=0; i< _files.Count; i++)
		    {
                // Example: two files whose headers total 40 bytes put the first file's data at 4 +
                // 40 + 1 = 45; if that file holds 100 bytes, the second starts at 145.
                if (i == 0) 
				    _files[i].fileStartPosition = COBOX_MAGIC_SIZE + FileHeaderLengthTotal() + COBOX_ENDDIRECTORY_SIZE;
                else
				    _files[i].fileStartPosition = _files[i-1].fileStartPosition + _files[i-1].fileLength;

			    driverWriter.Write(_files[i].FileHeader);			    
		    }

            // BinaryWriter writes false as one zero byte, which is the directory terminator
            // counted by COBOX_ENDDIRECTORY_SIZE.
            driverWriter.Write((bool)false);
    	
		    // Contents must be written in the same order as the headers, since each start position
		    // was derived from the previous file's length.
		    for (int i=0; i< _files.Count; i++)
		    {			  
			    driverWriter.Write(_files[i].fileContents);
		    }
    			
		    byte[] ReturnValue = driverStream.ToArray();
            driverWriter.Close();
            driverStream.Close();

		    return ReturnValue;
        }

	    public byte[] ToBytes(bool IncludeLocalFilePathInfo)
	    {
		    return GetByteArray(IncludeLocalFilePathInfo);
	    }	

	    /// <summary>
	    /// Produces the same layout as ToDriver and likewise overwrites each item's start position
	    /// as a side effect.
	    /// </summary>
	    private byte[] GetByteArray(bool IncludeLocalFilePathInfo)
	    {
		    MemoryStream driverStream = new MemoryStream();
		    BinaryWriter driverWriter = new BinaryWriter(driverStream);

            driverWriter.Write(_coboxMagic);

		    for (int i=0; i< _files.Count; i++)
		    {
				if (i==0) 
					_files[i].fileStartPosition = COBOX_MAGIC_SIZE + FileHeaderLengthTotal() + COBOX_ENDDIRECTORY_SIZE;
				else
					_files[i].fileStartPosition = _files[i-1].fileStartPosition + _files[i-1].fileLength;

				driverWriter.Write(_files[i].FileHeader);			    
		    }

            driverWriter.Write((bool)false);

		    for (int i=0; i< _files.Count; i++)
		    {			  
			    driverWriter.Write(_files[i].fileContents);
		    }

		    byte[] _driverFile = driverStream.ToArray();

		    driverWriter.Close();
		    driverStream.Close();

		    return _driverFile;
	    }

        /// <summary>
        /// Sums the header sizes each item reports in advance; the image is only consistent if
        /// these match the bytes FileHeader actually emits.
        /// </summary>
        private int FileHeaderLengthTotal()
        {
            int returnValue = 0;
            foreach (cobFileItem file in _files)
            {
                returnValue += file.FileHeaderLength;
            }

            return returnValue;
        }

    }

    /// <summary>
    /// Typed wrapper over CollectionBase that casts stored objects to cobFile.
    /// </summary>
    public class cobFileCollection : System.Collections.CollectionBase 
    {
        public cobFileCollection() { }
        public cobFile this[int index] 
        {
            get { return (cobFile)List[index]; }
            set { List[index] = (cobFile)value;} 
        }
        public int Add(cobFile item) { return List.Add(item); }
        public void Insert(int index, cobFile item) { List.Insert(index, item); }
        public void Remove(cobFile item) { List.Remove(item); }
        public int IndexOf(cobFile item) { return List.IndexOf(item); }
        public bool Contains(cobFile item) { return List.Contains(item); }
    }
}
