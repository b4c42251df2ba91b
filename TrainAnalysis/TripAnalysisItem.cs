/*
 * Holds one train trip for trip analysis: the train ID, start and end station names, and departure
 * and arrival times, each kept as a plain get/set property with no checks.
 */
using System;

namespace TrainAnalysis
{
    public class TripAnalysisItem
    {
        private String trnid;
        private String startstnname;
        private String endstnname;
        /// <summary>
        /// With no constructor, both times stay default(DateTime) and the strings stay null until a
        /// caller sets them.
        /// </summary>
        private DateTime dpttime;
        private DateTime arrtime;

        public String StartStnName
		{
			get
			{
                return startstnname;
			}
			set
			{
                startstnname = value;
			}
		}

        public String EndStnName
		{
			get
			{
                return endstnname;
			}
			set
			{
                endstnname = value;
			}
		}

        public String ID
		{
			get
			{
                return trnid;
			}
			set 
			{
                trnid = value;
			}
		}

        public DateTime DptTime
		{
			get
			{
                return dpttime;
			}
			set
			{
                dpttime = value;
			}
		}

        public DateTime ArrTime
		{
			get
			{
                return arrtime;
			}
			set
			{
                arrtime = value;
			}
		}
    }
}
