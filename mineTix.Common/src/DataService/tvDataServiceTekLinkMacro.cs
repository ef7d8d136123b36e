/*
 * Loads a tvTekLinkMacro from a binary file into a caller's ref variable and saves one back.
 * Private helpers return null for a missing file on read and open a zero-length stream on write.
 * FileOpen reports success as a bool, while FileSave returns nothing.
 */
using System;
using System.IO;

namespace mineTix.Common.DataService
{
    public class tvDataServiceTekLinkMacro
    {
        /*======================================================================================================
        Data Service TekLink Macro
        ======================================================================================================*/
        #region tvDataServiceTekLinkMacro
        public tvDataServiceTekLinkMacro()
        {
        }
        #endregion

        #region FileOpen
        /// <summary>
        /// Returns true even when the marker is not tvTekLinkMacro, and in that case linkMacro
        /// keeps whatever the caller passed in. False means either a missing file or an exception
        /// while reading.
        /// </summary>
        public bool FileOpen(string fileName, ref tvTekLinkMacro linkMacro)
        {
            tvTekLinkMacro tlm = null;
            // A missing file makes this null, so the open is reported as unsuccessful.
            FileStream fs = GetFileStreamToRead(fileName);
            if (fs == null)
            {
                return false;
            }
            BinaryReader br = new BinaryReader(fs);

            bool _successful = true;
            try
            {
                if (br.ReadInt16() == (short)tvClassTypeShort.tvTekLinkMacro)
                {
                    tlm = tvTekLinkMacro.TekLinkMacroGet(ref br);
                    // linkMacro is only assigned after TekLinkMacroGet returns, so a throw partway
                    // through leaves the caller's value unchanged.
                    linkMacro = tlm;
                }
            }
            catch
            {
                _successful = false;
            }
            finally
            {
                fs.Close();
            }
            return _successful;
        }
        #endregion

        #region FileSave
        /// <summary>
        /// The file is truncated before ToBytes runs, and exceptions from serialising or writing
        /// are swallowed. A failure therefore leaves the file empty or partial with no signal to
        /// the caller, though an error while opening still throws.
        /// </summary>
        public void FileSave(string fileName, ref tvTekLinkMacro linkMacro)
        {

            FileStream fs = GetFileStreamToWrite(fileName);
            BinaryWriter bw = new BinaryWriter(fs);
            try
            {
                bw.Write(linkMacro.ToBytes());
            }
            catch (System.Exception)
            {
            }
            fs.Close();
        }
        #endregion

        #region private methods
        private FileStream GetFileStreamToRead(string fileName)
        {
            FileStream fs = null;

            if (File.Exists(fileName))
            {
                fs = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            return fs;
        }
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
