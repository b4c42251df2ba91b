/*
 * Holds shared float sizes, offsets and thresholds for drawing the diagram as public static
 * fields; no code here reads or combines them, so each value takes effect only where drawing code
 * uses it.
 */
namespace DiagramPictureBox
{
    /// <summary>
    /// Every member is static, so callers read the values through the class name and an instance
    /// carries nothing.
    /// </summary>
    public class FixedValues {

        public FixedValues() {

        }

        /// <summary>
        /// These fields are static but neither const nor readonly, so any code may reassign one and
        /// every later reader sees the changed value.
        /// </summary>
        public static float PICTURELEFTSIZEX = 5f;
        public static float PICTURERIGHTSIZEX = 20f;
        public static float PICTURETOPSIZEY = 60f;
        public static float PICTUREBOTTOMSIZEY = 10f;

        public static float PICTURESTATIONSIZEX = 120f;
        public static float PICTURESTATIONSIZEY = 40f;
        public static float PICTURESTATIONTYPESIGNSIZE = 20f;

        public static float PICTUREBETWEENKILOSIZEX = 30f;
        public static float PICTUREFROMBEGINNINGKILOSIZEX = 50f;

        public static float PICTUREHOURSIZEX = 200f;

        /// <summary>
        /// At this zoom a 12.5 km span draws as 12.5 × 10 = 125 pixels.
        /// </summary>
        public static float PICTUREDISTANCEZOOM = 10f;  //1km = 10ピクセル 特殊な場合を除く

        public static float PICTUREDIESELARROWSIZE = 11f;
        public static float PICTUREDEADHEADRECTWIDTH = 4f;
        public static float PICTUREDEADHEADRECTHEIGHT = 12f;

        public static float PICTURELOCOTRIANGLEWIDTH = 10f;
        public static float PICTURELOCOTRIANGLEHEIGHT = 15f;

        public static float PICTURETOOTHERLINESIZE = 10f;

        public static float PICTURESECONDGRAPHICSIZE = 10f;
        public static float PICTURESEASONGRAPHICSIZE = 10f;
        public static float PICTURESPDATEGRAPHICWIDTH = 8f;
        public static float PICTURESPDATEGRAPHICHEIGHT = 12f;

        public static float PICTURESTOPPASSCIRCLESIZE = 10f;
        public static float PICTURESTOPPASSARROWSIZE = 12f;
        public static float PICTURESTOPPASSARROWDISTANCE = 3f;
        public static float PICTUREOPSTOPSUBARROWDISTANCE = 4f;

        public static float PICTURELINESIZEFORNOLINESTOP = 6f;

        public static float PICTUREDEFAULTSTNNAMESIZEX = 20f;
        public static float PICTUREDEFAULTDSTSIZEX = 6f;

        public static float DECLINEDLINEWIDTHX_STATIONLINEOFFSET = 3f;// 体裁が二番目のとき、上り線列車は
                                                                      // この距離分高さを下げて描く。

        public static float OFFSETX_NODRAWHOURS = 30f;      // 昼間運休時、ここでのオフセットを増やす。

        public static float CARMGMT_TURN_DISTANCE = 8f; // これを標準間隔として、ベツの中央に回送線が入る。
        /// <summary>
        /// With the defaults, this threshold is just over three times the standard turn spacing of
        /// 8.
        /// </summary>
        public static float CARMGMT_TURN_LONGBEZIER_DIS = 25f;  // これ以上長い運用引継期間の場合は長円弧にする。
}
}
