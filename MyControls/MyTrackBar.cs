/*
 * Draws a horizontal track bar and lets the user move its handle with the left mouse button. The
 * handle's position is a normalized value, and the event is raised when a press lands on the line
 * and during a drag. OnPaint paints three layers in order: a sub line shifted right and down by
 * SubLineOffset, the main line over it, and the rectangular handle on top. A left press on the
 * line band sets the drag flag and jumps to the pointer; each move then recomputes the location,
 * and the event fires only after a change larger than a small threshold. Release clears the drag
 * flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace MyControls
{
	public class MyTrackBar : Control
	{
		/// <summary>
		/// トラックバーのトラックバー位置。0.0～1.0の範囲で正規化されている。
		/// </summary>
		private float m_fTrackLocation;
		/// <summary>
		/// メインのラインの色。
		/// </summary>
		private Color m_MainLineColor;
		/// <summary>
		/// 無効化時のメインラインの色
		/// </summary>
		private Color m_DisabledMainLineColor;
		/// <summary>
		/// サブラインの色。
		/// </summary>
		private Color m_SubLineColor;
		/// <summary>
		/// サブラインのオフセット。0.0～cfLineWidth の範囲で取る。
		/// これを元に、m_MainLineColor, m_SubLineColor それぞれの長方形領域を算出する。
		/// </summary>
		private float m_fSubLineOffset;
		/// <summary>
		/// True from a left press that hits the line band until the next left release; only while
		/// it is true do mouse moves change the location.
		/// </summary>
		private bool m_bIsTrackControlSelected;

		/// <summary>
		/// Location reported by the last raised event; a drag step fires again only once it differs
		/// from this by more than cfDraggingDetectThreshold.
		/// </summary>
		private float m_fPrevRefreshedTrackLocation;

		private const float cfLineWidth = 6f;
		private const float cfOffsetX = 4f;
		private const float cfTrackControlSizeX = 6f;
		private const float cfTrackControlSizeY = 20f;
		/// <summary>
		/// Extra pixels of slack around the line band for the hit test in IsOnLine.
		/// </summary>
		private const float cfSelectionDetectionThreshold = 4f;
		/// <summary>
		/// In normalized units, not pixels: 0.01 is one percent of the track length.
		/// </summary>
		private const float cfDraggingDetectThreshold = 0.01f;


		public event EventHandler ChangeTrackLocation;

		public MyTrackBar()
		{
			this.BackColor = Color.White;

			this.m_fTrackLocation = 0f;
			this.m_MainLineColor = Color.LightGreen;
			this.m_DisabledMainLineColor = Color.FromArgb( 220, 220, 220 );
			this.m_SubLineColor = Color.DarkGray;
			this.m_fSubLineOffset = 3f;
			this.m_bIsTrackControlSelected = false;
			this.m_fPrevRefreshedTrackLocation = 0f;

			this.ChangeTrackLocation = null;
		}

		/// <summary>
		/// プロパティ：トラックバーのトラックバー位置。0.0～1.0の範囲で正規化されている。
		/// </summary>
		[Category("独自")]
		public float TrackLocation 
		{
			get { return this.m_fTrackLocation; }
			set
			{
				// Stores any value without a range check and raises no event, unlike a mouse
				// press.
				this.m_fTrackLocation = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// プロパティ：メインのラインの色。
		/// </summary>
		[Category("独自")]
		public Color MainLineColor
		{
			get { return this.m_MainLineColor; }
			set
			{
				this.m_MainLineColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// プロパティ：無効化時のメインラインの色
		/// </summary>
		[Category("独自")]
		public Color DisabledMainLineColor
		{
			get { return this.m_DisabledMainLineColor; }
			set
			{
				this.m_DisabledMainLineColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// プロパティ：サブラインの色。
		/// </summary>
		[Category("独自")]
		public Color SubLineColor
		{
			get { return this.m_SubLineColor; }
			set
			{
				this.m_SubLineColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// プロパティ：サブラインのオフセット。0.0～cfLineWidth の範囲で取る。
		/// </summary>
		[Category("独自")]
		public float SubLineOffset
		{
			get { return this.m_fSubLineOffset; }
			set
			{
				this.m_fSubLineOffset = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// サブラインを描画する
		/// </summary>
		/// <param name="g">Graphics</param>
		private void DrawSubLine( Graphics g )
		{
			// Same width as the main line but moved right and down by the offset, so it shows as a
			// shadow. With Width 100 and offset 3, main spans x 4..93 and sub spans x 7..96.
			// Height / 2 is integer division, so Height 25 gives top 12 - 3 = 9.
			RectangleF rec = new RectangleF( cfOffsetX + this.m_fSubLineOffset, 
											 this.Size.Height / 2 - cfLineWidth / 2 + this.m_fSubLineOffset,
											 this.Size.Width - cfOffsetX * 2 - this.m_fSubLineOffset,
											 cfLineWidth );

			SolidBrush brush = new SolidBrush( this.m_SubLineColor );

			g.FillRectangle( brush, rec );

			brush.Dispose();
		}

		/// <summary>
		/// メインラインを描画する
		/// </summary>
		/// <param name="g">Graphics</param>
		private void DrawMainLine( Graphics g )
		{
			// Painted after the sub line so it covers the overlap.
			RectangleF rec = new RectangleF( cfOffsetX, 
											 this.Size.Height / 2 - cfLineWidth / 2,
											 this.Size.Width - cfOffsetX * 2 - this.m_fSubLineOffset,
											 cfLineWidth );
			SolidBrush brush;

			if( this.Enabled )
			{
				brush = new SolidBrush( this.m_MainLineColor );
			}
			else
			{
				brush = new SolidBrush( this.m_DisabledMainLineColor );
			}

			g.FillRectangle( brush, rec );

			brush.Dispose();
		}

		/// <summary>
		/// トラックバーコントロールを描画する
		/// </summary>
		/// <param name="g">Graphics</param>
		private void DrawTrackControl( Graphics g )
		{
			// Maps 0..1 onto the main line's span. With Width 100, offset 3 and location 0.5, the
			// centre is 4 + 89 * 0.5 = 48.5 and the handle's left edge is 45.5.
			float fX = cfOffsetX + ( ( this.Size.Width - cfOffsetX * 2 - this.m_fSubLineOffset ) * this.m_fTrackLocation );
			RectangleF rec = new RectangleF( fX - cfTrackControlSizeX / 2,
											 this.Size.Height / 2 - cfTrackControlSizeY / 2,
											 cfTrackControlSizeX,
											 cfTrackControlSizeY );
			SolidBrush brush;

			if( this.Enabled )
			{
				brush = new SolidBrush( this.m_MainLineColor );
			}
			else
			{
				brush = new SolidBrush( this.m_DisabledMainLineColor );
			}

			g.FillRectangle( brush, rec );

			brush.Dispose();

			// The outline is drawn after the fill so the fill does not cover it.
			Pen pen = new Pen( Color.Black );

			g.DrawRectangle( pen, rec.X, rec.Y, rec.Width, rec.Height );

			pen.Dispose();
		}

		/// <summary>
		/// 左クリックが押下された
		/// </summary>
		/// <param name="X">押下時のX座標</param>
		/// <param name="Y">押下時のY座標</param>
		private void OnLeftMouseDown( int X, int Y )
		{
			// トラックバー上がクリックされた
			if( this.IsOnLine( X, Y ) )
			{
				// クリックされた位置へトラックバーを移動
				this.m_bIsTrackControlSelected = true;

				// The press may lie slightly beyond either end of the line; GetTrackLocationFromX
				// clamps it to 0..1.
				this.m_fTrackLocation = this.GetTrackLocationFromX( X );

				// 再描画
				this.Invalidate();

				// クリックされた時点でイベント発火を行う。
				this.m_fPrevRefreshedTrackLocation = this.m_fTrackLocation;

				// イベント発火
				this.OnChangeTrackLocation( EventArgs.Empty );
			}
		}

		/// <summary>
		/// トラックバー上かどうかを判定する。
		/// </summary>
		/// <param name="X">判定対象X座標</param>
		/// <param name="Y">判定対象Y座標</param>
		/// <returns>Y座標がトラックバー上ならtrue</returns>
		private bool IsOnLine( int X, int Y )
		{
			// The left limit is 0, not cfOffsetX. The right limit is the main line's end plus the
			// threshold. With Height 25, Y must be within 12 - 3 - 4 = 5 and 12 + 3 + 4 = 19.
			if( X >= 0 )
				if( X <= ( this.Size.Width - cfOffsetX - this.m_fSubLineOffset ) + cfSelectionDetectionThreshold )
					if( Y >= ( this.Height / 2 ) - ( cfLineWidth / 2 ) - cfSelectionDetectionThreshold )
						if( Y <= ( this.Height / 2 ) + ( cfLineWidth / 2 ) + cfSelectionDetectionThreshold )
							return true;

			return false;
		}

		/// <summary>
		/// X座標に対応するトラックバーの位置を取得する。
		/// </summary>
		/// <param name="X">トラックバーコントロール上のX座標</param>
		/// <returns>トラックバーの位置</returns>
		private float GetTrackLocationFromX( int X )
		{
			float f;

			// Below cfOffsetX gives 0 and past the main line's end gives 1; otherwise the value is
			// linear. With Width 100 and offset 3, X 50 gives 46 / 89, about 0.517.
			if( X >= cfOffsetX )
			{
				if( X <= ( this.Size.Width - cfOffsetX - this.m_fSubLineOffset ) )
				{
					f = ( X - cfOffsetX ) / ( this.Size.Width - this.m_fSubLineOffset - cfOffsetX * 2 );
				}
				else
				{
					f = 1;
				}
			}
			else
			{
				if( X < cfOffsetX )
				{
					f = 0;
				}
				else
				{
					f = 1;
				}
			}

			return f;
		}

		/// <summary>
		/// マウス移動時
		/// </summary>
		/// <param name="X">移動時のX座標</param>
		/// <param name="Y">移動時のY座標</param>
		private void OnMouseMove( int X, int Y )
		{
			// トラックバーのつまみ(?)が選択されている状態でマウスが移動した
			if( this.m_bIsTrackControlSelected )
			{
				// Recomputed on every move, but the event is gated. With prev 0.50, a move to
				// 0.505 raises nothing; a move to 0.52 raises it and makes 0.52 the new reference.
				this.m_fTrackLocation = this.GetTrackLocationFromX( X );

				if( Math.Abs( this.m_fTrackLocation - this.m_fPrevRefreshedTrackLocation ) > cfDraggingDetectThreshold )
				{
					this.m_fPrevRefreshedTrackLocation = this.m_fTrackLocation;
					this.OnChangeTrackLocation( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// 左クリックが解放された
		/// </summary>
		/// <param name="X">解放された時点でのX座標</param>
		/// <param name="Y">解放された時点でのY座標</param>
		private void OnLeftMouseUp( int X, int Y )
		{
			// Only left releases reach here, wherever the pointer is, so a drag ends even off the
			// line.
			this.m_bIsTrackControlSelected = false;

			// Reset so the next press starts from a fresh reference; OnLeftMouseDown overwrites it
			// anyway.
			this.m_fPrevRefreshedTrackLocation = 0;
		}

		/// <summary>
		/// イベント発火。
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnChangeTrackLocation( EventArgs e )
		{
			// Without subscribers the delegate is null, so raising it directly would throw.
			if ( this.ChangeTrackLocation != null )
			{
				this.ChangeTrackLocation( this, e);
			}
		}

		/// <summary>
		/// Unlike the TrackLocation setter, this does nothing while disabled and silently ignores
		/// values outside 0..1 instead of clamping. It repaints at once with Refresh and raises no
		/// ChangeTrackLocation.
		/// </summary>
		public void SetTrackLocation( float fTrackLocation )
		{
			if( !this.Enabled )
			{
				return;
			}

			if( fTrackLocation >= 0 && fTrackLocation <= 1 )
			{
				this.m_fTrackLocation = fTrackLocation;

				this.Refresh();
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			// Base first, so Paint subscribers draw before the bar is painted over them.
			base.OnPaint(e);

			// サブライン描画
			this.DrawSubLine( e.Graphics );
			// メインライン描画
			this.DrawMainLine( e.Graphics );
			// トラックバーコントロール描画
			this.DrawTrackControl( e.Graphics );
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// Only the left button starts a drag; other buttons just go to the base handler.
			if( e.Button == MouseButtons.Left )
			{
				this.OnLeftMouseDown( e.X, e.Y );
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// Every move, with or without buttons, reaches the private overload, which ignores it
			// unless a drag is active.
			this.OnMouseMove( e.X, e.Y );
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if( e.Button == MouseButtons.Left )
			{
				this.OnLeftMouseUp( e.X, e.Y );
			}
		}
	}
}
