/*
 * Picks the train to keep when merging trains by reusing the ID picker from FormCarMgmtTrnSelect.
 * The base dialog receives only the train IDs, while the full TrainItem list is kept so
 * GetSelectedTrain can map the chosen SelectedTrainID back to its object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DiagramInfo
{
    /// <summary>
    /// 列車合成で残す列車を選ぶダイアログ（列車IDの選択はFormCarMgmtTrnSelectが行う）
    /// </summary>
    public class FormSelectTrain : FormCarMgmtTrnSelect
    {
        private List<TrainItem> trains;

        public FormSelectTrain(List<TrainItem> trains)
            : base(trains.ConvertAll(train => train.ID))
        {
            this.trains = trains;

            MultiLanguage.MultiLanguageInterface mi = new MultiLanguage.MultiLanguageInterface();
            this.Text = mi.Get_TrainSelectionDialogTitle(System.Globalization.CultureInfo.CurrentCulture);
            // The Controls indexer finds only a direct child named label3 and returns null
            // otherwise, so these lines need the base form to add that label straight to the form.
            this.Controls["label3"].Text = mi.Get_MergeExplanationOnTrainSelectionDialog(System.Globalization.CultureInfo.CurrentCulture);
            this.Controls["label3"].Location = new System.Drawing.Point(47, 25);
        }

        /// <summary>
        /// 選ばれた列車を返す（選ばれていなければnull）
        /// </summary>
        public TrainItem GetSelectedTrain()
        {
            // Find returns the first train with that ID, so duplicate IDs in the list would always
            // resolve to the earlier one.
            return trains.Find(train => train.ID == this.SelectedTrainID);
        }
    }
}
