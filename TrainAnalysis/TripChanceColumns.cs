namespace TrainAnalysis
{
    /// <summary>
    /// 表示項目の位置
    /// </summary>
    public enum TripChanceColumns
    {
        StationName = 0,
        TripChanceCount,    // 乗車機会数
        MaxSpan,            // 最大間隔
        MinSpan,            // 最小間隔
        AvgSpan,            // 平均間隔
        Speed,              // 平均速度
        DownRate            // 減速率
    }
}
