/*
 * Holds a train type's display settings (name, character and line colours, font index and line
 * drawing style), each readable and writable after construction.
 */
using System.Drawing;

namespace OuDiaInterface
{
    class TrainTypeElement
    {
        string m_strName;
        Color m_CharacterColor;
        int m_nFontIndex;
        Color m_LineColor;
        LineDrawingType m_LineDrawingType;

        public TrainTypeElement()
        {
            // Name starts empty rather than null.
            m_strName = "";
            m_CharacterColor = Color.Black;
            // Font index starts at 1, not 0; later values are stored without any range check.
            m_nFontIndex = 1;
            m_LineColor = Color.Black;
            // Solid is the zero-valued drawing style.
            m_LineDrawingType = LineDrawingType.Solid;
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public Color CharacterColor
        {
            get { return m_CharacterColor; }
            set { m_CharacterColor = value; }
        }

        public int FontIndex
        {
            get { return m_nFontIndex; }
            set { m_nFontIndex = value; }
        }

        public Color LineColor
        {
            get { return m_LineColor; }
            set { m_LineColor = value; }
        }

        public LineDrawingType LnDrwngType
        {
            get { return m_LineDrawingType; }
            set { m_LineDrawingType = value; }
        }
    }
}
