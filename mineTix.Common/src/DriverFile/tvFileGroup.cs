/*
 * Holds a group of file items and packs them into the same image layout: magic, all headers, one
 * zero terminator byte, then all data. Instead of re-summing headers at build time, it keeps
 * running totals of header and data length. FileAdd increases these totals, FileRemove decreases
 * them, and ToBytes uses the header total for the first start offset. The typed collection at the
 * end holds groups.
 */
using System;
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.DriverFile
{
    public class tvFileGroup
    {
        const int COBOXFILE_MAX_SIZE = 65535;
        const int COBOX_MAGIC_SIZE = 0x04;
        const int COBOX_ENDDIRECTORY_SIZE = 0x01;

        private tvFileGroupItemType _groupType;        
        /// <summary>
        /// Items added through this property's setter or directly through the collection bypass the
        /// running totals, so offsets stay correct only when every change goes through FileAdd and
        /// FileRemove.
        /// </summary>
        private tvFileItemCollection _files = new tvFileItemCollection();

        private int _fileSize;
        private int _fileHeaderLength;
        private int _fileDataLength;
        private byte[] _fileData;
        private byte[] _coboxMagic = { 0x43, 0x6F, 0x42, 0x31 };

        public tvFileGroup()
        {
        }

        public tvFileGroupItemType ItemType
        {
            get { return _groupType; }
            set { _groupType = value; }
        }

        public tvFileItemCollection Files
        {
            get { return _files; }
            set { _files = value; }
        }    

        public int FileSize
        {
            // Reports the running header and data totals, which is the image size less the five
            // magic and terminator bytes, as long as each item's header matches its reported
            // length.
            get { return _fileHeaderLength + _fileDataLength; }
            set { _fileSize = value; }
        }

        public byte[] FileData
        {
            get { return _fileData; }
            set { _fileData = value; }
        }

        public bool FileAdd(string fileName)
        {
            return FileAdd(new tvFileItem(fileName));
        }

        public bool FileAdd(string fileName, byte[] fileData)
        {
            return FileAdd(new tvFileItem(fileName, fileData));
        }

        public bool FileAdd(tvFileItem fileToAdd)
        {
            // Lengths are read once here, so an item whose header or data changes after it is
            // added leaves the totals stale.
            _fileHeaderLength += fileToAdd.FileHeaderLength;
            _fileDataLength += fileToAdd.FileDataLength;
            _files.Add(fileToAdd);

            return true;
        }

        public bool FileRemove(string fileName)
        {
            tvFileItem fileToRemove = null;

            // Only the first item whose local name equals the argument is taken; with no match the
            // list and totals stay as they were.
            foreach (tvFileItem file in _files)
            {
                if (file.FileNameOnLocalPC == fileName)
                {
                    fileToRemove = file;
                    break;
                }
            }

            if (fileToRemove == null)
                return false;

            // Both the header and data totals are reduced here. The method returns false even
            // when a file is removed.
            _fileHeaderLength -= fileToRemove.FileHeaderLength;
            _fileDataLength -= fileToRemove.FileDataLength;
            _files.Remove(fileToRemove);

            return false;
        }

        public byte[] ToBytes()
        {
            MemoryStream driverStream = new MemoryStream();
            BinaryWriter driverWriter = new BinaryWriter(driverStream);

            driverWriter.Write(_coboxMagic);

            for (int i = 0; i < _files.Count; i++)
            {
                // Example: a 30-byte header total puts the first data at 4 + 30 + 1 = 35, and a
                // first file of 200 bytes puts the second at 235.
                if (i == 0)
                    _files[i].FileStartPosition = COBOX_MAGIC_SIZE + _fileHeaderLength + COBOX_ENDDIRECTORY_SIZE;
                else
                    _files[i].FileStartPosition = _files[i - 1].FileStartPosition + _files[i - 1].FileDataLength;

                driverWriter.Write(_files[i].FileHeader);
            }

            // BinaryWriter writes false as one zero byte, which ends the directory.
            driverWriter.Write((bool)false);

            for (int i = 0; i < _files.Count; i++)
            {
                driverWriter.Write(_files[i].FileData);
            }

            byte[] returnValue = driverStream.ToArray();
            driverWriter.Close();
            driverStream.Close();

            return returnValue;
        }
    }

    /// <summary>
    /// Typed wrapper over CollectionBase for tvFileGroup objects.
    /// </summary>
    public class tvFileGroupCollection : System.Collections.CollectionBase 
    {
        public tvFileGroupCollection() { }
        public tvFileGroup this[int index] 
        {
            get { return (tvFileGroup)List[index]; }
            set { List[index] = (tvFileGroup)value;} 
        }
        public int Add(tvFileGroup item) { return List.Add(item); }
        public void Insert(int index, tvFileGroup item) { List.Insert(index, item); }
        public void Remove(tvFileGroup item) { List.Remove(item); }
        public int IndexOf(tvFileGroup item) { return List.IndexOf(item); }
        public bool Contains(tvFileGroup item) { return List.Contains(item); }
    }
}
