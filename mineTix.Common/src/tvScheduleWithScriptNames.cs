/*
 * Carries one schedule's timing together with the names of its scripts, built either empty or from
 * a tvSchedule and a name list. The fields mirror the schedule: a once-or-daily choice, one
 * activation date and time for one-off runs, and an enabled flag with a clock time for each
 * weekday for daily runs. ToString flattens the fields that belong to the chosen interval into one
 * line of text. The script count is held apart from the name list and is not derived from it.
 */
using System;
using System.Collections.Specialized;

namespace mineTix.Common
{
    public class tvScheduleWithScriptNames
    {
        // Private Members
        private string _scheduleName;
        /// <summary>
        /// Selects which group of fields ToString uses: tvOnce uses the activation date and time,
        /// tvDaily uses the seven weekday flag and time pairs.
        /// </summary>
        private tvScheduleInterval _weeklyDaily;
        /// <summary>
        /// Starts at -1 in the default constructor; ToString pads it to at least two characters, so
        /// 7 prints as 07 and -1 as -1.
        /// </summary>
        private int _scriptNumber;
        private tvScheduleDate _activationDate;
        private tvScheduleClockTime _activationTime;
        private bool _sundayEnabled;
        private tvScheduleClockTime _sundayActivationTime;
        private bool _mondayEnabled;
        private tvScheduleClockTime _mondayActivationTime;
        private bool _tuesdayEnabled;
        private tvScheduleClockTime _tuesdayActivationTime;
        private bool _wednesdayEnabled;
        private tvScheduleClockTime _wednesdayActivationTime;
        private bool _thursdayEnabled;
        private tvScheduleClockTime _thursdayActivationTime;
        private bool _fridayEnabled;
        private tvScheduleClockTime _fridayActivationTime;
        private bool _saturdayEnabled;
        private tvScheduleClockTime _saturdayActivationTime;
        /// <summary>
        /// Nothing here keeps this equal to the number of names in _scriptNames, and ToString
        /// prints this value rather than the list size.
        /// </summary>
        private Int16 _scriptCount;
        /// <summary>
        /// Both constructors assign _scriptNames, so the collection made by this initializer is
        /// always replaced.
        /// </summary>
        private System.Collections.Specialized.StringCollection _scriptNames =
            new System.Collections.Specialized.StringCollection();

        // Constructors
        public tvScheduleWithScriptNames()
        {
            // Defaults describe a one-off schedule with no script (-1), every weekday disabled,
            // and freshly constructed date and time values.
            this._scheduleName = String.Empty;
            this._weeklyDaily = tvScheduleInterval.tvOnce;
            this._scriptNumber = -1;
            this._activationDate = new tvScheduleDate();
            this._activationTime = new tvScheduleClockTime();
            this._sundayEnabled = false;
            this._sundayActivationTime = new tvScheduleClockTime();
            this._mondayEnabled = false;
            this._mondayActivationTime = new tvScheduleClockTime();
            this._tuesdayEnabled = false;
            this._tuesdayActivationTime = new tvScheduleClockTime();
            this._wednesdayEnabled = false;
            this._wednesdayActivationTime = new tvScheduleClockTime();
            this._thursdayEnabled = false;
            this._thursdayActivationTime = new tvScheduleClockTime();
            this._fridayEnabled = false;
            this._fridayActivationTime = new tvScheduleClockTime();
            this._saturdayEnabled = false;
            this._saturdayActivationTime = new tvScheduleClockTime();
            this._scriptCount = 0;
            this._scriptNames = new System.Collections.Specialized.StringCollection();
        } // tvScheduleWithScriptNames()

        /// <summary>
        /// Copies every timing field from the schedule but sets no script count, so _scriptCount
        /// stays 0 until ScriptCount is set. The name list is stored as the same object, so later
        /// adds or clears on the caller's collection show up in ScriptNames, and a null argument is
        /// stored as null.
        /// </summary>
        public tvScheduleWithScriptNames(tvSchedule schedule,
                                    System.Collections.Specialized.StringCollection scriptnames)
        {
            //save schedule details
            _scheduleName = schedule.ScheduleName;
            _weeklyDaily = schedule.OnceDaily;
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

            // Copy Script names collections.
            _scriptNames = scriptnames;   // Shallow only, as this collection is used once / discarded.
        } // tvScheduleWithScriptNames()

