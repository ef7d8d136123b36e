using System.IO;

namespace mineTix.Common.DataService
{
    /// <summary>
    /// This service saves and opens schedules as binary files
    /// </summary>
    public class tvDataServiceSchedule
    {
        private static tvDataServiceSchedule _instance;
        private tvDataServiceSchedule() { }

        public static tvDataServiceSchedule Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new tvDataServiceSchedule();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Saves a schedule in binary format to file
        /// </summary>
        /// <param name="schedule"></param>
        public static bool Save(ref tvSchedule schedule)
        {

            // Write to file
            FileStream fs = GetFileStreamToWrite(schedule.ScheduleName + ".scd");
            // The file path is ScheduleName plus ".scd", taken relative to the current directory.
            BinaryWriter bw = new BinaryWriter(fs);

            bw.Write(schedule.ToBytes_a());
            fs.Close();

            // Always returns false. A failed open or write throws instead.
            return false;
        }


        /// <summary>
        /// Opens a schedule in binary format from file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static tvSchedule Open(string fileName)
        {
            // Read from file
            FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            BinaryReader br = new BinaryReader(fs);

            // The first two bytes are read as a version and not checked. ScheduleGet starts
            // reading right after them.
            short version = br.ReadInt16();
            tvSchedule schedule = tvSchedule.ScheduleGet(ref br);

            fs.Close();

            return schedule;

        }


        private static FileStream GetFileStreamToWrite(string fileName)
        {
            FileStream fs;
            // An existing file is cut to zero length first, so a shorter schedule leaves none of
            // the old bytes behind.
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
