/*
 * Scores how well ordinary passenger trains serve a set of stations around a morning arrival
 * target and an evening departure target. StartAnalysis loads the station names, station drawing
 * info and the down and up train lists from the diagram interface. It then creates one
 * RuralRushAnalysisInfo per target station, keyed by name, and lets AnalyzeThisStation choose the
 * directions to examine. The morning and evening filters append each qualifying train to that
 * station's info. GetScore weights each recorded train by its distance from the target time, and
 * GetFinalScore averages those scores over directions and stations; StartAnalysis must run first
 * because stnnames and the train lists are assigned there.
 */
using System;
using System.Collections.Generic;

using DiagramInfo;
using FunctionLib;

namespace TrainAnalysis
{
	/// <summary>
	/// 列車種別の番号（DiagramSettingの種別一覧の並び、先頭は普通）
	/// </summary>
	public static class TrainType
	{
		/// <summary>
		/// Index 0 in the type list; both train filters skip any train whose Type differs from this
		/// value.
		/// </summary>
		public const int Normal = 0;								// 普通
	}

	/// <summary>
	/// 地方路線の通学時間分析の駅ごとの結果
	/// </summary>
	public class RuralRushAnalysisInfo
	{
		/// <summary>
		/// Index of the station in the diagram's station name list; GetFinalScore compares it with
		/// 0 and the last index to pick its divisor.
		/// </summary>
		private int						stnid;								// 駅ID

		private System.DateTime			targetmorningtime;					// 朝の目標時刻
		/// <summary>
		/// Each ID list is parallel to the time list below it: both Add methods append to the pair
		/// in one call, so index i in one matches index i in the other. Morning entries hold
		/// arrival times at this station.
		/// </summary>
		private List<string>			morningdowntrnids;					// 朝の下り方面行き列車群のID
		private List<System.DateTime>	morningdowntimes;					// 朝の下り方面行き列車群の当該駅時刻
		private List<string>			morninguptrnids;					// 朝の上り方面行き列車群のID
		private List<System.DateTime>	morninguptimes;						// 朝の上り方面行き列車群の当該駅時刻

		private System.DateTime			targeteveningtime;					// 夕方の目標時刻
		/// <summary>
		/// Evening entries hold departure times from this station, again as parallel ID and time
		/// lists.
		/// </summary>
		private List<string>			eveningdowntrnids;					// 夕方の下り方面行き列車群のID
		private List<System.DateTime>	eveningdowntimes;					// 夕方の下り方面行き列車群の当該駅時刻
		private List<string>			eveninguptrnids;					// 夕方の上り方面行き列車群のID
		private List<System.DateTime>	eveninguptimes;						// 夕方の上り方面行き列車群の当該駅時刻

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RuralRushAnalysisInfo()
		{
			// All eight lists start empty, so every count reads 0 until a train is added.
			morningdowntrnids = new List<string>();
			morningdowntimes  = new List<System.DateTime>();
			morninguptrnids   = new List<string>();
			morninguptimes    = new List<System.DateTime>();
			eveningdowntrnids = new List<string>();
			eveningdowntimes  = new List<System.DateTime>();
			eveninguptrnids   = new List<string>();
			eveninguptimes    = new List<System.DateTime>();
		}

		// 駅ID
		public int nStnID
		{
			get	{	return stnid;	}
			set	{	stnid = value;	}
		}

		// 朝の目標時刻
		public System.DateTime TargetMorningTime
		{
			get	{	return targetmorningtime;	}
			set	{	targetmorningtime = value;	}
		}

		// 夕方の目標時刻
		public System.DateTime TargetEveningTime
		{
			get	{	return targeteveningtime;	}
			set	{	targeteveningtime = value;	}
		}

		/// <summary>
		/// 朝の分析結果（１列車分）の追加
		/// </summary>
		public void AddMorningTime(bool bisdown, string trnid, System.DateTime morningtime)
		{
			// The early return keeps a down train out of the up lists; any false value goes to the
			// up pair.
			if (bisdown == true)
			{
				morningdowntrnids.Add(trnid);
				morningdowntimes.Add(morningtime);
				return;
			}

			morninguptrnids.Add(trnid);
			morninguptimes.Add(morningtime);
		}

