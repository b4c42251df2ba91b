using System;

namespace Sujitaro
{
    /// <summary>
    /// 指定時刻に列車がいる区間（TrainLocationCalculationの計算結果）
    /// </summary>
    public class TrainLocationInfo
    {
        /// <summary>下り列車ならtrue</summary>
        public bool IsDown { get; set; }
        /// <summary>駅で待避中ならtrue</summary>
        public bool IsSiding { get; set; }
        /// <summary>列車種別</summary>
        public int Type { get; set; }
        /// <summary>区間の始点の駅ID（駅に停車中なら終点と同じ）</summary>
        public int StnID1 { get; set; }
        /// <summary>区間の終点の駅ID</summary>
        public int StnID2 { get; set; }
        /// <summary>始点の時刻</summary>
        public DateTime Time1 { get; set; }
        /// <summary>終点の時刻</summary>
        public DateTime Time2 { get; set; }
    }
}
