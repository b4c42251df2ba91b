/*
 * Draws each tab header itself, filling it with a background colour and centring its text, and
 * picks the colours by checking in turn whether the page index is in an inactive list, whether the
 * tab is selected and whether the mouse is over it. Mouse move and leave handlers keep track of
 * the hovered tab and repaint only the tab rectangles that changed, so OnDrawItem can redraw them
 * with or without the hot-track colour. Setting any colour property repaints the whole control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace MyControls
{
	public class CustomizableTabControl : TabControl
	{
		/// <summary>
		/// Sorted, duplicate-free tab positions drawn with the inactive colours; these are indices,
		/// not page references, so inserting or removing pages shifts which tabs they match.
		/// </summary>
		List<int> m_InactivePageIndexList;

		private Color m_ActiveTabTextColor;
		private Color m_ActiveTabBackColor;

		private Color m_InactiveTabTextColor;
		private Color m_InactiveTabBackColor;

		private Color m_SelectedTabTextColor;
		private Color m_SelectedTabBackColor;

		private Color m_HotTrackColor;

		/// <summary>
		/// Index of the tab under the mouse, or -1 when there is none; GetBackBrush uses it to
		/// apply HotTrackColor.
		/// </summary>
		private int m_nTabPageIndexAtMouseLocation;


		public CustomizableTabControl()
		{
			this.m_InactivePageIndexList = new List<int>();

			this.m_ActiveTabTextColor = System.Drawing.SystemColors.ControlText;
			this.m_ActiveTabBackColor = System.Drawing.SystemColors.Control;

			this.m_InactiveTabTextColor = System.Drawing.Color.DarkGray;
			this.m_InactiveTabBackColor = System.Drawing.SystemColors.Control;
			
			this.m_SelectedTabTextColor = System.Drawing.SystemColors.ControlText;
			this.m_SelectedTabBackColor = System.Drawing.SystemColors.Window;

			this.m_HotTrackColor = System.Drawing.Color.Azure;

			this.m_nTabPageIndexAtMouseLocation = -1;

			// Owner drawing makes the base control call OnDrawItem for each tab, which is where
			// the colours below take effect.
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
		}

		/// <summary>
		/// Each colour setter invalidates the control so the new colour shows at the next paint.
		/// </summary>
		[Category("独自")]
		public Color ActiveTabTextColor
		{
			get{ return this.m_ActiveTabTextColor; }
			set{ this.m_ActiveTabTextColor = value; this.Invalidate(); }
		}

		[Category("独自")]
		public Color ActiveTabBackColor
		{
			get{ return this.m_ActiveTabBackColor; }
			set{ this.m_ActiveTabBackColor = value; this.Invalidate(); }
		}

		[Category("独自")]
		public Color InactiveTabTextColor
		{
			get{ return this.m_InactiveTabTextColor; }
			set{ this.m_InactiveTabTextColor = value; this.Invalidate(); }
		}

		[Category("独自")]
		public Color InactiveTabBackColor
		{
			get{ return this.m_InactiveTabBackColor; }
			set{ this.m_InactiveTabBackColor = value; this.Invalidate(); }
		}

		[Category("独自")]
		public Color SelectedTabTextColor
		{
			get{ return this.m_SelectedTabTextColor; }
			set{ this.m_SelectedTabTextColor = value; this.Invalidate(); }
		}

		[Category("独自")]
		public Color SelectedTabBackColor
		{
			get{ return this.m_SelectedTabBackColor; }
			set{ this.m_SelectedTabBackColor = value; this.Invalidate(); }
		}

		[Category("独自")]
		public Color HotTrackColor
		{
			get{ return this.m_HotTrackColor; }
			set{ this.m_HotTrackColor = value; this.Invalidate(); }
		}

		/// <summary>
		/// Returns the first tab whose rectangle holds the point, edges included, or -1; a point on
		/// a border shared by two tabs matches the lower index.
		/// </summary>
		private int FindTabPageIDAtThisLocation( float X, float Y )
		{
			int nID = -1;

			for ( int i = 0; i < this.TabPages.Count; i ++ )
			{
				Rectangle r = this.GetTabRect( i );

				if( X >= r.X && X <= ( r.X +  r.Width ) &&
					Y >= r.Y && Y <= ( r.Y +  r.Height ) )
				{
					nID = i;
					break;
				}
			}

			return nID;
		}

		/// <summary>
		/// Inactive wins over selected, so a selected tab in the inactive list still gets the
		/// inactive text colour; the caller must dispose the new brush.
		/// </summary>
		private SolidBrush GetForeBrush( int nPageIndex, DrawItemState state )
		{
			SolidBrush brush = null;

			if( this.m_InactivePageIndexList.Contains( nPageIndex ) )
			{
				brush = new SolidBrush( this.m_InactiveTabTextColor );
			}
			else if( ( state & DrawItemState.Selected ) == DrawItemState.Selected )
			{
				brush = new SolidBrush( this.m_SelectedTabTextColor );
			}
			else
			{
				brush = new SolidBrush( this.m_ActiveTabTextColor );
			}

			return brush;
		}

		/// <summary>
		/// Same priority as GetForeBrush, with hover checked last, so hovering over the selected
		/// tab keeps SelectedTabBackColor.
		/// </summary>
		private SolidBrush GetBackBrush( int nPageIndex, DrawItemState state )
		{
			SolidBrush brush = null;

			if( this.m_InactivePageIndexList.Contains( nPageIndex ) )
			{
				brush = new SolidBrush( this.m_InactiveTabBackColor );
			}
			else if( ( state & DrawItemState.Selected ) == DrawItemState.Selected )
			{
				brush = new SolidBrush( this.m_SelectedTabBackColor );
			}
			else if( nPageIndex != this.m_nTabPageIndexAtMouseLocation )
			{
				brush = new SolidBrush( this.m_ActiveTabBackColor );
			}
			else
			{
				brush = new SolidBrush( this.m_HotTrackColor );
			}

			return brush;
		}

		/// <summary>
		/// Nothing is invalidated here, so the tab keeps its old colours until the next repaint.
		/// </summary>
		public void ActivateThisPage( int nIndex )
		{
			if( this.m_InactivePageIndexList.Contains( nIndex ) )
			{
				// 内部的にはソート済みである事が前提。
				for( int i = 0; i < this.m_InactivePageIndexList.Count; i ++ )
				{
					if ( this.m_InactivePageIndexList[ i ] == nIndex )
					{
						this.m_InactivePageIndexList.RemoveAt( i );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Deactivating 3 and then 1 leaves the list as [1, 3]; a repeated index is ignored.
		/// </summary>
		public void DeactivateThisPage( int nIndex )
		{
			if( this.m_InactivePageIndexList.Contains( nIndex ) )
			{
				return;
			}
			
			this.m_InactivePageIndexList.Add( nIndex );
			this.m_InactivePageIndexList.Sort();
		}

		public void ActivateAllPages()
		{
			this.m_InactivePageIndexList.Clear();
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);

			SolidBrush foreBrush = GetForeBrush( e.Index, e.State );
			SolidBrush backBrush = GetBackBrush( e.Index, e.State );

			if( foreBrush == null || backBrush == null )
			{
				return;
			}
			
			// Centring on both axes puts the text in the middle of e.Bounds.
			StringFormat stringFormat = new StringFormat();

			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;

			//背景色
			e.Graphics.FillRectangle( backBrush, e.Bounds );

			//フォント色
			e.Graphics.DrawString( this.TabPages[e.Index].Text,
				e.Font,
				foreBrush,
				e.Bounds, stringFormat );
			
			// The helpers create fresh brushes for each draw call, so they are released here.
			foreBrush.Dispose();
			backBrush.Dispose();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			
			// The previous index is kept so that both tabs get repainted: the old one loses the
			// hot-track colour and the new one gains it; moving within one tab repaints nothing.
			int nPrev = this.m_nTabPageIndexAtMouseLocation;
			int nCur = this.FindTabPageIDAtThisLocation( e.X, e.Y );

			this.m_nTabPageIndexAtMouseLocation = nCur;

			if( nCur != nPrev )
			{
				if( nCur != -1 )
				{
					this.Invalidate( this.GetTabRect( nCur ) );
				}
				if( nPrev != -1 )
				{
					this.Invalidate( this.GetTabRect( nPrev ) );
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			int nPrev = this.m_nTabPageIndexAtMouseLocation;

			// Once the mouse leaves the control, OnMouseMove stops firing, so the hover state is
			// reset here to let the last hovered tab revert.
			this.m_nTabPageIndexAtMouseLocation = -1;

			if( nPrev != -1 )
			{
				this.Invalidate( this.GetTabRect( nPrev ) );
			}
		}
	}
}
