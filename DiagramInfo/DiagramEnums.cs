using System.Windows.Forms;
using System.Drawing.Drawing2D;
#pragma warning disable 0219

namespace DiagramInfo
{
    /// <summary>
    /// 停車種別
    /// </summary>
    public class DiagramEnums
    {
        public enum StopType
        {
            NormalStopType = 0,         // 通常停車
            OperationalStopType,        // 運転停車
            PassageType                 // 通過
        };

        /// <summary>
        /// 列車種別
        /// </summary>
        public enum TransportationType
        {
            PassengerType = 0,          // 客列車
            FreightType,                // 貨物列車（諸車）
            DeadheadType,               // 回送列車
            LocomotiveType              // 電機単機（または、E/D６両未満、ペンダントなし）
        };

        /// <summary>
        /// 動力種別
        /// </summary>
        public enum PowerType
        {
            NoPower = 0,                // 動力情報なし
            ElectricPower,              // 電動              
            DieselPower                 // 非電化
        };

        /// <summary>
        /// 停車駅・通過駅アイコン種別
        /// </summary>
        public enum StopPassType
        {
            ArrowStopPass = 0,          // 矢印タイプ
            CircleStopPass              // 丸印タイプ
        };

        /// <summary>
        /// 線のタイプ
        /// </summary>
        public enum LineType
        {
            NoLine = 0,
            NarrowSolid,            // 細（実線）
            ThickSolid,             // 太（実線）
            NarrowDot,              // 細（点線）
            ThickDot                // 太（点線）
        };

        /// <summary>
        /// 駅タイプ
        /// </summary>
        public enum StationType
        {
            NormalStationType = 0,      // 通常駅
            NoStaffStationType,         // 無人駅
            TrustStationType,           // 委託駅
            SignalStationType,          // 停留所
            FreightStationType,         // 貨物（信号所）
            SwitchBackStationType       // スイッチバック
        };

        /// <summary>
        /// 運転日種別
        /// </summary>
        public enum OperationDateType
        {
            EverydayOperation = 0,      // 一般日
            SeasonOperation,            // 半休日
            SpDateOperation,            // 特定日
            SpDateNoOperation           // 特定日運休
        };

        /// <summary>
        /// 秒を描画する時間軸の目盛（DiagramSetting.Scaleの値、単位は分）
        /// </summary>
        public enum Scale
        {
            TIME_SCALE_5S = 1,          // 1分目盛（10秒単位で描画）
            TIME_SCALE_10S = 2          // 2分目盛（15秒単位で描画）
        };

    }
}
