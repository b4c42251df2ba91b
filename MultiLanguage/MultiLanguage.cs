/*
 * Supplies English captions for Windows Forms menu items, one method per item, split into a class
 * for context-menu items and a class for main-menu items. The caller passes the specific
 * ToolStripMenuItem together with a CultureInfo. The method overwrites the item's Text unless the
 * culture's name is exactly "ja-JP", in which case the item keeps whatever text it already
 * carries. Neither class holds fields or shared state, so the methods can be called in any order,
 * and repeating a call sets the same text again. An instance is still needed, because none of the
 * methods is static.
 */
namespace MultiLanguage {
    using System.Windows.Forms;
    using System.Globalization;
    
    /// <summary>
    /// Holds the captions for context-menu entries. Method names end in a parent-then-child path
    /// such as Station, StationTimeSetting and StationDelete, so a child's caption can be found
    /// next to its parent's. The class does not build or nest the menu; it only sets Text on items
    /// it is handed.
    /// </summary>
    public class ContextMenuStrings {
        /// <summary>
        /// Every method in both classes follows this pattern: one comparison, then at most one
        /// assignment. A null culture causes a NullReferenceException when Name is read, and a null
        /// menuItem does the same when Text is assigned, but only on the non-Japanese branch.
        /// </summary>
        public void InitializeContextMenu_Station(ToolStripMenuItem menuItem, CultureInfo culture) {
            // The test compares the whole Name with ordinal, case-sensitive string inequality. The
            // neutral culture "ja", the invariant culture (Name is an empty string) and every
            // other locale all get English text. Only the specific "ja-JP" culture leaves the item
            // untouched.
            if (culture.Name != "ja-JP") {
                // In ToolStripMenuItem text, the character after '&' becomes the access key and is
                // drawn underlined; here that letter is S. To show a literal ampersand in a
                // caption, write "&&".
                menuItem.Text = "&Station";
        }
    }

        /// <summary>
        /// The trailing "..." is part of the stored caption, not something added at display time. A
        /// caption without it, such as "&amp;Delete", is shown without one.
        /// </summary>
        public void InitializeContextMenu_StationTimeSetting(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Time Setting...";
        }
        }

