/*
 * Loads and saves tvProject objects as binary files that open with a two-byte class-type marker.
 * Open checks the marker before handing the reader to tvProject.ProjectGet. Save writes whatever
 * project.ToBytes() returns into a file from the private truncate-or-create helper, and names the
 * file after the project when no file name is set.
 */
using System;
using System.IO;

namespace mineTix.Common.DataService
{
    public class tvDataServiceProject
    {
        /*======================================================================================================
        Data Service Project
        ======================================================================================================*/
        #region tvDataServiceProject
        public tvDataServiceProject()
        { 
        }
        #endregion

        #region Open
        /// <summary>
        /// Returns null when the file is missing, the marker is not tvProject, or reading throws.
        /// On success FileName is set to the path that was read.
        /// </summary>
        public static tvProject Open(string fileName)
        {
            tvProject project = null;
            if (File.Exists(fileName))
            {
                FileStream fs = System.IO.File.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                BinaryReader br = new BinaryReader(fs);
                try
                {
                    if (br.ReadInt16() != (short)tvClassTypeShort.tvProject)
                    {
                        fs.Close();
                        return project;
                    }
                    project = tvProject.ProjectGet(ref br);
                    project.FileName = fileName;
                }
                catch (System.Exception)
                {
                }
                fs.Close();
            }
            return project;
        }
        #endregion

        #region Save
        public static bool Save(ref tvProject project)
        {
            project.ToBytes();
            bool _successful = true;
            //Let's check to see if the filename has been set and  
            //if not set a default file name
            if (project.FileName == String.Empty)
            {
                // Example: an unnamed project called "Site A" is saved as "Site A.tvp", a relative
                // path resolved against the current directory.
                project.FileName = project.ProjectName + ".tvp";
            }
            //truncate or create the file
            Stream fs = GetFileStreamToWrite(project.FileName);
            BinaryWriter bw = new BinaryWriter(fs);
            // Only the write is guarded. An error while opening the file above throws to the
            // caller, while an error here returns false with the file already truncated.
            try
            {
                bw.Write(project.ToBytes());
            }
            catch (System.Exception)
            {
                _successful = false;
            }
            fs.Close();
            return _successful;
        }
        #endregion
        #region GetFileStreamToWrite
        private static FileStream GetFileStreamToWrite(string fileName)
        {
            FileStream fs;
            //truncate or create the file
            if (System.IO.File.Exists(fileName))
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