        // Public Methods
        // Properties
        public string ScheduleName
        { get { return _scheduleName; } set { _scheduleName = value; } }
        public int ScriptNumber
        { get { return _scriptNumber; } set { _scriptNumber = value; } }
        public tvScheduleInterval WeeklyDaily
        { get { return _weeklyDaily; } set { _weeklyDaily = value; } }
        public tvScheduleDate ActivationDate
        { get { return _activationDate; } set { _activationDate = value; } }
        public tvScheduleClockTime ActivationTime
        { get { return _activationTime; } set { _activationTime = value; } }
        public bool SundayEnabled
        { get { return _sundayEnabled; } set { _sundayEnabled = value; } }
        public tvScheduleClockTime SundayActivationTime
        { get { return _sundayActivationTime; } set { _sundayActivationTime = value; } }
        public bool MondayEnabled
        { get { return _mondayEnabled; } set { _mondayEnabled = value; } }
        public tvScheduleClockTime MondayActivationTime
        { get { return _mondayActivationTime; } set { _mondayActivationTime = value; } }
        public bool TuesdayEnabled
        { get { return _tuesdayEnabled; } set { _tuesdayEnabled = value; } }
        public tvScheduleClockTime TuesdayActivationTime
        { get { return _tuesdayActivationTime; } set { _tuesdayActivationTime = value; } }
        public bool WednesdayEnabled
        { get { return _wednesdayEnabled; } set { _wednesdayEnabled = value; } }
        public tvScheduleClockTime WednesdayActivationTime
        { get { return _wednesdayActivationTime; } set { _wednesdayActivationTime = value; } }
        public bool ThursdayEnabled
        { get { return _thursdayEnabled; } set { _thursdayEnabled = value; } }
        public tvScheduleClockTime ThursdayActivationTime
        { get { return _thursdayActivationTime; } set { _thursdayActivationTime = value; } }
        public bool FridayEnabled
        { get { return _fridayEnabled; } set { _fridayEnabled = value; } }
        public tvScheduleClockTime FridayActivationTime
        { get { return _fridayActivationTime; } set { _fridayActivationTime = value; } }
        public bool SaturdayEnabled
        { get { return _saturdayEnabled; } set { _saturdayEnabled = value; } }
        public tvScheduleClockTime SaturdayActivationTime
        { get { return _saturdayActivationTime; } set { _saturdayActivationTime = value; } }
        public Int16 ScriptCount
        { get { return _scriptCount; } set { _scriptCount = value; } }
        public System.Collections.Specialized.StringCollection ScriptNames
        { get { return _scriptNames; } set { _scriptNames = value; } }

        // Methods
        public tvScheduleWithScriptNames FromSchedule(tvSchedule schedule)
        {
            return new tvScheduleWithScriptNames(schedule, new StringCollection());
        }

        /// <summary>
        /// The layout is the name, a colon and a space, the padded script number, then a
        /// one-character interval code followed by that interval's fields and the padded script
        /// count. Example: name Lobby, script 3, once, count 2 gives Lobby: 031, then the date
        /// text, the time text, then 02.
        /// </summary>
        public override string ToString()
        {
            String tempString = String.Empty;

            tempString = _scheduleName + ": " + _scriptNumber.ToString().PadLeft(2, '0');

            // An interval other than tvOnce or tvDaily adds nothing after the script number, so
            // the string then has no interval code and no count.
            switch (_weeklyDaily)
            {
                case tvScheduleInterval.tvOnce:
                    tempString += "1";
                    // Date and time are appended with no separator, so they can only be split
                    // apart again if their ToString output has a fixed width.
                    tempString += _activationDate.ToString();
                    tempString += _activationTime.ToString();
                    tempString += _scriptCount.ToString().PadLeft(2, '0');
                    break;
                case tvScheduleInterval.tvDaily:
                    tempString += "2";
                    // Each weekday adds 1 or 0 for its flag and then its clock time, in order from
                    // Sunday to Saturday; a disabled day still writes its time.
                    tempString += _sundayEnabled ? "1" : "0";
                    tempString += _sundayActivationTime.ToString();
                    tempString += _mondayEnabled ? "1" : "0";
                    tempString += _mondayActivationTime.ToString();
                    tempString += _tuesdayEnabled ? "1" : "0";
                    tempString += _tuesdayActivationTime.ToString();
                    tempString += _wednesdayEnabled ? "1" : "0";
                    tempString += _wednesdayActivationTime.ToString();
                    tempString += _thursdayEnabled ? "1" : "0";
                    tempString += _thursdayActivationTime.ToString();
                    tempString += _fridayEnabled ? "1" : "0";
                    tempString += _fridayActivationTime.ToString();
                    tempString += _saturdayEnabled ? "1" : "0";
                    tempString += _saturdayActivationTime.ToString();
                    // PadLeft only widens the text: a count of 5 gives 05, while 120 stays 120.
                    tempString += _scriptCount.ToString().PadLeft(2, '0');
                    break;
            } // switch()
            return tempString;
        } // ToString()
    }
}