		/// <summary>
		/// 夕方の分析結果（１列車分）の追加
		/// </summary>
		public void AddEveningTime(bool bisdown, string trnid, System.DateTime eveningtime)
		{
			if (bisdown == true)
			{
				eveningdowntrnids.Add(trnid);
				eveningdowntimes.Add(eveningtime);
				return;
			}

			eveninguptrnids.Add(trnid);
			eveninguptimes.Add(eveningtime);
		}

		/// <summary>
		/// 朝の目標時刻を取得する
		/// </summary>
		public System.DateTime GetTargetMorningTime()
		{
			return targetmorningtime;
		}

		/// <summary>
		/// 朝の分析結果の列車数を取得する
		/// </summary>
		public int GetMorningResultCount(bool bisdown)
		{
			// The ID list count equals the time list count because the two always grow together.
			if (bisdown == true)
			{
				return morningdowntrnids.Count;
			}
			return morninguptrnids.Count;
		}

		/// <summary>
		/// 朝の分析結果（１列車分）の列車IDを取得する
		/// </summary>
		public string GetMorningResultTrainID(bool bisdown, int nID)
		{
			// A negative or too-large nID returns the empty string instead of throwing.
			string strTrnID = "";

			if (bisdown == true)
			{
				if (0 <= nID && nID < morningdowntrnids.Count)
				{
					strTrnID = morningdowntrnids[nID];
				}
			}
			else if (0 <= nID && nID < morninguptrnids.Count)
			{
				strTrnID = morninguptrnids[nID];
			}

			return strTrnID;
		}

		/// <summary>
		/// 朝の分析結果（１列車分）の時刻を取得する
		/// </summary>
		public System.DateTime GetMorningResultTime(bool bisdown, int nID)
		{
			// A zero-tick DateTime is returned for an index out of range; the analysis uses the
			// same value as its "no time" marker.
			System.DateTime time = new System.DateTime(0L);

			if (bisdown == true)
			{
				if (0 <= nID && nID < morningdowntimes.Count)
				{
					time = morningdowntimes[nID];
				}
			}
			else if (0 <= nID && nID < morninguptimes.Count)
			{
				time = morninguptimes[nID];
			}

			return time;
		}

		/// <summary>
		/// 夕方の目標時刻を取得する
		/// </summary>
		public System.DateTime GetTargetEveningTime()
		{
			return targeteveningtime;
		}

		/// <summary>
		/// 夕方の分析結果の列車数を取得する
		/// </summary>
		public int GetEveningResultCount(bool bisdown)
		{
			if (bisdown == true)
			{
				return eveningdowntrnids.Count;
			}
			return eveninguptrnids.Count;
		}

		/// <summary>
		/// 夕方の分析結果（１列車分）の列車IDを取得する
		/// </summary>
		public string GetEveningResultTrainID(bool bisdown, int nID)
		{
			string strTrnID = "";

			if (bisdown == true)
			{
				if (0 <= nID && nID < eveningdowntrnids.Count)
				{
					strTrnID = eveningdowntrnids[nID];
				}
			}
			else if (0 <= nID && nID < eveninguptrnids.Count)
			{
				strTrnID = eveninguptrnids[nID];
			}

			return strTrnID;
		}

		/// <summary>
		/// 夕方の分析結果（１列車分）の時刻を取得する
		/// </summary>
		public System.DateTime GetEveningResultTime(bool bisdown, int nID)
		{
			System.DateTime time = new System.DateTime(0L);

			if (bisdown == true)
			{
				if (0 <= nID && nID < eveningdowntimes.Count)
				{
					time = eveningdowntimes[nID];
				}
			}
			else if (0 <= nID && nID < eveninguptimes.Count)
			{
				time = eveninguptimes[nID];
			}

			return time;
		}
	}

	/// <summary>
	/// 地方路線の通学時間分析
	/// </summary>
	public class RuralRushAnalysis
	{
		/// <summary>
		/// Source of station names, station info, line info, train lists and per-station time
		/// lookups.
		/// </summary>
		private DiagramInfoInterface dgInfoIntfc;
		/// <summary>
		/// Keyed by the target station name as passed to StartAnalysis; Dictionary.Add throws if a
		/// name is added twice.
		/// </summary>
		private Dictionary<string, RuralRushAnalysisInfo>	results;		// 駅名ごとの分析結果
		private FunctionLibInterface funcLibIntfc;

