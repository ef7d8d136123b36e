/*
 * Holds one schedule's settings and moves them to and from bytes. The settings are an on/off flag,
 * a name, a once-or-daily choice, a script number, a one-time date and time, and an enabled flag
 * plus a time for each weekday. ToBytes writes a compact form that keeps only the fields the
 * chosen interval uses. ToBytes_a writes a header, the VERSION byte and every field; ToString
 * wraps that in Base64, and ToSchedule decodes it and hands the reader to ScheduleGet, which picks
 * a field reader by version. Writer and reader must list the fields in the same order, and the ==
 * operator compares field by field, leaving Scripts out.
 */
using System;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// Schedules for a certain machine
    /// </summary>
    public class tvSchedule
    {
        /// <summary>
        /// Written by ToBytes_a right after the header and switched on in ScheduleGet; if it is
        /// raised, ScheduleGet needs a case for the new value or reading returns null.
        /// </summary>
        private const byte VERSION = 1;
        bool _scheduleEnabled;
        string _scheduleName;
        /// <summary>
        /// Holds tvOnce or tvDaily; in ToBytes this decides whether the one-time date and time or
        /// the seven weekday flags and times are written.
        /// </summary>
        tvScheduleInterval _onceDaily;
        int _scriptNumber;
        tvScheduleDate _activationDate;
        tvScheduleClockTime _activationTime;
        bool _sundayEnabled;
        tvScheduleClockTime _sundayActivationTime;
        bool _mondayEnabled;
        tvScheduleClockTime _mondayActivationTime;
        bool _tuesdayEnabled;
        tvScheduleClockTime _tuesdayActivationTime;
        bool _wednesdayEnabled;
        tvScheduleClockTime _wednesdayActivationTime;
        bool _thursdayEnabled;
        tvScheduleClockTime _thursdayActivationTime;
        bool _fridayEnabled;
        tvScheduleClockTime _fridayActivationTime;
        bool _saturdayEnabled;
        tvScheduleClockTime _saturdayActivationTime;
        /// <summary>
        /// Neither constructor assigns this and no serializer here writes or reads it, so it stays
        /// null unless Scripts is set, including on copies and on schedules read back from a
        /// string.
        /// </summary>
        tvMacroCollection _scripts;

        /// <summary>
        /// Starts with the schedule off, named "Undefined", set to run once with script 0, every
        /// weekday disabled and fresh date and time objects. ScheduleGetFromBinaryReaderV1 starts
        /// from these defaults and then overwrites each field.
        /// </summary>
        public tvSchedule()
        {
            _scheduleEnabled = false;
            _scheduleName = "Undefined";
            _onceDaily = tvScheduleInterval.tvOnce;
            _scriptNumber = 0;
            _activationDate = new tvScheduleDate();
            _activationTime = new tvScheduleClockTime();
            _sundayEnabled = false;
            _sundayActivationTime = new tvScheduleClockTime();
            _mondayEnabled = false;
            _mondayActivationTime = new tvScheduleClockTime();
            _tuesdayEnabled = false;
            _tuesdayActivationTime = new tvScheduleClockTime();
            _wednesdayEnabled = false;
            _wednesdayActivationTime = new tvScheduleClockTime();
            _thursdayEnabled = false;
            _thursdayActivationTime = new tvScheduleClockTime();
            _fridayEnabled = false;
            _fridayActivationTime = new tvScheduleClockTime();
            _saturdayEnabled = false;
            _saturdayActivationTime = new tvScheduleClockTime();
        }

        /// <summary>
        /// Copy an existing schedule
        /// </summary>
        public tvSchedule(tvSchedule schedule)
        {
            // Each value is taken through the source's public properties; Scripts is not assigned,
            // so the new schedule's Scripts is null.
            _scheduleName = schedule.ScheduleName;
            _scheduleEnabled = schedule.ScheduleEnabled;
            _onceDaily = schedule.OnceDaily;
            _scriptNumber = schedule.ScriptNumber;
            _activationDate = schedule.ActivationDate;
            _activationTime = schedule.ActivationTime;
            _sundayEnabled = schedule.SundayEnabled;
            _sundayActivationTime = schedule.SundayActivationTime;
            _mondayEnabled = schedule.MondayEnabled;
            _mondayActivationTime = schedule.MondayActivationTime;
            _tuesdayEnabled = schedule.TuesdayEnabled;
            _tuesdayActivationTime = schedule.TuesdayActivationTime;
            _wednesdayEnabled = schedule.WednesdayEnabled;
            _wednesdayActivationTime = schedule.WednesdayActivationTime;
            _thursdayEnabled = schedule.ThursdayEnabled;
            _thursdayActivationTime = schedule.ThursdayActivationTime;
            _fridayEnabled = schedule.FridayEnabled;
            _fridayActivationTime = schedule.FridayActivationTime;
            _saturdayEnabled = schedule.SaturdayEnabled;
            _saturdayActivationTime = schedule.SaturdayActivationTime;
        }

        /// <summary>
        /// Enable or disable the schedule
        /// </summary>
        public bool ScheduleEnabled
        {
            get { return _scheduleEnabled; }
            set { _scheduleEnabled = value; }
        }

        public string ScheduleName
        {
            get { return _scheduleName; }
            set { _scheduleName = value; }
        }

        /// <summary>
        /// The script number to be run when the schedule calls for it
        /// </summary>
        public int ScriptNumber
        {
            get { return _scriptNumber; }
            set { _scriptNumber = value; }
        }

        /// <summary>
        /// When should this occur
        /// </summary>
        public tvScheduleInterval OnceDaily
        {
            get { return _onceDaily; }
            set { _onceDaily = value; }
        }

        /// <summary>
        /// If you want to do this once, what date should it be done
        /// </summary>
        public tvScheduleDate ActivationDate
        {
            get { return _activationDate; }
            set { _activationDate = value; }
        }
        /// <summary>
        /// The time during the day you want to do the activity, if they do it every day
        /// </summary>
        public tvScheduleClockTime ActivationTime
        {
            get { return _activationTime; }
            set { _activationTime = value; }
        }

        public bool SundayEnabled
        {
            get { return _sundayEnabled; }
            set { _sundayEnabled = value; }
        }
        public tvScheduleClockTime SundayActivationTime
        {
            get { return _sundayActivationTime; }
            set { _sundayActivationTime = value; }
        }
        public bool MondayEnabled
        {
            get { return _mondayEnabled; }
            set { _mondayEnabled = value; }
        }
        public tvScheduleClockTime MondayActivationTime
        {
            get { return _mondayActivationTime; }
            set { _mondayActivationTime = value; }
        }
        public bool TuesdayEnabled
        {
            get { return _tuesdayEnabled; }
            set { _tuesdayEnabled = value; }
        }
        public tvScheduleClockTime TuesdayActivationTime
        {
            get { return _tuesdayActivationTime; }
            set { _tuesdayActivationTime = value; }
        }
        public bool WednesdayEnabled
        {
            get { return _wednesdayEnabled; }
            set { _wednesdayEnabled = value; }
        }
        public tvScheduleClockTime WednesdayActivationTime
        {
            get { return _wednesdayActivationTime; }
            set { _wednesdayActivationTime = value; }
        }
        public bool ThursdayEnabled
        {
            get { return _thursdayEnabled; }
            set { _thursdayEnabled = value; }
        }
        public tvScheduleClockTime ThursdayActivationTime
        {
            get { return _thursdayActivationTime; }
            set { _thursdayActivationTime = value; }
        }
        public bool FridayEnabled
        {
            get { return _fridayEnabled; }
            set { _fridayEnabled = value; }
        }
        public tvScheduleClockTime FridayActivationTime
        {
            get { return _fridayActivationTime; }
            set { _fridayActivationTime = value; }
        }
        public bool SaturdayEnabled
        {
            get { return _saturdayEnabled; }
            set { _saturdayEnabled = value; }
        }
        public tvScheduleClockTime SaturdayActivationTime
        {
            get { return _saturdayActivationTime; }
            set { _saturdayActivationTime = value; }
        }

        public tvMacroCollection Scripts
        {
            get { return _scripts; }
            set { _scripts = value; }
        }

        /// <summary>
        /// Builds the compact form: a flag byte, the script number as one byte, then either the
        /// seven weekday pairs or the single time and date, so the length depends on the interval.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // Packs two flags into one byte: 1 when enabled plus 2 when the interval is tvDaily,
            // so an enabled daily schedule gives 3, a disabled daily one gives 2 and a disabled
            // one-time one gives 0.
            bw.Write((byte)((_scheduleEnabled == true ? 1 : 0) + (_onceDaily == tvScheduleInterval.tvDaily ? 2 : 0)));
            // Only the low 8 bits survive the cast, so a script number of 300 is written as 44 and
            // 256 as 0.
            bw.Write((byte)_scriptNumber);
            // Daily schedules write Sunday first through Saturday, each as a one-byte enabled flag
            // followed by that day's time from its own ToBytes; any other interval value takes the
            // else branch.
            if (_onceDaily == tvScheduleInterval.tvDaily)
            {
                bw.Write(_sundayEnabled);
                bw.Write(_sundayActivationTime.ToBytes());
                bw.Write(_mondayEnabled);
                bw.Write(_mondayActivationTime.ToBytes());
                bw.Write(_tuesdayEnabled);
                bw.Write(_tuesdayActivationTime.ToBytes());
                bw.Write(_wednesdayEnabled);
                bw.Write(_wednesdayActivationTime.ToBytes());
                bw.Write(_thursdayEnabled);
                bw.Write(_thursdayActivationTime.ToBytes());
                bw.Write(_fridayEnabled);
                bw.Write(_fridayActivationTime.ToBytes());
                bw.Write(_saturdayEnabled);
                bw.Write(_saturdayActivationTime.ToBytes());
            }
            else
            {
                // Here the time comes before the date, while ToBytes_a writes the date before the
                // time.
                bw.Write(_activationTime.ToBytes());
                bw.Write(_activationDate.ToBytes());
            }
            byte[] b = ms.ToArray();
            bw.Close();
            ms.Close();
            return b;
        }

        /// <summary>
        /// Convert the current schedule to a string for storage in a config file
        /// </summary>
        public override string ToString()
        {
            // Base64 keeps the binary form of ToBytes_a as text for storage; ToSchedule turns it
            // back into a schedule.
            return Convert.ToBase64String(ToBytes_a());
        }

        /// <summary>
        /// Writes the full form that ScheduleGetFromBinaryReaderV1 reads: a 16-bit header value,
        /// the VERSION byte, then every field whatever the interval. BinaryWriter writes the name
        /// with a length prefix, the interval as one byte and the script number as four bytes, and
        /// each bool as one byte.
        /// </summary>
        public byte[] ToBytes_a()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write((short)0x6a80);
            bw.Write(VERSION);
            bw.Write(_scheduleEnabled);
            bw.Write(_scheduleName);
            bw.Write((byte)_onceDaily);
            bw.Write(_scriptNumber);
            // Each nested ToBytes_a array is written raw with no length added here. The reader
            // skips a 16-bit value before each nested block, so the fields line up on reading only
            // if each nested array begins with such a value.
            bw.Write(_activationDate.ToBytes_a());
            bw.Write(_activationTime.ToBytes_a());
            bw.Write(_sundayEnabled);
            bw.Write(_sundayActivationTime.ToBytes_a());
            bw.Write(_mondayEnabled);
            bw.Write(_mondayActivationTime.ToBytes_a());
            bw.Write(_tuesdayEnabled);
            bw.Write(_tuesdayActivationTime.ToBytes_a());
            bw.Write(_wednesdayEnabled);
            bw.Write(_wednesdayActivationTime.ToBytes_a());
            bw.Write(_thursdayEnabled);
            bw.Write(_thursdayActivationTime.ToBytes_a());
            bw.Write(_fridayEnabled);
            bw.Write(_fridayActivationTime.ToBytes_a());
            bw.Write(_saturdayEnabled);
            bw.Write(_saturdayActivationTime.ToBytes_a());
            byte[] b = ms.ToArray();
            bw.Close();
            ms.Close();
            return b;
        }

        /// <summary>
        /// Convert a string into a schedule
        /// </summary>
        public static tvSchedule ToSchedule(string sSchedule)
        {
            // Convert.FromBase64String throws FormatException when the string is not valid Base64,
            // so a damaged config value fails here.
            MemoryStream ms = new MemoryStream(Convert.FromBase64String(sSchedule));
            BinaryReader br = new BinaryReader(ms);
            // The header values are discarded without being checked; ScheduleGet then takes the
            // next byte as the version.
            br.Read();  // Header
            br.Read();  // Header
            return tvSchedule.ScheduleGet(ref br);
        }

        /// <summary>
        /// Reads one version byte and dispatches on it: 1 reads the remaining fields with
        /// ScheduleGetFromBinaryReaderV1, while 0 and any other value return null without reading
        /// further. Callers must therefore handle a null schedule.
        /// </summary>
        public static tvSchedule ScheduleGet(ref BinaryReader br)
        {
            tvSchedule sched = null;
            byte version = (byte)br.ReadByte();
            switch (version)
            {
                case 0:
                    break;
                case 1:
                    sched = ScheduleGetFromBinaryReaderV1(ref br);
                    break;
            }
            return sched;
        }
        /// <summary>
        /// Reads the fields in exactly the order ToBytes_a writes them, storing them straight into
        /// the private fields of a default schedule. If the stream ends early, BinaryReader throws
        /// EndOfStreamException. Scripts is not read and stays null.
        /// </summary>
        private static tvSchedule ScheduleGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvSchedule sched = new tvSchedule();
            sched._scheduleEnabled = br.ReadBoolean();
            sched._scheduleName = br.ReadString();
            sched._onceDaily = (tvScheduleInterval)br.ReadByte();
            sched._scriptNumber = br.ReadInt32();
            // The 16-bit value before each nested block is read and dropped, so each nested reader
            // must consume exactly its own bytes for the following field to line up.
            br.ReadInt16(); // length of ActivationDate
            sched._activationDate = tvScheduleDate.ScheduleDateGet(ref br);
            br.ReadInt16(); // length of ActivationTime
            sched._activationTime = tvScheduleClockTime.ScheduleClockTimeGet(ref br);
            sched._sundayEnabled = br.ReadBoolean();
            br.ReadInt16(); // length of SundayActivationTime
            sched._sundayActivationTime = tvScheduleClockTime.ScheduleClockTimeGet(ref br);
            sched._mondayEnabled = br.ReadBoolean();
            br.ReadInt16(); // length of MondayActivationTime
            sched._mondayActivationTime = tvScheduleClockTime.ScheduleClockTimeGet(ref br);
            sched._tuesdayEnabled = br.ReadBoolean();
            br.ReadInt16(); // length of TuesdayActivationTime
            sched._tuesdayActivationTime = tvScheduleClockTime.ScheduleClockTimeGet(ref br);
            sched._wednesdayEnabled = br.ReadBoolean();
            br.ReadInt16(); // length of WednesdayActivationTime
            sched._wednesdayActivationTime = tvScheduleClockTime.ScheduleClockTimeGet(ref br);
            sched._thursdayEnabled = br.ReadBoolean();
            br.ReadInt16(); // length of ThursdayActivationTime
            sched._thursdayActivationTime = tvScheduleClockTime.ScheduleClockTimeGet(ref br);
            sched._fridayEnabled = br.ReadBoolean();
            br.ReadInt16(); // length of FridayActivationTime
            sched._fridayActivationTime = tvScheduleClockTime.ScheduleClockTimeGet(ref br);
            sched._saturdayEnabled = br.ReadBoolean();
            br.ReadInt16(); // length of SaturdayActivationTime
            sched._saturdayActivationTime = tvScheduleClockTime.ScheduleClockTimeGet(ref br);
            return sched;
        }

        /// <summary>
        /// Two references to the same object, or two nulls, are equal; one null against a non-null
        /// is not. Otherwise each setting is compared in turn and the first difference returns
        /// false; Scripts is never compared. The date and time checks use whatever != those types
        /// define.
        /// </summary>
        public static bool operator == (tvSchedule a, tvSchedule b)
        {
            if (Object.ReferenceEquals(a, b))
                return true;
            // Casting to object makes these plain reference null checks; comparing the tvSchedule
            // values directly would call this operator again and recurse.
            if (((object)a == null) || ((object)b == null) )
                return false;
            if (a.ScheduleName != b.ScheduleName)
                return false;
            if (a.ScriptNumber != b.ScriptNumber)
                return false;
            if (a.OnceDaily != b.OnceDaily)
                return false;
            if (a.ScheduleEnabled != b.ScheduleEnabled)
                return false;
            if (a.ActivationTime != b.ActivationTime)
                return false;
            if (a.ActivationDate != b.ActivationDate)
                return false;
            if (a.SundayEnabled != b.SundayEnabled)
                return false;
            if (a.SundayActivationTime != b.SundayActivationTime)
                return false;
            if (a.MondayEnabled != b.MondayEnabled)
                return false;
            if (a.MondayActivationTime != b.MondayActivationTime)
                return false;
            if (a.TuesdayEnabled != b.TuesdayEnabled)
                return false;
            if (a.TuesdayActivationTime != b.TuesdayActivationTime)
                return false;
            if (a.WednesdayEnabled != b.WednesdayEnabled)
                return false;
            if (a.WednesdayActivationTime != b.WednesdayActivationTime)
                return false;
            if (a.ThursdayEnabled != b.ThursdayEnabled)
                return false;
            if (a.ThursdayActivationTime != b.ThursdayActivationTime)
                return false;
            if (a.FridayEnabled != b.FridayEnabled)
                return false;
            if (a.FridayActivationTime != b.FridayActivationTime)
                return false;
            if (a.SaturdayEnabled != b.SaturdayEnabled)
                return false;
            if (a.SaturdayActivationTime != b.SaturdayActivationTime)
                return false;
            return true;
        }

        public static bool operator != (tvSchedule a, tvSchedule b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Equals and GetHashCode keep object's reference-based behavior, so two separate schedules
        /// with identical settings are == yet Equals returns false and their hash codes can differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
