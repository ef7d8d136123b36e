/*
 * Persists a tvTekLinkSettings to a binary file and loads it back. Save writes the bytes produced
 * by ToBytes. Open checks the leading marker that ToBytes writes and then hands the reader to
 * SettingsGet. When the file is absent, unmarked or unreadable, Open falls back to a default
 * instance.
 */
using System.IO;
using tekLink;

namespace tekLink
{
    public class tvDataServiceTekLinkSettings
    {
        public tvDataServiceTekLinkSettings() { }
        

        /// <summary>
        /// An empty name returns false without touching disk. Otherwise the name is used as given,
        /// not joined to a base path as Open does, so callers must pass the full path that Open
        /// will later build.
        /// </summary>
        public static bool Save(string fileName, ref tvTekLinkSettings settings)
        {
            bool rList = false;
            if (fileName != string.Empty)
            {
                FileStream fs;
                fs = GetFileStreamToWrite(fileName);
                    
                BinaryWriter myWriter = new BinaryWriter(fs);
                myWriter.Write(settings.ToBytes());
                fs.Close();
                rList = true;
            }
            return rList;
        }

        public static tvTekLinkSettings Open(string fileName, string basePath)
        {
            tvTekLinkSettings d2Setting = null;
            string settingPathFileName = Path.Combine(basePath, fileName);
           
            // Makes sure the folder exists before the lookup; CreateDirectory does nothing if it
            // is already there.
            System.IO.Directory.CreateDirectory(basePath);

            if (File.Exists(settingPathFileName))
            {
                FileStream fs;
                fs  = File.Open(settingPathFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                BinaryReader br = new BinaryReader(fs);

                try
                {
                    // The Int16 must equal the marker that ToBytes writes first. SettingsGet reads
                    // the version byte that follows and returns null for any version other than 1,
                    // so this branch can leave the result null.
                    if (br.ReadInt16() == 0x71C0)
                    {
                        d2Setting = tvTekLinkSettings.SettingsGet(ref br);
                    }
                    else
                    {
                        d2Setting = new tvTekLinkSettings();
                    }
                }
                catch
                {
                    // Any read failure, such as a truncated file reaching end of stream, yields
                    // defaults instead of propagating.
                    d2Setting = new tvTekLinkSettings();
                }
                finally
                {
                    fs.Close();
                }
            }
            else
            {
                d2Setting = new tvTekLinkSettings();
            }
            return d2Setting;
        }

        /// <summary>
        /// Truncate empties an existing file so that trailing bytes from a longer earlier save are
        /// not left behind; Create makes a new file.
        /// </summary>
        static private FileStream GetFileStreamToWrite(string fileName)
        {
            FileStream fs;
            if (File.Exists(fileName))
            {
                fs = File.Open(fileName, FileMode.Truncate);
            }
            else
            {
                fs = File.Open(fileName, FileMode.Create);
            }
            return fs;
        }
    }
}
