using System;
using System.Windows.Forms;
using System.Drawing; // For using Rectangle class

namespace MyDataGridView
{
    public class TextInputLib
    {
        // Member variables
        protected GridAreaControl m_ParentGridAreaControl;
        protected int m_nCurColID;
        protected int m_nCurRowID;
        protected string m_strDirtyValue;
        protected CustomizedTextBox m_ParentTextBox;

        // Default constructor
        public TextInputLib()
        {
            InitializeMemberValues();
            m_ParentGridAreaControl = null;
            m_nCurColID = 0;
            m_nCurRowID = 0;
            m_strDirtyValue = "";
            m_ParentTextBox = null;
        }
        
        // Constructor with the parent grid area control and its textbox
        public TextInputLib(GridAreaControl parentGridAreaControl, CustomizedTextBox parentTextBox)
        {
            m_ParentGridAreaControl = parentGridAreaControl;
            m_nCurColID = 0;
            m_nCurRowID = 0;
            m_strDirtyValue = "";
            m_ParentTextBox = parentTextBox;
            InitializeMemberValues();
        }

        // Public properties
        public int CurColID
        {
            get
            {
                return m_nCurColID;
            }
        }

        public int CurRowID
        {
            get
            {
                return m_nCurRowID;
            }
        }

        // Getting dirty editting value of the local textbox
        public string DirtyValue
        {
            get
            {
                return m_strDirtyValue;
            }
        }

        // Private methods
        private void InitializeMemberValues()
        {
            // To make both get started from the very first cell.
            m_nCurColID = -1;
            m_nCurRowID = -1;
            if (m_ParentTextBox == null)
            {
                return;
            }
            // Leaving the textbox only keeps its text: the cell takes it on Enter or on a click on another cell.
            m_ParentTextBox.Leave += delegate { m_strDirtyValue = m_ParentTextBox.Text; };
            m_ParentTextBox.KeyDown += new KeyEventHandler(LocalTextBox_KeyDown);
        }
        
        private void LocalTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnEnterKeyDown(sender);
            }
        }

        // Main workhorse of this library. Applies the text of the textbox to its cell.
        protected void ApplyLocalTextBoxValue(object sender, System.EventArgs e)
        {           
            // Updating the local dirty value. And send the value to the parent 
            // 'GridAreaControl' for checking the vaild value.
            m_strDirtyValue = m_ParentTextBox.Text;

            // If the validation of the given value fails. Cancel updating the value.
            if (!m_ParentGridAreaControl.ValidateUnconfirmedInput(m_nCurColID,
                                                                 m_nCurRowID, m_ParentTextBox.Text))
            {
                return;
            }

            // Go over to parent class to update the given new valid value.
            m_ParentGridAreaControl.ApplyValidatedInput(m_nCurColID, m_nCurRowID, m_ParentTextBox.Text);
        }  

        // Detect 'Enter' keydown to finish text modification and 
        // move on to the next cell.
        protected void OnEnterKeyDown(object sender)
        {
            ApplyLocalTextBoxValue(sender, new System.EventArgs());
            EndTextModification();
            m_ParentGridAreaControl.SelectNextCellOfSelectedCell();
        }

        public void StartTextModification(int nCol, int nRow, Rectangle rect,
                                          string strCellValue, Color backgroundColor)
        {
            try
            {
                // Set the visible property since 'EndTextModification' hides this 
                // text control.
                m_ParentTextBox.Visible = true;
                
                // Set member variables
                m_nCurColID = nCol;
                m_nCurRowID = nRow;  // The axis in the cell prop.
                m_ParentTextBox.Location = 
                    new System.Drawing.Point(rect.X + 1, rect.Y + 1); // +1 for avoiding border line.
                    // 'Width and 'Height' ensures always 'Right' and 'Bottom' border of the client will
                    // be drawn.
                m_ParentTextBox.Size =
                    new System.Drawing.Size(rect.Width - 2, rect.Height - 2);
                m_ParentTextBox.Text = strCellValue;
                m_ParentTextBox.SelectionStart = strCellValue.Length;
                m_ParentTextBox.BackColor = backgroundColor;
                m_ParentTextBox.Focus();
            }
            catch (Exception error)
            {
                MessageBox.Show("<TextInputLib::StartTextModification>"
                    + "Exception source: " + error.Source
                    + " Error type: " + error.GetType()
                    + " Message: " + error.Message);
                throw;
            }
        }

        public void EndTextModification()
        {
            // Before finishing text modification, check the change of the 
            // textbox again. This happens when this function is called when
            // mouse is out of the 'GridAreaControl'.
            if ((m_nCurColID != -1) &&
                (m_nCurRowID != -1))
            {
                // Use empty event args.
                ApplyLocalTextBoxValue(m_ParentTextBox, new System.EventArgs());
            }

            m_nCurColID = -1;
            m_nCurRowID = -1;
            m_ParentTextBox.Visible = false;
        }

        public void ApplyLocalTextBoxLocation(int nLeftX, int nTopY)
        {
            // This function is for keeping local textbox stable while
            // scrolling.
            m_ParentTextBox.Location =
                new System.Drawing.Point(nLeftX + 1, nTopY + 1); // +1 for avoiding border line
        }

        // When a whole tab deletion is invoked and actively calling destructor,
        // the internal member varialbles should be cleared.
        public void ClearTextModification()
        {
            m_ParentTextBox.Visible = false;
            m_ParentTextBox.Text = "";
            m_nCurColID = -1;
            m_nCurRowID = -1;
        }
    };
}
