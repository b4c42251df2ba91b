/*
 * Holds one station entry for diagram drawing, made up of a line ID, a station name and arrival
 * and departure times, each readable and writable through its property.
 */
using System;

namespace DiagramPictureBox
{
    public class DiagramDrawingStationInfo
    {
        private int nLineID;
        private string strName;
        private DateTime arrtime;
        private DateTime dpttime;

        public DiagramDrawingStationInfo(int nLineID, string strName, DateTime arrtime, DateTime dpttime)
        {
            this.nLineID = nLineID;
            this.strName = strName;

            this.arrtime = arrtime; this.dpttime = dpttime;
        }



        #region プロパティ
        public int LineID 
        {
            get { return nLineID; }
            set { nLineID = value; }
        }
        public string Name 
        {
            get { return strName; }
            set { strName = value; }
        }
        public DateTime ArrTime 
        {
            get { return arrtime; }
            set { arrtime = value; }
        }
        public DateTime DptTime
        {
            get { return dpttime; }
            set { dpttime = value; }
        }
        #endregion プロパティ

        /// <summary>
        /// Writes the departure time when bisdpt is true and the arrival time otherwise, leaving
        /// the other time unchanged.
        /// </summary>
        public void SpecifyTime(bool bisdpt, DateTime time)
        {
            if (bisdpt)
            {
                dpttime = time;
            }
            else
            {
                arrtime = time;
            }
        }




    }







}
