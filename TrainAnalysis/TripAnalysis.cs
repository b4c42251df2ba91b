/*
 * Finds every way to travel between two stations within a time window and gathers statistics about
 * those trips. For each passenger train in the trip's direction that stops at the start station, a
 * depth-first search builds a chain of trains and transfer stations that reaches the end station.
 * Each chain becomes a result in one shared list, which is kept in ascending departure order. Only
 * the latest-departing chain is kept for each final train. The dialog and scoring methods then
 * read that list, computing intervals between consecutive departures, required times, speeds and
 * step scores.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using DiagramInfo;
using TempDiagramInfo;
using FunctionLib;
using MultiLanguage;

namespace TrainAnalysis
{
	/// <summary>
	/// Each call to the public StartAnalysis clears and rebuilds the results, so the read methods
	/// reflect only the last analysis run.
	/// </summary>
	public class TripAnalysis
	{
		/// <summary>
		/// Holds the start and end stations and the ordered station list between them, set by the
		/// public StartAnalysis before any search step reads it.
		/// </summary>
		private TripRoute tripRoute;
		/// <summary>
		/// Ordered by departure time through GetAddingLocation, and the pair-based statistics rely
		/// on that order when they compare neighbouring entries.
		/// </summary>
		private List<TripAnalysisInfo> analysisresults;
		private ExternalFuncLib diExternalFuncLib;
		private DiagramInfoInterface dgInfoIntfc;
		private TempDiagramInfoInterface tempDgInfoIntfc;
		private FunctionLibInterface funcLibIntfc;

		/// <summary>
		/// The culture is captured once at construction and used only to pick the language of the
		/// error messages.
		/// </summary>
		private CultureInfo m_Culture;

		public TripAnalysis(
			DiagramInfoInterface dgInfoIntfc, 
			TempDiagramInfoInterface tempDgInfoIntfc)
		{
			tripRoute = new TripRoute(dgInfoIntfc);
			analysisresults = new List<TripAnalysisInfo>();
			diExternalFuncLib = new ExternalFuncLib();

			this.dgInfoIntfc = dgInfoIntfc;
			this.tempDgInfoIntfc = tempDgInfoIntfc;
			funcLibIntfc = new FunctionLibInterface();

			m_Culture = CultureInfo.CurrentCulture;
		}

		/// <summary>
		/// The caller's transfer list is changed in place, gaining the start station at the front
		/// and the end station at the back, so the stored list runs start, transfers, end.
		/// </summary>
		private void AddThisResult(List<TrainItem> trains, List<string> exchangestnnames, string strStartStnName, string strEndStnName, float fDis)
		{
			// Add the starting and the ending station names
			if (trains.Count == 0)
				return;
			exchangestnnames.Insert(0, strStartStnName);
			exchangestnnames.Add(strEndStnName);

			// Existing results are matched on their final train, so two chains that finish on the
			// same train compete for one slot.
			List<TripAnalysisInfo> results = GetSameFinalResults(trains[trains.Count - 1].ID);
			TripAnalysisInfo info = GetLatestAnalysisInfo(results);
			System.DateTime dtOld = new DateTime(0);
			if (info != null)
				dtOld = info.GetDepartureTime();
			System.DateTime dtNew = new DateTime(0);
			if (trains.Count > 0)
				dtNew = trains[0].GetTime(strStartStnName);

			// Add result or not
			bool bisneedtoadd = false;
			// A newer departure replaces the stored chain, for example a chain leaving at 7:10
			// replaces one leaving at 7:00 when both end on the same train. This keeps the option
			// with the least waiting.
			if (dtOld != new DateTime(0) && dtOld < dtNew)
			{
				analysisresults.Remove(info);
				bisneedtoadd = true;
			}
			else if (dtOld != new DateTime(0) && dtOld >= dtNew)
			{
				// An older or equal departure is dropped because the stored chain already reaches
				// the same final train no earlier.
				bisneedtoadd = false;
			}
			else if (!FindSameAnalysisInfo(trains))
			{
				// With no dated result for this final train, the chain is added unless an
				// identical train-ID sequence is already stored.
				bisneedtoadd = true;
			}

			// Add result
			if (bisneedtoadd)
			{
				TripAnalysisInfo newinfo = new TripAnalysisInfo();
				newinfo.AddThisResult(trains, exchangestnnames, fDis);
				// Insertion before the first later departure keeps the list sorted; an equal time
				// goes after the existing entries.
				int nAddingLoc = GetAddingLocation(trains, strStartStnName);
				if (nAddingLoc == -1)
				{
					analysisresults.Add(newinfo);
				}
				else
				{
					analysisresults.Insert(nAddingLoc, newinfo);
				}
			}
		}

		private bool FindSameAnalysisInfo(List<TrainItem> trains)
		{
			bool bisfind = false;
			foreach (TripAnalysisInfo info in analysisresults)
			{
				if (IsSameResults(info, trains))
				{
					bisfind = true;
					break;
				}
			}
			return bisfind;
		}

		/// <summary>
		/// Chains count as the same only when they have the same number of trains and the same IDs
		/// in the same order.
		/// </summary>
		private bool IsSameResults(TripAnalysisInfo info, List<TrainItem> trains)
		{
			bool bissame = false;
			List<string> ids = info.GetTrainIDsList();
			if (ids.Count == trains.Count)
			{
				bool bisthistime = true;
				for (int i=0;i<ids.Count;i++)
				{
					bisthistime = bisthistime && (ids[i] ==  trains[i].ID);
				}
				if (bisthistime)
				{
					bissame = true;
				}
			}
			return bissame;
		}

		/// <summary>
		/// The last train of each stored result is read through GetItemCount minus one.
		/// </summary>
		private List<TripAnalysisInfo> GetSameFinalResults(string finaltrnid)
		{
			List<TripAnalysisInfo> results = new List<TripAnalysisInfo>();
			foreach (TripAnalysisInfo info in analysisresults)
			{
				if (info.GetTrainID(info.GetItemCount() - 1) == finaltrnid)
				{
					results.Add(info);
				}
			}
			return results;
		}

		/// <summary>
		/// Entries whose departure is the zero DateTime are never chosen, and on a tie the earlier
		/// list entry wins. Null or empty input gives null.
		/// </summary>
		private TripAnalysisInfo GetLatestAnalysisInfo(List<TripAnalysisInfo> results)
		{
			TripAnalysisInfo info = null;
			DateTime dtOld = new DateTime(0);
			if (results != null)
			{
				foreach (TripAnalysisInfo tempInfo in results)
				{
					DateTime dtNew = tempInfo.GetDepartureTime();
					if (dtNew > dtOld)
					{
						dtOld = dtNew;
						info = tempInfo;
					}
				}
			}
			return info;
		}

		private int GetAddingLocation(List<TrainItem> trains, string strStartStnName)
		{
			// Returns the first index whose departure is strictly later than this chain's
			// departure from the start station, or -1 to append.
			DateTime dTime = trains[0].GetTime(strStartStnName);
			int loc = -1;
			for (int i=0;i<analysisresults.Count;i++)
			{
				DateTime dt = analysisresults[i].GetDepartureTime();
				if (dt != new DateTime(0) && dt > dTime)
				{
					loc = i;
					break;
				}
			}
			return loc;
		}

		/// <summary>
		/// When strName is not on the route, the train's last stop on the route is returned
		/// instead.
		/// </summary>
		private string GetPreviousStop(TrainItem item, string strName, List<string> stnNames)
		{
			int locname = funcLibIntfc.GetStationIDFromName(strName, stnNames);
			if (locname == -1)
			{
				int lastID = item.GetLastStopID(stnNames);
				return stnNames[lastID];
			}
			// Previous
			int loc = -1;
			// Down trains run toward higher indexes, so the scan moves back toward index 0. It
			// includes strName itself and returns the nearest normal stop at or before it; up
			// trains scan the other way. An empty string means no such stop.
			if (item.IsDown)
			{
				for (int i=locname;i>=0;i--)
				{
					if (item.FindThisTimeTableItem(stnNames[i]) && item.IsNormalStop(stnNames[i]))
					{
						loc = i;
						break;
					}
				}
			}
			else
			{
				for (int i=locname;i<=stnNames.Count-1;i++)
				{
					if (item.FindThisTimeTableItem(stnNames[i]) && item.IsNormalStop(stnNames[i]))
					{
						loc = i;
						break;
					}
				}
			}
			if (loc != -1)
			{
				return stnNames[loc];
			}
			return "";
		}

		private void StartAnalysis(
			bool bisdpt, 
			List<TrainItem> analyzedtrains, 
			int nStartHour, 
			int nStartMinute, 
			int nEndHour, 
			int nEndMinute )
		{
			// Both names come from tripRoute, so the public StartAnalysis must have initialized it
			// first.
			string strStartStnName = tripRoute.StartStnName;
			string strEndStnName =tripRoute.EndStnName;

			// 確認すべき始発駅を得る ( < とは限らない > )
			foreach (TrainItem item in analyzedtrains)
			{
				StartStopStationsInfo info = item.GetStartStopStationsInfo();
				// 始発駅が終着駅となる場合は省く
				if (item.IsDown && strStartStnName != info.EndStnName ||
					!item.IsDown && strStartStnName != info.StartStnName)
				{
					// Only passenger trains that have a timetable entry and a normal stop at the
					// start station can begin a trip.
					if (item.TrptType == DiagramEnums.TransportationType.PassengerType && 
						item.FindThisTimeTableItem(strStartStnName) && 
						item.IsNormalStop(strStartStnName))
					{
						DateTime stTime = item.GetTime(strStartStnName);
						// Window bounds are built on the fixed default date so they compare
						// directly with timetable times.
						DateTime stCompTime = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, nStartHour, nStartMinute, 0);
						DateTime etCompTime;
						// An end hour of 24 or more becomes midnight of the following day; for
						// example 24:00 closes the window at DEFAULT_DAY + 1, 00:00.
						if (nEndHour < 24)
						{
							etCompTime = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, nEndHour, nEndMinute, 0);
						}
						else
						{
							etCompTime = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY + 1, 0, 0, 0);
						}

						// In departure mode the train must leave the start station inside the
						// inclusive window.
						if (bisdpt && stCompTime <= stTime && stTime <= etCompTime)
						{
							StartAnalysisForThisTrain(bisdpt, stCompTime, etCompTime, item, analyzedtrains, strStartStnName, strEndStnName);
						}
						else if (!bisdpt)
						{
							StartAnalysisForThisTrain(bisdpt, stCompTime, etCompTime, item, analyzedtrains, strStartStnName, strEndStnName);
						}
					}
				}
			}
		}

		private void StartAnalysisForThisTrain(
			bool bisdpt, 
			DateTime starttime,
			DateTime endtime,
			TrainItem item, 
			List<TrainItem> analyzedtrains, 
			string strStartStnName, 
			string strEndStnName)
		{
			// Distance between two stations
			List<string> stnNames = tripRoute.GetRouteStationNames();
			// The three lists are filled by AnalyzeThisTrain: calculatedTrains receives the chain
			// of trains and exchangestnnames receives the transfer stations.
			Dictionary<string, StationItem> stnsDic = dgInfoIntfc.GetStationsDic();
			List<TrainItem> calculatedTrains = new List<TrainItem>();
			List<string> exchangestnnames = new List<string>();
			List<TrainItem> resultTrains = new List<TrainItem>();

			AnalyzeThisTrain(item, analyzedtrains, strStartStnName, strEndStnName, stnNames, stnsDic, calculatedTrains, exchangestnnames, resultTrains);
			// 該当する列車が無ければ終了
			if (calculatedTrains.Count == 0)
				return;

			// Trip distance is the absolute difference of the two stations' distance positions, so
			// direction does not matter; positions 12.5 and 40.0 give 27.5.
			float stdis = diExternalFuncLib.GetThisStationDistance(strStartStnName, dgInfoIntfc.GetLineInfoList(), stnsDic);
			float enddis = diExternalFuncLib.GetThisStationDistance(strEndStnName, dgInfoIntfc.GetLineInfoList(), stnsDic);
			float dis;
			if (enddis > stdis)
				dis = enddis - stdis;
			else
				dis = stdis - enddis;

			if (bisdpt)
			{
				// Add analysis result
				AddThisResult(calculatedTrains, exchangestnnames, strStartStnName, strEndStnName, dis);
			}
			else
			{
				// The arrival of the last train in the chain at the end station is checked against
				// both window bounds using CompareTimes.
				DateTime dtArriv = calculatedTrains[calculatedTrains.Count - 1].GetTime(false, strEndStnName);

				if (funcLibIntfc.CompareTimes(starttime, dtArriv, true) && 
					funcLibIntfc.CompareTimes(dtArriv, endtime, true))
				{
					// Add analysis result
					AddThisResult(calculatedTrains, exchangestnnames, strStartStnName, strEndStnName, dis);
				}
			}
		}

		/// <summary>
		/// Recursive depth-first search. On success, results holds the trains in riding order and
		/// exchangestnnames holds one transfer station for each train except the last. On failure
		/// the failing branch removes the last entries or clears both lists.
		/// </summary>
		private bool AnalyzeThisTrain(
			TrainItem item,
			List<TrainItem> analyzedtrains,
			string strStartStnName,
			string strEndStnName,
			List<string> stnNames,
			Dictionary<string, StationItem> stnsDic,
			List<TrainItem> results,
			List<string> exchangestnnames,
			List<TrainItem> resultTrains)
		{
			// First try trains met at this train's siding stations on the route, such as trains
			// that overtake it there, skipping the start and end stations.
			List<string> stoppingStnNames = tempDgInfoIntfc.GetSidingStationNames(item);
			if (stoppingStnNames != null)
			{
				for (int i=0;i<stoppingStnNames.Count;i++)
				{
					string strName = stoppingStnNames[i];
					if (strName != strStartStnName && strName != strEndStnName &&	stnNames.Contains(strName))
					{
						List<TrainItem> sidingtrains = tempDgInfoIntfc.GetSidingTrains(item.IsDown, strName, item.ID, stnNames, stnsDic);
						foreach (TrainItem sidingtrain in sidingtrains)
						{
							string strExchangeStnName = GetExchangeStationName(item, sidingtrain, strName, strStartStnName, stnNames);
							string strPrevStnName = GetPreviousStop(sidingtrain, strEndStnName, stnNames);

							// A siding train is used only if a transfer station exists and its
							// last normal stop before the end station is not the start station
							// itself.
							if (strExchangeStnName != "" && strPrevStnName != strStartStnName)
							{
								results.Add(item);
								exchangestnnames.Add(strExchangeStnName);
								resultTrains.Add(sidingtrain);
								// Analyzing for next train
								if (AnalyzeThisTrain(
									sidingtrain, 
									analyzedtrains, 
									strExchangeStnName, 
									strEndStnName, 
									stnNames, 
									stnsDic, 
									results, 
									exchangestnnames, 
									resultTrains))
								{
									// The first siding branch that reaches the end station ends
									// the search; remaining siding trains are not tried.
									return true;
								}
							}
						}
					}
				}
			}

			// If this train stops at the end station, the chain is complete.
			if (item.FindThisTimeTableItem(strEndStnName) && item.IsNormalStop(strEndStnName))
			{
				results.Add(item);
				return true;
			}

			// This branch handles a train whose run does not reach the end station, so a
			// connection is needed at its last normal stop before the end.
			if (!item.GetStartStopStationsInfo().IsOnThisStation(item.IsDown, strEndStnName, dgInfoIntfc.GetLineInfoList()))
			{
				string prevstop = GetPreviousStop(item, strEndStnName, stnNames);
				List<TrainItem> calculatedTrains1 = new List<TrainItem>();
				TrainItem ntrain = GetNearestTrain(item, calculatedTrains1, prevstop, strEndStnName, stnNames);
				if (ntrain != null)
				{
					string strExchangeStnName = GetExchangeStationName(item, ntrain, strEndStnName, strStartStnName, stnNames);
					// A transfer at the same station as the previous one is refused, which stops
					// the search from changing trains repeatedly at one station.
					if (strExchangeStnName != "" && GetCurrentLastStop(exchangestnnames) != strExchangeStnName)
					{
						results.Add(item);
						exchangestnnames.Add(strExchangeStnName);
						resultTrains.Add(ntrain);
						return AnalyzeThisTrain(ntrain, analyzedtrains, strExchangeStnName, strEndStnName, stnNames, stnsDic, results, exchangestnnames, resultTrains);
					}
					else
					{
						// Only this level's entries are popped here, so the caller's earlier
						// trains stay in place.
						if (results.Count > 0 && exchangestnnames.Count > 0)
						{
							results.RemoveAt(results.Count - 1);
							exchangestnnames.RemoveAt(exchangestnnames.Count - 1);
						}
						else
						{
							results.Clear();
							exchangestnnames.Clear();
						}
						// Failed !
						return false;
					}
				}
				else
				{
					results.Clear(); 
					exchangestnnames.Clear();
					// Failed !
					return false;
				}
			}
			else
			{
				// This branch handles a train that reaches the end station's position without a
				// normal stop there.
				TrainItem preItem = null;
				if (results.Count > 0)
				{
					preItem = results[results.Count - 1];
				}
				// If the previous train already stops at the end station, the traveller stays on
				// it. The transfer name that led to this train is removed, and the counts of both
				// lists line up because they are always added in pairs.
				if (preItem != null && preItem.FindThisTimeTableItem(strEndStnName) && preItem.IsNormalStop(strEndStnName))
				{
					exchangestnnames.RemoveAt(results.Count - 1);
					return true;
				}
				else
				{
					string prevstop = GetPreviousStop(item, strEndStnName, stnNames);
					List<TrainItem> calculatedTrains = new List<TrainItem>();
					TrainItem ntrain = GetNearestTrain(item, calculatedTrains, prevstop, strEndStnName, stnNames);
					if (ntrain != null)
					{
						string strExchangeStnName = GetExchangeStationName(item, ntrain, strEndStnName, strStartStnName, stnNames);
						if (strExchangeStnName != "" && GetCurrentLastStop(exchangestnnames) != strExchangeStnName)
						{
							results.Add(item);
							exchangestnnames.Add(strExchangeStnName);
							resultTrains.Add(ntrain);
							return AnalyzeThisTrain(ntrain, analyzedtrains, strExchangeStnName, strEndStnName, stnNames, stnsDic, results, exchangestnnames, resultTrains);
						}
						else
						{
							results.Clear(); 
							exchangestnnames.Clear();
							// Failed !
							return false;
						}
					}
					else
					{
						results.Clear(); 
						exchangestnnames.Clear();
						// Failed !
						return false;
					}
				}
			}
		}

		/// <summary>
		/// Scans from strName back toward the start station against this train's direction and
		/// returns the first station, nearest strName, where both trains make normal stops and a
		/// transfer fits in time.
		/// </summary>
		private string GetExchangeStationName(TrainItem item, TrainItem sidingtrain, string strName, string strStartStnName, List<string> stnNames)
		{
			int nStart = funcLibIntfc.GetStationIDFromName(strStartStnName, stnNames);
			int nEnd = funcLibIntfc.GetStationIDFromName(strName, stnNames);

			// Either name being off the route gives an empty string, which callers treat as no
			// transfer.
			if (nStart == -1 || nEnd == -1)
				return "";

			int location = -1;
			// Enquiry exchange station
			if (item.IsDown)
			{
				for (int i=nEnd;i>=nStart;i--)
				{
					// Exchange station for longer train
					if (item.FindThisTimeTableItem(stnNames[i]) && item.IsNormalStop(stnNames[i]) && 
						sidingtrain.FindThisTimeTableItem(stnNames[i]) && sidingtrain.IsNormalStop(stnNames[i]))
					{
						// This train's arrival is taken as its timetable time minus its stop span.
						// With a time of 8:12 and a 2-minute stop, arrival is 8:10, so another
						// train timed at 8:11 qualifies.
						DateTime arrivtime = item.GetTime(stnNames[i]) - item.GetStopTimeSpan(stnNames[i]);
						if (sidingtrain.GetTime(stnNames[i]) > arrivtime)
						{
							location = i;
							break;
						}
					}
				}
			}
			else
			{
				for (int i=nEnd;i<=nStart;i++)
				{
					// Exchange station for longer train
					if (item.FindThisTimeTableItem(stnNames[i]) && item.IsNormalStop(stnNames[i]) && 
						sidingtrain.FindThisTimeTableItem(stnNames[i]) && sidingtrain.IsNormalStop(stnNames[i]))
					{
						DateTime arrivtime = item.GetTime(stnNames[i]) - item.GetStopTimeSpan(stnNames[i]);
						if (sidingtrain.GetTime(stnNames[i]) > arrivtime)
						{
							location = i;
							break;
						}
					}
				}
			}
			if (location != -1)
			{
				return stnNames[location];
			}
			return "";
		}

		/// <summary>
		/// Asks the temporary diagram for the nearest train at strName, using that station's line,
		/// and rejects candidates until one fits. Each rejected train is added to calculatedTrains
		/// and the search repeats from it. Null ends the search.
		/// </summary>
		private TrainItem GetNearestTrain(TrainItem item, List<TrainItem> calculatedTrains, string strName, string strEndStnName, List<string> stnNames)
		{
			int lineid = dgInfoIntfc.GetLineIDFromStationName(strName);
			List<string> tempStnNames = dgInfoIntfc.GetStationNamesForThisLineID(lineid);
			Dictionary<string, StationItem> stnsDic = dgInfoIntfc.GetStationsDicForThisLineID(lineid);
			TrainItem retItem = tempDgInfoIntfc.GetNearestTrain(item, calculatedTrains, strName, tempStnNames, stnsDic);

			if (retItem == null)
			{
				return null;
			}
			// A candidate with no timetable entry at the transfer station cannot be boarded there,
			// so the next one is tried.
			if (!retItem.FindThisTimeTableItem(strName))
			{
				calculatedTrains.Add(retItem);
				return GetNearestTrain(retItem, calculatedTrains, strName, strEndStnName, stnNames);
			}
			else
			{
				string prestop = GetPreviousStop(retItem, strEndStnName, stnNames);
				// A candidate is accepted only if its last normal stop before the end station lies
				// beyond the transfer station toward the end, or at the end itself.
				if (!IsIncludedThisStationBetweenTheseStations(prestop, strName, strEndStnName, stnNames))
				{
					calculatedTrains.Add(retItem);
					return GetNearestTrain(retItem, calculatedTrains, strName, strEndStnName, stnNames);
				}
				else
				{
					return retItem;
				}
			}
		}

		/// <summary>
		/// Returns false when strName equals the first bound and true when it equals the second.
		/// Otherwise it reports whether strName appears strictly between the bounds in list order.
		/// For A, B, C, D with bounds B and D, C gives true and A gives false.
		/// </summary>
		private bool IsIncludedThisStationBetweenTheseStations(string strName, string strStnName1, string strStnName2, List<string> stnNames)
		{
			bool bis = false;
			if (strName == strStnName1)
			{
				return false;
			}
			else if (strName == strStnName2)
			{
				return true;
			}

			bool bisstart = false;
			string finalStnName = "";
			for (int i=0;i<stnNames.Count;i++)
			{
				if (!bisstart)
				{
					// The window opens at whichever bound appears first, so the result does not
					// depend on which bound is passed first.
					if (stnNames[i] == strStnName1 || stnNames[i] == strStnName2)
					{
						bisstart = true;
						if (stnNames[i] == strStnName1)
						{
							finalStnName = strStnName2;
						}
						else
						{
							finalStnName = strStnName1;
						}
					}
				}
				if (bisstart && stnNames[i] == strName)
				{
					bis = true;
					break;
				}
				else if (bisstart && stnNames[i] == finalStnName)
				{
					bisstart = false;
				}
			}
			return bis;
		}

		private string GetCurrentLastStop(List<string> exchangeStnNames)
		{
			if (exchangeStnNames.Count == 0)
				return "";
			else
				return exchangeStnNames[exchangeStnNames.Count - 1];
		}

		/// <summary>
		/// The span between the departures of two consecutive results. When the second departure is
		/// earlier, one day is added, so 23:50 then 00:10 gives 20 minutes.
		/// </summary>
		private TimeSpan GetTripChanceSpan(TripAnalysisInfo info1, TripAnalysisInfo info2)
		{
			DateTime depTime = info1.GetDepartureTime();
			DateTime arrivTime = info2.GetDepartureTime();

			TimeSpan span;
			DateTime power = new DateTime(FixedValues.DEFAULT_YEAR, FixedValues.DEFAULT_MONTH, FixedValues.DEFAULT_DAY, 2, 0, 0);
			// A pair in which the first departs before 02:00 and the second after it gives zero,
			// for example 01:30 then 05:00. Zero spans are skipped by the minimum and maximum
			// statistics and give a speed of zero.
			if (arrivTime > power && depTime < power)
			{
				span = new TimeSpan(0);
			}
			else if (arrivTime >= depTime)
			{
				span = arrivTime - depTime;
			}
			else // depTime > arrivTime
			{
				TimeSpan day = new TimeSpan(1, 0, 0, 0);
				span = arrivTime + day - depTime;
			}

			return span;
		}

		private float GetTripChanceSpeed(TripAnalysisInfo info1, TripAnalysisInfo info2)
		{
			TimeSpan span = GetTripChanceSpan(info1, info2);
			if (span == new TimeSpan(0))
			{
				return 0;
			}

			TimeSpan requiredtime = info2.GetRequiredTime();
			if (requiredtime == new TimeSpan(0))
			{
				return 0;
			}

			// Distance is divided by half the departure interval plus the travel time, then scaled
			// to an hourly rate. For 30 distance units, a 20-minute interval and a 30-minute trip:
			// 30 / (600 + 1800) × 3600 = 45.
			return info2.GetTripDistance() / ((float)(span.TotalSeconds / 2.0d + requiredtime.TotalSeconds)) * 3600.0f;
		}

		private float GetTripChanceSpeedRatio(TripAnalysisInfo info1, TripAnalysisInfo info2)
		{
			float speed1 = GetTripChanceSpeed(info1, info2);
			float speed2 = info2.GetTripSpeed();
			// Expresses the chance speed as a percentage of the plain trip speed of the second
			// result.
			return speed1 / speed2 * 100;
		}


		#region Public Methods

		public bool StartAnalysis(
			bool bisdpt,
			string strStartStnName, 
			string strEndStnName, 
			int nStartHour, 
			int nStartMinute, 
			int nEndHour, 
			int nEndMinute)
		{
			MultiLanguageInterface mLangIntfc = new MultiLanguageInterface();
			string errmessage = mLangIntfc.Get_SameStationIsSelectedOnTripAnalysisClass(m_Culture);
			string errtitle = mLangIntfc.Get_Error(m_Culture);

			// Results are cleared before validation, so a rejected call leaves the result list
			// empty.
			analysisresults.Clear();
			if (strStartStnName == strEndStnName)
			{
				MessageBox.Show(errmessage, errtitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			tripRoute.Initialize(strStartStnName, strEndStnName);

			// Line
			List<string> stnNames = tripRoute.GetRouteStationNames();
			int stId = funcLibIntfc.GetStationIDFromName(strStartStnName, stnNames);
			int enId = funcLibIntfc.GetStationIDFromName(strEndStnName, stnNames);

			if (stId == -1 || enId == -1)
			{
				return false;
			}
			else
			{
				// The direction is down when the start station comes before the end station in the
				// route list, and only trains of that direction are searched.
				bool bisdown = (stId < enId);
				StartAnalysis(bisdpt, dgInfoIntfc.GetTrainInfo().GetTrains(bisdown), nStartHour, nStartMinute, nEndHour, nEndMinute);
			}
			return true;
		}

		#region Results for Dialog

		public int GetTripCount()
		{
			return analysisresults.Count;
		}

		/// <summary>
		/// All index-based getters read the list directly; an index outside the results throws from
		/// the List indexer.
		/// </summary>
		public int GetTrainCount(int nID)
		{
			return analysisresults[nID].GetItemCount();
		}

		public string GetTrainID(int nItemID, int nTrnID)
		{
			return analysisresults[nItemID].GetTrainID(nTrnID);
		}

		public string GetTimeString(bool bisdpt, int nItemID, int nTrnID)
		{
			return analysisresults[nItemID].GetTimeString(bisdpt, nTrnID);
		}

		public string GetStationString(bool bisdpt, int nItemID, int nTrnID)
		{
			return analysisresults[nItemID].GetStationName(bisdpt, nTrnID);
		}

		public DateTime GetDepartureTime(int nID)
		{
			return analysisresults[nID].GetDepartureTime();
		}

		public DateTime GetArrivalTime(int nID)
		{
			return analysisresults[nID].GetArrivalTime();
		}

		public TimeSpan GetConnectionTime(int nItemID, int nTrnID)
		{
			return analysisresults[nItemID].GetConnectionTime(nTrnID);
		}

		/// <summary>
		/// Compares consecutive result pairs only and ignores zero spans; with fewer than two
		/// results, or only zero spans, it returns zero.
		/// </summary>
		public TimeSpan GetMaximumTripChanceSpan()
		{
			TimeSpan ts = new TimeSpan(0);
			for (int i=0;i<analysisresults.Count - 1;i++)
			{
				TripAnalysisInfo info = analysisresults[i];
				TripAnalysisInfo nextinfo = analysisresults[i + 1];
				TimeSpan tempts = GetTripChanceSpan(info, nextinfo);
				if (tempts != new TimeSpan(0))
				{
					if (ts == new TimeSpan(0))
					{
						ts = tempts;
					}
					else
					{
						if (ts < tempts)
							ts = tempts;
					}
				}
			}
			return ts;
		}

		public TimeSpan GetMinimumTripChanceSpan()
		{
			TimeSpan ts = new TimeSpan(0);
			for (int i=0;i<analysisresults.Count - 1;i++)
			{
				TripAnalysisInfo info = analysisresults[i];
				TripAnalysisInfo nextinfo = analysisresults[i + 1];
				TimeSpan tempts = GetTripChanceSpan(info, nextinfo);
				if (tempts != new TimeSpan(0))
				{
					if (ts == new TimeSpan(0))
					{
						ts = tempts;
					}
					else
					{
						if (ts > tempts)
							ts = tempts;
					}
				}
			}
			return ts;
		}

		/// <summary>
		/// Unlike the minimum and maximum, zero spans are included in the total. Seconds are
		/// averaged with integer division, so spans of 10, 20 and 0 minutes give 1800 / 3 = 600
		/// seconds.
		/// </summary>
		public TimeSpan GetMeanTripChanceSpan()
		{
			if (analysisresults.Count <= 1)
				return new TimeSpan(0);

			int total = 0;
			for (int i=0;i<analysisresults.Count - 1;i++)
			{
				TripAnalysisInfo info = analysisresults[i];
				TripAnalysisInfo nextinfo = analysisresults[i + 1];
				TimeSpan ts = GetTripChanceSpan(info, nextinfo);
				total += (int)ts.TotalSeconds;
			}
			int timeInSeconds = total / (analysisresults.Count - 1);
			int hours = timeInSeconds / 3600;
			int minutes = (timeInSeconds - 3600 * hours) / 60;
			int seconds = timeInSeconds - 3600 * hours - 60 * minutes;

			return new TimeSpan(hours, minutes, seconds);
		}

		/// <summary>
		/// Averages the absolute difference between each span and the given mean. Spans of 10 and
		/// 20 minutes with a mean of 15 give 5 minutes.
		/// </summary>
		public TimeSpan GetStandardDeviationTripChanceSpan(TimeSpan mean)
		{
			if (analysisresults.Count <= 1)
				return new TimeSpan(0);

			int total = 0;
			for (int i=0;i<analysisresults.Count - 1;i++)
			{
				TripAnalysisInfo info = analysisresults[i];
				TripAnalysisInfo nextinfo = analysisresults[i + 1];
				TimeSpan ts = GetTripChanceSpan(info, nextinfo);
				TimeSpan val = ts >= mean ? ts - mean : mean - ts;
				total += (int)val.TotalSeconds;
			}
			int timeInSeconds = total / (analysisresults.Count - 1);
			int hours = timeInSeconds / 3600;
			int minutes = (timeInSeconds - 3600 * hours) / 60;
			int seconds = timeInSeconds - 3600 * hours - 60 * minutes;

			return new TimeSpan(hours, minutes, seconds);
		}

		/// <summary>
		/// A zero TimeSpan stands for "nothing yet", so a zero required time does not hold the
		/// running value.
		/// </summary>
		public TimeSpan GetMaximumRequiredTime()
		{
			TimeSpan ts = new TimeSpan(0);
			for (int i=0;i<analysisresults.Count;i++)
			{
				TimeSpan newts = analysisresults[i].GetRequiredTime();
				if (ts == new TimeSpan(0))
				{
					ts = newts;
				}
				else
				{
					if (ts < newts)
					{
						ts = newts;
					}
				}
			}
			return ts;
		}

		public TimeSpan GetMinimumRequiredTime()
		{
			TimeSpan ts = new TimeSpan(0);
			for (int i=0;i<analysisresults.Count;i++)
			{
				TimeSpan newts = analysisresults[i].GetRequiredTime();
				if (ts == new TimeSpan(0))
				{
					ts = newts;
				}
				else
				{
					if (ts > newts)
					{
						ts = newts;
					}
				}
			}
			return ts;
		}

		public TimeSpan GetMeanRequiredTime()
		{
			if (analysisresults.Count == 0)
				return new TimeSpan(0);

			int total = 0;
			foreach (TripAnalysisInfo info in analysisresults)
			{
				TimeSpan ts = info.GetRequiredTime();
				total += (int)ts.TotalSeconds;
			}

			int timeInSeconds = total / analysisresults.Count;
			int hours = timeInSeconds / 3600;
			int minutes = (timeInSeconds - 3600 * hours) / 60;
			int seconds = timeInSeconds - 3600 * hours - 60 * minutes;

			return new TimeSpan(hours, minutes, seconds);
		}

		public TimeSpan GetStandardDeviationRequiredTime(TimeSpan mean)
		{
			if (analysisresults.Count == 0)
				return new TimeSpan(0);

			int total = 0;
			for (int i=0;i<analysisresults.Count;i++)
			{
				TimeSpan requiredtime = analysisresults[i].GetRequiredTime();
				TimeSpan val = requiredtime >= mean ? requiredtime - mean : mean - requiredtime;
				total += (int)val.TotalSeconds;
			}

			int timeInSeconds = total / analysisresults.Count;
			int hours = timeInSeconds / 3600;
			int minutes = (timeInSeconds - 3600 * hours) / 60;
			int seconds = timeInSeconds - 3600 * hours - 60 * minutes;

			return new TimeSpan(hours, minutes, seconds);
		}

		/// <summary>
		/// Returns -1 for no results and 0 when there is one result or every pair has speed zero;
		/// zero speeds are ignored.
		/// </summary>
		public float GetMaximumTripChanceSpeed()
		{
			if (analysisresults.Count == 0)
				return -1;
			
			float max = 0;
			for (int i=0;i<analysisresults.Count - 1;i++)
			{
				TripAnalysisInfo info = analysisresults[i];
				TripAnalysisInfo nextinfo = analysisresults[i +1];

				float speed = GetTripChanceSpeed(info, nextinfo);
				if (speed != 0 && speed > max)
				{
					max = speed;
				}
			}
			return max;
		}

		public float GetMinimumTripChanceSpeed()
		{
			if (analysisresults.Count == 0)
				return -1;
			
			// The running minimum starts at 300, so 300 is returned when no nonzero speed falls
			// below it.
			float min = 300;
			for (int i=0;i<analysisresults.Count - 1;i++)
			{
				TripAnalysisInfo info = analysisresults[i];
				TripAnalysisInfo nextinfo = analysisresults[i +1];

				float speed = GetTripChanceSpeed(info, nextinfo);
				if (speed != 0 && speed < min)
				{
					min = speed;
				}
			}
			return min;
		}

		public float GetMeanTripChanceSpeed()
		{
			// Zero speeds from overnight or zero-time pairs are included, so they lower the mean.
			if (analysisresults.Count <= 1)
				return -1;

			float total = 0;
			for (int i=0;i<analysisresults.Count - 1;i++)
			{
				TripAnalysisInfo info = analysisresults[i];
				TripAnalysisInfo nextinfo = analysisresults[i +1];

				float speed = GetTripChanceSpeed(info, nextinfo);
				total += speed;
			}
			return total / (analysisresults.Count - 1);
		}

		/// <summary>
		/// Averages the absolute deviation of each pair's speed from the given mean over the
		/// consecutive pairs.
		/// </summary>
		public float GetStandardDeviationTripChanceSpeed(float mean)
		{
			if (analysisresults.Count == 0)
				return -1;
			
			float total = 0;
			for (int i=0;i<analysisresults.Count - 1;i++)
			{
				TripAnalysisInfo info = analysisresults[i];
				TripAnalysisInfo nextinfo = analysisresults[i +1];

				float speed = GetTripChanceSpeed(info, nextinfo);
				float val = speed >= mean ? speed - mean : mean - speed;
				total += val;
			}
			return total / (analysisresults.Count - 1);
		}

		/// <summary>
		/// The plain trip speed of each result is averaged over all results, not over pairs.
		/// </summary>
		public float GetMeanTripSpeed()
		{
			if (analysisresults.Count == 0)
				return -1;

			float total = 0;
			for (int i=0;i<analysisresults.Count;i++)
			{
				float speed = analysisresults[i].GetTripSpeed();
				total += speed;
			}
			return total / analysisresults.Count;
		}

		public float GetStandardDeviationTripSpeed(float mean)
		{
			if (analysisresults.Count == 0)
				return -1;
			
			float total = 0;
			for (int i=0;i<analysisresults.Count;i++)
			{
				float speed = analysisresults[i].GetTripSpeed();
				float val = speed >= mean ? speed - mean : mean - speed;
				total += val;
			}
			return total / analysisresults.Count;
		}

		/// <summary>
		/// Both station names are read from the first result, with an empty string when there is
		/// none.
		/// </summary>
		public string GetStartStnName()
		{
			if (analysisresults.Count >= 1)
			{
				return analysisresults[0].GetStartStnName();
			}
			return "";
		}

		public string GetEndStnName()
		{
			if (analysisresults.Count >= 1)
			{
				return analysisresults[0].GetEndStnName();
			}

			return "";
		}

		#endregion

		#region for Score

		/// <summary>
		/// The scoring table is chosen from the distance between the two stations: up to 3, over 3
		/// up to 10, or over 10. Speed then maps to scores from 0.0 to 1.0, with each threshold
		/// exclusive. For example, a distance of 5 and a speed of 14.5 score 0.5.
		/// </summary>
		public float GetScoreOfTripChanceSpeed(float speed, string strTargetStnName, string strName)
		{
			Dictionary<string, StationItem> stnsDic = dgInfoIntfc.GetStationsDic();
			float stdis = diExternalFuncLib.GetThisStationDistance(strTargetStnName, dgInfoIntfc.GetLineInfoList(), stnsDic);
			float enddis = diExternalFuncLib.GetThisStationDistance(strName, dgInfoIntfc.GetLineInfoList(), stnsDic);
			float dis1;
			if (enddis > stdis)
				dis1 = enddis - stdis;
			else
				dis1 = stdis - enddis;

			if (dis1 <= 3)
			{
				if (speed < 3)
				{
					return 0.0f;
				}
				else if (speed < 4)
				{
					return 0.1f;
				}
				else if (speed < 5)
				{
					return 0.2f;
				}
				else if (speed < 6)
				{
					return 0.3f;
				}
				else if (speed < 8)
				{
					return 0.4f;
				}
				else if (speed < 10)
				{
					return 0.5f;
				}
				else if (speed < 12)
				{
					return 0.6f;
				}
				else if (speed < 15)
				{
					return 0.7f;
				}
				else if (speed < 20)
				{
					return 0.8f;
				}
				else if (speed < 25)
				{
					return 0.9f;
				}
				else
				{
					return 1.0f;
				}
			}
			else if (dis1 > 3 && dis1 <= 10)
			{
				if (speed < 10)
				{
					return 0.0f;
				}
				else if (speed < 11)
				{
					return 0.1f;
				}
				else if (speed < 12)
				{
					return 0.2f;
				}
				else if (speed < 13)
				{
					return 0.3f;
				}
				else if (speed < 14)
				{
					return 0.4f;
				}
				else if (speed < 15)
				{
					return 0.5f;
				}
				else if (speed < 20)
				{
					return 0.6f;
				}
				else if (speed < 25)
				{
					return 0.7f;
				}
				else if (speed < 30)
				{
					return 0.8f;
				}
				else if (speed < 35)
				{
					return 0.9f;
				}
				else
				{
					return 1f;
				}
			}
			else
			{
				if (speed < 16)
				{
					return 0.0f;
				}
				else if (speed < 18)
				{
					return 0.1f;
				}
				else if (speed < 20)
				{
					return 0.2f;
				}
				else if (speed < 23)
				{
					return 0.3f;
				}
				else if (speed < 25)
				{
					return 0.4f;
				}
				else if (speed < 28)
				{
					return 0.5f;
				}
				else if (speed < 30)
				{
					return 0.6f;
				}
				else if (speed < 35)
				{
					return 0.7f;
				}
				else if (speed < 40)
				{
					return 0.8f;
				}
				else if (speed < 50)
				{
					return 0.9f;
				}
				else
				{
					return 1.0f;
				}
			}
		}

		/// <summary>
		/// Shorter connections score higher, and each bound is exclusive. Over one hour scores 0.0,
		/// 12 minutes scores 0.7, exactly 10 minutes scores 0.8, and 3 minutes or less scores 1.0.
		/// </summary>
		public float GetScoreOfConnectionTime(TimeSpan connectiontimespan)
		{
			if (connectiontimespan > new TimeSpan(1, 0, 0))
			{
				return 0.0f;
			}
			if (connectiontimespan > new TimeSpan(0, 50, 0))
			{
				return 0.1f;
			}
			if (connectiontimespan > new TimeSpan(0, 40, 0))
			{
				return 0.2f;
			}
			if (connectiontimespan > new TimeSpan(0, 30, 0))
			{
				return 0.3f;
			}
			if (connectiontimespan > new TimeSpan(0, 25, 0))
			{
				return 0.4f;
			}
			if (connectiontimespan > new TimeSpan(0, 20, 0))
			{
				return 0.5f;
			}
			if (connectiontimespan > new TimeSpan(0, 15, 0))
			{
				return 0.6f;
			}
			if (connectiontimespan > new TimeSpan(0, 10, 0))
			{
				return 0.7f;
			}
			if (connectiontimespan > new TimeSpan(0, 5, 0))
			{
				return 0.8f;
			}
			if (connectiontimespan > new TimeSpan(0, 3, 0))
			{
				return 0.9f;
			}
			return 1.0f;
		}

		#endregion

		#endregion
	}
}
