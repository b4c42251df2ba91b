/*
 * Merges several selected trains into one that the user picks. OnMergeTrains shows
 * FormSelectTrain, finds the chosen train's index among trains of its direction, then
 * MergeTimeTables folds each other selected train into it and deletes that train from TrainInfo.
 * MergeTimeTable walks every line's stations in order and, per station, either combines two
 * timetable entries or copies the other train's entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DiagramInfo
{
    public class MergeTrains
    {
        public MergeTrains()
    {
    }

        private void MergeTimeTables(TrainItem selectedTrain, List<TrainItem> selectedTrains, List<LineInfo> lnInfoList, TrainInfo trnInfo)
        {
            // Trains are skipped by reference, so only the chosen object survives; each other
            // train is merged before it is deleted because MergeTimeTable still reads its
            // timetable.
            for (int i = 0; i < selectedTrains.Count; i++)
            {
                if (selectedTrains[i] != selectedTrain)
                {
                    MergeTimeTable(selectedTrain, selectedTrains[i], lnInfoList);
                    trnInfo.DeleteThisTrain(selectedTrains[i]);
                }
            }
        }

        /// <summary>
        /// Stations where only the parent has an entry are left untouched, and the child train is
        /// only read.
        /// </summary>
        private void MergeTimeTable(TrainItem parentTrain, TrainItem childTrain, List<LineInfo> lnInfoList)
        {
            for (int i = 0; i < lnInfoList.Count; i++)
            {
                StationInfo station = lnInfoList[i].GetStationInfo();
                List<string> strtns = station.GetStationNames();
                for (int j = 0; j < strtns.Count; j++)
                {
                    if (childTrain.FindThisTimeTableItem(strtns[j]))
                    {
                        if (parentTrain.FindThisTimeTableItem(strtns[j]))
                        {
                            DateTime ptm = parentTrain.GetTime(strtns[j]);
                            DateTime ctm = childTrain.GetTime(strtns[j]);

                            // When both trains have an entry, the parent takes the later of the
                            // two times, and its stop span runs from the earlier train's time
                            // minus that train's stop span. Example: parent 10:00 with a 2-minute
                            // stop starts at 9:58; child 10:05 gives the parent 10:05 and a
                            // 7-minute stop.
                            if (ptm < ctm)
                            {
                                DateTime ptmstrt = parentTrain.GetTime(strtns[j]) - parentTrain.GetStopTimeSpan(strtns[j]);
                                DateTime ctmstp = childTrain.GetTime(strtns[j]);

                                Dictionary<string, StationItem> ststns = station.GetStations();
                                parentTrain.ModifyThisTimeTableItem(strtns[j], true
                                    , ctmstp.Hour, ctmstp.Minute, ctmstp.Second, ststns);

                                TimeSpan span = ctmstp - ptmstrt;
                                parentTrain.SetStopTime(strtns[j], span);
                            }
                            else
                            {
                                // Equal times also land here. Example: parent 10:05, child 10:00
                                // with a 3-minute stop starting at 9:57; the parent keeps 10:05
                                // and gets an 8-minute stop.
                                DateTime ctmstrt = childTrain.GetTime(strtns[j]) - childTrain.GetStopTimeSpan(strtns[j]);
                                DateTime ptmstp = parentTrain.GetTime(strtns[j]);

                                Dictionary<string, StationItem> ststns = station.GetStations();
                                parentTrain.ModifyThisTimeTableItem(strtns[j], true
                                    , ptmstp.Hour, ptmstp.Minute, ptmstp.Second, ststns);

                                TimeSpan span = ptmstp - ctmstrt;
                                parentTrain.SetStopTime(strtns[j], span);
                            }
                        }
                        else
                        {
                            // Only the child has an entry, so its time and stop span are copied,
                            // and its passage or operational-stop mark carries over, passage
                            // taking priority.
                            DateTime ctm = childTrain.GetTime(strtns[j]);
                            TimeSpan span = childTrain.GetStopTimeSpan(strtns[j]);

                            parentTrain.AddThisTimeTableItem(strtns[j], ctm.Hour, ctm.Minute, ctm.Second);
                            parentTrain.SetStopTime(strtns[j], span);
                            if (childTrain.IsPassage(strtns[j]))
                            {
                                parentTrain.SetPassage(strtns[j]);
                            }
                            else if (childTrain.IsOperationalStop(strtns[j]))
                            {
                                parentTrain.SetOperationalStop(strtns[j]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false, leaving both ref arguments unchanged, when the list is null, the dialog
        /// is not closed with OK, or no train is chosen. On success mergedTrainItem is the chosen
        /// train and nMergedTrainID its index as found before any deletion.
        /// </summary>
        public bool OnMergeTrains(List<TrainItem> selectedTrains, List<LineInfo> lnInfoList, TrainInfo trnInfo, ref int nMergedTrainID, ref TrainItem mergedTrainItem)
        {
            if (selectedTrains == null)
            {
                return false;
            }

            TrainItem selectedTrain = null;
            FormSelectTrain StSpForm = new FormSelectTrain(selectedTrains);
            if (StSpForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            selectedTrain = StSpForm.GetSelectedTrain();
            if (selectedTrain == null)
            {
                return false;
            }

            for (int j = 0; j < trnInfo.GetTrainCount(selectedTrain.IsDown); j++)
            {
                TrainItem temptrn = trnInfo.GetTrain(selectedTrain.IsDown, j);
                // Matching is by ID; if no train in that direction matches, nMergedTrainID keeps
                // its incoming value.
                if (temptrn != null && temptrn.ID == selectedTrain.ID)
                {
                    nMergedTrainID = j;
                    break;
                }
            }

            MergeTimeTables(selectedTrain, selectedTrains, lnInfoList, trnInfo);
            mergedTrainItem = selectedTrain;

            return true;
        }
    }
}
