/*
 * Records one journey as a list of legs, one for each train ridden between consecutive transfer
 * stations, together with a total distance. It then answers queries about that journey: departure
 * and arrival, transfer waits, station names, display times, total duration and average speed.
 * AddThisResult must run first, because every query reads the legs and distance it stores. Each
 * call appends more legs but overwrites the distance.
 */
using System;
using System.Collections.Generic;
using DiagramInfo;

namespace TrainAnalysis
{
	public class TripAnalysisInfo
	{
		private List<TripAnalysisItem> analysisitems;
		private float distance;

		public TripAnalysisInfo()
		{
			analysisitems = new List<TripAnalysisItem>();
		}
		//分析情報の追加
		public void AddThisResult(List<TrainItem> trains, List<string> exchangestnnames, float fDis)
		{
			// Station i is where train i is boarded and station i+1 is where it is left, so
			// exchangestnnames needs trains.Count+1 entries. Skipped legs make item indices differ
			// from train indices.
			for(int i=0; i < trains.Count; ++i) {
				string strStart = exchangestnnames[i];
				string strEnd = exchangestnnames[i + 1];
				if(strStart == strEnd) continue;
				string strtrainnameID = trains[i].ID;
				TripAnalysisItem item = new TripAnalysisItem();
				item.ID = strtrainnameID;
				item.StartStnName = strStart;
				item.EndStnName = strEnd;
				item.DptTime = trains[i].GetTime(exchangestnnames[i]);
				// Arrival is the train's time at the alighting station minus its stop span there.
				item.ArrTime = trains[i].GetTime(exchangestnnames[i + 1]) - trains[i].GetStopTimeSpan(exchangestnnames[i + 1]);
				analysisitems.Add(item);
			}
			distance = fDis;
		}
		//列車番号の配列への変換
		public List<string> GetTrainIDsList()
		{
			List<string> list = new List<string>();
			for(int i=0;i<analysisitems.Count;++i) {
				string strID = analysisitems[i].ID;
				list.Add(strID);
			}
			return list;
		}
		//任意要素の列車番号を抽出
		public string GetTrainID(int nID)
		{
			if(nID >=0 && nID < analysisitems.Count) return analysisitems[nID].ID;
			return "";
		}
		//要素数の抽出
		public int GetItemCount()
		{
			return analysisitems.Count;
		}
		//出発時刻
		public DateTime GetDepartureTime()
		{
			if(analysisitems.Count >=1) return analysisitems[0].DptTime;
			return new DateTime();
		}
		//到着時刻
		public DateTime GetArrivalTime()
		{
			// Unlike the departure query, an empty list throws here.
			return analysisitems[analysisitems.Count-1].ArrTime;
		}
		//可能接続時間
		public TimeSpan GetConnectionTime(int nTrnID)
		{
			// nTrnID must be below GetItemCount()-1. The wait runs from the arrival of leg nTrnID
			// to the departure of the next leg.
			return analysisitems[nTrnID+1].DptTime - analysisitems[nTrnID].ArrTime;
		}
		//表示用の時刻抽出
		public string GetTimeString(bool bisdpt,int nID)
		{
			DateTime date;
			if(bisdpt==true) {
				date = analysisitems[nID].DptTime;
			}else {
				date = analysisitems[nID].ArrTime;
			}
			return date.ToString("t");
		}
		//ある要素の駅名
		public string GetStationName(bool bisdpt,int nID)
		{
			if(bisdpt==true) {
				return analysisitems[nID].StartStnName;
			}else {
				return analysisitems[nID].EndStnName;
			}
		}
		//全体の所要時間
		public TimeSpan GetRequiredTime()
		{
			if(analysisitems.Count==0) {
				return new TimeSpan(0);
			}else {
				// An arrival not later than the departure is treated as crossing midnight, so one
				// day is added. For example, 23:30 to 00:45 gives 1h15m.
				if(analysisitems[analysisitems.Count-1].ArrTime > analysisitems[0].DptTime) {
					return analysisitems[analysisitems.Count-1].ArrTime - analysisitems[0].DptTime;
				}else {
					return analysisitems[analysisitems.Count-1].ArrTime + new TimeSpan(1,0,0,0) - analysisitems[0].DptTime;
				}
			}
		}
		//平均速度表示
		public float GetTripSpeed()
		{
			// Distance per hour. For example, 90 over 5400 seconds gives 90/5400*3600 = 60.
			float speed = GetTripDistance()/(float)(GetRequiredTime().TotalSeconds)*3600;
			return speed;
		}
		//距離表示
		public float GetTripDistance()
		{
			return distance;
		}
		//始発下車駅の抽出
		public string GetStartStnName()
		{
			if(analysisitems.Count >= 1) return analysisitems[0].StartStnName;
			return "";
		}
		//最終駅の抽出
		public string GetEndStnName()
		{
			if(analysisitems.Count >= 1) return analysisitems[analysisitems.Count-1].EndStnName;
			return "";
		}
	}
}
