/*
 * Holds font attributes as a plain value type: thirteen int fields followed by a fixed-size
 * face-name buffer.
 */
using System.Drawing;
using System.Runtime.InteropServices;    // for StructLayout()
using System.Runtime.CompilerServices; // for UnsafeValueType

namespace DiagramPictureBox
{
    public struct LOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public int lfItalic;
        public int lfUnderline;
        public int lfStrikeOut;
        public int lfCharSet;
        public int lfOutPrecision;
        public int lfClipPrecision;
        public int lfQuality;
        public int lfPitchAndFamily;

        [UnsafeValueType]
        [StructLayout(LayoutKind.Sequential, Size = 64)]
        public struct FaceNameBuffer
        {
            /// <summary>
            /// Only this first ushort is named; the layout Size of 64 bytes gives the buffer room
            /// for 32 two-byte elements in total.
            /// </summary>
            public ushort FixedElementField;
        }

        public LOGFONT.FaceNameBuffer lfFaceName;


    }
}
