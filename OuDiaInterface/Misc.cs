/*
 * Declares three enums whose members carry explicit integer values counting up from zero.
 */
namespace OuDiaInterface
{
    enum StopType
    {
        Hatsu = 0,
        HatsuChaku = 1
    }

    enum StopType_TimeTableElement
    {
        None = 0,
        NormalStop = 1,
        Passage = 2,
        OnOtherLine = 3
    }

    enum LineDrawingType
    {
        Solid = 0,
        Dot = 1
    }
}
