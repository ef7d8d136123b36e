/*
 * Holds a file name paired with its raw bytes in one mutable object; the constructor and both
 * properties store and return the given references as they are, with no copying or null checks.
 */
namespace mineTix.Common
{
    public class COBData
    {
        string _fileName = null;
        byte[] _fileData = null;

        public COBData(string fileName, byte[] fileData)
        {
            _fileName = fileName;
            _fileData = fileData;
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }

            set
            {
                _fileName = value;
            }
        }

        public byte[] FileData
        {
            get
            {
                return _fileData;
            }

            set
            {
                _fileData = value;
            }
        }
    }
}
