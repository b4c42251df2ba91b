/*
 * Declares P/Invoke bindings to gdi32.dll functions and two constants, so callers can draw
 * rectangles and text straight onto a device context handle without going through Graphics. Only
 * the declarations live here; callers hold the HDC and any font they create.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DiagramPictureBox
{
	/// <summary>
	/// Native GDI drawing functions.
	/// </summary>
	public class GDI
	{
		//---------
		// Windows-API : on GDI library (in GDI32.DLL)
		//	to avoid to the clear of area, because Control.Refresh() is called.
		//---------
		[DllImport ( "gdi32.dll" )]
		static internal extern bool Rectangle ( IntPtr hdc, int ulCornerX, int ulCornerY, int lrCornerX, int lrCornerY );
		[DllImport ( "gdi32.dll" )]
		static internal extern bool TextOut ( IntPtr hdc, int nXStart, int nYStart, char[] lpString, int cbString );
		[DllImport ( "gdi32.dll" )]
		static internal extern int SetTextAlign ( IntPtr hdc, int align );
		/// <summary>
		/// Returns the previously selected object, which a caller can reselect before passing the
		/// created font to DeleteObject.
		/// </summary>
		[DllImport ( "gdi32.dll" )]
		static internal extern IntPtr SelectObject( IntPtr hdc, IntPtr newFont );
		/// <summary>
		/// Takes a pointer, so callers need an unsafe context and a fixed LOGFONT.
		/// </summary>
		[DllImport ( "gdi32.dll" )]
		static internal extern unsafe IntPtr CreateFontIndirect ( LOGFONT* logfont );
		[DllImport ( "gdi32.dll" )]
		static internal extern bool DeleteObject ( IntPtr currentFont );
		[DllImport ( "gdi32.dll" )]
		static internal extern int GetBkMode ( IntPtr hdc );
		[DllImport ( "gdi32.dll" )]
		static internal extern int SetBkMode ( IntPtr hdc, int mode );
		/// <summary>
		/// The color is a COLORREF, laid out as 0x00BBGGRR.
		/// </summary>
		[DllImport ( "gdi32.dll" )]
		static internal extern int SetTextColor ( IntPtr hdc, int color );

		public GDI()
		{

		}

		/// <summary>
		/// Passed to SetTextAlign, it makes the y coordinate given to TextOut the bottom of the
		/// text.
		/// </summary>
		public static int TA_BOTTOM = 8;
		/// <summary>
		/// Passed to SetBkMode, it leaves the background behind drawn text unpainted.
		/// </summary>
		public static int TRANSPARENT = 1;
	}
}
