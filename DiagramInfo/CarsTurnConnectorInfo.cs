using System;
using System.Drawing.Drawing2D;
using FunctionLib;

namespace DiagramInfo
{
    /// <summary>
    /// Type of Begin End
    /// </summary>
    enum BeginEndType
    {
        BeginType = 0,
        EndType = 1,
        FromOtherType = 2,
        ToOtherType = 3,
    }
    
    enum CarTurnConnectionType
    {
        NoProblemType = 0,  //問題なし
        NoTurnStationType = 1,  //転換駅じゃない
        NoConnectionStationType = 2,  //接続駅ではない
        TimeProblemType = 3, //時刻的に上下つながっていない
        SameTrainType = 4,  //すでに同じ行先コードかつ同じ行=つながっている。
    }
}
