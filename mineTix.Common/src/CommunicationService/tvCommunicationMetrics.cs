/*
 * Holds a start and a stop timestamp, set in either order, and reports the span between them as
 * whole milliseconds.
 */
using System;

namespace mineTix.Common.CommunicationService
{
    public class tvCommunicationMetrics
    {
        /// <summary>
        /// These public fields also back the properties below, so both paths share one value; until
        /// set, each holds DateTime.MinValue.
        /// </summary>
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
        /// The whole elapsed span in milliseconds; a 2.5 second span yields 2500.
        /// </summary>
        public int Milliseconds()
        { return (int)(_timeStop - _timeStart).TotalMilliseconds; }
    }
}
