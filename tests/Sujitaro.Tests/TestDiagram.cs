/*
 * Builds small diagrams for the tests: a main line of four stations, optional branch lines, and
 * down and up trains whose times are given as hour/minute pairs in travel order. After adding
 * stations or lines the station data is refreshed with UpdateAllValues, and after adding a train
 * its start and stop stations are set up from the line list. It also converts times to DateTime
 * and diagram coordinates, and saves and reopens diagrams through per-call temporary folders under
 * one root.
 */
using System;
using System.IO;
using System.Linq;
using DiagramInfo;

namespace Sujitaro.Tests
{
    /// <summary>
    /// テスト用の小さなダイヤグラム：本線に駅を並べ、下り・上りの列車を置く
    /// </summary>
    public static class TestDiagram
    {
        /// <summary>
        /// Stations and Distances are parallel arrays in down order; an index here is the station
        /// index used by the tests and by Y.
        /// </summary>
        public static readonly string[] Stations = { "東町", "中央", "西浜", "港" };
        public static readonly float[] Distances = { 0f, 3.2f, 7.5f, 12.0f };

        /// <summary>
        /// 駅だけのダイヤグラム
        /// </summary>
        public static DiagramInfoInterface CreateStationsOnly()
        {
            DiagramInfoInterface dgInfo = new DiagramInfoInterface();
            StationInfo stations = dgInfo.GetLineInfoList()[0].GetStationInfo();
            for (int i = 0; i < Stations.Length; i++)
            {
                // Index 2 (西浜) is the only station added with the third argument true.
                stations.AddStation(new StationItem(Stations[i], Distances[i], i == 2, true,
                    DiagramEnums.LineType.NarrowSolid, DiagramEnums.StationType.NormalStationType, 0f, ""));
            }
            dgInfo.TmpStnInfoMgmt.UpdateAllValues(dgInfo.GetLineInfoList());
            return dgInfo;
        }

        /// <summary>
        /// 本線の列車を加える（時刻は列車が通る順に「時,分」、時が負の駅は時刻なし）
        /// </summary>
        public static TrainItem AddTrain(DiagramInfoInterface dgInfo, bool bIsDown, string sID, int nType, params int[] hourMinutes)
        {
            // Up trains run from 港 to 東町, so the station list is reversed and times are still
            // given in the order the train reaches the stations.
            return AddTrainThrough(dgInfo, bIsDown, sID, nType, bIsDown ? Stations : Stations.Reverse().ToArray(), hourMinutes);
        }

        /// <summary>
        /// 列車を加える（時刻は通る駅の順に「時,分」、時が負の駅は時刻なし）
        /// </summary>
        public static TrainItem AddTrainThrough(DiagramInfoInterface dgInfo, bool bIsDown, string sID, int nType, string[] stations, params int[] hourMinutes)
        {
            TrainItem train = new TrainItem(sID, "", 0, DiagramEnums.PowerType.ElectricPower,
                DiagramEnums.TransportationType.PassengerType, nType, DiagramEnums.OperationDateType.EverydayOperation,
                false, false, false, false, false, bIsDown);
            // Times come in (hour, minute) pairs, so n values give n/2 stations; with no values
            // the train has an empty timetable, as train 401 in the CSV tests.
            for (int i = 0; i < hourMinutes.Length / 2; i++)
            {
                // A negative hour skips that station but still uses its slot, so (-1, 0, 6, 10, …)
                // starts a down train at 中央.
                if (hourMinutes[i * 2] >= 0)
                {
                    train.AddThisTimeTableItem(stations[i], hourMinutes[i * 2], hourMinutes[i * 2 + 1], 0);
                }
            }
            dgInfo.GetTrainInfo().AddTrain(bIsDown, train);
            // Start and stop stations are derived after the train is stored and its times are set,
            // which is why a train added with no times has an empty start station.
            train.SetupStartStopStationsInfo(dgInfo.GetLineInfoList());
            return train;
        }

        /// <summary>
        /// 本線の駅から分かれる路線（sEndStationが""）、本線の駅に入る路線（sStartStationが""）を加える（駅は3kmごと）
        /// </summary>
        public static void AddLine(DiagramInfoInterface dgInfo, string sName, string sStartStation, string sEndStation, params string[] stations)
        {
            // With sEndStation "" the branch leaves sStartStation; with sStartStation "" it joins
            // sEndStation.
            LineInfo line = new LineInfo { Name = sName, StartStnName = sStartStation, EndStnName = sEndStation };
            for (int i = 0; i < stations.Length; i++)
            {
                line.GetStationInfo().AddStation(new StationItem(stations[i], 3f * (i + 1), false, true,
                    DiagramEnums.LineType.NarrowSolid, DiagramEnums.StationType.NormalStationType, 0f, ""));
            }
            if (sEndStation != "")
            {
                // The end distance is one spacing past the last station, e.g. two stations at 3
                // and 6 km give 9 km.
                line.EndDis = 3f * (stations.Length + 1);
            }
            dgInfo.GetLineInfoList().Add(line);
            dgInfo.TmpStnInfoMgmt.UpdateAllValues(dgInfo.GetLineInfoList());
        }