		/// <summary>
		/// Position in this list is the station ID; 0 and Count - 1 are the two ends of the line.
		/// </summary>
		private List<string>						stnnames;			// 駅名
		private Dictionary<string, StationItem>		stns;				// 駅グラフ描画情報
		/// <summary>
		/// Filled by GetTrains(true) in StartAnalysis; trainsup below comes from GetTrains(false).
		/// </summary>
		private List<TrainItem>						trainsdown;			// 下り方面行き列車一覧
		private List<TrainItem>						trainsup;			// 上り方面行き列車一覧

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RuralRushAnalysis(DiagramInfoInterface dgInfoIntfc)
		{
			this.dgInfoIntfc	= dgInfoIntfc;
			results				= new Dictionary<string, RuralRushAnalysisInfo>();
			funcLibIntfc		= new FunctionLibInterface();
		}

		#region 分析処理
		/// <summary>
		/// 指定駅について朝・夕方の列車を分析する
		/// </summary>
		private void AnalyzeThisStation(string highschoolstnname, System.DateTime highschoolmorningtime, System.DateTime highschooleveningtime)
		{
			int nStnID = funcLibIntfc.GetStationIDFromName(highschoolstnname, stnnames);

			// 朝は当該駅に到着する列車を対象とする
			if (nStnID == 0)
			{
				AnalyzeTheseTrainsForMorning(nStnID, highschoolmorningtime, trainsup);
			}
			else if (nStnID == stnnames.Count - 1)
			{
				AnalyzeTheseTrainsForMorning(nStnID, highschoolmorningtime, trainsdown);
			}
			else
			{
				AnalyzeTheseTrainsForMorning(nStnID, highschoolmorningtime, trainsdown);
				AnalyzeTheseTrainsForMorning(nStnID, highschoolmorningtime, trainsup);
			}

			// 夕方は当該駅を出発する列車を対象とする
			if (nStnID == 0)
			{
				AnalyzeTheseTrainsForEvening(nStnID, highschooleveningtime, trainsdown);
				return;
			}

			if (nStnID == stnnames.Count - 1)
			{
				AnalyzeTheseTrainsForEvening(nStnID, highschooleveningtime, trainsup);
				return;
			}

			AnalyzeTheseTrainsForEvening(nStnID, highschooleveningtime, trainsdown);
			AnalyzeTheseTrainsForEvening(nStnID, highschooleveningtime, trainsup);
		}

		/// <summary>
		/// 朝の目標時刻までの30分間に当該駅に到着する列車を探す
		/// </summary>
		private void AnalyzeTheseTrainsForMorning(int nStnID, System.DateTime highschoolmorningtime, List<TrainItem> trains)
		{
			// Each train passes the filters in order, and any failed check moves on to the next
			// train without recording it.
			foreach (TrainItem train in trains)
			{
				// 当該列車の始着駅
				int nSStnID = train.GetStartStnID(stnnames);
				int nEStnID = train.GetEndStnID(stnnames);

				// 旅客線の普通列車以外の場合は考慮しない
				if (train.TrptType != DiagramInfo.DiagramEnums.TransportationType.PassengerType) continue;
				if (train.Type != TrainType.Normal) continue;

				// 当該駅の時刻がない、もしくは停車しない列車は考慮しない
				if (train.FindThisTimeTableItem(stnnames[nStnID]) == false) continue;
				if (train.IsNormalStop(stnnames[nStnID]) == false) continue;

				// 当該列車の始発駅の場合は考慮しない
				if (train.IsDown == true && nStnID == nSStnID) continue;
				if (train.IsDown == false && nStnID == nEStnID) continue;

				// 当該駅の到着時刻
				System.DateTime ArrTime = dgInfoIntfc.GetTimeAtThisStation(false, stnnames[nStnID], train, dgInfoIntfc.GetLineInfoList(), stnnames, stns);
				if (ArrTime == new System.DateTime(0L)) continue;

				// 目標時刻の30分前から目標時刻までに到着する列車か
				System.TimeSpan span = funcLibIntfc.SubtractTimes(highschoolmorningtime, ArrTime);
				if (span >= new System.TimeSpan(0L) && span <= new System.TimeSpan(0, 30, 0))
				{
					// The entry exists because StartAnalysis adds it to results before calling
					// AnalyzeThisStation.
					results[stnnames[nStnID]].AddMorningTime(train.IsDown, train.ID, ArrTime);
				}
			}
		}

