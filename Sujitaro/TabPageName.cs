namespace Sujitaro
{
    /// <summary>
    /// タブページの並び（Form1.Designer.csのtabControl1の順）
    /// </summary>
    public enum TabPageName
    {
        Time_Down = 0,      // 時刻表（下り）
        Time_Up = 1,        // 時刻表（上り）
        Diagram = 2         // ダイヤグラム
    }
}
