/*
 * Shows the next train to catch between two stations set in a config file, counting back the time
 * needed to reach the station. On load, Form1_Load reads the config and the XML diagram through
 * dgInfoIntfc. It runs TripAnalysis from the start station to the end station and caches each
 * trip's departure time by index in tripChances. A one-second timer repaints the picture box. Each
 * paint finds the first trip whose departure minus the required time is still ahead, wrapping to
 * the first trip when none is left. It then draws that departure time, the train type and
 * destination, the time to set off, the station pair and the current clock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DiagramInfo;
using TrainAnalysis;
using TempDiagramInfo;
using FunctionLib;


namespace DepartingTime
{
    public class Form1 : Form
    {        
        private ConfigFileInfo configFileInfo;  //コンフィグファイルから取得した初期設定

        private string strCurPath;  //カレントパス

        /// <summary>
        /// Keys are trip indices from 0 to GetTripCount()-1, as filled in Form1_Load, not train
        /// IDs; values are the departure times from TripAnalysis.
        /// </summary>
        private Dictionary<int, DateTime> tripChances;    // 列車ID<-->出発時刻
        /// <summary>
        /// Stays -1 when no trip was found, which makes the paint show the no-train message instead
        /// of a departure.
        /// </summary>
        private int nCurTripChanceID; // 現在表示中の出発時刻ID

        /// <summary>
        /// Cached train for nCurTripChanceID, so the full train list is searched only when the
        /// chosen trip changes.
        /// </summary>
        private DiagramInfo.TrainItem curTrainItem;

        //列車検索用
        private DiagramInfoInterface dgInfoIntfc;
        private TripAnalysis tripAnalysis;
        private TempDiagramInfoInterface tempDgInfoIntfc;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.IContainer components;

        public Form1()
        {
            // If anything below throws, result stays false and the finally block disposes the base
            // form before the exception leaves the constructor.
            bool result = false;
            try
            {
                InitializeComponent();

                configFileInfo = new ConfigFileInfo();
                strCurPath = System.IO.Directory.GetCurrentDirectory();
                tripChances = new Dictionary<int, DateTime>();
                nCurTripChanceID = -1;
                curTrainItem = null;


                //列車検索用
                dgInfoIntfc = new DiagramInfoInterface();
                // All three analysis objects share the same dgInfoIntfc instance, so the file
                // later opened through dgInfoIntfc.OnOpenFile is what the trip analysis reads.
                tempDgInfoIntfc = new TempDiagramInfoInterface(dgInfoIntfc);
                tripAnalysis = new TripAnalysis(dgInfoIntfc, tempDgInfoIntfc);

                result = true;
            }
            finally
            {
                if (!result)
                {
                    base.Dispose(true);
                }
            }	
  }

        /// <summary>
        /// Disposing components also disposes timer1, which was created in that container;
        /// base.Dispose sits in finally so it still runs if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(292, 150);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(292, 150);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "出発時刻は何時かな? Ver2.5";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Looks first in GetTrains(true) and then in GetTrains(false), returning the first train
        /// whose ID matches, or null if neither list has it.
        /// </summary>
        private DiagramInfo.TrainItem GetTrainItemFromTrnID(string strTrnID)
        {
            List<DiagramInfo.TrainItem> trainItems;
            DiagramInfo.TrainItem resultTrainItem = null;

            trainItems = null;

            trainItems = dgInfoIntfc.GetTrainInfo().GetTrains(true);

            foreach (DiagramInfo.TrainItem item in trainItems)
            {
                if (item.ID == strTrnID)
                {
                    resultTrainItem = item;
                    return resultTrainItem;
                }
            }


            trainItems = dgInfoIntfc.GetTrainInfo().GetTrains(false);

            foreach (DiagramInfo.TrainItem item in trainItems)
            {
                if (item.ID == strTrnID)
                {
                    resultTrainItem = item;
                    break;
                }
            }

            return resultTrainItem;
        }


        private void DrawNextTrainInfo(Graphics g)
        {
            int idx;
            string destStnName = null;
            DateTime depTime;
            string resultInfo = null;
            string tmpStr2 = null;
            string tmpStr3 = null;

            SolidBrush redBrush = null;
            SolidBrush blueBrush = null;
            SolidBrush brownBrush = null;
            SolidBrush blackBrush = null;
            Font bigFont = null;
            Font mostBigFont = null;
            Font bigFont2 = null;
            Font smallFont = null;
            
            
            bigFont = new Font("Arial", 12, FontStyle.Bold);
            mostBigFont = new Font("Arial", 35, FontStyle.Bold);
            bigFont2 = new Font("Arial", 15, FontStyle.Bold);
            smallFont = new Font("Arial", 10);

            redBrush = new SolidBrush(Color.Red);
            blueBrush = new SolidBrush(Color.Blue);
            brownBrush = new SolidBrush(Color.Brown);
            blackBrush = new SolidBrush(Color.Black);

            // nCurTripChanceID is only set from -1 in Form1_Load when at least one trip exists, so
            // this branch covers a failed load and an empty analysis.
            if (nCurTripChanceID == -1)
            {
                g.DrawString("該当する列車が一本もありません", bigFont, redBrush, 20, 30);
            }

            else
            {
                DateTime tmpTime = System.DateTime.Now;
                // Puts today's clock time on the fixed date from FixedValues, so comparing it with
                // trip times depends only on time of day, provided those use the same date.
                DateTime currentTime = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, tmpTime.Hour, tmpTime.Minute, tmpTime.Second);

                DateTime nextTime = currentTime;

                for (idx = 0; idx < tripAnalysis.GetTripCount(); idx++)
                {
                    depTime = new DateTime(0);
                    if (tripChances.ContainsKey(idx))
                    {
                        depTime = tripChances[idx];
                    }
                    // The comparison uses the time the user must set off. For example, with 10
                    // minutes required and the clock at 08:05, a train at 08:10 gives 08:00 and is
                    // skipped, while one at 08:20 gives 08:10 and is chosen.
                    depTime = depTime - configFileInfo.requiredTimeToStation;

                    //今の時間よりもあとならば、ループ抜ける
                    if (nextTime <= depTime)
                    {
                        break;
                    }
                }

                //今日の列車がもうなければ、翌日の最初の列車
                if (idx == tripAnalysis.GetTripCount())
                {
                    idx = 0;
                }

                // The train is looked up again only when the chosen index moves or the previous
                // lookup found nothing, to avoid scanning all trains on every one-second repaint.
                if (nCurTripChanceID != idx || curTrainItem == null)
                {
                    nCurTripChanceID = idx;
                    curTrainItem = GetTrainItemFromTrnID(tripAnalysis.GetTrainID(idx, 0));
                }

                // If the trip's train ID matches no train, only the station names and the clock
                // are drawn.
                if (curTrainItem != null)
                {
                    tmpTime = tripChances[nCurTripChanceID];
                    g.DrawString(tmpTime.ToString("HH:mm:ss"), mostBigFont, blueBrush, 30, 5);

                    int type = curTrainItem.Type;
                    tmpStr2 = dgInfoIntfc.dgSetting.GetTrainTypeString(type);
                    // For down trains the destination is the end station of the train's run,
                    // otherwise the start station.
                    if (curTrainItem.IsDown)
                    {
                        destStnName = curTrainItem.GetStartStopStationsInfo().EndStnName;
                    }
                    else
                    {
                        destStnName = curTrainItem.GetStartStopStationsInfo().StartStnName;
                    }

                    // Long names are cut to five characters to fit the fixed 292-pixel-wide
                    // window.
                    if (destStnName.Length > 5)
                    {
                        destStnName = destStnName.Substring(0, 5);
                    }
                    tmpStr3 = "行";
                    if (curTrainItem.ToOther_End)
                    {
                        tmpStr3 = "方面行";
                    }
                    resultInfo = tmpStr2 + " " + destStnName + tmpStr3;
                    g.DrawString(resultInfo, bigFont2, brownBrush, 30, 60);

                    // Draws the set-off time again: the chosen departure minus
                    // requiredTimeToStation, shown to the minute.
                    currentTime = tripChances[nCurTripChanceID];
                    DateTime tmpTime2 = currentTime - configFileInfo.requiredTimeToStation;
                    g.DrawString(tmpTime2.ToString("HH:mm") + "までに出発してください", smallFont, blackBrush, 60, 110);
                }
            }
        }

        private void DrawCurrentTime(Graphics g)
        {
            SolidBrush brownBrush = null;
            Font smallFont = null;

            smallFont = new Font("Arial", 10);
            brownBrush = new SolidBrush(Color.Brown);

            DateTime time = System.DateTime.Now;
            g.DrawString(time.ToString("HH:mm:ss"), smallFont, brownBrush, 220, 130);
        }

        private void DrawStationNames(Graphics g)
        {
            string str1;
            string str2;
            SolidBrush blueBrush = null;
            Font smallFont = null;

            blueBrush = null;


            smallFont = new Font("Arial", 8);
            blueBrush = new SolidBrush(Color.Blue);

            str1 = configFileInfo.StartStnName;
            // Both names are cut to five characters; the check is >= 5, but a name of exactly five
            // is left unchanged by Substring.
            if (str1.Length >= 5)
            {
                str1 = str1.Substring(0, 5);
            }
            str2 = configFileInfo.EndStnName;
            if (str2.Length >= 5)
            {
                str2 = str2.Substring(0, 5);
            }

            g.DrawString(str1 + " -> " + str2, smallFont, blueBrush, 20, 130);

        }



        #region Eventハンドラ
        private void Form1_Load(object sender, EventArgs e)
        {
            bool bResult;

            bResult = configFileInfo.LoadFilePath(strCurPath);

            // A failed config load closes the form before the diagram file is touched.
            if (bResult == false)
            {
                this.Close();
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;

                // On a failed diagram read the form stays open with nCurTripChanceID at -1, so
                // each repaint shows the no-train message.
                if (dgInfoIntfc.OnOpenFile(configFileInfo.XmlFilePath) == false)
                {
                    MessageBox.Show("ファイルの読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Cursor.Current = Cursors.Default;
                }
                else
                {

                    // Passes the diagram's station names so the config's station settings can be
                    // checked against them.
                    bResult = configFileInfo.GetInitialSettings(strCurPath, dgInfoIntfc.GetAllStationNames());

                    if (bResult == false)
                    {

                        this.Close();

                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        // 乗換えの列車を探せるように、駅ごとの発車時刻と待避の情報を作る
                        tempDgInfoIntfc.InitializeTempDiagramInfo();
                        tripAnalysis.StartAnalysis(true, configFileInfo.StartStnName, configFileInfo.EndStnName, 0, 0, 23, 59);

                        int tripCount = tripAnalysis.GetTripCount();
                        for (int idx = 0; idx < tripCount; idx++)
                        {
                            DateTime depTime = tripAnalysis.GetDepartureTime(idx);
                            // Add throws on a duplicate key, so this loop relies on Form1_Load
                            // running only once per form.
                            tripChances.Add(idx, depTime);
                        }

                        if (tripCount >= 1)
                        {
                            nCurTripChanceID = 0;
                        }


                        //最強手段
                        pictureBox1.Refresh();

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }


        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            DrawNextTrainInfo(e.Graphics);
            DrawStationNames(e.Graphics);
            DrawCurrentTime(e.Graphics);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 fires every 1000 ms, so the next-train choice and the clock are recomputed
            // once per second.
            pictureBox1.Refresh();
        }

        #endregion
    }
}
