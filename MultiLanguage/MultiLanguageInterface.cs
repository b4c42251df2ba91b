/*
 * Returns the fixed on-screen texts of a program that edits train timetables, diagrams and car
 * assignments, in Japanese or English, with one method per text. Every method reads the Name of
 * the CultureInfo it is given. An exact "ja-JP" selects the Japanese literal, and anything else,
 * including the neutral "ja" culture, gets the English one. The class has no fields, so methods
 * can be called on any instance in any order. Many texts are fragments meant to be joined with
 * numbers, names or other fragments, and the two languages put spaces, particles and line breaks
 * in different places.
 */
using System;

namespace MultiLanguage
{
    /// <summary>
    /// The class is stateless: there are no fields and the constructor is empty, so one shared
    /// instance behaves the same as many. A new text means one more method of the same two-branch
    /// shape. A third language would mean editing the test in every method, because no lookup table
    /// is shared between them.
    /// </summary>
    public class MultiLanguageInterface
    {
        /// <summary>
        /// Returns the application name. The Japanese name is chosen only when the culture's Name
        /// is exactly "ja-JP". A thread running under the neutral "ja" culture still gets the
        /// English spelling.
        /// </summary>
        public String Get_Sujitaro(System.Globalization.CultureInfo culture)
        {
            // This empty value is never returned, because both branches below overwrite it before
            // the return.
            String messageString = "";

            // C# string == compares ordinally and case-sensitively. Name is read without a null
            // check, so a null culture throws NullReferenceException here before any text is
            // chosen.
            if (culture.Name == "ja-JP")
            {
                messageString = "スジ太郎";
            }
            else
            {
                messageString = "Sujitaro";
            }

            return messageString;
        }
        /// <summary>
        /// Title of the timetable view. The English here is two words, "Time Table", while
        /// Get_TimeTableDialogTitle writes "Timetable" as one word, so searching for one spelling
        /// will not find the other.
        /// </summary>
        public String Get_TimeTable(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻表";
            }
            else
            {
                messageString = "Time Table";
            }

            return messageString;
        }
        /// <summary>
        /// Direction label. Its English text "Down" is also what
        /// Get_MoveDownOnTimeModificationDialog returns, but the Japanese texts differ, so the two
        /// methods are not interchangeable.
        /// </summary>
        public String Get_Down(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "下り";
            }
            else
            {
                messageString = "Down";
            }