		/// <summary>
		/// 夕方の目標時刻からの30分間に当該駅を出発する列車を探す
		/// </summary>
		private void AnalyzeTheseTrainsForEvening(int nStnID, System.DateTime highschooleveningtime, List<TrainItem> trains)
		{
			foreach (TrainItem train in trains)
			{
				// 当該列車の始着駅
				int nSStnID = train.GetStartStnID(stnnames);
				int nEStnID = train.GetEndStnID(stnnames);

				// 旅客線の普通列車以外の場合は考慮しない
				if (train.TrptType != DiagramInfo.DiagramEnums.TransportationType.PassengerType) continue;
				if (train.Type != TrainType.Normal) continue;

				// 当該駅の時刻がない、もしくは停車しない列車は考慮しない
				if (train.FindThisTimeTableItem(stnnames[nStnID]) == false) continue;
				if (train.IsNormalStop(stnnames[nStnID]) == false) continue;

				// 当該列車の終着駅の場合は考慮しない
				if (train.IsDown == true && nStnID == nEStnID) continue;
				if (train.IsDown == false && nStnID == nSStnID) continue;

				// 当該駅の出発時刻
				System.DateTime DeptTime = dgInfoIntfc.GetTimeAtThisStation(true, stnnames[nStnID], train, dgInfoIntfc.GetLineInfoList(), stnnames, stns);
				if (DeptTime == new System.DateTime(0L)) continue;

				// 目標時刻から30分後までに出発する列車か
				System.TimeSpan span = funcLibIntfc.SubtractTimes(DeptTime, highschooleveningtime);
				if (span >= new System.TimeSpan(0L) && span <= new System.TimeSpan(0, 30, 0))
				{
					results[stnnames[nStnID]].AddEveningTime(train.IsDown, train.ID, DeptTime);
				}
			}
		}

		/// <summary>
		/// 指定駅・時間帯・方面の得点を計算する
		/// </summary>
		private float GetScore(bool bmorning, bool bisdown, string strName)
		{
			int nCount;
			if (bmorning == true)
			{
				nCount = GetMorningResultCount(bisdown, strName);
			}
			else
			{
				nCount = GetEveningResultCount(bisdown, strName);
			}

			// With no recorded trains the score is 0, which also avoids dividing by zero below.
			if (nCount == 0)
			{
				return 0f;
			}

			System.DateTime targetTime;
			if (bmorning == true)
			{
				targetTime = GetTargetMorningTime(strName);
			}
			else
			{
				targetTime = GetTargetEveningTime(strName);
			}

			float fScore = 0f;
			for (int i = 0; i < nCount; i++)
			{
				System.DateTime time;
				if (bmorning == true)
				{
					time = GetMorningResultTime(bisdown, strName, i);
				}
				else
				{
					time = GetEveningResultTime(bisdown, strName, i);
				}

				// 目標時刻との差が10分以内なら1点、20分以内なら0.7点、それ以外は0.5点（朝は目標時刻前の到着、夕方は目標時刻後の出発）
				System.TimeSpan span = bmorning ? funcLibIntfc.SubtractTimes(targetTime, time) : funcLibIntfc.SubtractTimes(time, targetTime);
				if (span.TotalMinutes <= 10d)
				{
					fScore++;
				}
				else if (span.TotalMinutes <= 20d)
				{
					fScore += 0.7f;
				}
				else
				{
					fScore += 0.5f;
				}
			}

			// Averaging per train makes the score independent of how many trains qualified: 2.2 /
			// 3 is about 0.733, and any non-empty set scores between 0.5 and 1.
			return (float)(fScore / nCount);
		}

		/// <summary>
		/// 分析開始
		/// </summary>
		/// <param name="highschoolstnnames">対象駅名の一覧</param>
		/// <param name="highschoolmorningtimes">各駅の朝の目標時刻</param>
		/// <param name="highschooleveningtimes">各駅の夕方の目標時刻</param>
		public void StartAnalysis(List<string> highschoolstnnames, List<System.DateTime> highschoolmorningtimes, List<System.DateTime> highschooleveningtimes)
		{
			// The station and train lists are reloaded on every call, but results keeps the
			// entries from earlier calls.
			stnnames	= dgInfoIntfc.GetAllStationNames();
			stns		= dgInfoIntfc.GetStationsDic();
			trainsdown	= dgInfoIntfc.GetTrainInfo().GetTrains(true);
			trainsup	= dgInfoIntfc.GetTrainInfo().GetTrains(false);

			// The three lists are parallel by index; both time lists must be at least as long as
			// the name list.
			for (int i = 0; i < highschoolstnnames.Count; i++)
			{
				string stnname					= highschoolstnnames[i];
				System.DateTime morningtime		= highschoolmorningtimes[i];
				System.DateTime eveningtime		= highschooleveningtimes[i];

				RuralRushAnalysisInfo info = new RuralRushAnalysisInfo();
				int nStnID = funcLibIntfc.GetStationIDFromName(stnname, stnnames);
				info.nStnID				= nStnID;
				info.TargetMorningTime	= morningtime;
				info.TargetEveningTime	= eveningtime;
				// The info is registered before the analysis because the analysis methods write
				// through results[stnname].
				results.Add(stnname, info);

				AnalyzeThisStation(stnname, morningtime, eveningtime);
			}
		}
		#endregion

