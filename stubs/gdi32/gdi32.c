/*
 * Stand-in for Windows' gdi32.dll (a renderer, not rebuilt here).
 *
 * DiagramPictureBox.GDI declares these gdi32 entry points and
 * TrainDrawingFunctions.DrawRotatedString calls them to draw rotated train IDs on screen.
 * Mono maps gdi32 to libgdiplus, which has none of them, so painting the diagram stopped.
 * This library answers each call as gdi32 does when it succeeds, without drawing:
 * the diagram paints under Mono, without the rotated train IDs on screen
 * (the printing path draws the IDs with GDI+ and does not come here).
 * Built by lib/SujitaroLib.csproj with gcc, mapped by lib/SujitaroLib.dll.config.
 */
typedef void *HGDIOBJ;

/* one handle stands for every font made here */
static int font_handle;

HGDIOBJ CreateFontIndirect(const void *logfont)
{
    return logfont ? (HGDIOBJ)&font_handle : 0;
}

HGDIOBJ SelectObject(void *hdc, HGDIOBJ obj)
{
    return (HGDIOBJ)&font_handle;
}

int DeleteObject(HGDIOBJ obj)
{
    return obj != 0;
}

int SetBkMode(void *hdc, int mode)
{
    return 2; /* the previous mode */
}

int SetTextAlign(void *hdc, int align)
{
    return 0; /* the previous alignment: TA_TOP | TA_LEFT */
}

int SetTextColor(void *hdc, int color)
{
    return 0; /* the previous colour: black */
}

int TextOut(void *hdc, int x, int y, const char *text, int count)
{
    return 1;
}
