/*
 * Runs a modal dialog for editing one station's display settings: whether arrival and departure
 * times show, its line type and its station type. The caller sets the four properties before
 * showing the form. On Load, every combo box is refilled with text from MultiLanguageInterface for
 * the captured culture, and the current values are selected by index. Clicking OK copies the
 * selections back into the same fields, so the caller reads the results from those properties.
 * Cancel leaves the fields as the caller set them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using static DiagramInfo.DiagramEnums;
using MultiLanguage;

namespace DiagramInfo
{
    public class FormStationModification : Form
    {
        /// <summary>
        /// Backing field for Arrival. It is shown as index 1 of ArrivalComboBox when true and index
        /// 0 when false.
        /// </summary>
        private bool arr;

        /// <summary>
        /// Backing field for Departure. It uses the same 0/1 index mapping as arr, applied to
        /// DepartureComboBox.
        /// </summary>
        private bool dpt;

        /// <summary>
        /// Backing field for LnType. Its integer value is used directly as the LineTypeComboBox
        /// index.
        /// </summary>
        private LineType lntyp;

        /// <summary>
        /// Backing field for StnType. Its integer value is used directly as the StationTypeComboBox
        /// index.
        /// </summary>
        private StationType stntyp;

        /// <summary>
        /// Culture captured once in the constructor. Every localized lookup in this form uses it.
        /// </summary>
        private CultureInfo m_Culture;

        private IContainer components;

        private ComboBox StationTypeComboBox;

        private Label StationTypeLabel;

        private Label LineTypeLabel;

        private ComboBox LineTypeComboBox;

        private Label DepartureTimeLabel;

        private ComboBox DepartureComboBox;

        private Label ArrivalTimeLabel;

        private ComboBox ArrivalComboBox;

        private Button CancelButton;

        private Button OKButton;

        public bool Arrival
        {
            get
            {
                return arr;
            }
            set
            {
                arr = value;
            }
        }

        public bool Departure
        {
            get
            {
                return dpt;
            }
            set
            {
                dpt = value;
            }
        }

        public LineType LnType
        {
            get
            {
                return lntyp;
            }
            set
            {
                lntyp = value;
            }
        }

        public StationType StnType
        {
            get
            {
                return stntyp;
            }
            set
            {
                stntyp = value;
            }
        }

        public FormStationModification()
        {
            InitializeComponent();
            // Defaults that Load displays if the caller sets nothing: arrival hidden, departure
            // shown.
            arr = false;
            dpt = true;
            lntyp = LineType.NarrowSolid;
            stntyp = StationType.NormalStationType;
            m_Culture = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Replaces the designer-set captions on the title, labels and Cancel button with localized
        /// text. OK keeps its designer text.
        /// </summary>
        private void IntializeMessageInCurrentLanguage()
        {
            var multiLanguageInterface = new MultiLanguageInterface();
            var stationModificationDialogTitle = multiLanguageInterface.Get_StationModificationDialogTitle(m_Culture);
            var arrivalTimeTitle = multiLanguageInterface.Get_ArrivalTimeTitle(m_Culture);
            var departureTimeTitle = multiLanguageInterface.Get_DepartureTimeTitle(m_Culture);
            var lineTypeTitleOnStationModificationDialog = multiLanguageInterface.Get_LineTypeTitleOnStationModificationDialog(m_Culture);
            var stationType = multiLanguageInterface.Get_StationType(m_Culture);
            var cancel = multiLanguageInterface.Get_Cancel(m_Culture);
            Text = stationModificationDialogTitle;
            ArrivalTimeLabel.Text = arrivalTimeTitle;
            DepartureTimeLabel.Text = departureTimeTitle;
            LineTypeLabel.Text = lineTypeTitleOnStationModificationDialog;
            StationTypeLabel.Text = stationType;
            CancelButton.Text = cancel;
        }

        /// <summary>
        /// Clears the designer items first so the list holds exactly two entries. Index 0 means
        /// hidden and index 1 means shown, which is what Load and OKButton_Click rely on.
        /// </summary>
        private void InitializeArrivalComboBoxInCurrentLanguage()
        {
            var multiLanguageInterface = new MultiLanguageInterface();
            var invisible = multiLanguageInterface.Get_Invisible(m_Culture);
            var visible = multiLanguageInterface.Get_Visible(m_Culture);
            ArrivalComboBox.Items.Clear();
            ArrivalComboBox.Items.Add(invisible);
            ArrivalComboBox.Items.Add(visible);
        }

        private void InitializeDepartureComboBoxInCurrentLanguage()
        {
            var multiLanguageInterface = new MultiLanguageInterface();
            var invisible = multiLanguageInterface.Get_Invisible(m_Culture);
            var visible = multiLanguageInterface.Get_Visible(m_Culture);
            DepartureComboBox.Items.Clear();
            DepartureComboBox.Items.Add(invisible);
            DepartureComboBox.Items.Add(visible);
        }

        /// <summary>
        /// The order items are added here must match the integer values of LineType, because the
        /// selected index is cast to and from the enum.
        /// </summary>
        private void InitializeLineTypeComboBoxInCurrentLanguage()
        {
            var multiLanguageInterface = new MultiLanguageInterface();
            var noLineLineType = multiLanguageInterface.Get_NoLine_LineType(m_Culture);
            var thinSolidLineLineType = multiLanguageInterface.Get_ThinSolidLine_LineType(m_Culture);
            var thickSolidLineLineType = multiLanguageInterface.Get_ThickSolidLine_LineType(m_Culture);
            var thinDottedLineLineType = multiLanguageInterface.Get_ThinDottedLine_LineType(m_Culture);
            LineTypeComboBox.Items.Clear();
            LineTypeComboBox.Items.Add(noLineLineType);
            LineTypeComboBox.Items.Add(thinSolidLineLineType);
            LineTypeComboBox.Items.Add(thickSolidLineLineType);
            LineTypeComboBox.Items.Add(thinDottedLineLineType);
        }

        /// <summary>
        /// Adds six entries after clearing the five designer entries. Their order must match
        /// StationType's integer values for the index casts in Load and OKButton_Click.
        /// </summary>
        private void InitializeStationTypeComboBoxInCurrentLanguage()
        {
            var multiLanguageInterface = new MultiLanguageInterface();
            var normalStationType = multiLanguageInterface.Get_NormalStationType(m_Culture);
            var noStaffStationType = multiLanguageInterface.Get_NoStaffStationType(m_Culture);
            var trustStationType = multiLanguageInterface.Get_TrustStationType(m_Culture);
            var signalStationType = multiLanguageInterface.Get_SignalStationType(m_Culture);
            var freightStationType = multiLanguageInterface.Get_FreightStationType(m_Culture);
            var switchBackStationType = multiLanguageInterface.Get_SwitchBackStationType(m_Culture);
            StationTypeComboBox.Items.Clear();
            StationTypeComboBox.Items.Add(normalStationType);
            StationTypeComboBox.Items.Add(noStaffStationType);
            StationTypeComboBox.Items.Add(trustStationType);
            StationTypeComboBox.Items.Add(signalStationType);
            StationTypeComboBox.Items.Add(freightStationType);
            StationTypeComboBox.Items.Add(switchBackStationType);
        }

        /// <summary>
        /// The lists must be filled before any SelectedIndex is set, because selecting an index
        /// past the item count throws ArgumentOutOfRangeException.
        /// </summary>
        private void FormStationModification_Load(object sender, EventArgs e)
        {
            IntializeMessageInCurrentLanguage();
            InitializeArrivalComboBoxInCurrentLanguage();
            InitializeDepartureComboBoxInCurrentLanguage();
            InitializeLineTypeComboBoxInCurrentLanguage();
            InitializeStationTypeComboBoxInCurrentLanguage();
            if (!arr)
            {
                ArrivalComboBox.SelectedIndex = 0;
            }
            else
            {
                ArrivalComboBox.SelectedIndex = 1;
            }
            if (!dpt)
            {
                DepartureComboBox.SelectedIndex = 0;
            }
            else
            {
                DepartureComboBox.SelectedIndex = 1;
            }
            // For example, if lntyp has integer value 2, the third entry added by
            // InitializeLineTypeComboBoxInCurrentLanguage is selected.
            LineTypeComboBox.SelectedIndex = (int)lntyp;
            StationTypeComboBox.SelectedIndex = (int)stntyp;
        }

        /// <summary>
        /// Runs before the dialog closes with DialogResult.OK, which is set on the button.
        /// DropDownList style and the selection made in Load keep every index inside the list.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Only index 1 (shown) maps to true. Index 0, or -1 if nothing were selected, gives
            // false.
            arr = ArrivalComboBox.SelectedIndex == 1;
            dpt = DepartureComboBox.SelectedIndex == 1;
            // The reverse of the cast in Load: index 3 becomes the LineType whose integer value is
            // 3.
            lntyp = (LineType)LineTypeComboBox.SelectedIndex;
            stntyp = (StationType)StationTypeComboBox.SelectedIndex;
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with designer text and items, which Load later replaces. It wires
        /// Load and the OK click, and gives Cancel a DialogResult so it closes the form without
        /// touching the fields.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormStationModification));
            StationTypeComboBox = new ComboBox();
            StationTypeLabel = new Label();
            LineTypeLabel = new Label();
            LineTypeComboBox = new ComboBox();
            DepartureTimeLabel = new Label();
            DepartureComboBox = new ComboBox();
            ArrivalTimeLabel = new Label();
            ArrivalComboBox = new ComboBox();
            CancelButton = new Button();
            OKButton = new Button();
            SuspendLayout();

            StationTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            StationTypeComboBox.FormattingEnabled = true;
            StationTypeComboBox.Items.AddRange(new object[] { "一般駅", "無人駅", "委託駅", "信号場", "貨物駅" });
            StationTypeComboBox.Location = new Point(125, 165);
            StationTypeComboBox.Name = "StationTypeComboBox";
            StationTypeComboBox.Size = new Size(121, 20);
            StationTypeComboBox.TabIndex = 23;

            StationTypeLabel.AutoSize = true;
            StationTypeLabel.Location = new Point(27, 169);
            StationTypeLabel.Name = "StationTypeLabel";
            StationTypeLabel.Size = new Size(41, 12);
            StationTypeLabel.TabIndex = 22;
            StationTypeLabel.Text = "駅種別";

            LineTypeLabel.AutoSize = true;
            LineTypeLabel.Location = new Point(25, 123);
            LineTypeLabel.Name = "LineTypeLabel";
            LineTypeLabel.Size = new Size(29, 12);
            LineTypeLabel.TabIndex = 21;
            LineTypeLabel.Text = "線種";

            LineTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            LineTypeComboBox.FormattingEnabled = true;
            LineTypeComboBox.Items.AddRange(new object[] { "線なし", "細い実線", "太い実線", "細い破線" });
            LineTypeComboBox.Location = new Point(125, 119);
            LineTypeComboBox.Name = "LineTypeComboBox";
            LineTypeComboBox.Size = new Size(121, 20);
            LineTypeComboBox.TabIndex = 20;

            DepartureTimeLabel.AutoSize = true;
            DepartureTimeLabel.Location = new Point(25, 77);
            DepartureTimeLabel.Name = "DepartureTimeLabel";
            DepartureTimeLabel.Size = new Size(53, 12);
            DepartureTimeLabel.TabIndex = 19;
            DepartureTimeLabel.Text = "出発時刻";

            DepartureComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DepartureComboBox.FormattingEnabled = true;
            DepartureComboBox.Items.AddRange(new object[] { "非表示", "表示" });
            DepartureComboBox.Location = new Point(125, 73);
            DepartureComboBox.Name = "DepartureComboBox";
            DepartureComboBox.Size = new Size(121, 20);
            DepartureComboBox.TabIndex = 18;

            ArrivalTimeLabel.AutoSize = true;
            ArrivalTimeLabel.Location = new Point(25, 31);
            ArrivalTimeLabel.Name = "ArrivalTimeLabel";
            ArrivalTimeLabel.Size = new Size(53, 12);
            ArrivalTimeLabel.TabIndex = 17;
            ArrivalTimeLabel.Text = "到着時刻";

            ArrivalComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ArrivalComboBox.FormattingEnabled = true;
            ArrivalComboBox.Items.AddRange(new object[] { "非表示", "表示" });
            ArrivalComboBox.Location = new Point(125, 27);
            ArrivalComboBox.Name = "ArrivalComboBox";
            ArrivalComboBox.Size = new Size(121, 20);
            ArrivalComboBox.TabIndex = 16;

            CancelButton.DialogResult = DialogResult.Cancel;
            CancelButton.Location = new Point(277, 71);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new Size(75, 23);
            CancelButton.TabIndex = 15;
            CancelButton.Text = "キャンセル";
            CancelButton.UseVisualStyleBackColor = true;

            OKButton.DialogResult = DialogResult.OK;
            OKButton.Location = new Point(277, 20);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(75, 23);
            OKButton.TabIndex = 14;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += OKButton_Click;

            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(375, 205);
            Controls.Add(StationTypeComboBox);
            Controls.Add(StationTypeLabel);
            Controls.Add(LineTypeLabel);
            Controls.Add(LineTypeComboBox);
            Controls.Add(DepartureTimeLabel);
            Controls.Add(DepartureComboBox);
            Controls.Add(ArrivalTimeLabel);
            Controls.Add(ArrivalComboBox);
            Controls.Add(CancelButton);
            Controls.Add(OKButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormStationModification";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "駅情報編集";
            Load += FormStationModification_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
