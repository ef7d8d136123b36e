using System;

namespace mineTix.Common.CommunicationService
{
    public class tvCommunicationMetrics
    {
        public DateTime _timeStart;
        public DateTime _timeStop;

        public tvCommunicationMetrics()
        {
        }

        public DateTime TimeStart
        {
            get { return _timeStart; }
            set { _timeStart = value; }
        }

        public DateTime TimeStop
        {
            get { return _timeStop; }
            set { _timeStop = value; }
        }

        /// <summary>
        /// Returns only the milliseconds component of the elapsed span (0 to 999), not the total; a
        /// 2.5 second span yields 500.
        /// </summary>
        public int Milliseconds()
        { return (_timeStop - _timeStart).Milliseconds; }
    }
}
