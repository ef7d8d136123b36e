/*
 * Reads and writes tvTekLinkMacro objects as binary files whose first two bytes hold a class-type
 * marker, using per-instance private helpers to open files for reading or for truncating writes.
 */
using System.IO;

namespace mineTix.Common.DataService
{
    public class tvDataServiceTekLink
    {
        /*======================================================================================================
        tvDataServiceTekLink
        ======================================================================================================*/
        #region tvDataServiceTekLink

        public tvDataServiceTekLink()
        {
        }
        #endregion

        #region FileOpen
        /// <summary>
        /// Returns null when the file is missing or its leading type marker is not a macro.
        /// </summary>
        public tvTekLinkMacro FileOpen(string fileName)
        {
            FileStream fs = GetFileStreamToRead(fileName);
            if (fs == null)
                return null;
            BinaryReader br = new BinaryReader(fs);
            tvTekLinkMacro tlm = null;
            // This read is not guarded, so a file shorter than two bytes throws
            // EndOfStreamException here.
            tvClassTypeShort c = (tvClassTypeShort)br.ReadInt16();

            if (tvClassTypeShort.tvTekLinkMacro == c)
            {
                // The reader is passed on positioned just after the marker, so TekLinkMacroGet
                // starts at the macro's own data.
                tlm = tvTekLinkMacro.TekLinkMacroGet(ref br);
            }
            fs.Close();
            return tlm;
        }
        #endregion



        #region FileSave
        /// <summary>
        /// Replaces the file's content with link.ToBytes(). Errors from opening, serialising or
        /// writing all reach the caller.
        /// </summary>
        public void FileSave(string fileName, tvTekLinkMacro link)
        {
            FileStream fs = GetFileStreamToWrite(fileName);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(link.ToBytes());
            fs.Close();
        }
        #endregion
        
        #region private methods
        /// <summary>
        /// Returns null instead of throwing when the file does not exist; the open still lets other
        /// handles keep writing.
        /// </summary>
        private FileStream GetFileStreamToRead(string fileName)
        {
            FileStream fs = null;
            if (File.Exists(fileName))
            {
                fs = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            return fs;
        }
        /// <summary>
        /// Truncates an existing file or creates a new one, giving a stream at length zero.
        /// </summary>
        private FileStream GetFileStreamToWrite(string fileName)
        {
            FileStream fs = null;
            if (File.Exists(fileName))
            {
                fs = System.IO.File.Open(fileName, System.IO.FileMode.Truncate);
            }
            else
            {
                fs = System.IO.File.Open(fileName, System.IO.FileMode.Create);
            }
            return fs;
        }

        #endregion
    }
}