            return messageString;
        }
        /// <summary>
        /// Opposite direction to Get_Down. The English "Up" is shared with
        /// Get_MoveUpOnTimeModificationDialog, whose Japanese is a different word meaning to move
        /// earlier.
        /// </summary>
        public String Get_Up(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "上り";
            }
            else
            {
                messageString = "Up";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the diagram view. Get_DiagramSettingDialogTitle repeats the same Japanese word
        /// with a suffix for settings, but the two literals are stored separately and must be
        /// edited together.
        /// </summary>
        public String Get_Diagram(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "ダイヤグラム";
            }
            else
            {
                messageString = "Diagram";
            }

            return messageString;
        }
        /// <summary>
        /// Plain distance label. Get_KilometersInDiagramHeader holds a different Japanese term for
        /// a distance value, so the two are kept apart.
        /// </summary>
        public String Get_Distance(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "距離";
            }
            else
            {
                messageString = "Distance";
            }

            return messageString;
        }
        /// <summary>
        /// Shares its English text "Station Name" with Get_StationNameInDiagramHeader while the
        /// Japanese words differ. A Japanese user therefore sees two different headings where an
        /// English user sees the same one twice.
        /// </summary>
        public String Get_StationName(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅名";
            }
            else
            {
                messageString = "Station Name";
            }

            return messageString;
        }
        /// <summary>
        /// Header for the distance column of the diagram. The English names the unit, kilometres,
        /// while the Japanese uses the railway term for distance along a line.
        /// </summary>
        public String Get_KilometersInDiagramHeader(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "キロ程";
            }
            else
            {
                messageString = "Kilometers";
            }

            return messageString;
        }
        /// <summary>
        /// Header counterpart of Get_StationName with a more formal Japanese word for a station.
        /// The English text is identical to that method's.
        /// </summary>
        public String Get_StationNameInDiagramHeader(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車場名";
            }
            else
            {
                messageString = "Station Name";
            }

            return messageString;
        }
        /// <summary>
        /// Sub-header for distances between neighbouring stations. It is paired with
        /// Get_FromBeginningInDiagramHeader, which is for distances counted from the first station.
        /// </summary>
        public String Get_BetweenStationsInDiagramHeader(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車場間";
            }
            else
            {
                messageString = "Between Stations";
            }

            return messageString;
        }
        /// <summary>
        /// Sub-header for cumulative distance. The Japanese ends with the particle meaning "from",
        /// matching the English preposition.
        /// </summary>
        public String Get_FromBeginningInDiagramHeader(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "起点から";
            }
            else
            {
                messageString = "From Beginning";
            }

            return messageString;
        }
        /// <summary>
        /// A one-character Japanese mark or the abbreviation "D." with its period. Both are short
        /// enough for a narrow timetable column. Get_DepartureTimeTitle holds the long form.
        /// </summary>
        public String Get_DepartureInTimeTable(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "発";
            }
            else
            {
                messageString = "D.";
            }

            return messageString;
        }
        /// <summary>
        /// Arrival counterpart of Get_DepartureInTimeTable: a one-character mark or "A.".
        /// Get_ArrivalTimeTitle and Get_ArrivalOnTripAnalysisDialog hold longer or differently
        /// abbreviated forms.
        /// </summary>
        public String Get_ArrivalInTimeTable(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "着";
            }
            else
            {
                messageString = "A.";
            }

            return messageString;
        }
        /// <summary>
        /// Question for a yes/no prompt before everything is cleared. Both languages end in a
        /// question mark, and neither names what "all contents" covers.
        /// </summary>
        public String Get_DeleteAllContentsConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "現在の内容がすべて消去されます。よろしいですか?";
            }
            else
            {
                messageString = "All contents will be deleted. OK?";
            }

            return messageString;
        }
        /// <summary>
        /// Caption for a data-clearing prompt. The English names deletion while the Japanese names
        /// initialization, so the two are not word-for-word matches.
        /// </summary>
        public String Get_DeleteDataTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "初期化確認";
            }
            else
            {
                messageString = "Data Deletion";
            }

            return messageString;
        }
        /// <summary>
        /// Description of a file type. It contains no wildcard pattern such as "*.xml", so an
        /// extension pattern has to be added wherever the text is used as a filter.
        /// </summary>
        public String Get_XMLFileType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "XML形式";
            }
            else
            {
                messageString = "XML Files";
            }

            return messageString;
        }
        /// <summary>
        /// Description of another file format, built like Get_XMLFileType: a format name plus the
        /// Japanese word for format, or "Files" in English. There is no extension pattern.
        /// </summary>
        public String Get_OuDiaFileType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "OuDia形式";
            }
            else
            {
                messageString = "OuDia Files";
            }

            return messageString;
        }
        /// <summary>
        /// Description for a catch-all file choice. Like the other file-type texts it holds words
        /// only and no pattern.
        /// </summary>
        public String Get_AllFileType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "すべてのファイル";
            }
            else
            {
                messageString = "All Files";
            }

            return messageString;
        }
        /// <summary>
        /// Load-failure text with no file name or reason. Get_InvalidFileContentsError and
        /// Get_FileNotFoundError are the more specific messages.
        /// </summary>
        public String Get_FailedToLoadFile(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "ファイルの読み込みに失敗しました";
            }
            else
            {
                messageString = "Failed to Load File";
            }

            return messageString;
        }
        /// <summary>
        /// Confirmation before removing one selected train. The wording is singular in both
        /// languages, unlike the two bulk prompts that follow.
        /// </summary>
        public String Get_DeleteSelectedTrainConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "選択した列車を削除します。よろしいですか?";
            }
            else
            {
                messageString = "Selected train will be deleted. OK?";
            }

            return messageString;
        }
        /// <summary>
        /// Bulk deletion prompt for one direction. It names the down direction with the same
        /// Japanese word that Get_Down returns.
        /// </summary>
        public String Get_DeleteAllDownTrainsConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "すべての下り列車を削除します。よろしいですか?";
            }
            else
            {
                messageString = "All down trains will be deleted. OK?";
            }

            return messageString;
        }
        /// <summary>
        /// Up-direction twin of the previous prompt. In each language the two differ only in the
        /// direction word.
        /// </summary>
        public String Get_DeleteAllUpTrainsConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "すべての上り列車を削除します。よろしいですか?";
            }
            else
            {
                messageString = "All up trains will be deleted. OK?";
            }

            return messageString;
        }
        /// <summary>
        /// Generic deletion caption that does not say what is deleted, so the body text has to name
        /// it.
        /// </summary>
        public String Get_DeleteConfirmationTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "削除確認";
            }
            else
            {
                messageString = "Deletion Confirmation";
            }

            return messageString;
        }
        /// <summary>
        /// Title of the about dialog. The Japanese puts the application name first, followed by a
        /// possessive particle and the term for version information. The English puts the name
        /// last, after "About".
        /// </summary>
        public String Get_AboutSujitaroDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "スジ太郎のバージョン情報";
            }
            else
            {
                messageString = "About Sujitaro";
            }

            return messageString;
        }
        /// <summary>
        /// Title of the running-status dialog. The texts ending in OnTrainOperationDialog below
        /// label its current time, hour, minute, second and real-time check box.
        /// </summary>
        public String Get_TrainOperationDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "運行状況表示";
            }
            else
            {
                messageString = "Train Operation";
            }

            return messageString;
        }

        // 路線
        public String Get_Line(System.Globalization.CultureInfo culture)
        {
            // English "Line" is also what Get_LineSelectionTitle returns, while that method's
            // Japanese adds the word for selection.
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "路線";
            }
            else
            {
                messageString = "Line";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the time shown in the dialog, abbreviated in English to "Curr. Time".
        /// Get_RealTimeCheckBoxTitleOnTrainOperationDialog is a separate label for following the
        /// actual clock.
        /// </summary>
        public String Get_CurrentTimeOnTrainOperationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "表示時刻";
            }
            else
            {
                messageString = "Curr. Time";
            }

            return messageString;
        }

        /// <summary>
        /// Hour unit: one Japanese character or the letter "H". Joined with the minute and second
        /// units and no spaces, 10, 30 and 15 give 10時30分15秒 or 10H30M15S.
        /// </summary>
        public String Get_HourOnTrainOperationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時";
            }
            else
            {
                messageString = "H";
            }

            return messageString;
        }
        /// <summary>
        /// Minute unit of the same set. Get_MinuteOnTimetableSettingDialog is a different, longer
        /// text that names a display option, not a unit.
        /// </summary>
        public String Get_MinuteOnTrainOperationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分";
            }
            else
            {
                messageString = "M";
            }

            return messageString;
        }
        /// <summary>
        /// Second unit that completes the set. For example, hour 7, minute 5 and second 0 joined
        /// with the three English units give 7H5M0S.
        /// </summary>
        public String Get_SecondOnTrainOperationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "秒";
            }
            else
            {
                messageString = "S";
            }

            return messageString;
        }
        /// <summary>
        /// Check-box caption. Its Japanese is the ordinary word for the present time, distinct from
        /// Get_CurrentTimeOnTrainOperationDialog's Japanese, which names the displayed time.
        /// </summary>
        public String Get_RealTimeCheckBoxTitleOnTrainOperationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "現在時刻";
            }
            else
            {
                messageString = "Real Time";
            }

            return messageString;
        }

        /// <summary>
        /// Generic close-button text, not tied to any one dialog.
        /// </summary>
        public String Get_Close(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "閉じる";
            }
            else
            {
                messageString = "Close";
            }

            return messageString;
        }
        /// <summary>
        /// Title for checking a train's times.
        /// Get_BackToOriginalButtonTextOnTrainTimeConfirmationDialog returns the restore-button
        /// text with the same dialog name.
        /// </summary>
        public String Get_TrainTimeConfirmationDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車時刻確認";
            }
            else
            {
                messageString = "Train Time Confirmation";
            }

            return messageString;
        }
        /// <summary>
        /// Button for restoring earlier values. The English "Go Back" and the Japanese phrase for
        /// undoing a change are loose, not literal, equivalents.
        /// </summary>
        public String Get_BackToOriginalButtonTextOnTrainTimeConfirmationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "元へ戻す";
            }
            else
            {
                messageString = "Go Back";
            }

            return messageString;
        }
        /// <summary>
        /// Word for a train passing a station without stopping. It shares the English "Passage"
        /// with Get_PassageOnTimetableSettingDialog, whose Japanese adds the word for display.
        /// </summary>
        public String Get_Passage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "通過";
            }
            else
            {
                messageString = "Passage";
            }

            return messageString;
        }
        /// <summary>
        /// Cancel button text. The Japanese is a katakana rendering of the English word, so both
        /// languages show the same term.
        /// </summary>
        public String Get_Cancel(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "キャンセル";
            }
            else
            {
                messageString = "Cancel";
            }

            return messageString;
        }
        /// <summary>
        /// Generic time-validation message with no detail. Get_MinuteSettingProblemFound,
        /// Get_SecondSettingProblemFound and Get_ArrivalTimeAfterDepartureTimeErrorMessage name
        /// specific causes.
        /// </summary>
        public String Get_WrongTimeSettingFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻設定に誤りがあります";
            }
            else
            {
                messageString = "Wrong time setting found";
            }

            return messageString;
        }

        /// <summary>
        /// Short error caption. Get_ErrorOccurredTitle returns a longer variant, so pick one
        /// deliberately when dialogs must match.
        /// </summary>
        public String Get_Error(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "エラー";
            }
            else
            {
                messageString = "Error";
            }

            return messageString;
        }
        /// <summary>
        /// Noun for one train. Get_TimeTableUpdateFailedInDiagramGridContents is a sentence tail
        /// that in Japanese reads naturally after such a noun and a number.
        /// </summary>
        public String Get_Train(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車";
            }
            else
            {
                messageString = "Train";
            }

            return messageString;
        }
        /// <summary>
        /// A sentence tail, not a full message. The Japanese opens with the possessive particle, so
        /// a train label and number put before it, such as 列車101, give 列車101の時刻表更新に失敗しました. The
        /// English starts with a lower-case word and has no leading space.
        /// </summary>
        public String Get_TimeTableUpdateFailedInDiagramGridContents(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "の時刻表更新に失敗しました";
            }
            else
            {
                messageString = "timetable update failed";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the through-service setting dialog. The three ToOther texts and Get_Reverse
        /// name the related choices.
        /// </summary>
        public String Get_ToOtherLineDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "他線への直通設定";
            }
            else
            {
                messageString = "To Other Line Setting";
            }

            return messageString;
        }

        /// <summary>
        /// Option text for through running at the start of the line. The Japanese is a full verb
        /// phrase, while the English is a terse label in the same pattern as the End and Middle
        /// options.
        /// </summary>
        public String Get_ToOtherFromBeginning(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "起点側を直通させる";
            }
            else
            {
                messageString = "To Other From Beginning";
            }

            return messageString;
        }
        /// <summary>
        /// A single noun in both languages with no object, so what is reversed has to be clear from
        /// where the text is shown.
        /// </summary>
        public String Get_Reverse(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "反転";
            }
            else
            {
                messageString = "Reverse";
            }

            return messageString;
        }
        /// <summary>
        /// End-side counterpart of Get_ToOtherFromBeginning. In Japanese only the first word
        /// differs, naming the end point instead of the start point.
        /// </summary>
        public String Get_ToOtherFromEnd(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "終点側を直通させる";
            }
            else
            {
                messageString = "To Other From End";
            }

            return messageString;
        }
        /// <summary>
        /// Third option beside the start and end ones, for a through section in the middle of the
        /// line.
        /// </summary>
        public String Get_ToOtherMiddle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "中間部を直通させる";
            }
            else
            {
                messageString = "To Other Middle";
            }

            return messageString;
        }

        /// <summary>
        /// Title with a full-width dash in Japanese and an ASCII hyphen in English.
        /// Get_AutomaticTrainTrainSettingDialogTitle has the same prefix and differs only after the
        /// dash.
        /// </summary>
        public String Get_AutomaticTrainLineSettingDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "自動列車追加 － 路線";
            }
            else
            {
                messageString = "Automatic Train Addition - Line";
            }

            return messageString;
        }

        /// <summary>
        /// Column label that joins the single-track and double-track words with a slash. The
        /// English is abbreviated to "Sgl / Dbl" instead of reusing Get_SingleTrack and
        /// Get_DoubleTrack.
        /// </summary>
        public String Get_SingleOrDoubleTrackOnAutomaticTrainLineSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "単線/複線";
            }
            else
            {
                messageString = "Sgl / Dbl";
            }

            return messageString;
        }

        /// <summary>
        /// Term for a train waiting on a side track so that another can overtake it.
        /// Get_DoubleSiding, Get_TripleSiding and Get_InvalidSiding build on the same Japanese
        /// word.
        /// </summary>
        public String Get_Siding(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "待避";
            }
            else
            {
                messageString = "Siding";
            }

            return messageString;
        }
        /// <summary>
        /// Term for trains passing each other in opposite directions. Get_DoubleExchange,
        /// Get_DoubleExchangeExists and Get_InvalidExchange reuse the same Japanese word.
        /// </summary>
        public String Get_Exchange(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "交換";
            }
            else
            {
                messageString = "Exchange";
            }

            return messageString;
        }

        /// <summary>
        /// First of three track-count choices, with Get_DoubleTrack and Get_QuadrupleTrack. Each
        /// English text is a single adjective without the word "Track".
        /// </summary>
        public String Get_SingleTrack(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "単線";
            }
            else
            {
                messageString = "Single";
            }

            return messageString;
        }

        /// <summary>
        /// Middle track-count choice. The same Japanese word appears after the slash in
        /// Get_SingleOrDoubleTrackOnAutomaticTrainLineSettingDialog.
        /// </summary>
        public String Get_DoubleTrack(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "複線";
            }
            else
            {
                messageString = "Double";
            }

            return messageString;
        }
        /// <summary>
        /// Largest of the three track choices. No triple-track text exists among these methods.
        /// </summary>
        public String Get_QuadrupleTrack(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "複々線";
            }
            else
            {
                messageString = "Quadruple";
            }

            return messageString;
        }

        /// <summary>
        /// Heading for remaining options. The English says settings while the Japanese says items.
        /// </summary>
        public String Get_OtherSettings(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "その他項目";
            }
            else
            {
                messageString = "Other Settings";
            }

            return messageString;
        }

        /// <summary>
        /// Text for editing many entries at once. The same Japanese term ends the Japanese text of
        /// Get_TimeModificationDialogTitle.
        /// </summary>
        public String Get_ModifyAll(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "一括編集";
            }
            else
            {
                messageString = "Modify All";
            }

            return messageString;
        }

        /// <summary>
        /// A state word alongside Get_Impossible and Get_Possible. Each is a single word in both
        /// languages.
        /// </summary>
        public String Get_Invalid(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "無効";
            }
            else
            {
                messageString = "Invalid";
            }

            return messageString;
        }
        /// <summary>
        /// Negative form of Get_Possible. The Japanese adds a negating prefix character to the word
        /// returned there.
        /// </summary>
        public String Get_Impossible(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "不可能";
            }
            else
            {
                messageString = "Impossible";
            }

            return messageString;
        }
        /// <summary>
        /// Positive state word. The English and Japanese are plain single words.
        /// </summary>
        public String Get_Possible(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "可能";
            }
            else
            {
                messageString = "Possible";
            }

            return messageString;
        }

        /// <summary>
        /// Second automatic-addition title. It shares everything before the dash with
        /// Get_AutomaticTrainLineSettingDialogTitle.
        /// </summary>
        public String Get_AutomaticTrainTrainSettingDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "自動列車追加 － 列車";
            }
            else
            {
                messageString = "Automatic Train Addition - Train";
            }

            return messageString;
        }

        /// <summary>
        /// Full label for a train's category. Get_TrainTypeOnTrainSettingDialog is the shortened
        /// form, and Get_TrainSettingDialogTitle adds a suffix for settings to the same Japanese
        /// term.
        /// </summary>
        public String Get_TrainType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車種別";
            }
            else
            {
                messageString = "Train Type";
            }

            return messageString;
        }

        /// <summary>
        /// Copy command. The Japanese is a katakana rendering of the English word.
        /// </summary>
        public String Get_Copy(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "コピー";
            }
            else
            {
                messageString = "Copy";
            }

            return messageString;
        }
        /// <summary>
        /// Delete command. The same Japanese noun begins Get_DeleteConfirmationTitle.
        /// </summary>
        public String Get_Delete(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "削除";
            }
            else
            {
                messageString = "Delete";
            }

            return messageString;
        }

        /// <summary>
        /// Label for running time between stations. It is paired with Get_StopTime, which labels
        /// time spent at a station.
        /// </summary>
        public String Get_TimeToRun(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "所要時間";
            }
            else
            {
                messageString = "Time To Run";
            }

            return messageString;
        }
        /// <summary>
        /// Dwell-time label. It shares the English "Stop Time" with Get_StopTimeDialogTitle, whose
        /// Japanese is a general time-setting title instead.
        /// </summary>
        public String Get_StopTime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車時間";
            }
            else
            {
                messageString = "Stop Time";
            }

            return messageString;
        }

        /// <summary>
        /// Message for a problem in the minute part of a time. Get_SecondSettingProblemFound is the
        /// matching text for the seconds part.
        /// </summary>
        public String Get_MinuteSettingProblemFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分設定に問題があります";
            }
            else
            {
                messageString = "Minute setting problem found";
            }

            return messageString;
        }
        /// <summary>
        /// Seconds counterpart of the minute message above. The two differ only in the unit word in
        /// each language.
        /// </summary>
        public String Get_SecondSettingProblemFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "秒設定に問題があります";
            }
            else
            {
                messageString = "Second setting problem found";
            }

            return messageString;
        }

        /// <summary>
        /// Warns that only the page on screen will be cleared, in contrast to
        /// Get_DeleteAllContentsConfirmation, which covers all contents.
        /// </summary>
        public String Get_CurrentPageContentsDeletionCOnfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "表示中のページ内容が削除されます。よろしいですか?";
            }
            else
            {
                messageString = "Current page contents will be deleted. OK?";
            }

            return messageString;
        }

        /// <summary>
        /// First of two fragments placed around a source and a target. For source A and target B,
        /// the English reads A + " will be copied to " + B + ". OK?" = "A will be copied to B.
        /// OK?". The English fragment carries its own spaces, while the Japanese needs none.
        /// </summary>
        public String Get_TimeInfoCopyConfirmation1(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "の内容を";
            }
            else
            {
                messageString = " will be copied to ";
            }

            return messageString;
        }
        /// <summary>
        /// Closing fragment. In Japanese it holds the verb and the question, while in English it
        /// holds only ". OK?", because English word order puts the verb in the first fragment.
        /// </summary>
        public String Get_TimeInfoCopyConfirmation2(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "にコピーします。よろしいですか?";
            }
            else
            {
                messageString = ". OK?";
            }

            return messageString;
        }
        /// <summary>
        /// Caption for the copy prompt built from the two fragments above.
        /// </summary>
        public String Get_TimeCopyDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "コピー実施確認";
            }
            else
            {
                messageString = "Copy Confirmation";
            }

            return messageString;
        }

        /// <summary>
        /// Dialog title. The English speaks of automatic train numbers while the Japanese speaks of
        /// setting train numbers in bulk.
        /// </summary>
        public String Get_AutoTrainIDDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車番号一括設定";
            }
            else
            {
                messageString = "Automatic Train Number";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the digit portion of a train number, paired with Get_AlphabetPart for the
        /// letter portion.
        /// </summary>
        public String Get_NumberPart(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "番号部分";
            }
            else
            {
                messageString = "Number Part";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the letter portion of a train number. The Japanese writes "alphabet" in
        /// katakana.
        /// </summary>
        public String Get_AlphabetPart(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "アルファベット部分";
            }
            else
            {
                messageString = "Alphabet Part";
            }

            return messageString;
        }
        /// <summary>
        /// Label for a train's name, as distinct from its number, which is labelled by Get_TrainID.
        /// </summary>
        public String Get_TrainName(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車名";
            }
            else
            {
                messageString = "Train Name";
            }

            return messageString;
        }
        /// <summary>
        /// Counter text for a named train's sequence number. The Japanese character is written
        /// after the number, while the English "No." is normally written before one, so word order
        /// differs between the languages.
        /// </summary>
        public String Get_SpecialTrainNumber(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "号";
            }
            else
            {
                messageString = "No.";
            }

            return messageString;
        }

        /// <summary>
        /// Title for changing a car management number. The shorter field label is
        /// Get_CarManagementNumber.
        /// </summary>
        public String Get_CarManagementNumberModificationDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "車両運用番号変更";
            }
            else
            {
                messageString = "Modify Car Management Number";
            }

            return messageString;
        }
        /// <summary>
        /// Field label, abbreviated in English to "Car Mngmt No." while the Japanese spells out the
        /// full term.
        /// </summary>
        public String Get_CarManagementNumber(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "車両運用番号";
            }
            else
            {
                messageString = "Car Mngmt No.";
            }

            return messageString;
        }
        /// <summary>
        /// Short label. Get_TrainDialogTitle holds a longer Japanese phrase with a word for change
        /// and a different English text.
        /// </summary>
        public String Get_TrainInfo(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車情報";
            }
            else
            {
                messageString = "Train Info";
            }

            return messageString;
        }
        /// <summary>
        /// Generic modify command. The same Japanese noun ends
        /// Get_CarManagementNumberModificationDialogTitle.
        /// </summary>
        public String Get_Modify(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "変更";
            }
            else
            {
                messageString = "Modify";
            }

            return messageString;
        }

        /// <summary>
        /// Despite the car-management wording in the method name, both texts speak only of editing
        /// connections between trains.
        /// </summary>
        public String Get_CarManagementEditByTrainConnectionsDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車間接続編集";
            }
            else
            {
                messageString = "Modify Train Connections";
            }

            return messageString;
        }
        /// <summary>
        /// Single word for a station. Get_Stop's Japanese adds the word for stopping in front of
        /// it.
        /// </summary>
        public String Get_Station(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅";
            }
            else
            {
                messageString = "Station";
            }

            return messageString;
        }
        /// <summary>
        /// Label for a direction. Get_Down and Get_Up return the values a direction can show.
        /// </summary>
        public String Get_Direction(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "方向";
            }
            else
            {
                messageString = "Direction";
            }

            return messageString;
        }
        /// <summary>
        /// Select-all command text, the same in spirit for both languages.
        /// </summary>
        public String Get_SelectAll(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "すべて選択";
            }
            else
            {
                messageString = "Select All";
            }

            return messageString;
        }

        /// <summary>
        /// Validation text for a stop whose arrival is later than its departure, for example
        /// arrival 10:05 with departure 10:03.
        /// </summary>
        public String Get_ArrivalTimeAfterDepartureTimeErrorMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "到着時刻が出発時刻より後になっています";
            }
            else
            {
                messageString = "Arrival time is after departure time";
            }

            return messageString;
        }

        /// <summary>
        /// Short connection-error caption. It does not identify which connection failed.
        /// </summary>
        public String Get_ConectionError(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "接続エラー";
            }
            else
            {
                messageString = "Connection Error";
            }

            return messageString;
        }


        /// <summary>
        /// The Japanese text splits into two lines with "\n" between the statement and the
        /// question, while the English stays on one line. The layout of a message box therefore
        /// differs by language.
        /// </summary>
        public String Get_ModifyCarConnectionConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "車両運用が存在します\n接続先を変更しますか?";
            }
            else
            {
                messageString = "Car management already exists. Change connection?";
            }

            return messageString;
        }
        /// <summary>
        /// Caption for the connection-change prompt above.
        /// </summary>
        public String Get_ModifyCarConnectionConfirmationDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "接続変更確認";
            }
            else
            {
                messageString = "Connection Change Confirmation";
            }

            return messageString;
        }
        /// <summary>
        /// Confirmation before removing the selected car assignment. The English calls it "car
        /// management info".
        /// </summary>
        public String Get_DeleteCarManagementConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "選択中の車両運用を削除します。よろしいですか?";
            }
            else
            {
                messageString = "Selected car management info will be deleted. OK?";
            }

            return messageString;
        }
        /// <summary>
        /// Title for entering a car management number.
        /// Get_DuplicatedCarManagementNumberErrorMessage and Get_NullStringErrorMessage are the
        /// texts for a repeated or empty number.
        /// </summary>
        public String Get_SpecifyCarManagementNumberDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "車両運用番号の指定";
            }
            else
            {
                messageString = "Specify Car Management No.";
            }

            return messageString;
        }
        /// <summary>
        /// Message for empty input. The Japanese says an empty string cannot be given, while the
        /// English uses the word "null" for the same case.
        /// </summary>
        public String Get_NullStringErrorMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "空文字列は指定できません";
            }
            else
            {
                messageString = "Null string is invalid";
            }

            return messageString;
        }
        /// <summary>
        /// Message for a car management number that is already in use.
        /// </summary>
        public String Get_DuplicatedCarManagementNumberErrorMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "車両運用番号が重複しています";
            }
            else
            {
                messageString = "Car management number is duplicated";
            }

            return messageString;
        }

        /// <summary>
        /// Same English text as Get_CSVImport, but the Japanese differ: a loanword title here and
        /// an input label there.
        /// </summary>
        public String Get_CSVImportDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "CSVインポート";
            }
            else
            {
                messageString = "CSV Import";
            }

            return messageString;
        }

        /// <summary>
        /// Heading for the summary of an import run.
        /// </summary>
        public String Get_ImportResult(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "インポート結果";
            }
            else
            {
                messageString = "Import Result";
            }

            return messageString;
        }
        /// <summary>
        /// Message for input that holds no times at all. Get_NoTimeInfoSpecifiedMessage is a
        /// differently worded text for a similar case.
        /// </summary>
        public String Get_NoTimeInfoFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻情報がありません";
            }
            else
            {
                messageString = "No time info found";
            }

            return messageString;
        }
        /// <summary>
        /// Completion message for adding times. The English speaks of loading, while the Japanese
        /// speaks of adding.
        /// </summary>
        public String Get_TimeInfoLoadDone(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻情報の追加が終了しました";
            }
            else
            {
                messageString = "Time info load done";
            }

            return messageString;
        }
        /// <summary>
        /// Message for missing train-category data. Get_SpecifyLocalAsTrainType is a follow-up text
        /// that names a fallback category.
        /// </summary>
        public String Get_NoTrainTypeInfoSpecified(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車種別の指定がありません";
            }
            else
            {
                messageString = "No train type info specified";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the column position in a log entry, paired with Get_RowNumberAsLogString. Row
        /// 3 and column 5 locate the fifth field of the third record. The English ends with a
        /// period and the Japanese does not.
        /// </summary>
        public String Get_ColumnNumberAsLogString(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列番号";
            }
            else
            {
                messageString = "Column No.";
            }

            return messageString;
        }
        /// <summary>
        /// Message for a train category that is given but not recognised, as opposed to
        /// Get_NoTrainTypeInfoSpecified for one that is absent.
        /// </summary>
        public String Get_TrainTypeDescriptionIsWrong(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車種別の指定に誤りがあります";
            }
            else
            {
                messageString = "Train type description is wrong";
            }

            return messageString;
        }
        /// <summary>
        /// Fallback note. The Japanese names the ordinary stopping-train category, the longer form
        /// of the word Get_LocalOnDiagramSettingClass returns.
        /// </summary>
        public String Get_SpecifyLocalAsTrainType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "普通列車として設定します";
            }
            else
            {
                messageString = "Specify local as train type";
            }

            return messageString;
        }
        /// <summary>
        /// Message for input that carries no train number.
        /// </summary>
        public String Get_NoTrainIDSpecified(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車番号の指定がありません";
            }
            else
            {
                messageString = "No train ID specified";
            }

            return messageString;
        }
        /// <summary>
        /// Message for input with too few columns to hold a train number.
        /// </summary>
        public String Get_ColumnsForTrainIDNotEnough(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車番号の指定列が足りません";
            }
            else
            {
                messageString = "Columns for train ID are not enough";
            }

            return messageString;
        }
        /// <summary>
        /// Message for a train number that is present but blank. The Japanese says blank, while the
        /// English says null.
        /// </summary>
        public String Get_NullTrainIDFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車番号が空白です";
            }
            else
            {
                messageString = "Null train ID found";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the train number. The English says "Train ID", while
        /// Get_AutoTrainIDDialogTitle's English says "Train Number" for the same Japanese noun.
        /// </summary>
        public String Get_TrainID(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車番号";
            }
            else
            {
                messageString = "Train ID";
            }

            return messageString;
        }
        /// <summary>
        /// Tail fragment placed after a value. The English begins with a space and the Japanese
        /// with the topic particle, so 101 + this gives "101 is duplicated in CSV file" or
        /// 101はCSVファイル内で重複しています.
        /// </summary>
        public String Get_IsDuplicatedInCSVFile(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "はCSVファイル内で重複しています";
            }
            else
            {
                messageString = " is duplicated in CSV file";
            }

            return messageString;
        }
        /// <summary>
        /// A noun phrase, not a sentence. It fits as the subject before
        /// Get_TimetableBreakingUpConfirmation, whose text starts with a particle in Japanese and
        /// with " is specified" in English.
        /// </summary>
        public String Get_ExistingTrainIDInTimetable(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻表上にすでに存在する列車番号";
            }
            else
            {
                messageString = "Existing train ID";
            }

            return messageString;
        }
        /// <summary>
        /// Fragment with an embedded "\r\n" that starts a second line in both languages. Put after
        /// Get_ExistingTrainIDInTimetable, the English first line reads "Existing train ID is
        /// specified in timetable. ", with the warning and question on the next line.
        /// </summary>
        public String Get_TimetableBreakingUpConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "が指定されています\r\nこのまま続けると、時刻情報が破壊される恐れがあります。続けますか?";
            }
            else
            {
                messageString = " is specified in timetable. \r\nTimetable may be broken up. Continue?";
            }

            return messageString;
        }
        /// <summary>
        /// Generic confirmation caption.
        /// </summary>
        public String Get_Confirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "確認";
            }
            else
            {
                messageString = "Confirmation";
            }

            return messageString;
        }
        /// <summary>
        /// Tail fragment like Get_IsDuplicatedInCSVFile. There is a leading space in English and a
        /// leading topic particle in Japanese, so "101" + this reads "101 exists in timetable".
        /// </summary>
        public String Get_ExistingInTimetableMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "は時刻表上に存在します";
            }
            else
            {
                messageString = " exists in timetable";
            }

            return messageString;
        }
        /// <summary>
        /// Message for a bad special train number. Get_SpecifyZeroMessage is the fallback note that
        /// names zero.
        /// </summary>
        public String Get_SpecialTrainNumberWrong(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車号番号の指定に誤りがあります";
            }
            else
            {
                messageString = "Specified special train number is wrong";
            }

            return messageString;
        }
        /// <summary>
        /// Fallback note. The Japanese contains the digit 0 and the English the word "zero".
        /// </summary>
        public String Get_SpecifyZeroMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "0を設定します";
            }
            else
            {
                messageString = "Specify zero";
            }

            return messageString;
        }
        /// <summary>
        /// Lead-in line for a list of recognised train data. Get_TimeInfoDetectedMessage is the
        /// same sentence for times.
        /// </summary>
        public String Get_TrainInfoDetectedMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "以下の列車情報を認識しました";
            }
            else
            {
                messageString = "The following train info detected";
            }

            return messageString;
        }
        /// <summary>
        /// Lead-in line for recognised times, differing from the train-data line only in the noun.
        /// </summary>
        public String Get_TimeInfoDetectedMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "以下の時刻情報を認識しました";
            }
            else
            {
                messageString = "The following time info detected";
            }

            return messageString;
        }
        /// <summary>
        /// Row counterpart of Get_ColumnNumberAsLogString. The English again ends with a period.
        /// </summary>
        public String Get_RowNumberAsLogString(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "行番号";
            }
            else
            {
                messageString = "Row No.";
            }

            return messageString;
        }
        /// <summary>
        /// Message for a missing time specification.
        /// </summary>
        public String Get_NoTimeInfoSpecifiedMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻情報の指定がありません";
            }
            else
            {
                messageString = "No time info specified";
            }

            return messageString;
        }
        /// <summary>
        /// Tail fragment placed after a station name. The English starts with a space, so name X
        /// gives "X is not found". The Japanese text itself contains the word for station before
        /// its verb.
        /// </summary>
        public String Get_StationNotFoundMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅は存在しません";
            }
            else
            {
                messageString = " is not found";
            }

            return messageString;
        }
        /// <summary>
        /// Tail fragment for a time value that contains both separators. The Japanese shows
        /// full-width colon and dash characters while the English shows ASCII ":" and "-", so the
        /// glyphs differ between languages.
        /// </summary>
        public String Get_ColonAndMinusIncluded(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "は：および－の両方を含んでいます";
            }
            else
            {
                messageString = " includes both : and -";
            }

            return messageString;
        }
        /// <summary>
        /// Tail fragment for a value that cannot be read as a time. It has a leading space in
        /// English and a topic particle in Japanese.
        /// </summary>
        public String Get_IsNotTimeMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "は時刻ではありません";
            }
            else
            {
                messageString = " is not time";
            }

            return messageString;
        }
        /// <summary>
        /// Tail fragment for a value that is not a station name, built like Get_IsNotTimeMessage.
        /// </summary>
        public String Get_IsNotStationNameMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "は駅名ではありません";
            }
            else
            {
                messageString = " is not station name";
            }

            return messageString;
        }
        /// <summary>
        /// Title of the diagram settings dialog. The scale, zoom, range, colour and drawing-option
        /// texts below follow it.
        /// </summary>
        public String Get_DiagramSettingDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "ダイヤグラム設定";
            }
            else
            {
                messageString = "Diagram Setting";
            }

            return messageString;
        }
        /// <summary>
        /// The Japanese is a question about the grid interval in minutes, while the English is just
        /// "Scale". The four Scale texts below are its choices.
        /// </summary>
        public String Get_DiagramScaleTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "何分目?";
            }
            else
            {
                messageString = "Scale";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the overall zoom factor, as distinct from Get_StationDistanceZoomTitle, which
        /// scales station spacing.
        /// </summary>
        public String Get_TotalZoomTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "全体倍率";
            }
            else
            {
                messageString = "Total Zoom";
            }

            return messageString;
        }
        /// <summary>
        /// Zoom for the spacing between stations. The English shortens it to "Station Zoom".
        /// </summary>
        public String Get_StationDistanceZoomTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅間隔倍率";
            }
            else
            {
                messageString = "Station Zoom";
            }

            return messageString;
        }
        /// <summary>
        /// Heading for the time range of the diagram. Get_FromOclockMessage and Get_ToOclockMessage
        /// frame the hours.
        /// </summary>
        public String Get_DrawnRangeTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "描画する範囲";
            }
            else
            {
                messageString = "Drawn Range";
            }

            return messageString;
        }
        /// <summary>
        /// Follows the start hour. It is 時から in Japanese and " to" with a leading space in English.
        /// Get_ToOclockMessage follows the end hour.
        /// </summary>
        public String Get_FromOclockMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時から";
            }
            else
            {
                messageString = " to";
            }

            return messageString;
        }
        /// <summary>
        /// Returns an empty string for any culture other than "ja-JP", so appending it leaves
        /// English text unchanged. Only Japanese gets 時まで after the end hour.
        /// </summary>
        public String Get_ToOclockMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時まで";
            }
            else
            {
                messageString = "";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the colour used to draw the frame.
        /// </summary>
        public String Get_FrameColorTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "枠の描画色";
            }
            else
            {
                messageString = "Frame Color";
            }

            return messageString;
        }
        /// <summary>
        /// Label for trains about to be added. The Japanese is a relative clause ("trains that will
        /// be added"), while the English is a shorter noun phrase.
        /// </summary>
        public String Get_TrainAddingTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "追加される列車";
            }
            else
            {
                messageString = "Train Adding";
            }

            return messageString;
        }

        /// <summary>
        /// Check-box text for drawing train numbers in a smaller size.
        /// </summary>
        public String Get_DrawTrainIDSmallerTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車番号を小さく描画する";
            }
            else
            {
                messageString = "Draw Train ID Smaller";
            }

            return messageString;
        }
        /// <summary>
        /// Check-box text for shrinking the circle drawn at stops. Get_Circle names the same mark.
        /// </summary>
        public String Get_DrawStopCircleSmallerTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車記号の円を小さく描画する";
            }
            else
            {
                messageString = "Draw Stop Circle Smaller";
            }

            return messageString;
        }

        /// <summary>
        /// Check-box text for drawing car assignments on the diagram. Get_IncludingSubCarTitle
        /// extends it to attached units.
        /// </summary>
        public String Get_DrawCarManagementInfoTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "車両運用を描画する";
            }
            else
            {
                messageString = "Draw Car Mngmt Info";
            }

            return messageString;
        }
        /// <summary>
        /// Check-box text for including attached car units. Get_SubCars uses the same Japanese
        /// term.
        /// </summary>
        public String Get_IncludingSubCarTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "付属編成も含む";
            }
            else
            {
                messageString = "Including Sub Car";
            }

            return messageString;
        }

        /// <summary>
        /// Heading marking the options that follow as temporary.
        /// </summary>
        public String Get_TemporarySettingTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "一時的な設定";
            }
            else
            {
                messageString = "Temporary Setting";
            }

            return messageString;
        }
        /// <summary>
        /// Check-box text for drawing stations where a train can wait aside in red.
        /// </summary>
        public String Get_DrawSidingStationInRedTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "待避可能駅を赤線で描画";
            }
            else
            {
                messageString = "Draw Siding Station In Red";
            }

            return messageString;
        }
        /// <summary>
        /// Check-box text for printing time figures inside the drawing area.
        /// </summary>
        public String Get_DrawTimeOnDiagramTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "描画部分に時刻文字を表示";
            }
            else
            {
                messageString = "Draw Time On Diagram";
            }

            return messageString;
        }

        /// <summary>
        /// First of four scale choices, in ascending order of 1, 2, 10 and 60 minutes. The Japanese
        /// forms use digits, while the English spells the numbers out.
        /// </summary>
        public String Get_OneMinuteScale(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "1分目";
            }
            else
            {
                messageString = "One Minute";
            }

            return messageString;
        }
        /// <summary>
        /// Two-minute scale. The English uses the plural "Minutes", unlike the one-minute text.
        /// </summary>
        public String Get_TwoMinuteScale(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "2分目";
            }
            else
            {
                messageString = "Two Minutes";
            }

            return messageString;
        }
        /// <summary>
        /// Ten-minute scale.
        /// </summary>
        public String Get_TenMinuteScale(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "10分目";
            }
            else
            {
                messageString = "Ten Minutes";
            }

            return messageString;
        }
        /// <summary>
        /// Largest scale, one hour. The Japanese uses the word for hour instead of 60 minutes.
        /// </summary>
        public String Get_OneHourScale(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "1時間目";
            }
            else
            {
                messageString = "One Hour";
            }

            return messageString;
        }

        /// <summary>
        /// Error for a range whose start is set after its end, for example start 22 and end 6.
        /// </summary>
        public String Get_StartTimeAfterEndTimeErrorMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "開始時刻を終了時刻よりも後ろに設定できません";
            }
            else
            {
                messageString = "Start time cannot be after end time";
            }

            return messageString;
        }
        /// <summary>
        /// Mirror of the previous error, reported when the end is moved before the start rather
        /// than the start after the end.
        /// </summary>
        public String Get_EndTimeBeforeStartTimeErrorMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "終了時刻を開始時刻よりも前に設定できません";
            }
            else
            {
                messageString = "End time cannot be before start time";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the line settings dialog, which covers the main line and sub lines according to
        /// the texts that follow.
        /// </summary>
        public String Get_LineSettingDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "路線設定";
            }
            else
            {
                messageString = "Line Setting";
            }

            return messageString;
        }
        /// <summary>
        /// Label for choosing a line. The English is just "Line", the same as Get_Line.
        /// </summary>
        public String Get_LineSelectionTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "路線選択";
            }
            else
            {
                messageString = "Line";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the station where a sub line joins at its start side. The English "Beginning
        /// Connection" leaves out the word station.
        /// </summary>
        public String Get_BeginningConectedStationTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "開始側接続駅";
            }
            else
            {
                messageString = "Beginning Connection";
            }

            return messageString;
        }
        /// <summary>
        /// End-side counterpart of the previous label.
        /// </summary>
        public String Get_EndConectedStationTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "終了側接続駅";
            }
            else
            {
                messageString = "End Connection";
            }

            return messageString;
        }
        /// <summary>
        /// Button text for adding a sub line.
        /// </summary>
        public String Get_AddSubLineTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "支線追加";
            }
            else
            {
                messageString = "Add Sub Line";
            }

            return messageString;
        }
        /// <summary>
        /// Button text for removing a sub line. Get_PossibleToDeleteSelectedSubLine is the matching
        /// prompt.
        /// </summary>
        public String Get_DeleteSubLineTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "支線削除";
            }
            else
            {
                messageString = "Delete Sub Line";
            }

            return messageString;
        }
        /// <summary>
        /// Rename command. Get_ChangeNameOnTrainSettingDialog has the same English but a different
        /// Japanese word.
        /// </summary>
        public String Get_ChangeName(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "名称変更";
            }
            else
            {
                messageString = "Change Name";
            }

            return messageString;
        }

        /// <summary>
        /// Error for an empty line name. Get_DuplicatedLineNameErrorMessage covers a repeated one.
        /// </summary>
        public String Get_NullLineNameErrorMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "空の路線名称は指定できません";
            }
            else
            {
                messageString = "Null line name is invalid";
            }

            return messageString;
        }

        /// <summary>
        /// Error for a line name already in use. The Japanese says such a name cannot be given,
        /// while the English states that it is duplicated.
        /// </summary>
        public String Get_DuplicatedLineNameErrorMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "重複する路線名称は指定できません";
            }
            else
            {
                messageString = "Line name is duplicated";
            }

            return messageString;
        }

        /// <summary>
        /// Question before removing the selected sub line. Both texts end with a question mark.
        /// </summary>
        public String Get_PossibleToDeleteSelectedSubLine(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "選択中の支線を削除してよろしいですか?";
            }
            else
            {
                messageString = "Delete selected sub line?";
            }

            return messageString;
        }
        /// <summary>
        /// Title for choosing a line style. Its Japanese is identical to
        /// Get_LineTypeTitleOnStationModificationDialog's, while the English differs.
        /// </summary>
        public String Get_DrawingLineTypeSettingDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "線種";
            }
            else
            {
                messageString = "Drawing Line Type";
            }

            return messageString;
        }
        /// <summary>
        /// One of two width words, paired with Get_ThickLineTitle. The style pair is
        /// Get_SolidLineTitle and Get_DottedLineTitle.
        /// </summary>
        public String Get_ThinLineTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "細線";
            }
            else
            {
                messageString = "Thin";
            }

            return messageString;
        }

        /// <summary>
        /// Width word opposite to Get_ThinLineTitle.
        /// </summary>
        public String Get_ThickLineTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "太線";
            }
            else
            {
                messageString = "Thick";
            }

            return messageString;
        }

        /// <summary>
        /// Style word, paired with Get_DottedLineTitle. The combined width-and-style texts end in
        /// _LineType.
        /// </summary>
        public String Get_SolidLineTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "実線";
            }
            else
            {
                messageString = "Solid";
            }

            return messageString;
        }

        /// <summary>
        /// Style word opposite to Get_SolidLineTitle. The Japanese is the term for a broken line.
        /// </summary>
        public String Get_DottedLineTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "破線";
            }
            else
            {
                messageString = "Dotted";
            }

            return messageString;
        }
        /// <summary>
        /// Title for entering a name. The English is just "Name".
        /// </summary>
        public String Get_NameDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "名称指定";
            }
            else
            {
                messageString = "Name";
            }

            return messageString;
        }
        /// <summary>
        /// Label for entering a replacement name.
        /// </summary>
        public String Get_NewNameDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "新しい名前";
            }
            else
            {
                messageString = "New Name";
            }

            return messageString;
        }

        /// <summary>
        /// Title for building a repeating diagram from selected trains.
        /// </summary>
        public String Get_CreatePatternDiagramDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "パターンダイヤ作成";
            }
            else
            {
                messageString = "Create Pattern Diagram";
            }

            return messageString;
        }

        /// <summary>
        /// First line of a two-line explanation. The English sentence runs on into
        /// Get_CreatePatternDiagramExplanation2, giving "Using selected trains, the system creates
        /// a pattern diagram.", and each Japanese line is a complete clause.
        /// </summary>
        public String Get_CreatePatternDiagramExplanation1(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "選択した列車群をもとに";
            }
            else
            {
                messageString = "Using selected trains, the system";
            }

            return messageString;
        }

        /// <summary>
        /// Second explanation line, which ends the sentence with a period in English.
        /// </summary>
        public String Get_CreatePatternDiagramExplanation2(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "パターンダイヤを作成します";
            }
            else
            {
                messageString = "creates a pattern diagram.";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the time span of one repetition of the pattern.
        /// </summary>
        public String Get_PatternTimeSpanTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "パターン幅";
            }
            else
            {
                messageString = "Pattern Span";
            }

            return messageString;
        }
        /// <summary>
        /// Label for how many times the pattern repeats. Get_Times is the unit text.
        /// </summary>
        public String Get_RepetitionNumberTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "繰り返し回数";
            }
            else
            {
                messageString = "Repetition No.";
            }

            return messageString;
        }

        /// <summary>
        /// Unit text for a repetition count: a Japanese counter character or the English "Times".
        /// </summary>
        public String Get_Times(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "回";
            }
            else
            {
                messageString = "Times";
            }

            return messageString;
        }

        /// <summary>
        /// Title of a train picker. Get_MergeExplanationOnTrainSelectionDialog is the instruction
        /// used when merging.
        /// </summary>
        public String Get_TrainSelectionDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車選択";
            }
            else
            {
                messageString = "Train Selection";
            }

            return messageString;
        }

        /// <summary>
        /// Instruction to pick the train that remains after a merge.
        /// </summary>
        public String Get_MergeExplanationOnTrainSelectionDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "合成後の列車を選択してください";
            }
            else
            {
                messageString = "Select train after merge";
            }

            return messageString;
        }

        /// <summary>
        /// Returns the same pair of strings as Get_StationDrawing. The two are separate methods, so
        /// editing one leaves the other unchanged.
        /// </summary>
        public String Get_StationDrawingDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "配線図";
            }
            else
            {
                messageString = "Station Drawing";
            }

            return messageString;
        }
        /// <summary>
        /// Identical in both languages to Get_StationDrawingDialogTitle.
        /// </summary>
        public String Get_StationDrawing(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "配線図";
            }
            else
            {
                messageString = "Station Drawing";
            }

            return messageString;
        }
        /// <summary>
        /// Title for editing station data. Get_StationInformationDialogTitle is a shorter,
        /// different title.
        /// </summary>
        public String Get_StationModificationDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅情報編集";
            }
            else
            {
                messageString = "Station Modification";
            }

            return messageString;
        }
        /// <summary>
        /// Full arrival-time label, as opposed to the one-character mark from
        /// Get_ArrivalInTimeTable.
        /// </summary>
        public String Get_ArrivalTimeTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "到着時刻";
            }
            else
            {
                messageString = "Arrival";
            }

            return messageString;
        }
        /// <summary>
        /// Full departure-time label, as opposed to the mark from Get_DepartureInTimeTable.
        /// </summary>
        public String Get_DepartureTimeTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "出発時刻";
            }
            else
            {
                messageString = "Departure";
            }

            return messageString;
        }

        /// <summary>
        /// Line-style label. The Japanese matches Get_DrawingLineTypeSettingDialogTitle and the
        /// English reads "Line Type", the same English as Get_LineType, which has a different
        /// Japanese meaning a kind of route.
        /// </summary>
        public String Get_LineTypeTitleOnStationModificationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "線種";
            }
            else
            {
                messageString = "Line Type";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the category of a station. The six StationType texts below are its values.
        /// </summary>
        public String Get_StationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅種別";
            }
            else
            {
                messageString = "Station Type";
            }

            return messageString;
        }
        /// <summary>
        /// Hidden-state word. Its Japanese is Get_Visible's word with a negating prefix.
        /// </summary>
        public String Get_Invisible(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "非表示";
            }
            else
            {
                messageString = "Invisible";
            }

            return messageString;
        }
        /// <summary>
        /// Shown-state word, opposite of Get_Invisible.
        /// </summary>
        public String Get_Visible(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "表示";
            }
            else
            {
                messageString = "Visible";
            }

            return messageString;
        }

        /// <summary>
        /// First line-style value: no line drawn. Together with the three texts below and
        /// Get_ThickDottedLine_LineType further down there are five line-style values.
        /// </summary>
        public String Get_NoLine_LineType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "線なし";
            }
            else
            {
                messageString = "No Line";
            }

            return messageString;
        }
        /// <summary>
        /// Thin solid style. The Japanese joins the thin and solid words from the separate width
        /// and style texts.
        /// </summary>
        public String Get_ThinSolidLine_LineType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "細い実線";
            }
            else
            {
                messageString = "Thin Solid";
            }

            return messageString;
        }
        /// <summary>
        /// Thick solid style.
        /// </summary>
        public String Get_ThickSolidLine_LineType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "太い実線";
            }
            else
            {
                messageString = "Thick Solid";
            }

            return messageString;
        }
        /// <summary>
        /// Thin dotted style. The thick dotted value is defined much later, in
        /// Get_ThickDottedLine_LineType.
        /// </summary>
        public String Get_ThinDottedLine_LineType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "細い破線";
            }
            else
            {
                messageString = "Thin Dotted";
            }

            return messageString;
        }

        /// <summary>
        /// First of six station categories, with NoStaff, Trust, Signal, Freight and SwitchBack.
        /// </summary>
        public String Get_NormalStationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "一般駅";
            }
            else
            {
                messageString = "Normal";
            }

            return messageString;
        }
        /// <summary>
        /// Unstaffed station category. The English is written without a space, as "NoStaff".
        /// </summary>
        public String Get_NoStaffStationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "無人駅";
            }
            else
            {
                messageString = "NoStaff";
            }

            return messageString;
        }
        /// <summary>
        /// Category for a station run under contract. The English uses the single word "Trust".
        /// </summary>
        public String Get_TrustStationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "委託駅";
            }
            else
            {
                messageString = "Trust";
            }

            return messageString;
        }
        /// <summary>
        /// Category for a signal point that has no passenger platform. The English is "Signal".
        /// </summary>
        public String Get_SignalStationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "信号場";
            }
            else
            {
                messageString = "Signal";
            }

            return messageString;
        }
        /// <summary>
        /// Freight station category. The English "Freight" is also what
        /// Get_FreightType_TransporationType returns.
        /// </summary>
        public String Get_FreightStationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "貨物駅";
            }
            else
            {
                messageString = "Freight";
            }

            return messageString;
        }
        /// <summary>
        /// Category for a switchback station, the last of the six.
        /// </summary>
        public String Get_SwitchBackStationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "スイッチバック駅";
            }
            else
            {
                messageString = "Switch Back";
            }

            return messageString;
        }

        /// <summary>
        /// Title for station information, shorter than Get_StationModificationDialogTitle.
        /// </summary>
        public String Get_StationInformationDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅情報";
            }
            else
            {
                messageString = "Station Information";
            }

            return messageString;
        }
        /// <summary>
        /// Generic add command.
        /// </summary>
        public String Get_Add(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "追加";
            }
            else
            {
                messageString = "Add";
            }

            return messageString;
        }
        /// <summary>
        /// Generic sort command.
        /// </summary>
        public String Get_Sort(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "並べ替え";
            }
            else
            {
                messageString = "Sort";
            }

            return messageString;
        }
        /// <summary>
        /// Short CSV input label. Its English equals Get_CSVImportDialogTitle's.
        /// </summary>
        public String Get_CSVImport(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "CSV入力";
            }
            else
            {
                messageString = "CSV Import";
            }

            return messageString;
        }
        /// <summary>
        /// Generic apply or set command. The English is "Specify".
        /// </summary>
        public String Get_Specify(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "設定";
            }
            else
            {
                messageString = "Specify";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the vertical offset used when drawing a station. The English names the Y axis,
        /// while the Japanese says offset only.
        /// </summary>
        public String Get_StationOffsetY(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅描画のオフセット";
            }
            else
            {
                messageString = "Station Offset Y";
            }

            return messageString;
        }

        /// <summary>
        /// CSV file-type description, built like the other file-type texts with no extension
        /// pattern.
        /// </summary>
        public String Get_CSVFileType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "CSVファイル";
            }
            else
            {
                messageString = "CSV Files";
            }

            return messageString;
        }
        /// <summary>
        /// Error for a file whose contents could not be understood.
        /// </summary>
        public String Get_InvalidFileContentsError(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "ファイル内容が不正です";
            }
            else
            {
                messageString = "Invalid file contents";
            }

            return messageString;
        }
        /// <summary>
        /// Error for a path that does not exist. The text carries no path.
        /// </summary>
        public String Get_FileNotFoundError(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "ファイルが存在しません";
            }
            else
            {
                messageString = "File is not found";
            }

            return messageString;
        }
        /// <summary>
        /// Error reporting that repeated station names were found. Get_StationNameDuplicatedError
        /// is a shorter variant.
        /// </summary>
        public String Get_StationNameDuplicationFoundError(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅名の重複を発見しました";
            }
            else
            {
                messageString = "Station name duplication is found";
            }

            return messageString;
        }
        /// <summary>
        /// JPEG file-type description without a pattern.
        /// </summary>
        public String Get_JPEGFileType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "JPEGファイル";
            }
            else
            {
                messageString = "JPEG Files";
            }

            return messageString;
        }
        /// <summary>
        /// Error for a file over a size limit. The limit is not part of the text.
        /// </summary>
        public String Get_TooLargeFileSizeError(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "ファイルサイズが大きすぎます";
            }
            else
            {
                messageString = "File size is too large";
            }

            return messageString;
        }

        /// <summary>
        /// Confirmation before removing a station drawing.
        /// </summary>
        public String Get_DeleteStationDrawingConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅配線図を削除します。よろしいですか?";
            }
            else
            {
                messageString = "Delete station drawing. OK?";
            }

            return messageString;
        }

        /// <summary>
        /// Confirmation before removing a single item, worded generically.
        /// </summary>
        public String Get_DeleteItemConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "要素を削除します。よろしいですか?";
            }
            else
            {
                messageString = "Delete item. OK?";
            }

            return messageString;
        }
        /// <summary>
        /// Warning that existing data will be replaced. The Japanese asks whether to continue,
        /// while the English asks "OK?".
        /// </summary>
        public String Get_ExistingInfoDeletionConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "既存の情報は削除されます。続けますか?";
            }
            else
            {
                messageString = "Existing information will be deleted. OK?";
            }

            return messageString;
        }

        /// <summary>
        /// Short duplicate station-name error.
        /// </summary>
        public String Get_StationNameDuplicatedError(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅名が重複しています";
            }
            else
            {
                messageString = "Station name is duplicated";
            }

            return messageString;
        }
        /// <summary>
        /// Error for an empty station name. The Japanese says empty string, while the English says
        /// null.
        /// </summary>
        public String Get_StationNameNullError(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅名が空文字列です";
            }
            else
            {
                messageString = "Station name is null";
            }

            return messageString;
        }
        /// <summary>
        /// Caption stating that an error occurred, longer than Get_Error.
        /// </summary>
        public String Get_ErrorOccurredTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "エラー発生";
            }
            else
            {
                messageString = "Error Occurrred";
            }

            return messageString;
        }
        /// <summary>
        /// Error for a distance value that could not be accepted.
        /// </summary>
        public String Get_WrongDistanceErrorMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "距離の指定に誤りがあります";
            }
            else
            {
                messageString = "Wrong distance is specified";
            }

            return messageString;
        }
        /// <summary>
        /// Error for a bad station drawing offset, matching the field labelled by
        /// Get_StationOffsetY.
        /// </summary>
        public String Get_WrongStationOffsetYErrorMessage(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅描画のオフセットの指定に誤りがあります";
            }
            else
            {
                messageString = "Wrong station offset Y is specified";
            }

            return messageString;
        }

        /// <summary>
        /// Title for the pass/stop display options. Get_Circle and Get_Arrow name its marks.
        /// </summary>
        public String Get_StopPassDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "通過/停車表示";
            }
            else
            {
                messageString = "Stop / Passage";
            }

            return messageString;
        }

        /// <summary>
        /// Name of the circle mark. Get_DrawStopCircleSmallerTitle refers to the same mark.
        /// </summary>
        public String Get_Circle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "円";
            }
            else
            {
                messageString = "Circle";
            }

            return messageString;
        }

        /// <summary>
        /// Name of the arrow mark, the other choice beside the circle.
        /// </summary>
        public String Get_Arrow(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "矢印";
            }
            else
            {
                messageString = "Arrow";
            }

            return messageString;
        }

        /// <summary>
        /// Title for assigning car units. The English speaks of sub cars, while the Japanese speaks
        /// of formations generally.
        /// </summary>
        public String Get_SubCarAssignmentDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "編成指定";
            }
            else
            {
                messageString = "Sub Car Assignment";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the main car unit. The English says "Main Cars", while the Japanese uses the
        /// term for the basic formation.
        /// </summary>
        public String Get_BasicCars(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "基本編成";
            }
            else
            {
                messageString = "Main Cars";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the attached car unit. The Japanese matches the term in
        /// Get_IncludingSubCarTitle.
        /// </summary>
        public String Get_SubCars(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "付属編成";
            }
            else
            {
                messageString = "Sub Cars";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the car assignment currently linked to a train.
        /// </summary>
        public String Get_ConnectedCarManagement(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "接続中の運用";
            }
            else
            {
                messageString = "Connected Car Management";
            }

            return messageString;
        }

        /// <summary>
        /// Title for shifting many times at once. The Japanese includes the bulk-edit term from
        /// Get_ModifyAll.
        /// </summary>
        public String Get_TimeModificationDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻一括編集";
            }
            else
            {
                messageString = "Time Modification";
            }

            return messageString;
        }
        /// <summary>
        /// Heading for moving all times together. The English names both directions, while the
        /// Japanese says "move the whole".
        /// </summary>
        public String Get_MoveUpOrDown(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "全体を移動";
            }
            else
            {
                messageString = "Move Up / Down";
            }

            return messageString;
        }
        /// <summary>
        /// Direction for making times earlier. The English is just "Up", the same as Get_Up.
        /// </summary>
        public String Get_MoveUpOnTimeModificationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "繰り上げ";
            }
            else
            {
                messageString = "Up";
            }

            return messageString;
        }
        /// <summary>
        /// Direction for making times later. The English is just "Down", the same as Get_Down.
        /// </summary>
        public String Get_MoveDownOnTimeModificationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "繰り下げ";
            }
            else
            {
                messageString = "Down";
            }

            return messageString;
        }
        /// <summary>
        /// Unit text for a shift amount. The Japanese is the word for a duration in hours, while
        /// the English "H" equals the hour unit in Get_HourOnTrainOperationDialog.
        /// </summary>
        public String Get_HoursOnTimeModificationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時間";
            }
            else
            {
                messageString = "H";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the timetable display settings. The English writes "Timetable" as one word.
        /// </summary>
        public String Get_TimeTableDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻表設定";
            }
            else
            {
                messageString = "Timetable Setting";
            }

            return messageString;
        }
        /// <summary>
        /// Label for a stop made for operating reasons only. Get_NormalStop is its ordinary
        /// counterpart.
        /// </summary>
        public String Get_OperationalStop(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "運転停車";
            }
            else
            {
                messageString = "Operational Stop";
            }

            return messageString;
        }
        /// <summary>
        /// Option for showing passing stations. The English equals Get_Passage's.
        /// </summary>
        public String Get_PassageOnTimetableSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "通過表示";
            }
            else
            {
                messageString = "Passage";
            }

            return messageString;
        }
        /// <summary>
        /// Option for showing times in brackets. The English calls them braces.
        /// </summary>
        public String Get_TimeWithBracesOnTimetableSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "括弧付時刻表示";
            }
            else
            {
                messageString = "With Braces";
            }

            return messageString;
        }
        /// <summary>
        /// Heading for the minute/second display choice. Get_MinuteOnTimetableSettingDialog and
        /// Get_SecondOnTimetableSettingDialog are its values.
        /// </summary>
        public String Get_MinuteOrSecondOnTimetableSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分/秒表示";
            }
            else
            {
                messageString = "Minute / Second";
            }

            return messageString;
        }
        /// <summary>
        /// Minute-display choice, distinct from the one-letter minute unit.
        /// </summary>
        public String Get_MinuteOnTimetableSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分表示";
            }
            else
            {
                messageString = "Minute";
            }

            return messageString;
        }
        /// <summary>
        /// Second-display choice.
        /// </summary>
        public String Get_SecondOnTimetableSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "秒表示";
            }
            else
            {
                messageString = "Second";
            }

            return messageString;
        }

        /// <summary>
        /// Title for changing train data. The English says "Train Information", while the Japanese
        /// adds the word for change.
        /// </summary>
        public String Get_TrainDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車情報変更";
            }
            else
            {
                messageString = "Train Information";
            }

            return messageString;
        }

        /// <summary>
        /// Tab or heading for basic settings. Get_SpecialSetting is the other group.
        /// </summary>
        public String Get_BasicSetting(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "基本設定";
            }
            else
            {
                messageString = "Basic Setting";
            }

            return messageString;
        }
        /// <summary>
        /// Heading for special settings.
        /// </summary>
        public String Get_SpecialSetting(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "特殊設定";
            }
            else
            {
                messageString = "Special Setting";
            }

            return messageString;
        }

        /// <summary>
        /// Label for how a train is powered. The three PowerType texts below are its values.
        /// </summary>
        public String Get_PowerType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "動力種別";
            }
            else
            {
                messageString = "Power Type";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the kind of service. The English is abbreviated to "Trns. Type", and the four
        /// TransporationType texts are its values.
        /// </summary>
        public String Get_TransportationTypeOnTrainDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "輸送種別";
            }
            else
            {
                messageString = "Trns. Type";
            }

            return messageString;
        }

        /// <summary>
        /// Label for running days. The four OperationDayType texts are its values.
        /// </summary>
        public String Get_OperationDay(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "運転日";
            }
            else
            {
                messageString = "Operation Day";
            }

            return messageString;
        }

        /// <summary>
        /// Label for running through onto another line. Its English equals that of
        /// Get_ToOtherLineOnTrainCountDialog.
        /// </summary>
        public String Get_ToOtherLine(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "他線へ直通";
            }
            else
            {
                messageString = "To Other Line";
            }

            return messageString;
        }

        /// <summary>
        /// Choice meaning a value is given, paired with Get_NotSpecified.
        /// </summary>
        public String Get_Specified(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "指定あり";
            }
            else
            {
                messageString = "Specified";
            }

            return messageString;
        }
        /// <summary>
        /// Choice meaning no value is given.
        /// </summary>
        public String Get_NotSpecified(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "指定なし";
            }
            else
            {
                messageString = "Not Specified";
            }

            return messageString;
        }

        /// <summary>
        /// Error for a train number already in use.
        /// </summary>
        public String Get_TrainIDDuplicated(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車番号が重複しています";
            }
            else
            {
                messageString = "Train ID is duplicated";
            }

            return messageString;
        }
        /// <summary>
        /// Error for a train number containing the attached-unit marker. The Japanese quotes that
        /// character in brackets, while the English describes it instead of showing it.
        /// </summary>
        public String Get_TrainIDWithSubCarIsInvalid(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "文字[付] を含む列車番号は指定できません";
            }
            else
            {
                messageString = "Train ID with sub car character is invalid";
            }

            return messageString;
        }
        /// <summary>
        /// Unpowered-car power type. The Japanese is the word for passenger coaches, while the
        /// English says "No Power".
        /// </summary>
        public String Get_NoPower_PowerType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "客車";
            }
            else
            {
                messageString = "No Power";
            }

            return messageString;
        }
        /// <summary>
        /// Electric power type. The Japanese names an electric train.
        /// </summary>
        public String Get_ElectricPower_PowerType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "電車";
            }
            else
            {
                messageString = "Electric";
            }

            return messageString;
        }
        /// <summary>
        /// Diesel power type, the third of the three.
        /// </summary>
        public String Get_DieselPower_PowerType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "気動車";
            }
            else
            {
                messageString = "Diesel";
            }

            return messageString;
        }
        /// <summary>
        /// First of four service kinds: passenger, freight, deadhead and locomotive.
        /// </summary>
        public String Get_PassengerType_TransporationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "旅客列車";
            }
            else
            {
                messageString = "Passenger";
            }

            return messageString;
        }
        /// <summary>
        /// Freight service kind. Its English is identical to Get_FreightStationType's.
        /// </summary>
        public String Get_FreightType_TransporationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "貨物列車";
            }
            else
            {
                messageString = "Freight";
            }

            return messageString;
        }
        /// <summary>
        /// Empty-stock movement. The English uses the term "Deadhead".
        /// </summary>
        public String Get_DeadheadType_TransporationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "回送列車";
            }
            else
            {
                messageString = "Deadhead";
            }

            return messageString;
        }
        /// <summary>
        /// Light-engine movement. The Japanese specifies a lone locomotive, while the English says
        /// "Locomotive".
        /// </summary>
        public String Get_LocomotiveType_TransporationType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "単行機関車列車";
            }
            else
            {
                messageString = "Locomotive";
            }

            return messageString;
        }
        /// <summary>
        /// First of four running-day kinds. The English is "Every Day".
        /// </summary>
        public String Get_EverydayOperation_OperationDayType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "毎日運転";
            }
            else
            {
                messageString = "Every Day";
            }

            return messageString;
        }
        /// <summary>
        /// Seasonal running. The Japanese names a seasonal train.
        /// </summary>
        public String Get_SeasonOperation_OperationDayType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "季節列車";
            }
            else
            {
                messageString = "Season";
            }

            return messageString;
        }
        /// <summary>
        /// Running on specified days only. The English is abbreviated to "Sp. Day Op.".
        /// </summary>
        public String Get_SpecialDayOperation_OperationDayType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "指定日運転";
            }
            else
            {
                messageString = "Sp. Day Op.";
            }

            return messageString;
        }
        /// <summary>
        /// Not running on specified days. The English is abbreviated to "Sp. Day No Op.".
        /// </summary>
        public String Get_SpecialDayNoOperation_OperationDayType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "指定日運休";
            }
            else
            {
                messageString = "Sp. Day No Op.";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the train counting dialog. Its English equals Get_TrainCount's.
        /// </summary>
        public String Get_TrainCountDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車数カウント";
            }
            else
            {
                messageString = "Train Count";
            }

            return messageString;
        }

        /// <summary>
        /// Run command for starting a count or analysis.
        /// </summary>
        public String Get_Execute(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "実行";
            }
            else
            {
                messageString = "Execute";
            }

            return messageString;
        }

        /// <summary>
        /// Label for writing CSV output, the opposite of Get_CSVImport.
        /// </summary>
        public String Get_CSVExport(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "CSV出力";
            }
            else
            {
                messageString = "CSV Export";
            }

            return messageString;
        }
        /// <summary>
        /// Count category for trains starting at a station.
        /// </summary>
        public String Get_StartOnTrainCountDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "始発";
            }
            else
            {
                messageString = "Start";
            }

            return messageString;
        }
        /// <summary>
        /// Count category for trains ending at a station.
        /// </summary>
        public String Get_EndOnTrainCountDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "終着";
            }
            else
            {
                messageString = "End";
            }

            return messageString;
        }
        /// <summary>
        /// Count category for trains arriving from another line.
        /// </summary>
        public String Get_FromOtherLineOnTrainCountDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "他線から";
            }
            else
            {
                messageString = "From Other Line";
            }

            return messageString;
        }
        /// <summary>
        /// Count category for trains going on to another line. Its English equals
        /// Get_ToOtherLine's.
        /// </summary>
        public String Get_ToOtherLineOnTrainCountDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "他線へ";
            }
            else
            {
                messageString = "To Other Line";
            }

            return messageString;
        }


        /// <summary>
        /// Title for editing car assignments. The English puts the verb first.
        /// </summary>
        public String Get_CarManagementEditDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "車両運用編集";
            }
            else
            {
                messageString = "Edit Car Management";
            }

            return messageString;
        }
        /// <summary>
        /// Name of the box-style diagram view.
        /// </summary>
        public String Get_BoxDiagram(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "箱ダイヤ";
            }
            else
            {
                messageString = "Box Diagram";
            }

            return messageString;
        }

        /// <summary>
        /// Title for editing train order. The English is just "Train Sequence".
        /// </summary>
        public String Get_TrainSequenceDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車順序の編集";
            }
            else
            {
                messageString = "Train Sequence";
            }

            return messageString;
        }

        /// <summary>
        /// Generic move command.
        /// </summary>
        public String Get_Move(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "移動";
            }
            else
            {
                messageString = "Move";
            }

            return messageString;
        }

        /// <summary>
        /// Column label for the first station of a train, abbreviated in English to "Start Stn.".
        /// </summary>
        public String Get_StartStationOnTrainSequenceDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "始発駅";
            }
            else
            {
                messageString = "Start Stn.";
            }

            return messageString;
        }

        /// <summary>
        /// Column label for the last station, abbreviated in English to "End Stn.".
        /// </summary>
        public String Get_EndStationOnTrainSequenceDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "終着駅";
            }
            else
            {
                messageString = "End Stn.";
            }

            return messageString;
        }
        /// <summary>
        /// Label for a clock time. Get_TimeOnTripAnalysisDialog has the same English but a Japanese
        /// word for a duration.
        /// </summary>
        public String Get_Time(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻";
            }
            else
            {
                messageString = "Time";
            }

            return messageString;
        }
        /// <summary>
        /// Title for sorting trains by their times at one station.
        /// </summary>
        public String Get_TrainSequenceOnStationDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅基準での並べ替え";
            }
            else
            {
                messageString = "Train Sequence on Station";
            }

            return messageString;
        }

        /// <summary>
        /// Instruction asking for the station to sort by.
        /// </summary>
        public String Get_LabelStringOnTrainSequenceOnStationDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "基準とする駅名を指定します";
            }
            else
            {
                messageString = "Specify sort basis station";
            }

            return messageString;
        }

        /// <summary>
        /// Title for editing train categories. The Japanese adds a word for settings to the term
        /// from Get_TrainType.
        /// </summary>
        public String Get_TrainSettingDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車種別設定";
            }
            else
            {
                messageString = "Train Type Setting";
            }

            return messageString;
        }
        /// <summary>
        /// Command for moving an entry left. Get_ToRight is the mirror.
        /// </summary>
        public String Get_ToLeft(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "左へ";
            }
            else
            {
                messageString = "To Left";
            }

            return messageString;
        }
        /// <summary>
        /// Command for moving an entry right.
        /// </summary>
        public String Get_ToRight(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "右へ";
            }
            else
            {
                messageString = "To Right";
            }

            return messageString;
        }
        /// <summary>
        /// Rename text. Its English equals Get_ChangeName's, while its Japanese uses a different
        /// word for name.
        /// </summary>
        public String Get_ChangeNameOnTrainSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "名前変更";
            }
            else
            {
                messageString = "Change Name";
            }

            return messageString;
        }
        /// <summary>
        /// Label for a colour choice.
        /// </summary>
        public String Get_Color(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "色";
            }
            else
            {
                messageString = "Color";
            }

            return messageString;
        }
        /// <summary>
        /// Pass/stop label. The Japanese puts passing first and the English puts stopping first.
        /// </summary>
        public String Get_StopPassOnTrainSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "通過 / 停車";
            }
            else
            {
                messageString = "Stop / Pass";
            }

            return messageString;
        }
        /// <summary>
        /// Short category label, the brief form of Get_TrainType.
        /// </summary>
        public String Get_TrainTypeOnTrainSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "種別";
            }
            else
            {
                messageString = "Type";
            }

            return messageString;
        }

        /// <summary>
        /// Message refusing a move. Get_ThisElementCannotBeDeleted and
        /// Get_ThisElementCannotBeModified are its siblings.
        /// </summary>
        public String Get_ThisElementCannotBeMoved(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "この要素は移動できません";
            }
            else
            {
                messageString = "This element cannot be moved";
            }

            return messageString;
        }

        /// <summary>
        /// Fifth line-style value, the thick dotted one. It completes the set that starts with
        /// Get_NoLine_LineType.
        /// </summary>
        public String Get_ThickDottedLine_LineType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "太い破線";
            }
            else
            {
                messageString = "Thick Dotted";
            }

            return messageString;
        }

        /// <summary>
        /// Catch-all choice for everything not otherwise listed.
        /// </summary>
        public String Get_Others(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "それ以外";
            }
            else
            {
                messageString = "Others";
            }

            return messageString;
        }


        /// <summary>
        /// Confirmation before removing the selected element.
        /// </summary>
        public String Get_DeleteSelectedElementConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "選択中の要素を削除します。よろしいですか?";
            }
            else
            {
                messageString = "Delete selected element. OK?";
            }

            return messageString;
        }
        /// <summary>
        /// Message refusing a deletion.
        /// </summary>
        public String Get_ThisElementCannotBeDeleted(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "この要素は削除できません";
            }
            else
            {
                messageString = "This element cannot be deleted";
            }

            return messageString;
        }

        /// <summary>
        /// Error for a name that is already taken.
        /// </summary>
        public String Get_SpecifiedNameAlreadyExists(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "指定した名前はすでに存在します";
            }
            else
            {
                messageString = "Specified name already exists";
            }

            return messageString;
        }


        /// <summary>
        /// Message refusing a change.
        /// </summary>
        public String Get_ThisElementCannotBeModified(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "この要素は変更できません";
            }
            else
            {
                messageString = "This element cannot be modified";
            }

            return messageString;
        }


        /// <summary>
        /// Title for editing where trains split or join. Both languages separate the two words with
        /// a slash.
        /// </summary>
        public String Get_TrainSplitMergeDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分割 / 併合情報編集";
            }
            else
            {
                messageString = "Split / Merge Setting";
            }

            return messageString;
        }
        /// <summary>
        /// Label for split/merge data, shorter than the dialog title.
        /// </summary>
        public String Get_SplitMergeOnSplitMergeSettingDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分割 / 併合情報";
            }
            else
            {
                messageString = "Split / Merge";
            }

            return messageString;
        }

        /// <summary>
        /// Title for editing a single split/merge entry. The Japanese says only "edit information",
        /// while the English names split and merge.
        /// </summary>
        public String Get_TrainSplitMergeModificationDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "情報の編集";
            }
            else
            {
                messageString = "Split / Merge Modification";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the first station of a range. Its Japanese matches
        /// Get_FromStationOnTripChanceSpeedAnalysisDialog's.
        /// </summary>
        public String Get_StartStation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "開始駅";
            }
            else
            {
                messageString = "Start Station";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the last station of a range.
        /// </summary>
        public String Get_EndStation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "終了駅";
            }
            else
            {
                messageString = "End Station";
            }

            return messageString;
        }

        /// <summary>
        /// Title for viewing split/merge data without editing it.
        /// </summary>
        public String Get_ViewTrainSplitMergeDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分割併合状況";
            }
            else
            {
                messageString = "View Split / Merge";
            }

            return messageString;
        }
        /// <summary>
        /// Message asking for a selection of trains only. The Japanese adds "correctly".
        /// </summary>
        public String Get_SelectTrainOnly(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車のみを正しく選択してください";
            }
            else
            {
                messageString = "Select train only";
            }

            return messageString;
        }

        /// <summary>
        /// Message for an empty train selection.
        /// </summary>
        public String Get_NoTrainSelected(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車が選択されていません";
            }
            else
            {
                messageString = "No train is selected";
            }

            return messageString;
        }

        /// <summary>
        /// Message asking for a selection of time cells only.
        /// </summary>
        public String Get_SelectTimeOnly(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻のみを正しく選択してください";
            }
            else
            {
                messageString = "Select time only";
            }

            return messageString;
        }
        /// <summary>
        /// Message for an empty time-cell selection.
        /// </summary>
        public String Get_NoTimeCellSelected(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻が選択されていません";
            }
            else
            {
                messageString = "No time cell is selected";
            }

            return messageString;
        }

        /// <summary>
        /// General refusal of a multiple selection. Get_MultipleTrainSelectionNotAllowed is the
        /// train-specific variant.
        /// </summary>
        public String Get_MultipleSelectionNotAllowed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "複数選択は許可されていません";
            }
            else
            {
                messageString = "Multiple selection is not allowed";
            }

            return messageString;
        }
        /// <summary>
        /// Message asking for more than one train to be chosen.
        /// </summary>
        public String Get_SelectMultipleTrains(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "複数の列車を指定してください";
            }
            else
            {
                messageString = "Select multiple trains";
            }

            return messageString;
        }
        /// <summary>
        /// Error when reset is impossible because no passing settings exist.
        /// </summary>
        public String Get_ImpossibleToInitializeWithoutPassageSetting(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "通過設定がされていないので、初期化ができません";
            }
            else
            {
                messageString = "Impossible to initialize as no passage setting found";
            }

            return messageString;
        }

        /// <summary>
        /// Error for failed automatic addition. It advises checking that times exist.
        /// </summary>
        public String Get_ImpossibleToAddTrainAutomatically_TimeMayNotExist(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "自動列車追加を実施できません。時刻設定が存在するか確認してください";
            }
            else
            {
                messageString = "Impossible to add trains automatically. Check if time setting exists";
            }

            return messageString;
        }
        /// <summary>
        /// Confirmation that fixes the position of a moved selection box.
        /// </summary>
        public String Get_MovementForSelectionBoxWillBeFinalizedConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "指定した選択ボックスの移動を確定します。よろしいですか?";
            }
            else
            {
                messageString = "Movement for selection box will be finalized. OK?";
            }

            return messageString;
        }

        /// <summary>
        /// Confirmation before removing the chosen station.
        /// </summary>
        public String Get_SelectedStationWillBeDeletedConfirmation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "指定した駅を削除します。よろしいですか?";
            }
            else
            {
                messageString = "Selected station will be deleted. OK?";
            }

            return messageString;
        }


        /// <summary>
        /// Title whose English "Stop Time" matches Get_StopTime, while its Japanese is a general
        /// time-setting title.
        /// </summary>
        public String Get_StopTimeDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻設定";
            }
            else
            {
                messageString = "Stop Time";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the kind of stop. Get_NormalStop and Get_OperationalStop are its values.
        /// </summary>
        public String Get_StopType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車種類";
            }
            else
            {
                messageString = "Stop Type";
            }

            return messageString;
        }

        /// <summary>
        /// Ordinary stop, the counterpart of an operational stop.
        /// </summary>
        public String Get_NormalStop(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "通常停車";
            }
            else
            {
                messageString = "Normal Stop";
            }

            return messageString;
        }

        /// <summary>
        /// Error when no station for reversing direction can be found.
        /// </summary>
        public String Get_NoTurnStationFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "折り返し駅が発見できません";
            }
            else
            {
                messageString = "No turn station is found";
            }

            return messageString;
        }

        /// <summary>
        /// Error when no station for a connection can be found.
        /// </summary>
        public String Get_NoConnectionStationFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "接続駅が発見できません";
            }
            else
            {
                messageString = "No connection station is found";
            }

            return messageString;
        }

        /// <summary>
        /// Error for trains whose times do not fit a connection.
        /// </summary>
        public String Get_ImpossibleToConnectDueToTimeProblem(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時間的に正しく接続していない列車は選択できません";
            }
            else
            {
                messageString = "Impossible to connect due to time problem";
            }

            return messageString;
        }


        /// <summary>
        /// Title of the print preview.
        /// </summary>
        public String Get_PrintPreviewDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "印刷プレビュー";
            }
            else
            {
                messageString = "Print Preview";
            }

            return messageString;
        }

        /// <summary>
        /// Zoom label. The Japanese is the word for magnification.
        /// </summary>
        public String Get_Zoom(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "倍率";
            }
            else
            {
                messageString = "Zoom";
            }

            return messageString;
        }

        /// <summary>
        /// Paper orientation label. Get_Portrait and Get_Landscape are its values.
        /// </summary>
        public String Get_Orientation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "紙の向き";
            }
            else
            {
                messageString = "Orientation";
            }

            return messageString;
        }

        /// <summary>
        /// Page label. The Japanese is a katakana loanword.
        /// </summary>
        public String Get_Page(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "ページ";
            }
            else
            {
                messageString = "Page";
            }

            return messageString;
        }
        /// <summary>
        /// Upright orientation. The Japanese is the single character for vertical.
        /// </summary>
        public String Get_Portrait(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "縦";
            }
            else
            {
                messageString = "Portrait";
            }

            return messageString;
        }
        /// <summary>
        /// Sideways orientation. The Japanese is the single character for horizontal.
        /// </summary>
        public String Get_Landscape(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "横";
            }
            else
            {
                messageString = "Landscape";
            }

            return messageString;
        }

        /// <summary>
        /// Title for choosing a route kind. Get_UrbanLine and Get_RuralLine are the choices.
        /// </summary>
        public String Get_LineTypeSelectionDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "路線タイプ選択";
            }
            else
            {
                messageString = "Select Line Type";
            }

            return messageString;
        }

        /// <summary>
        /// Route-kind label. Its English "Line Type" is shared with
        /// Get_LineTypeTitleOnStationModificationDialog, whose Japanese means a drawing line style.
        /// </summary>
        public String Get_LineType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "路線タイプ";
            }
            else
            {
                messageString = "Line Type";
            }

            return messageString;
        }


        /// <summary>
        /// Analyze command.
        /// </summary>
        public String Get_Analyze(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分析";
            }
            else
            {
                messageString = "Analyze";
            }

            return messageString;
        }

        /// <summary>
        /// Urban route kind.
        /// </summary>
        public String Get_UrbanLine(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "都会路線";
            }
            else
            {
                messageString = "Urban Line";
            }

            return messageString;
        }

        /// <summary>
        /// Rural route kind. The rural rush-analysis texts follow.
        /// </summary>
        public String Get_RuralLine(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "地方路線";
            }
            else
            {
                messageString = "Rural Line";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the rural rush-hour analysis settings. The route kind is given in brackets in
        /// both languages.
        /// </summary>
        public String Get_RuralRushAnalysisSettingDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "混雑時間分析設定(地方路線)";
            }
            else
            {
                messageString = "Rush Analysis Setting(Rural)";
            }

            return messageString;
        }

        /// <summary>
        /// Question label on whether a high school is present. The Japanese ends with a full-width
        /// question mark and the English with an ASCII one.
        /// </summary>
        public String Get_IfHighSchoolExists(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "高校あり？";
            }
            else
            {
                messageString = "High School?";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the target arrival time, abbreviated in English.
        /// </summary>
        public String Get_TargetArrivalTime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "目標到着時刻";
            }
            else
            {
                messageString = "Target Arr.";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the target departure time, abbreviated in English.
        /// </summary>
        public String Get_TargetDepartureTime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "目標出発時刻";
            }
            else
            {
                messageString = "Target Dep.";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the rural rush-hour results. It mirrors the settings title with "Result".
        /// </summary>
        public String Get_RuralRushAnalysisResultDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "混雑時間分析結果(地方路線)";
            }
            else
            {
                messageString = "Rush Analysis Result(Rural)";
            }

            return messageString;
        }

        /// <summary>
        /// Label for stations that have a high school nearby.
        /// </summary>
        public String Get_HighSchoolStation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "高校のある駅";
            }
            else
            {
                messageString = "High School Station";
            }

            return messageString;
        }
        /// <summary>
        /// Generic result label.
        /// </summary>
        public String Get_Result(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "結果";
            }
            else
            {
                messageString = "Result";
            }

            return messageString;
        }

        /// <summary>
        /// Heading for the morning result. Get_ResultInEvening is its pair.
        /// </summary>
        public String Get_ResultInMorning(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "朝の結果";
            }
            else
            {
                messageString = "Result In Morning";
            }

            return messageString;
        }
        /// <summary>
        /// Label for a target time without stating arrival or departure.
        /// </summary>
        public String Get_TargetTime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "目標時刻";
            }
            else
            {
                messageString = "Target Time";
            }

            return messageString;
        }
        /// <summary>
        /// Heading for the evening result.
        /// </summary>
        public String Get_ResultInEvening(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "夕方の結果";
            }
            else
            {
                messageString = "Result In Evening";
            }

            return messageString;
        }

        /// <summary>
        /// Label for a number of trains. Its English equals that of Get_TrainCountDialogTitle.
        /// </summary>
        public String Get_TrainCount(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車本数";
            }
            else
            {
                messageString = "Train Count";
            }

            return messageString;
        }
        /// <summary>
        /// Unit after a train count: the Japanese counter for long objects or "Trns". Joining 4
        /// gives 4本 or 4Trns when no space is added.
        /// </summary>
        public String Get_TrainCountOnRuralRushAnalysisResultDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "本";
            }
            else
            {
                messageString = "Trns";
            }

            return messageString;
        }


        /// <summary>
        /// Title whose strings equal those of Get_SpecialTrainAnalysis. The two are separate
        /// methods and must be changed together.
        /// </summary>
        public String Get_SpecialTrainAnalysisDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "優等列車分析";
            }
            else
            {
                messageString = "Special Train Analysis";
            }

            return messageString;
        }
        /// <summary>
        /// Heading for per-item results, paired with Get_TotalResult.
        /// </summary>
        public String Get_EachResult(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "個別結果";
            }
            else
            {
                messageString = "Each Result";
            }

            return messageString;
        }
        /// <summary>
        /// Heading for overall results.
        /// </summary>
        public String Get_TotalResult(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "総合結果";
            }
            else
            {
                messageString = "Total Result";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the share of stations at which a train stops.
        /// </summary>
        public String Get_StopRatio(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車率";
            }
            else
            {
                messageString = "Stop Ratio";
            }

            return messageString;
        }
        /// <summary>
        /// Label for an average value.
        /// </summary>
        public String Get_Average(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "平均";
            }
            else
            {
                messageString = "Average";
            }

            return messageString;
        }
        /// <summary>
        /// Label for average speed including stops. The Japanese is the railway term for scheduled
        /// speed.
        /// </summary>
        public String Get_SmoothedSpeed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "表定速度";
            }
            else
            {
                messageString = "Smoothed Speed";
            }

            return messageString;
        }

        /// <summary>
        /// Label whose Japanese means stopping stations, while the English is just "Stop".
        /// </summary>
        public String Get_Stop(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車駅";
            }
            else
            {
                messageString = "Stop";
            }

            return messageString;
        }
        /// <summary>
        /// Label for a number of stations.
        /// </summary>
        public String Get_StationCount(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅数";
            }
            else
            {
                messageString = "Station Count";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the number of stations in a section where every station is served. The English
        /// is abbreviated to "Stns".
        /// </summary>
        public String Get_StationCountInAllStoppingSection(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "各駅停車区間の駅数";
            }
            else
            {
                messageString = "Stns in All-stopping Section";
            }

            return messageString;
        }
        /// <summary>
        /// Generic speed label.
        /// </summary>
        public String Get_Speed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "速度";
            }
            else
            {
                messageString = "Speed";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the distance travelled.
        /// </summary>
        public String Get_TripDistance(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "移動距離";
            }
            else
            {
                messageString = "Trip Distance";
            }

            return messageString;
        }

        /// <summary>
        /// Title of a progress window. The Analyzing texts further down read like its messages.
        /// </summary>
        public String Get_StatusOutputDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "処理状況";
            }
            else
            {
                messageString = "Status Output";
            }

            return messageString;
        }
        /// <summary>
        /// Title of the stop-time analysis results.
        /// </summary>
        public String Get_StopTimeAnalysisResultDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車時間分析結果";
            }
            else
            {
                messageString = "Stop Time Analysis Result";
            }

            return messageString;
        }


        /// <summary>
        /// Tab for results grouped by stop kind. Its English "Stop Type" equals Get_StopType's.
        /// </summary>
        public String Get_EachStopType(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車種類ごと";
            }
            else
            {
                messageString = "Stop Type";
            }

            return messageString;
        }

        /// <summary>
        /// Tab for results grouped by train. Its English "Train" equals Get_Train's.
        /// </summary>
        public String Get_EachTrain(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車ごと";
            }
            else
            {
                messageString = "Train";
            }

            return messageString;
        }

        /// <summary>
        /// Category for a train waiting aside for two others in a row. Get_DoubleSidingExists is
        /// the matching finding.
        /// </summary>
        public String Get_DoubleSiding(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "二重待避";
            }
            else
            {
                messageString = "Double Siding";
            }

            return messageString;
        }
        /// <summary>
        /// Category for two crossings in a row. Get_DoubleExchangeExists is the matching finding.
        /// </summary>
        public String Get_DoubleExchange(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "二重交換";
            }
            else
            {
                messageString = "Double Exchange";
            }

            return messageString;
        }
        /// <summary>
        /// Category for waiting aside three times in a row. Get_TripleSidingExists is the matching
        /// finding.
        /// </summary>
        public String Get_TripleSiding(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "三重待避";
            }
            else
            {
                messageString = "Triple Siding";
            }

            return messageString;
        }
        /// <summary>
        /// Category for stops that occur where trains split or join.
        /// </summary>
        public String Get_SplitMerge(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分割併合";
            }
            else
            {
                messageString = "Split Merge";
            }

            return messageString;
        }
        /// <summary>
        /// Category for a stop with no evident purpose. Get_NoMeaningStopExists is the matching
        /// finding.
        /// </summary>
        public String Get_NoMeaningStop(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "無意味な停車";
            }
            else
            {
                messageString = "No Meaning Stop";
            }

            return messageString;
        }

        /// <summary>
        /// Word for "none". The English says "Nothing".
        /// </summary>
        public String Get_Nothing(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "なし";
            }
            else
            {
                messageString = "Nothing";
            }

            return messageString;
        }

        /// <summary>
        /// Word for "before", paired with Get_After.
        /// </summary>
        public String Get_Before(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "前";
            }
            else
            {
                messageString = "Before";
            }

            return messageString;
        }

        /// <summary>
        /// Word for "after".
        /// </summary>
        public String Get_After(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "後";
            }
            else
            {
                messageString = "After";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the combined evaluation results.
        /// </summary>
        public String Get_TotalAnalysisResultDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "総合評価結果";
            }
            else
            {
                messageString = "Total Analysis Result";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the overall score. Get_ScoreOnTotalAnalysisResultDialog is its unit.
        /// </summary>
        public String Get_TotalScore(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "総合スコア";
            }
            else
            {
                messageString = "Total Score";
            }

            return messageString;
        }


        /// <summary>
        /// Details label.
        /// </summary>
        public String Get_Details(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "詳細";
            }
            else
            {
                messageString = "Details";
            }

            return messageString;
        }
        /// <summary>
        /// Comments label. The Japanese is a katakana loanword.
        /// </summary>
        public String Get_Comments(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "コメント";
            }
            else
            {
                messageString = "Comments";
            }

            return messageString;
        }

        /// <summary>
        /// Score unit. A score of 80 followed by this text reads 80点 in Japanese. The English
        /// branch returns an empty string, so the number stands alone.
        /// </summary>
        public String Get_ScoreOnTotalAnalysisResultDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "点";
            }
            else
            {
                messageString = "";
            }

            return messageString;
        }

        /// <summary>
        /// Name of the crossing analysis. Its strings equal those of
        /// Get_TrainCrossingAnalysisDialogTitle.
        /// </summary>
        public String Get_TrainCrossingAnalysis(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車交差分析";
            }
            else
            {
                messageString = "Train Crossing Analysis";
            }

            return messageString;
        }
        /// <summary>
        /// Finding that shows no problem.
        /// </summary>
        public String Get_NoProblemOnTotalAnalysisResultDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "問題なし";
            }
            else
            {
                messageString = "No Problem";
            }

            return messageString;
        }
        /// <summary>
        /// Count suffix for problem spots. The English has a leading space, so 3 gives "3 Point(s)"
        /// or 3ヶ所発生.
        /// </summary>
        public String Get_PointsOnTotalAnalysisResultDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "ヶ所発生";
            }
            else
            {
                messageString = " Point(s)";
            }

            return messageString;
        }


        /// <summary>
        /// Name of the rush-hour analysis, without the rural or urban qualifier.
        /// </summary>
        public String Get_RushAnalysis(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "混雑時間分析";
            }
            else
            {
                messageString = "Rush Analysis";
            }

            return messageString;
        }

        /// <summary>
        /// Strings equal to Get_SpecialTrainAnalysisDialogTitle's.
        /// </summary>
        public String Get_SpecialTrainAnalysis(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "優等列車分析";
            }
            else
            {
                messageString = "Special Train Analysis";
            }

            return messageString;
        }

        /// <summary>
        /// Strings equal to Get_TripChanceSpeedAnalysisDialogTitle's.
        /// </summary>
        public String Get_TripChanceSpeedAnalysis(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車機会速度分析";
            }
            else
            {
                messageString = "Trip Chance Speed Analysis";
            }

            return messageString;
        }

        /// <summary>
        /// Name of the stop-time analysis. The results title is
        /// Get_StopTimeAnalysisResultDialogTitle.
        /// </summary>
        public String Get_StopTimeAnalysis(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車時間分析";
            }
            else
            {
                messageString = "Stop Time Analysis";
            }

            return messageString;
        }


        /// <summary>
        /// Finding that the diagram cannot be run as it stands.
        /// </summary>
        public String Get_ImpossibleToOperateAsDiagram(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "このままでは、ダイヤ通りの運行ができません";
            }
            else
            {
                messageString = "Impossible to operate as the current diagram";
            }

            return messageString;
        }
        /// <summary>
        /// Best of three morning findings, with the insufficient and none cases.
        /// </summary>
        public String Get_EnoughTrainsInMorning(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "朝の本数は十分です";
            }
            else
            {
                messageString = "Trains are enough in the morning";
            }

            return messageString;
        }
        /// <summary>
        /// Middle morning finding. It hedges, saying some station may be short of trains.
        /// </summary>
        public String Get_InsufficientTrainsAtStationInMorning(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "朝の本数が不足している駅があるようです";
            }
            else
            {
                messageString = "Trains at a station may be insufficient in the morning";
            }

            return messageString;
        }

        /// <summary>
        /// Worst morning finding: no trains set in the morning.
        /// </summary>
        public String Get_NoTrainInMorning(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "朝の列車が設定されていません";
            }
            else
            {
                messageString = "No train is found in the morning";
            }

            return messageString;
        }
        /// <summary>
        /// Best of three evening findings, mirroring the morning set.
        /// </summary>
        public String Get_EnoughTrainsInEvening(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "夕方の本数は十分です";
            }
            else
            {
                messageString = "Trains are enough in the evening";
            }

            return messageString;
        }
        /// <summary>
        /// Middle evening finding, hedged like its morning twin.
        /// </summary>
        public String Get_InsufficientTrainsAtStationInEvening(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "夕方の本数が不足している駅があるようです";
            }
            else
            {
                messageString = "Trains at a station may be insufficient in the evening";
            }

            return messageString;
        }
        /// <summary>
        /// Worst evening finding: no trains set in the evening.
        /// </summary>
        public String Get_NoTrainInEvening(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "夕方の列車が設定されていません";
            }
            else
            {
                messageString = "No train is found in the evening";
            }

            return messageString;
        }

        /// <summary>
        /// Finding that morning speeds match daytime speeds.
        /// Get_TrainSpeedInMorningSlowerThanDaytime is the opposite.
        /// </summary>
        public String Get_TrainSpeedInMorningSameAsDaytime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "朝の列車速度は日中と変化ありません";
            }
            else
            {
                messageString = "Train speed in the morning is at the same level as the speed in the daytime";
            }

            return messageString;
        }
        /// <summary>
        /// Finding that morning trains are much slower than daytime ones. It is hedged with "may".
        /// </summary>
        public String Get_TrainSpeedInMorningSlowerThanDaytime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "朝の列車速度が日中よりかなり遅いようです";
            }
            else
            {
                messageString = "Train speed in the morning may be very slower than the speed in the daytime";
            }

            return messageString;
        }

        /// <summary>
        /// Evening twin of the same-speed finding.
        /// </summary>
        public String Get_TrainSpeedInEveningSameAsDaytime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "夕方の列車速度は日中と変化ありません";
            }
            else
            {
                messageString = "Train speed in the evening is at the same level as the speed in the daytime";
            }

            return messageString;
        }
        /// <summary>
        /// Evening twin of the slower-speed finding.
        /// </summary>
        public String Get_TrainSpeedInEveningSlowerThanDaytime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "夕方の列車速度が日中よりかなり遅いようです";
            }
            else
            {
                messageString = "Train speed in the evening may be very slower than the speed in the daytime";
            }

            return messageString;
        }

        /// <summary>
        /// Finding that some station has no train suited to high school travel.
        /// </summary>
        public String Get_StationWithoutTrainForHighSchool(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "高校生列車が存在しない駅があります";
            }
            else
            {
                messageString = "There is a station without any train for a high school";
            }

            return messageString;
        }

        /// <summary>
        /// Finding that some fast trains stop at too many stations.
        /// </summary>
        public String Get_SpecialTrainAtHighStopRatioFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "優等列車のうち停車率が高すぎるものがあるようです";
            }
            else
            {
                messageString = "Stop ratio of some special trains may be too high";
            }

            return messageString;
        }
        /// <summary>
        /// Finding that some fast trains are too slow.
        /// </summary>
        public String Get_SpecialTrainAtLowSpeedFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "優等列車のうち速度が遅すぎるものがあるようです";
            }
            else
            {
                messageString = "Speed of some special trains may be too slow";
            }

            return messageString;
        }
        /// <summary>
        /// Positive finding on fast-train speed.
        /// </summary>
        public String Get_EnoughSpecialTrainSpeed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "優等列車の速度は十分に速いようです";
            }
            else
            {
                messageString = "Special train speed is enough";
            }

            return messageString;
        }

        /// <summary>
        /// Finding about unsuitable connection times.
        /// </summary>
        public String Get_InappropriateConnectionTime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "接続時間が不適切な事例があります";
            }
            else
            {
                messageString = "Inappropriate connection time is found";
            }

            return messageString;
        }

        /// <summary>
        /// Finding that the minimum trip chance speed scores poorly. The average and maximum
        /// versions follow.
        /// </summary>
        public String Get_InsufficientMinimumTripChanceSpeed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "最小乗車機会速度の成績が悪いようです";
            }
            else
            {
                messageString = "Minimum trip chance speed is insufficient";
            }

            return messageString;
        }
        /// <summary>
        /// A question rather than a finding. It asks whether there are long gaps between boarding
        /// opportunities.
        /// </summary>
        public String Get_AnyCaseWithLongTripChance(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車機会が広く開いているところはありませんか";
            }
            else
            {
                messageString = "Is there any case with long trip chance?";
            }

            return messageString;
        }

        /// <summary>
        /// Average trip chance speed finding.
        /// </summary>
        public String Get_InsufficientAverageTripChanceSpeed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "平均乗車機会速度の成績が悪いようです";
            }
            else
            {
                messageString = "Average trip chance speed is insufficient";
            }

            return messageString;
        }
        /// <summary>
        /// Maximum trip chance speed finding.
        /// </summary>
        public String Get_InsufficientMaximumTripChanceSpeed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "最大乗車機会速度の成績が悪いようです";
            }
            else
            {
                messageString = "Maximum trip chance speed is insufficient";
            }

            return messageString;
        }

        /// <summary>
        /// Positive trip chance speed finding.
        /// </summary>
        public String Get_TripChanceSpeedVeryGood(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車機会速度の成績がかなり良いようです";
            }
            else
            {
                messageString = "Trip chance speed is very good";
            }

            return messageString;
        }


        /// <summary>
        /// Finding that waiting aside for two trains in a row occurs.
        /// </summary>
        public String Get_DoubleSidingExists(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "二重待避が存在します";
            }
            else
            {
                messageString = "Double siding exists";
            }

            return messageString;
        }

        /// <summary>
        /// Follow-up question on whether a problem can be avoided. It ends in a question mark in
        /// both languages.
        /// </summary>
        public String Get_PossibleToAvoid(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "回避できますか";
            }
            else
            {
                messageString = "Possible to avoid?";
            }

            return messageString;
        }

        /// <summary>
        /// Finding that waiting aside for three trains in a row occurs.
        /// </summary>
        public String Get_TripleSidingExists(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "三重待避が存在します";
            }
            else
            {
                messageString = "Triple siding exists";
            }

            return messageString;
        }

        /// <summary>
        /// Finding that two crossings in a row occur.
        /// </summary>
        public String Get_DoubleExchangeExists(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "二重交換が存在します";
            }
            else
            {
                messageString = "Double exchange exists";
            }

            return messageString;
        }

        /// <summary>
        /// Finding that stops with no purpose occur.
        /// </summary>
        public String Get_NoMeaningStopExists(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "無意味な停車が存在します";
            }
            else
            {
                messageString = "No meaning stop exists";
            }

            return messageString;
        }

        /// <summary>
        /// Finding of long waits after a crossing.
        /// </summary>
        public String Get_WaitingTimeAfterExchangeLong(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "交換後の待ち時間が長すぎる事例があるようです";
            }
            else
            {
                messageString = "Waiting time after exchange is sometimes too long";
            }

            return messageString;
        }
        /// <summary>
        /// Finding of long waits before waiting aside.
        /// </summary>
        public String Get_WaitingTimeBeforeSidingLong(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "待避前の待ち時間が長すぎる事例があるようです";
            }
            else
            {
                messageString = "Waiting time before siding is sometimes too long";
            }

            return messageString;
        }

        /// <summary>
        /// Finding of unsuitable waits at splits or merges.
        /// </summary>
        public String Get_InappropriateWaitingTimeForSplitMerge(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分割併合の待ち時間が不適切な事例があるようです";
            }
            else
            {
                messageString = "Waiting time for split or merge is sometimes inappropriate";
            }

            return messageString;
        }
        /// <summary>
        /// Word for morning. Get_Evening is its pair.
        /// </summary>
        public String Get_Morning(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "朝";
            }
            else
            {
                messageString = "Morning";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the interval between boarding opportunities.
        /// </summary>
        public String Get_TripChanceSpan(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車機会間隔";
            }
            else
            {
                messageString = "Trip Chance Span";
            }

            return messageString;
        }
        /// <summary>
        /// Label for trip chance speed.
        /// </summary>
        public String Get_TripChanceSpeed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車機会速度";
            }
            else
            {
                messageString = "Trip Chance Speed";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the ratio by which speed falls.
        /// </summary>
        public String Get_SpeedDownRatio(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "減速率";
            }
            else
            {
                messageString = "Speed Down Ratio";
            }

            return messageString;
        }

        public String Get_Evening(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "夕方";
            }
            else
            {
                messageString = "Evening";
            }

            return messageString;
        }

        /// <summary>
        /// Short note that there is no fast train. Get_NoSpecialTrainFound is the sentence form.
        /// </summary>
        public String Get_NoSpecialTrain(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "優等列車なし";
            }
            else
            {
                messageString = "No Special Train";
            }

            return messageString;
        }
        /// <summary>
        /// Word for maximum, paired with Get_Minimum.
        /// </summary>
        public String Get_Maximum(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "最大";
            }
            else
            {
                messageString = "Maximum";
            }

            return messageString;
        }
        /// <summary>
        /// Word for minimum.
        /// </summary>
        public String Get_Minimum(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "最小";
            }
            else
            {
                messageString = "Minimum";
            }

            return messageString;
        }

        /// <summary>
        /// Label for connection time.
        /// </summary>
        public String Get_ConnectionTime(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "接続時間";
            }
            else
            {
                messageString = "Connection Time";
            }

            return messageString;
        }

        /// <summary>
        /// Label for a stop caused by a split or merge.
        /// </summary>
        public String Get_StopForSplitOrMerge(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分割併合による停車";
            }
            else
            {
                messageString = "Stop for Split or Merge";
            }

            return messageString;
        }

        /// <summary>
        /// Title with strings equal to Get_TrainCrossingAnalysis's.
        /// </summary>
        public String Get_TrainCrossingAnalysisDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車交差分析";
            }
            else
            {
                messageString = "Train Crossing Analysis";
            }

            return messageString;
        }

        /// <summary>
        /// First of two lines that together form one bracketed note. The opening bracket is here
        /// and the closing one ends Get_ConditionMessage2OnTrainCrossingAnalysisDialog.
        /// </summary>
        public String Get_ConditionMessage1OnTrainCrossingAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "(地上設備の条件によってはさらに別の";
            }
            else
            {
                messageString = "(There may be more problems considering";
            }

            return messageString;
        }

        /// <summary>
        /// Second line of the bracketed note. The English starts with a space, so the joined text
        /// reads "(There may be more problems considering the facility condition)".
        /// </summary>
        public String Get_ConditionMessage2OnTrainCrossingAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "問題箇所が存在する場合もあります)";
            }
            else
            {
                messageString = " the facility condition)";
            }

            return messageString;
        }

        /// <summary>
        /// Crossing problem where trains are too close.
        /// </summary>
        public String Get_TooNear(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "過接近";
            }
            else
            {
                messageString = "Too Near";
            }

            return messageString;
        }
        /// <summary>
        /// Crossing problem with an invalid wait aside.
        /// </summary>
        public String Get_InvalidSiding(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "不正待避";
            }
            else
            {
                messageString = "Invalid Siding";
            }

            return messageString;
        }
        /// <summary>
        /// Crossing problem with an invalid crossing.
        /// </summary>
        public String Get_InvalidExchange(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "不正交換";
            }
            else
            {
                messageString = "Invalid Exchange";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the trip analysis between two stations.
        /// </summary>
        public String Get_TripAnalysisDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車区間分析";
            }
            else
            {
                messageString = "Trip Analysis";
            }

            return messageString;
        }

        /// <summary>
        /// Label for a section between stations.
        /// </summary>
        public String Get_Section(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "区間";
            }
            else
            {
                messageString = "Section";
            }

            return messageString;
        }

        /// <summary>
        /// Duration label. The English "Time" equals Get_Time's, while the Japanese here means a
        /// span of time, not a clock time.
        /// </summary>
        public String Get_TimeOnTripAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時間";
            }
            else
            {
                messageString = "Time";
            }

            return messageString;
        }

        /// <summary>
        /// Label for choosing whether departure or arrival times are used. The English lists both
        /// abbreviations.
        /// </summary>
        public String Get_TimeToBeUsedOnTripAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時刻基準";
            }
            else
            {
                messageString = "Dep. / Arr.";
            }

            return messageString;
        }

        /// <summary>
        /// Departure choice, abbreviated in English to "Dep.".
        /// </summary>
        public String Get_DepartureOnTripAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "出発";
            }
            else
            {
                messageString = "Dep.";
            }

            return messageString;
        }

        /// <summary>
        /// Arrival choice, abbreviated in English to "Arr.".
        /// </summary>
        public String Get_ArrivalOnTripAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "到着";
            }
            else
            {
                messageString = "Arr.";
            }

            return messageString;
        }

        /// <summary>
        /// Message when an analysis yields nothing.
        /// </summary>
        public String Get_NoResultFoundOnTripAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "結果が一つも存在しません";
            }
            else
            {
                messageString = "No result found";
            }

            return messageString;
        }

        /// <summary>
        /// Message when the chosen section cannot be analysed.
        /// </summary>
        public String Get_ImpossibleToAnalyzeForSelectedSectionOnTripAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "分析が実施できない駅間が指定されました";
            }
            else
            {
                messageString = "Impossible to analyze for selected section";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the trip analysis results.
        /// </summary>
        public String Get_TripAnalysisResultDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車区間分析結果";
            }
            else
            {
                messageString = "Trip Analysis Result";
            }

            return messageString;
        }

        /// <summary>
        /// Button text for going to the previous entry.
        /// </summary>
        public String Get_BackwardOnTripAnalysisResultDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "前へ";
            }
            else
            {
                messageString = "Backward";
            }

            return messageString;
        }

        /// <summary>
        /// Button text for going to the next entry.
        /// </summary>
        public String Get_ForwardOnTripAnalysisResultDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "次へ";
            }
            else
            {
                messageString = "Forward";
            }

            return messageString;
        }
        /// <summary>
        /// Label for a boarding opportunity.
        /// </summary>
        public String Get_TripChance(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車機会";
            }
            else
            {
                messageString = "Trip Chance";
            }

            return messageString;
        }
        /// <summary>
        /// Label for the number of boarding opportunities.
        /// </summary>
        public String Get_TripChanceCount(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車機会数";
            }
            else
            {
                messageString = "Trip Chance Count";
            }

            return messageString;
        }
        /// <summary>
        /// Label for standard deviation.
        /// </summary>
        public String Get_StandardDeviation(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "標準偏差";
            }
            else
            {
                messageString = "Standard Deviation";
            }

            return messageString;
        }

        /// <summary>
        /// Title with strings equal to Get_TripChanceSpeedAnalysis's.
        /// </summary>
        public String Get_TripChanceSpeedAnalysisDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車機会速度分析";
            }
            else
            {
                messageString = "Trip Chance Speed Analysis";
            }

            return messageString;
        }

        /// <summary>
        /// The Japanese means station setting, while the English reads "Target Type".
        /// </summary>
        public String Get_StationSettingOnTripChanceSpeedAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "駅設定";
            }
            else
            {
                messageString = "Target Type";
            }

            return messageString;
        }

        /// <summary>
        /// Destination station label. The English is just "To".
        /// </summary>
        public String Get_ToStationOnTripChanceSpeedAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "目標駅";
            }
            else
            {
                messageString = "To";
            }

            return messageString;
        }
        /// <summary>
        /// Origin station label. The English is just "From", and the Japanese equals
        /// Get_StartStation's.
        /// </summary>
        public String Get_FromStationOnTripChanceSpeedAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "開始駅";
            }
            else
            {
                messageString = "From";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the urban rush-hour settings. It matches the rural title apart from the word in
        /// brackets.
        /// </summary>
        public String Get_UrbanRushAnalysisDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "混雑時間分析設定(都会路線)";
            }
            else
            {
                messageString = "Rush Analysis Setting(Urban)";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the central station of the urban analysis.
        /// </summary>
        public String Get_MainStationOnUrbanRushAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "中心駅";
            }
            else
            {
                messageString = "Main Station";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the rush-hour period.
        /// </summary>
        public String Get_RushHourOnUrbanRushAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "ラッシュ時間帯";
            }
            else
            {
                messageString = "Rush Hour";
            }

            return messageString;
        }

        /// <summary>
        /// Title of the urban rush-hour results.
        /// </summary>
        public String Get_UrbanRushAnalysisResultDialogTitle(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "混雑時間分析結果(都会路線)";
            }
            else
            {
                messageString = "Rush Analysis Result(Urban)";
            }

            return messageString;
        }
        /// <summary>
        /// Label for choosing morning or evening. The English is phrased as a question.
        /// </summary>
        public String Get_MorningOrEveningOnUrbanRushAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "時間帯";
            }
            else
            {
                messageString = "For When?";
            }

            return messageString;
        }
        /// <summary>
        /// Label with the unit, minutes, in brackets in both languages. It is one of three span
        /// labels.
        /// </summary>
        public String Get_MaximumOperationSpanOnUrbanRushAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "最大運転間隔(分)";
            }
            else
            {
                messageString = "Maximum Operation Span(Minutes)";
            }

            return messageString;
        }

        /// <summary>
        /// Minimum span label with the same bracketed unit.
        /// </summary>
        public String Get_MinimumOperationSpanOnUrbanRushAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "最小運転間隔(分)";
            }
            else
            {
                messageString = "Minimum Operation Span(Minutes)";
            }

            return messageString;
        }

        /// <summary>
        /// Average span label with the same bracketed unit.
        /// </summary>
        public String Get_AverageOperationSpanOnUrbanRushAnalysisDialog(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "平均運転間隔(分)";
            }
            else
            {
                messageString = "Average Operation Span(Minutes)";
            }

            return messageString;
        }


        /// <summary>
        /// Label for average trip chance speed.
        /// </summary>
        public String Get_AverageTripChanceSpeed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "平均乗車機会速度";
            }
            else
            {
                messageString = "Average Trip Chance Speed";
            }

            return messageString;
        }
        /// <summary>
        /// Progress text. The Japanese ends with the suffix meaning "in progress", while the
        /// English is abbreviated to "Trp. Ch.".
        /// </summary>
        public String Get_AnalyzingTripChanceSpeedOnTotalAnalysisClass(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "乗車機会速度分析中";
            }
            else
            {
                messageString = "Analyzing Trp. Ch. Speed";
            }

            return messageString;
        }

        /// <summary>
        /// Progress text for the rush-hour analysis.
        /// </summary>
        public String Get_AnalyzingRushHourOnTotalAnalysisClass(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "混雑時間分析中";
            }
            else
            {
                messageString = "Analyzing Rush Hour";
            }

            return messageString;
        }

        /// <summary>
        /// Progress text for the fast-train analysis, abbreviated in English to "Trns.".
        /// </summary>
        public String Get_AnalyzingSpecialTrainsOnTotalAnalysisClass(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "優等列車分析中";
            }
            else
            {
                messageString = "Analyzing Special Trns.";
            }

            return messageString;
        }

        /// <summary>
        /// Progress text for the stop-time analysis.
        /// </summary>
        public String Get_AnalyzingStopTimeOnTotalAnalysisClass(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "停車時間分析中";
            }
            else
            {
                messageString = "Analyzing Stop Time";
            }

            return messageString;
        }

        /// <summary>
        /// Progress text for the crossing analysis, abbreviated in English to "Trn.".
        /// </summary>
        public String Get_AnalyzingTrainCrossingOnTrainCrossingAnalysisClass(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "列車交差分析中";
            }
            else
            {
                messageString = "Analyzing Trn. Crossing";
            }

            return messageString;
        }

        /// <summary>
        /// Sentence that no fast train exists, the fuller form of Get_NoSpecialTrain.
        /// </summary>
        public String Get_NoSpecialTrainFound(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "優等列車が存在しません";
            }
            else
            {
                messageString = "No special train is found";
            }

            return messageString;
        }


        /// <summary>
        /// Error for choosing the same station at both ends of a section.
        /// </summary>
        public String Get_SameStationIsSelectedOnTripAnalysisClass(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "同じ駅が指定されています";
            }
            else
            {
                messageString = "Same station is selected";
            }

            return messageString;
        }

        /// <summary>
        /// Label for the main line, as opposed to sub lines.
        /// </summary>
        public String Get_MainLine(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "本線";
            }
            else
            {
                messageString = "Main Line";
            }

            return messageString;
        }
        /// <summary>
        /// Local train category name, the shortest of three with express and limited express.
        /// </summary>
        public String Get_LocalOnDiagramSettingClass(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "普通";
            }
            else
            {
                messageString = "Local";
            }

            return messageString;
        }
        /// <summary>
        /// Express category. The English is abbreviated to "Exp.".
        /// </summary>
        public String Get_ExpressOnDiagramSettingClass(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "急行";
            }
            else
            {
                messageString = "Exp.";
            }

            return messageString;
        }
        /// <summary>
        /// Limited express category. The English is abbreviated to "Ltd. Exp.".
        /// </summary>
        public String Get_LimitedExpressOnDiagramSettingClass(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "特急";
            }
            else
            {
                messageString = "Ltd. Exp.";
            }

            return messageString;
        }

        /// <summary>
        /// Print command.
        /// </summary>
        public String Get_Print(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "印刷";
            }
            else
            {
                messageString = "Print";
            }

            return messageString;
        }
        /// <summary>
        /// Refusal of selecting several trains, the train-specific form of
        /// Get_MultipleSelectionNotAllowed.
        /// </summary>
        public String Get_MultipleTrainSelectionNotAllowed(System.Globalization.CultureInfo culture)
        {
            String messageString = "";

            if (culture.Name == "ja-JP")
            {
                messageString = "複数列車の選択は許可されていません";
            }
            else
            {
                messageString = "Multiple train selection is not allowed";
            }

            return messageString;
        }

        /// <summary>
        /// Empty constructor. With no fields there is nothing to set up, so every instance is ready
        /// as soon as it is created.
        /// </summary>
        public MultiLanguageInterface()
        {

        }

    }
}