        /// <summary>
        /// This caption repeats the word Station from its parent, and the access key still falls on
        /// the first S.
        /// </summary>
        public void InitializeContextMenu_StationStationDrawing(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Station Drawing...";
            }
        }

        /// <summary>
        /// The same "&amp;Delete" literal is set in TrainDelete and in the main menu's
        /// EditTrainDelete and EditTimeDelete. Each copy is independent, so changing the wording
        /// here changes only this item.
        /// </summary>
        public void InitializeContextMenu_StationDelete(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Delete";
            }
        }

        public void InitializeContextMenu_Train(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Train";
            }
        }

        /// <summary>
        /// View and its children Both, Down, Up and Selected Only are set by separate calls.
        /// Setting the parent does not touch the children, so each item needs its own call.
        /// </summary>
        public void InitializeContextMenu_TrainView(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&View";
            }
        }

        public void InitializeContextMenu_TrainViewBoth(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Both";
            }
        }

        public void InitializeContextMenu_TrainViewDown(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Down";
            }
        }

        public void InitializeContextMenu_TrainViewUp(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Up";
            }
        }

        /// <summary>
        /// The access key is S. Whether it clashes with a sibling's key depends on how the items
        /// are arranged in the menu, which this class does not control.
        /// </summary>
        public void InitializeContextMenu_TrainViewSelectedOnly(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Selected Only";
            }
        }

        public void InitializeContextMenu_TrainSelectAllStations(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                // The access key is on the A of All, so the caption does not start with its access
                // letter. "Stns." is a fixed abbreviation and is not expanded anywhere in the
                // code.
                menuItem.Text = "Select &All Stns.";
            }
        }
        /// <summary>
        /// Setting the access key on C lets this item keep a distinct letter even though its text
        /// begins with T.
        /// </summary>
        public void InitializeContextMenu_TrainTimeConfirmation(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Time &Confirmation";
            }
        }

        /// <summary>
        /// The wording "To Others..." differs from the main menu's "&amp;To Other...". The two
        /// captions are separate literals and are not kept in step by any code.
        /// </summary>
        public void InitializeContextMenu_TrainToOthers(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&To Others...";
            }
        }

        public void InitializeContextMenu_TrainDelete(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Delete";
            }
        }

        public void InitializeContextMenu_TrainMerge(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Merge";
            }
        }

        /// <summary>
        /// The access key is R, the second letter, written "C&amp;rossing". Moving the ampersand
        /// changes which key activates the item.
        /// </summary>
        public void InitializeContextMenu_TrainCrossingAnalysis(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "C&rossing Analysis";
            }
        }

        /// <summary>
        /// "Mngmnt." is a fixed abbreviation. The main-menu equivalent, EditCarManagement, spells
        /// out "&amp;Car Management".
        /// </summary>
        public void InitializeContextMenu_CarManagement(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Car Mngmnt.";
        }
    }

        public void InitializeContextMenu_CarManagementAdd(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Add";
            }
        }

        /// <summary>
        /// The same "Split &amp;Merge..." text is also set by the main menu's EditSplitMerge.
        /// ViewTrainSplitMerge uses a different form with a slash.
        /// </summary>
        public void InitializeContextMenu_SplitMerge(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Split &Merge...";
            }
        }
    }

    /// <summary>
    /// Holds the captions for the main menu bar, from File through Help. It uses the same
    /// single-comparison pattern as ContextMenuStrings, so adding an item means adding one more
    /// method of the same shape.
    /// </summary>
    public class MainMenuStrings {
        /// <summary>
        /// Top-level entries such as File, Edit, View, Analyze, Setting and Help all use their
        /// first letter as the access key. Keyboard use of the bar relies on these letters.
        /// </summary>
        public void InitializeMainMenu_File(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&File";
            }
        }

        public void InitializeMainMenu_FileNew(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&New";
            }
        }

        public void InitializeMainMenu_FileOpen(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Open...";
            }
        }

        public void InitializeMainMenu_FileSave(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Save";
            }
        }

        /// <summary>
        /// The access key is on the A of As, because S is already taken by Save in its own caption.
        /// </summary>
        public void InitializeMainMenu_FileSaveAs(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Save &As...";
            }
        }

        /// <summary>
        /// "Pre&amp;view" puts the access key on V, so this item's access letter differs from
        /// Print's P.
        /// </summary>
        public void InitializeMainMenu_PrintPreview(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Print Pre&view...";
            }
        }

        public void InitializeMainMenu_Print(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Print...";
            }
        }

        public void InitializeMainMenu_FileClose(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Close";
            }
        }

        public void InitializeMainMenu_Edit(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Edit";
            }
        }

        public void InitializeMainMenu_EditLine(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Line...";
            }
        }

        public void InitializeMainMenu_EditStation(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Station...";
            }
        }

        public void InitializeMainMenu_EditTrain(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Train";
            }
        }

        public void InitializeMainMenu_EditTrainAdd(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Add";
            }
        }

        public void InitializeMainMenu_EditTrainDelete(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Delete";
            }
        }

        /// <summary>
        /// The deletion targets Selected Item, All Down Trains and All Up Trains are each set by
        /// their own method. The access keys S, D and U sit on the word that tells them apart.
        /// </summary>
        public void InitializeMainMenu_EditTrainDeleteSelectedItem(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Selected Item";
            }
        }

        public void InitializeMainMenu_EditTrainDeleteAllDownTrains(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "All &Down Trains";
            }
        }

        public void InitializeMainMenu_EditTrainDeleteAllUpTrains(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "All &Up Trains";
            }
        }

        public void InitializeMainMenu_EditTrainModify(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Modify";
            }
        }

        /// <summary>
        /// "Mer&amp;ge" places the access key on G, the fourth letter, rather than on M.
        /// </summary>
        public void InitializeMainMenu_EditTrainMerge(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Mer&ge...";
            }
        }

        public void InitializeMainMenu_EditTrainToOther(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&To Other...";
            }
        }

        public void InitializeMainMenu_EditTrainSort(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Sort";
            }
        }

        public void InitializeMainMenu_EditTrainSortForward(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Forward";
            }
        }

        public void InitializeMainMenu_EditTrainSortBackward(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Backward";
            }
        }

        /// <summary>
        /// The access key is A. EditTrainModifyAll uses "Modify A&amp;ll" with the key on L, so the
        /// two otherwise identical words map to different letters.
        /// </summary>
        public void InitializeMainMenu_EditTrainSortModifyAll(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Modify &All";
            }
        }

        /// <summary>
        /// "Each &amp;Train..." and "Each &amp;Station..." use the letter after "Each" as the
        /// access key, so the two items differ in T and S.
        /// </summary>
        public void InitializeMainMenu_EditTrainSortModifyAllOnEachTrain(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Each &Train...";
            }
        }

        public void InitializeMainMenu_EditTrainSortModifyAllOnEachStation(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Each &Station...";
            }
        }

        /// <summary>
        /// The access key is L, the second letter of All, unlike the A used by
        /// EditTrainSortModifyAll.
        /// </summary>
        public void InitializeMainMenu_EditTrainModifyAll(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Modify A&ll";
            }
        }

        public void InitializeMainMenu_EditTrainModifyAllTrainNumber(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Train &Number...";
            }
        }

        public void InitializeMainMenu_EditTrainModifyAllPatternDiagram(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Pattern Diagram...";
            }
        }

        /// <summary>
        /// The access key is the C of CSV. The acronym is written as literal text, with no
        /// formatting applied.
        /// </summary>
        public void InitializeMainMenu_EditTrainModifyAllCSVImport(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&CSV Import...";
            }
        }

        /// <summary>
        /// "C&amp;ount" puts the access key on O.
        /// </summary>
        public void InitializeMainMenu_EditTrainCount(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "C&ount...";
            }
        }

        /// <summary>
        /// "T&amp;ime" puts the access key on I, so this top-level Edit child does not use T.
        /// </summary>
        public void InitializeMainMenu_EditTime(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "T&ime";
            }
        }

        /// <summary>
        /// The slash and the spaces are shown literally. Only '&amp;' has a special meaning in menu
        /// text.
        /// </summary>
        public void InitializeMainMenu_EditTimeStopPass(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Stop / Pass";
            }
        }

        public void InitializeMainMenu_EditTimeStopPassNormalStop(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Normal Stop";
            }
        }

        public void InitializeMainMenu_EditTimeStopPassOperationalStop(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Operational Stop";
            }
        }

        public void InitializeMainMenu_EditTimeStopPassPassage(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Passage";
            }
        }

        /// <summary>
        /// This is the fourth child caption under Stop / Pass, after Normal Stop, Operational Stop
        /// and Passage. Its access key is C.
        /// </summary>
        public void InitializeMainMenu_EditTimeStopPassClearPassageTime(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Clear Passage Time";
            }
        }

        public void InitializeMainMenu_EditTimeCopy(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Copy";
            }
        }

        public void InitializeMainMenu_EditTimePaste(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Paste";
            }
        }

        public void InitializeMainMenu_EditTimeDelete(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Delete";
            }
        }

        /// <summary>
        /// Although this caption and "Modify &amp;All" in EditTrainSortModifyAll share the words
        /// Modify All, this one keeps the M access key and adds an ellipsis.
        /// </summary>
        public void InitializeMainMenu_EditTimeModifyAll(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Modify All...";
            }
        }

        /// <summary>
        /// "Complement" is kept exactly as written. Captions are set verbatim, with no spell or
        /// grammar step.
        /// </summary>
        public void InitializeMainMenu_EditTimeAutomaticComplement(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Automatic Complement";
            }
        }

        public void InitializeMainMenu_EditDiagram(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Diagram";
            }
        }

        public void InitializeMainMenu_EditDiagramTimeView(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Time View";
            }
        }

        /// <summary>
        /// "&amp;Automatic Train Addition" is also set by AutoTrain. The two literals are
        /// independent.
        /// </summary>
        public void InitializeMainMenu_EditDiagramAutomaticTrainAddition(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Automatic Train Addition";
            }
        }

        public void InitializeMainMenu_EditCarManagement(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Car Management";
            }
        }

        /// <summary>
        /// The access key is on the C of Connections. The word "Trains" appears only in the method
        /// name, not in the shown caption.
        /// </summary>
        public void InitializeMainMenu_EditCarManagementTrainsConnections(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Train &Connections...";
            }
        }

        public void InitializeMainMenu_EditCarManagementAllItems(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&All Items...";
            }
        }

        /// <summary>
        /// This caption matches the context menu's SplitMerge. ViewTrainSplitMerge below uses
        /// "Split / &amp;Merge..." instead.
        /// </summary>
        public void InitializeMainMenu_EditSplitMerge(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Split &Merge...";
            }
        }

        public void InitializeMainMenu_View(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&View";
            }
        }

        /// <summary>
        /// Each View child uses the initial letter of its second word as the access key: H, M and
        /// O.
        /// </summary>
        public void InitializeMainMenu_ViewTrainHandling(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Train &Handling...";
            }
        }

        public void InitializeMainMenu_ViewTrainSplitMerge(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Split / &Merge...";
            }
        }

        public void InitializeMainMenu_ViewTrainOperation(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Train &Operation...";
            }
        }

        public void InitializeMainMenu_Analyze(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Analyze";
            }
        }

        /// <summary>
        /// The two Analyze groups, Individually and Totally, are parents whose children are set by
        /// the separate calls that follow.
        /// </summary>
        public void InitializeMainMenu_AnalyzeIndividually(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Individually";
            }
        }

        public void InitializeMainMenu_AnalyzeIndividuallyTrainCrossing(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Train &Crossing...";
            }
        }

        /// <summary>
        /// "C&amp;rowded" uses R because C is already taken by "Train &amp;Crossing..." in its own
        /// caption.
        /// </summary>
        public void InitializeMainMenu_AnalyzeIndividuallyCrowdedTime(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "C&rowded Time...";
            }
        }

        public void InitializeMainMenu_AnalyzeIndividuallySpecialTrain(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "S&pecial Train...";
            }
        }

        public void InitializeMainMenu_AnalyzeIndividuallyTrip(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Trip...";
            }
        }

        /// <summary>
        /// The access key is the S of Speed. The words "Trip Chance" are fixed text and are not
        /// translated further.
        /// </summary>
        public void InitializeMainMenu_AnalyzeIndividuallyTripChanceSpeed(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Trip Chance &Speed...";
            }
        }

        public void InitializeMainMenu_AnalyzeIndividuallyStopTime(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Stop T&ime...";
            }
        }

        public void InitializeMainMenu_AnalyzeTotally(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Totally";
            }
        }

        /// <summary>
        /// "T&amp;otal" puts the access key on O. The method name says TotalTotal, but it sets the
        /// caption "Total Evaluation...".
        /// </summary>
        public void InitializeMainMenu_AnalyzeTotalTotal(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "T&otal Evaluation...";
            }
        }

        public void InitializeMainMenu_Setting(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Setting";
            }
        }

        public void InitializeMainMenu_SettingTimeTable(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Time Table...";
            }
        }

        /// <summary>
        /// "T&amp;ype" puts the access key on Y, leaving T to "&amp;Time Table...".
        /// </summary>
        public void InitializeMainMenu_SettingTrainType(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "Train T&ype...";
            }
        }

        public void InitializeMainMenu_SettingDiagram(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Diagram...";
            }
        }

        /// <summary>
        /// This caption is the same literal as EditDiagramAutomaticTrainAddition, with the same A
        /// access key.
        /// </summary>
        public void InitializeMainMenu_AutoTrain(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Automatic Train Addition";
            }
        }

        /// <summary>
        /// "&amp;Line..." is also set by EditLine. Its children here, Line and Train, use L and T
        /// as access keys.
        /// </summary>
        public void InitializeMainMenu_AutoTrainLine(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Line...";
            }
        }

        public void InitializeMainMenu_AutoTrainTrain(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Train...";
            }
        }

        public void InitializeMainMenu_Help(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&Help";
            }
        }

        /// <summary>
        /// There is no ellipsis here, unlike most leaf captions that carry one. The text is set
        /// exactly as written.
        /// </summary>
        public void InitializeMainMenu_HelpAbout(ToolStripMenuItem menuItem, CultureInfo culture) {
            if (culture.Name != "ja-JP") {
                menuItem.Text = "&About";
            }
        }
    }
}
