using System.Windows.Forms;

namespace TrainAnalysis
{
    public enum TrainContactType
    {
        SidingContact,          //본선 - 본선, 노관노, 본선 - 전환선
        ExchangeContact,        //본선 - 교환선, 전환선
        DoubleSidingContact,    //본선 - 본선 - 본선
        DoubleExchangeContact,  //본선 - 교환선 - 전환선, or 본선 - 전환선 - 전환선
        TripleSidingContact,    //본선 - 본선 - 본선 - 본선
        SplitMergeStop,
        MeaninglessStop
    }

    public enum TimeZoneType
    {
        DayTimeType,
        MorningType,
        EveningType
    }
}
