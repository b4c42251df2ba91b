/*
 * Parses one station cell of a train row, a stop-type code optionally followed by ';' and a time,
 * into a stop type, a departure time and a dwell time. ApplyCSVValue splits the cell and passes
 * the time text to ApplyTimeValue, which reads HHMM integers and sets the fields through the two
 * integer helpers. Any parsing exception shows a message box and is rethrown.
 */
using System;
using System.Windows.Forms;

namespace OuDiaInterface
{
    class LoadedTimeTableElement
    {
        /// <summary>
        /// With these defaults, an empty cell or a cell with no time reads as no stop type, unset
        /// departure and zero dwell.
        /// </summary>
        public LoadedTimeTableElement()
        {
            m_StopType = StopType_TimeTableElement.None;
            m_Time = new DateTime();
            m_StopTime = new TimeSpan();
        }


        public StopType_TimeTableElement StpTyp
        {
            get { return m_StopType; }
        }

        public DateTime DepartureTime
        {
            get { return m_Time; }
        }

        public TimeSpan StopTime
        {
            get { return m_StopTime; }
        }

        /// <summary>
        /// Only "1", "2" and "3" are mapped; any other code leaves the stop type unchanged.
        /// </summary>
        private void ApplyStopTypeValue(string strStopType)
        {
            if (strStopType == "1")
            {
                m_StopType = StopType_TimeTableElement.NormalStop;
            }
            else if (strStopType == "2")
            {
                m_StopType = StopType_TimeTableElement.Passage;
            }
            else if (strStopType == "3")
            {
                m_StopType = StopType_TimeTableElement.OnOtherLine;
            }
        }

        /// <summary>
        /// Empty text sets nothing and returns true. With a '/', the left half is arrival and the
        /// right is departure, and a missing half copies the other: "/1005" gives arrival and
        /// departure 10:05 and zero dwell.
        /// </summary>
        private bool ApplyTimeValue(string strTimeValue)
        {
            try
            {
                if (strTimeValue == "")
                {
                    return true;
                }
                if (strTimeValue.IndexOf('/') != -1)
                {
                    string[] buff = strTimeValue.Split('/');
                    // Text such as "1000/1002/1005" splits into three parts and is rejected.
                    if (buff.Length != 2)
                    {
                        return false;
                    }
                    if (buff[0] == "")
                    {
                        buff[0] = buff[1];
                    }
                    else if (buff[1] == "")
                    {
                        buff[1] = buff[0];
                    }
                    int nArriveTime;
                    if (!int.TryParse(buff[0], out nArriveTime))
                    {
                        return false;
                    }
                    int nDepartTime;
                    if (!int.TryParse(buff[1], out nDepartTime))
                    {
                        return false;
                    }
                    ApplyThisIntegerValuePairAsDepartureAndArrivalTimes(nArriveTime , nDepartTime);
                }
                else
                {
                    int nDepartTime;
                    if (!int.TryParse(strTimeValue, out nDepartTime))
                    {
                        return false;
                    }
                    ApplyThisIntegerValueAsDepartureTime(nDepartTime);
                }
                return true;
            }
            catch (Exception exc)
            {
                // An out-of-range value such as 2500 (hour 25) throws in the DateTime constructor.
                // The box is shown and the exception propagates, so ApplyCSVValue shows its own
                // box too.
                System.Windows.Forms.MessageBox.Show("Exception Occured at LoadedTimeTableElement.ApplyTimeValue : " + exc.Message,
                                                        "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Reads HHMM: 1005 / 100 gives hour 10, and 1005 - 1000 gives minute 5. The fixed date
        /// puts every time on one day so times can be compared and subtracted.
        /// </summary>
        private void ApplyThisIntegerValueAsDepartureTime(int nDepartureTime)
        {
            int nHour = nDepartureTime / 100;
            int nMins = nDepartureTime - nHour * 100;
            m_Time = new DateTime(2009, 1, 1, nHour, nMins, 0);
        }

        /// <summary>
        /// Departure is set first because dwell is measured back from it. If arrival reads later
        /// than departure, the stop spans midnight: arrival 2358 and departure 0002 move arrival
        /// back one day, giving a 4-minute dwell.
        /// </summary>
        private void ApplyThisIntegerValuePairAsDepartureAndArrivalTimes(int nArrivalTime, int nDepartureTime)
        {
            ApplyThisIntegerValueAsDepartureTime(nDepartureTime);
            int nArriveHour = nArrivalTime / 100;
            int nArriveMins = nArrivalTime - nArriveHour * 100;
            DateTime ArriveTime = new DateTime(2009, 1, 1, nArriveHour, nArriveMins, 0);
            if (ArriveTime > m_Time)
            {
                ArriveTime = ArriveTime.AddDays(-1);
            }
            m_StopTime = m_Time - ArriveTime;
        }

        /// <summary>
        /// Only an empty cell or the ';' part count decides the result: more than two parts returns
        /// false, anything else returns true.
        /// </summary>
        public bool ApplyCSVValue(string strTimeTableValue)
        {
            try
            {
                if (strTimeTableValue == "")
                {
                    return true;
                }
                string[] buff = strTimeTableValue.Split(';');
                if (buff.Length > 2)
                {
                    return false;
                }
                ApplyStopTypeValue(buff[0]);
                if (buff.Length == 2)
                {
                    ApplyTimeValue(buff[1]);
                }
                return true;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Exception Occured at LoadedTimeTableElement.ApplyCSVValue : " + exc.Message,
                                                        "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Every parsed time falls on the fixed date, so only an element never given a time equals
        /// the default DateTime.
        /// </summary>
        public bool IsNullDepartureTime()
        {
            if (m_Time == new DateTime())
            {
                return true;
            }
            return false;
        }

        private StopType_TimeTableElement m_StopType;
        private DateTime m_Time;
        private TimeSpan m_StopTime;
    }
}