        /// <summary>
        /// 下り2本・上り2本のダイヤグラム
        /// </summary>
        public static DiagramInfoInterface CreateSmall()
        {
            DiagramInfoInterface dgInfo = CreateStationsOnly();
            // Down 101 (type 0) and 103 (type 1) run 東町 to 港 in 6- and 5-minute steps; up 102 and
            // 104 (type 0) run 港 to 東町 in 7-minute steps.
            AddTrain(dgInfo, true, "101", 0, 6, 0, 6, 6, 6, 12, 6, 18);
            AddTrain(dgInfo, true, "103", 1, 7, 0, 7, 5, 7, 10, 7, 15);
            AddTrain(dgInfo, false, "102", 0, 6, 30, 6, 37, 6, 44, 6, 51);
            AddTrain(dgInfo, false, "104", 0, 8, 0, 8, 7, 8, 14, 8, 21);
            return dgInfo;
        }

        /// <summary>
        /// 列車の時刻（ダイヤグラムの日付での時分秒）
        /// </summary>
        public static DateTime At(int nHour, int nMinute, int nSecond = 0)
        {
            // All times share one fixed date, so times after midnight compare on the same day,
            // e.g. At(0, 5) is earlier than At(23, 50).
            return new DateTime(2009, 1, 1, nHour, nMinute, nSecond);
        }

        /// <summary>
        /// ダイヤグラム上の時刻のX座標（ダイヤ設定の倍率100%）
        /// </summary>
        public static int X(int nHour, int nMinute)
        {
            // Hours become a fraction of a day's width plus the fixed left margins, e.g. 6:30 is
            // 6.5 × PICTUREHOURSIZEX plus the offsets.
            return (int)((nHour + nMinute / 60f) * DiagramPictureBox.FixedValues.PICTUREHOURSIZEX + DiagramPictureBox.FixedValues.PICTURELEFTSIZEX
                + DiagramPictureBox.FixedValues.PICTUREBETWEENKILOSIZEX + DiagramPictureBox.FixedValues.PICTUREFROMBEGINNINGKILOSIZEX
                + DiagramPictureBox.FixedValues.PICTURESTATIONSIZEX);
        }

        /// <summary>
        /// ダイヤグラム上の駅のY座標
        /// </summary>
        public static int Y(int nStation)
        {
            // The station's distance in km is scaled and moved down by the top margin.
            return (int)(Distances[nStation] * DiagramPictureBox.FixedValues.PICTUREDISTANCEZOOM + DiagramPictureBox.FixedValues.PICTURETOPSIZEY);
        }

        /// <summary>
        /// 保存して、新しいDiagramInfoInterfaceで開き直す
        /// </summary>
        public static DiagramInfoInterface SaveAndOpen(DiagramInfoInterface dgInfo)
        {
            // A fresh folder per call keeps saves from different tests apart.
            string sFile = Path.Combine(CreateTempFolder(), "saved.xml");
            dgInfo.OnSave(sFile);
            DiagramInfoInterface opened = new DiagramInfoInterface();
            // 開けなかったときのメッセージは閉じて、失敗として返す
            using (new DialogWatcher())
            {
                // The open must report success, so a file that fails to load fails the calling
                // test.
                Xunit.Assert.True(opened.OnOpenFile(sFile));
            }
            return opened;
        }

        /// <summary>
        /// テストの一時フォルダをまとめるフォルダ（テストのアプリケーションドメインが終わるときに削除する）
        /// </summary>
        private static readonly string sTempRoot = CreateTempRoot();

        private static string CreateTempRoot()
        {
            // The "N" format gives the GUID as 32 hex digits without hyphens, making a unique
            // folder name.
            string sPath = Path.Combine(Path.GetTempPath(), "sujitaro-tests-" + Guid.NewGuid().ToString("N"));
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Directory.Delete(sPath, true);
            return sPath;
        }

        /// <summary>
        /// 一時フォルダ
        /// </summary>
        public static string CreateTempFolder()
        {
            // CreateDirectory also creates the root on first use, so the root exists only once
            // some test has asked for a folder.
            return Directory.CreateDirectory(Path.Combine(sTempRoot, Guid.NewGuid().ToString("N"))).FullName;
        }
    }
}
