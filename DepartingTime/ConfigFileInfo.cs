using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace DepartingTime
{
    public class ConfigFileInfo
    {
        private string strXmlFilePath;
        private string strStartStnName;
        private string strEndStnName;
        /// <summary>
        /// Not set in the constructor, so it stays TimeSpan.Zero until GetInitialSettings parses a
        /// value.
        /// </summary>
        private TimeSpan requiredtimetostation;

        /// <summary>
        /// Empty strings mean the string properties return "" rather than null before anything is
        /// loaded.
        /// </summary>
        public ConfigFileInfo()
        {
            strXmlFilePath = "";
            strStartStnName = "";
            strEndStnName = "";
        }


        /// <summary>
        /// Both names are tested, so a user with two bad names sees both messages. List.Contains
        /// needs an exact, case-sensitive match.
        /// </summary>
        private bool CheckStationNames(List<string> stnNames)
        {
            bool result = true;

            if (!stnNames.Contains(strStartStnName))
            {

                MessageBox.Show("開始駅の指定に誤りがあります", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }

            if (!stnNames.Contains(strEndStnName))
            {

                MessageBox.Show("終了駅の指定に誤りがあります", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }


            return result;
        }



        #region properties

        public string XmlFilePath
        {
            get
            {
                string result = strXmlFilePath;

                return result;
            }

            set
            {
                strXmlFilePath = value;
            }
        }

        public string StartStnName
        {
            get
            {
                string result = strStartStnName;

                return result;
            }

            set
            {
                strStartStnName = value;
            }
        }


        public string EndStnName
        {
            get
            {
                string result = strEndStnName;

                return result;
            }

            set
            {
                strEndStnName = value;
            }
        }

        public TimeSpan requiredTimeToStation
        {
            get
            {
                TimeSpan result = requiredtimetostation;
                return result;
            }
            set
            {
                requiredtimetostation = value;
            }
        }

        #endregion

        public bool LoadFilePath(string strPath)
        {
            // Here result is an error flag: true means failure, and it is inverted on return.
            bool result = false;


            string[] datas = null;
            result = false;

            if (System.IO.File.Exists(System.IO.Path.Combine(strPath, "cfg.txt")) == true)
            {

                //ファイルがコンフィグファイルと一緒の場所にある
                datas = System.IO.File.ReadAllLines(System.IO.Path.Combine(strPath, "cfg.txt"), Encoding.GetEncoding("shift-jis"));
                if (datas.Length != 8)
                {
                    result = true;

                }

                else if (datas[0] != "[ファイル]")
                {
                    result = true;
                }

                else if (datas[2] != "[出発駅]")
                {
                    result = true;
                }

                else if (datas[4] != "[到着駅]")
                {
                    result = true;
                }

                else if (datas[6] != "[駅までの所要時間]")
                {
                    result = true;
                }


                if (result == false)
                {
                    // Only the path is kept; the station and time values are not checked until
                    // GetInitialSettings.
                    strXmlFilePath = datas[1];

                }
                else
                {
                    MessageBox.Show("コンフィグファイルの書式が間違っています", "エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            else
            {

                //ファイルがない
                result = true;

                MessageBox.Show("コンフィグファイルが見つかりません\r\n実行ファイルと同じ場所においてください", "エラー", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

            }


            // Turns the error flag into a success result.
            return !result;
        }


        public bool GetInitialSettings(string strPath, List<string> stnNames)
        {
            bool result = false;

            string[] datas = null;

            if (System.IO.File.Exists(System.IO.Path.Combine(strPath, "cfg.txt")) == true)
            {

                //ファイルがダイアグラムファイルと一緒の場所にある
                datas = System.IO.File.ReadAllLines(System.IO.Path.Combine(strPath, "cfg.txt"), Encoding.GetEncoding("shift-jis"));

                //datasはすでに存在チェック済
                strStartStnName = datas[3];
                // Both names are stored before validation, so after a failed check the fields
                // still hold the rejected names.
                strEndStnName = datas[5];

                //駅名チェック
                if (!CheckStationNames(stnNames))
                {
                    return false;
                }

                // TryParse reads "0:15" as 15 minutes but a bare "15" as 15 days.
                TimeSpan tmpTimeSpan = new TimeSpan();

                //所要時間のチェック
                if (TimeSpan.TryParse(datas[7], out tmpTimeSpan) == false)
                {

                    MessageBox.Show("所要時間の指定が間違っています", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Set only after a successful parse, so a failed parse leaves the earlier value.
                requiredTimeToStation = tmpTimeSpan;

            }

            result = true;

            return result;
        }




    }
}