		#region 分析結果の取得
		/// <summary>
		/// 分析対象の駅名一覧を取得する
		/// </summary>
		public List<string> GetHighSchoolStationNames()
		{
			// Returns a new list of the result keys, which is empty when nothing has been analyzed
			// yet.
			List<string> names = new List<string>();

			if (results != null && results.Count > 0)
			{
				foreach (string name in results.Keys)
				{
					names.Add(name);
				}
			}

			return names;
		}

		public System.DateTime GetTargetMorningTime(string stnname)
		{
			if (results.ContainsKey(stnname))
			{
				return results[stnname].GetTargetMorningTime();
			}
			return new System.DateTime(0L);
		}

		public int GetMorningResultCount(bool bisdown, string stnname)
		{
			if (results.ContainsKey(stnname))
			{
				return results[stnname].GetMorningResultCount(bisdown);
			}
			// A return of -1 tells an unknown station apart from a known station with zero trains.
			return -1;
		}

		public string GetMorningResultTrainID(bool bisdown, string stnname, int nID)
		{
			if (results.ContainsKey(stnname))
			{
				return results[stnname].GetMorningResultTrainID(bisdown, nID);
			}
			return "";
		}

		public System.DateTime GetMorningResultTime(bool bisdown, string stnname, int nID)
		{
			if (results.ContainsKey(stnname))
			{
				return results[stnname].GetMorningResultTime(bisdown, nID);
			}
			return new System.DateTime(0L);
		}

		public System.DateTime GetTargetEveningTime(string stnname)
		{
			if (results.ContainsKey(stnname))
			{
				return results[stnname].GetTargetEveningTime();
			}
			return new System.DateTime(0L);
		}

		public int GetEveningResultCount(bool bisdown, string stnname)
		{
			if (results.ContainsKey(stnname))
			{
				return results[stnname].GetEveningResultCount(bisdown);
			}
			return -1;
		}

		public string GetEveningResultTrainID(bool bisdown, string stnname, int nID)
		{
			if (results.ContainsKey(stnname))
			{
				return results[stnname].GetEveningResultTrainID(bisdown, nID);
			}
			return "";
		}

		public System.DateTime GetEveningResultTime(bool bisdown, string stnname, int nID)
		{
			if (results.ContainsKey(stnname))
			{
				return results[stnname].GetEveningResultTime(bisdown, nID);
			}
			return new System.DateTime(0L);
		}

		/// <summary>
		/// 全対象駅の朝夕・上下の得点の平均を取得する
		/// </summary>
		public float GetFinalScore()
		{
			// Each station contributes its direction-averaged score, and the total is divided by
			// the number of stations.
			float fTotal = 0f;
			List<string> names = GetHighSchoolStationNames();

			for (int i = 0; i < names.Count; i++)
			{
				float fMorningDown	= GetScore(true, true, names[i]);
				float fMorningUp	= GetScore(true, false, names[i]);
				float fEveningDown	= GetScore(false, true, names[i]);
				float fEveningUp	= GetScore(false, false, names[i]);

				// 始発駅・終着駅では朝夕とも片方向の列車しか調べないので、その二つで割る
				int nStnID = results[names[i]].nStnID;
				// End stations have only two examined groups, so they divide by 2 and middle
				// stations divide by 4. For example, an end station with a morning up score of 0.8
				// and an evening down score of 0.6 gets 1.4 / 2 = 0.7.
				float fStationScore = (fMorningDown + fMorningUp + fEveningDown + fEveningUp) / ((nStnID == 0 || nStnID == stnnames.Count - 1) ? 2f : 4f);
				fTotal += fStationScore;
			}

			// With no analyzed stations this is a float 0/0, which yields NaN rather than
			// throwing.
			return (float)(fTotal / names.Count);
		}
		#endregion
	}
}
