/*
 * A WinForms user control that plots three acceleration and three gyro channels against a shared
 * time axis, using two vertical scales. SetData turns received samples into point arrays while
 * holding a mutex, with X in milliseconds after a base time. OnPaint draws the grid through
 * fncSubLine, then the acceleration lines, then calls DrawGyro under the same mutex, then draws
 * the time labels. The setter methods change scales, pens, visibility flags, the caption and the
 * battery image, but none of them repaints, so changes show at the next paint. Both plots put
 * their origin 120 px from the left at mid-height, and X spans m_nXMax ms over Width-170 px.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading; 

namespace AccelViewer
{
	/// <summary>
	/// MyGraphControlAgb の概要の説明です。
	/// </summary>
	public class MyGraphControlAgb : System.Windows.Forms.UserControl
	{
		#region その他プロパティ
		/// <summary>
		/// Half-range of the acceleration scale: values of ±m_nYMax fill the control's height, with
		/// labels and grid lines every 1000 units. Set through SetMaxMG.
		/// </summary>
		private int m_nYMax = 5000;
		/// <summary>
		/// Half-range shown on the gyro labels. The raw value at the top edge is m_nGYMax*10, so
		/// 500 puts label 500 where raw 5000 is drawn. Set through SetMaxDps.
		/// </summary>
		private int m_nGYMax = 500;
		/// <summary>
		/// Time span in ms drawn across Width-170 pixels; set by SetData and used as the X divisor
		/// in every scale transform.
		/// </summary>
		private int m_nXMax = 1000;

		//バッテリ電圧
		private float m_fBatt = 0.0f;
		/// <summary>
		/// Drawn in fncSubLine only when non-null; see SetBatt for when it is replaced.
		/// </summary>
		private Image m_BattImage = null;

		private string m_strLabel = "";

		/// <summary>
		/// Stays DateTime.MinValue until the first SetData, so OnPaint skips the time labels until
		/// then. Its millisecond part also aligns the vertical grid to whole seconds.
		/// </summary>
		private DateTime m_baseTime;
		#endregion

		#region これだけpublic
		/// <summary>
		/// Guards the point arrays so OnPaint and DrawGyro never draw them while SetData is
		/// rebuilding them.
		/// </summary>
		private Mutex mut = new Mutex(); 

		/// <summary>
		/// The six arrays are index-aligned: element i comes from sample i, X is ms after the base
		/// time and Y is the raw sample value. SetData replaces them wholesale.
		/// </summary>
		public Point[] arrPointX ;
		public Point[] arrPointY ;
		public Point[] arrPointZ ;
		public Point[] arrPointGX ;
		public Point[] arrPointGY ;
		public Point[] arrPointGZ ;

		//表示・非表示
		public bool m_checkDspAccel = false;
		public bool m_checkDspX = true;
		public bool m_checkDspY = true;
		public bool m_checkDspZ = true;
		public bool m_checkDspGyro = false;
		public bool m_checkDspGyroX = true;
		public bool m_checkDspGyroY = true;
		public bool m_checkDspGyroZ = true;

		//センサー値微調整
		public int m_adjX = 0;
		public int m_adjY = 0;
		public int m_adjZ = 0;

		//線の太さ
		public int m_iThickness = 1;

		//ペン（線の色）
		public Pen m_PenX = new Pen(Color.Blue, 1);
		/// <summary>
		/// Like m_PenX, each pen is resized in place by SetThickness and disposed and replaced by
		/// SetColor.
		/// </summary>
		public Pen m_PenY = new Pen(Color.Red, 1);
		public Pen m_PenZ = new Pen(Color.Green , 1);
		public Pen m_PenGX = new Pen(Color.Cyan , 1);
		public Pen m_PenGY = new Pen(Color.Fuchsia , 1);
		public Pen m_PenGZ = new Pen(Color.Lime , 1);
		/// <summary>
		/// Fills the strip right of m_nXMax in DrawGyro, hiding line segments past the plot and
		/// giving the gyro labels a blank background.
		/// </summary>
		public Brush m_brushMask = new SolidBrush(Color.White);
		#endregion

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;


		#region 初期処理
		public MyGraphControlAgb()
		{
			// If any step before bInit is set throws, the finally block disposes the half-built
			// control before the exception propagates.
			bool bInit = false ;
			try 
			{
				// デザイナ サポートに必要な呼び出しです。
				InitializeComponent();

				#region フォームのダブルバッファリング
				// ResizeRedraw matters because every scale and label position is derived from
				// Width and Height.
				this.SetStyle(ControlStyles.ResizeRedraw, true);  
				this.SetStyle(ControlStyles.UserPaint, true);  
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);  
				this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true); 
				this.DoubleBuffered = true ;
				#endregion

				bInit = true ;
			}
			finally
			{
				if( !bInit )
					Dispose() ;
			}
		}

		/// <summary> 
		///リソースの後始末を行います。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					m_PenX.Dispose();
					m_PenY.Dispose();
					m_PenZ.Dispose();
					m_PenGX.Dispose();
					m_PenGY.Dispose();
					m_PenGZ.Dispose();
					m_brushMask.Dispose();
					mut.Dispose();
					if(components != null)
						components.Dispose();
					// The return inside try still runs finally, so base.Dispose(true) runs once
					// and the base.Dispose(false) below is skipped.
					return;
				}finally
				{
					base.Dispose( true );
				}
			}
			base.Dispose( false );
			return ;
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MyGraphControlAgb
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Name = "MyGraphControlAgb";
			this.Click += new System.EventHandler(MyGraphControlAgb_Click);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion


		#region データ受けと描画の残務
		/// <summary>
		/// 加速度データの設定
		/// </summary>
		/// <param name="iScaleX">X軸の最大値(0からのパルス数)</param>
		/// <param name="dtBaseTime">データ取得開始日時</param>
		/// <param name="data">データ受信Ver2コマンド構造体</param>
		/// <returns>セットしたデータ数</returns>
		public int SetData(int iScaleX, DateTime dtBaseTime, ref dataReceiveAgbCmd data)
		{
			#region データ処理
			// Held until just before the return, so a paint cannot see a mix of old and new
			// arrays.
			mut.WaitOne(); 

			int i ;
			int dataCount; //データの件数
			int ms;
			int t_ms;
			int s_ms;
			int m_ms;
			int nBaseTime;
			
			// Milliseconds since midnight, the same scale as data.time. For example 01:00:00.000
			// gives 3,600,000.
			nBaseTime = ((dtBaseTime.Hour * 60 + dtBaseTime.Minute) * 60 + dtBaseTime.Second) * 1000 + dtBaseTime.Millisecond;

			//真ん中のゼロ時刻
			m_baseTime = dtBaseTime ;

			//ｘ軸スケールの設定
			m_nXMax = iScaleX;

			// The GZ count alone sizes the arrays. A mismatch is only logged; a shorter list then
			// throws inside the loop and is handled by the catch below.
			dataCount = data.GZ.Count ;

			//データのサイズチェック
			if( dataCount != data.AX.Count ||
				dataCount != data.AY.Count ||
				dataCount != data.AZ.Count ||
				dataCount != data.GX.Count ||
				dataCount != data.GY.Count ||
				dataCount != data.time.Count )
			{
				Debug.WriteLine( "描画データ数不一致！" ) ;
				Debug.WriteLine( "time : " + data.time.Count );
				Debug.WriteLine( "AX   : " + data.AX.Count );
				Debug.WriteLine( "AY   : " + data.AY.Count );
				Debug.WriteLine( "AZ   : " + data.AZ.Count );
				Debug.WriteLine( "GX   : " + data.GX.Count );
				Debug.WriteLine( "GY   : " + data.GY.Count );
				Debug.WriteLine( "GZ   : " + data.GZ.Count );
			}

			arrPointX = new Point[dataCount] ;
			arrPointY = new Point[dataCount] ;
			arrPointZ = new Point[dataCount] ;
			arrPointGX = new Point[dataCount] ;
			arrPointGY = new Point[dataCount] ;
			arrPointGZ = new Point[dataCount] ;

			try
			{
				// Walks backwards from the last sample. The first sample older than the base time
				// is placed at X=0, and the loop stops, so all earlier elements keep the default
				// Point (0,0).
				for(i=dataCount-1;i>=0;i--)
				{
					//描画する配列の作成(ここで位置調整)
					if (data.time[i] < nBaseTime)
					{
						arrPointX[i].X=0;
						arrPointX[i].Y= data.AX[i];
						arrPointY[i].X=0;
						arrPointY[i].Y= data.AY[i];
						arrPointZ[i].X=0;
						arrPointZ[i].Y= data.AZ[i];
						arrPointGX[i].X=0;
						arrPointGX[i].Y= data.GX[i];
						arrPointGY[i].X=0;
						arrPointGY[i].Y= data.GY[i];
						arrPointGZ[i].X=0;
						arrPointGZ[i].Y= data.GZ[i];
						break;
					}
					
					// The minute/second/ms split rebuilds the same offset. For example 123,456 ms
					// gives 2, then 3, then 456, and X = 120000+3000+456 = 123456.
					ms = data.time[i]-nBaseTime;
					//m
					t_ms = ms / 60000;
					ms = ms - (t_ms*60000);
					//s
					s_ms = ms / 1000;
					ms = ms - (s_ms*1000);
					//ms
					m_ms = ms;

					arrPointX[i].X=(t_ms*60000)+(s_ms*1000)+m_ms;
					arrPointX[i].Y= data.AX[i];
					arrPointY[i].X=(t_ms*60000)+(s_ms*1000)+m_ms;
					arrPointY[i].Y= data.AY[i];
					arrPointZ[i].X=(t_ms*60000)+(s_ms*1000)+m_ms;
					arrPointZ[i].Y= data.AZ[i];

					arrPointGX[i].X=(t_ms*60000)+(s_ms*1000)+m_ms;
					arrPointGX[i].Y= data.GX[i];
					arrPointGY[i].X=(t_ms*60000)+(s_ms*1000)+m_ms;
					arrPointGY[i].Y= data.GY[i];
					arrPointGZ[i].X=(t_ms*60000)+(s_ms*1000)+m_ms;
					arrPointGZ[i].Y= data.GZ[i];
				}
			}
			catch(Exception  ec )
			{
				// Only arrPointX and arrPointGX are nulled, and those are the arrays the draw code
				// checks before drawing each group. The method then returns 0.
				Debug.WriteLine( "描画処理エラー\n[" + ec.Message + "]\n" );
				arrPointX = null;
				arrPointGX = null;
				dataCount = 0;
			}
			mut.ReleaseMutex();			
			#endregion

			// The count includes the elements that precede the base time.
			return dataCount;
		}
		#endregion

		#region グラフ線描画
		/// <summary>
		/// Draws the static parts: Y labels, caption, battery, acceleration grid and gyro grid. It
		/// leaves the Graphics in the gyro transform, which OnPaint then overwrites.
		/// </summary>
		public void fncSubLine(System.Drawing.Graphics g)
		{
			int i;
			float w;
			int y,x;
			Point[] ptTmp ;

			// draw Y-Axis

			Font font = new Font("small font", 6);
			g.TranslateTransform(120, (float)(this.Height*0.5) );
			SizeF  s = g.MeasureString("-99999", font);
			PointF p;

			RectangleF rectTmp=new RectangleF() ;

			StringFormat  format = new StringFormat();
			format.Alignment = StringAlignment.Far ;

			// With m_nYMax 5000 and Height 400, i runs -5..5 and w = 40*i. So i=-5 sits 200 px
			// above center and is labeled 5000, because screen Y grows downward.
			for (i = m_nYMax/-1000; i <= m_nYMax/1000; i++)
			{
				w = (float)(this.Height / (m_nYMax * 0.002) * i) ;
				p = new PointF(-30, s.Height * -0.5f + w);
				rectTmp = new RectangleF(p, s);
				g.DrawString(string.Format("{0, 5}", (i*-1000)), font, Brushes.Black, rectTmp, format);
			}
			font.Dispose();
			font = new Font("small font", 10, FontStyle.Bold);
			RectangleF rect = new RectangleF(-120, -8.0f, 100.0f, 16.0f);
			g.DrawString(m_strLabel, font, Brushes.Black, rect);

			if(m_BattImage != null)
			{
				Rectangle r = new Rectangle(-95,12,40,16);  

				g.DrawImage(m_BattImage,r);

				font.Dispose();
				font = new Font("small font", 10);
				g.DrawString(Convert.ToString(m_fBatt) + "V",font,Brushes.Black,-90,30); 
			}
			
			// The matrix flips Y so positive values go up, and the appended translation moves the
			// origin after the flip. The prepended scale maps m_nXMax to Width-170 px and ±m_nYMax
			// to the full height.
			Matrix m = new Matrix(1,0,0,-1,0,0);
			g.Transform = m;

			g.TranslateTransform(120, (float)(this.Height/2), MatrixOrder.Append);
			g.ScaleTransform((float)(this.Width - 170) / (float)m_nXMax, (float)this.Height / (m_nYMax * 2.0f));

			ptTmp = new Point[1];
			ptTmp[0].X = 120 ;
			ptTmp[0].Y = 0;
			g.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Page,System.Drawing.Drawing2D.CoordinateSpace.World ,ptTmp);

			// draw X-Axis
			int startX;
			// Puts vertical lines on whole wall-clock seconds. A base time at .250 s gives lines
			// at 750, 1750 and so on. At .000 the first line is at 1000.
			startX = 1000 - m_baseTime.Millisecond;

			if (startX < m_nXMax)
			{
				for (i = startX; i < m_nXMax; i = i + 1000)
				{
					y = m_nYMax;
					x = i;
					g.DrawLine(Pens.LightGray, x, y, x, -y);
				}
			}

			// Draws horizontal lines from -m_nYMax every 1000 while below m_nYMax. So with 5000
			// the top line is at 4000 and the top edge itself gets none.
			y=m_nYMax;
			i=-y;
			if (i < y)
			{
				do
				{
					g.DrawLine(Pens.LightGray, 0, i, m_nXMax, i);
					i = i + 1000;
				}while (i < m_nYMax ) ;
			}
			#region 基準線
			g.DrawLine(Pens.Black, 0, 0, m_nXMax, 0);
			// ±20000 spans the full height whenever m_nYMax is at most 20000.
			g.DrawLine(Pens.Black, 0, 20000, 0, -20000);
			#endregion

			#region  ジャイロ画面へ移行
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;

			Matrix m2 = new Matrix(1,0,0,-1,0,0);
			g.Transform = m2;

			g.TranslateTransform(120, (float)(this.Height/2), MatrixOrder.Append);
			// Same origin and X scale as the acceleration plot, but ±m_nGYMax*10 raw units fill
			// the height.
			g.ScaleTransform((float)(this.Width - 170) / (float)m_nXMax, (float)this.Height / (m_nGYMax*20.0f));
			#endregion

			#region グラフ的な線
			// Gyro grid every 1000 raw units, which matches one gyro label step of 100.
			y=m_nGYMax;
			i=y*-10;
			if (i < y*10)
			{
				do
				{
					g.DrawLine(Pens.Silver, 0, i, m_nXMax, i);
					i = i + 1000;
				}while (i < m_nGYMax*10) ;
			}
			#endregion
			font.Dispose();
			format.Dispose();
			m.Dispose();
			m2.Dispose();
		}
		#endregion

		#region ジャイロ線描画
		/// <summary>
		/// Reads the point arrays, so it must run while mut is held; OnPaint calls it that way.
		/// </summary>
		public void DrawGyro(System.Drawing.Graphics g)
		{
			//Draw
			//Gyro

			int i;
			float w;
			Point[] ptTmp ;
			int x;
			Matrix m2;
			Font font = new Font("small font", 6);

			g.ResetTransform();
			#region  ジャイロ画面へ移行
			g.CompositingMode = CompositingMode.SourceOver;

			m2 = new Matrix(1,0,0,-1,0,0);
			g.Transform = m2;

			g.TranslateTransform(120, (float)(this.Height/2), MatrixOrder.Append);
			g.ScaleTransform((float)(this.Width - 170) / (float)m_nXMax, (float)this.Height / (m_nGYMax*20.0f));
			#endregion

			if( m_checkDspGyro  )
			{
				// Only GX is checked for null and length. GY and GZ come from the same SetData
				// call and share its length, while after a failed SetData GX is null, which skips
				// all three.
				if( (ptTmp = this.arrPointGX) != null ) if( ptTmp.Length > 1 )
				{
					if( m_checkDspGyroX ) g.DrawLines(this.m_PenGX, ptTmp);
					if( m_checkDspGyroY ) g.DrawLines(this.m_PenGY, this.arrPointGY);
					if( m_checkDspGyroZ ) g.DrawLines(this.m_PenGZ, this.arrPointGZ);
				}
			}

			x = m_nXMax;
			// The strip is (x/500)*50 data units wide, about a tenth of m_nXMax (10000 gives
			// 1000), and spans raw -10000..10000. Because it is filled after all lines, it covers
			// both plots past the right edge.
			g.FillRectangle(m_brushMask,x,-10000,(int)(x/500)*50,20000);
			g.DrawLine(Pens.Black, x, -10000, x, 20000);

			#region 基準
			//ジャイロ
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;

			g.TranslateTransform(120, (float)(this.Height*0.5));

			//X-Axis Value
			SizeF s = g.MeasureString("-9999", font);
			PointF p;

			RectangleF rectTmp=new RectangleF() ;

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Far ;

			// Right-edge labels. With m_nGYMax 500, i runs -5..5 and the labels go from 500 at the
			// top to -500 at the bottom, matching the gyro grid spacing.
			for (i = m_nGYMax/-100; i <= m_nGYMax/100; i++)
			{
				w = (float)(this.Height / (m_nGYMax * 0.02) * i);
				p = new PointF((float)this.Width - 170, (float)s.Height * -0.5f + w);
				rectTmp = new RectangleF(p, s);
				g.DrawString(string.Format("{0, 4}", (i*-100)), font, Brushes.Black, rectTmp, format);
			}
			#endregion
			font.Dispose();
			format.Dispose();
			m2.Dispose();
		}
		#endregion

		#region 描画イベント

		/// <summary>
		/// Order matters: grid first, then lines, then the mask and gyro labels over the lines,
		/// then the time labels on top.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			fncSubLine(e.Graphics);
			if(this.DesignMode == false)
			{
				float w;
				Point[] ptTmp ;
				int x;
				float y;
				string str;

				#region  文字表示用フォント
				Font font = new Font("small font", 6);

				//Draw
				//Accel
				e.Graphics.TranslateTransform(120, (float)(this.Height*0.5));
				#endregion

				#region フォーカス合わせ非
				Matrix m = new Matrix(1,0,0,-1,0,0);
				e.Graphics.Transform = m;

				e.Graphics.TranslateTransform(120, (float)(this.Height/2), MatrixOrder.Append);
				e.Graphics.ScaleTransform((float)(this.Width - 170) / (float)m_nXMax, (float)this.Height / (m_nYMax * 2.0f));
				#endregion

				#region センサー値表示
				// Held across the acceleration drawing and DrawGyro, so all six arrays come from
				// one SetData call.
				mut.WaitOne(); 
				if( m_checkDspAccel )
				{
					if( (ptTmp = this.arrPointX) != null ) if( ptTmp.Length > 1 )
					{
						//ここでONOFF切り替え
						if( m_checkDspX ) e.Graphics.DrawLines(this.m_PenX, ptTmp);
						if( m_checkDspY ) e.Graphics.DrawLines(this.m_PenY, this.arrPointY);
						if( m_checkDspZ ) e.Graphics.DrawLines(this.m_PenZ, this.arrPointZ);
					}
				}

				#region y軸とx軸
				DrawGyro(e.Graphics);
				mut.ReleaseMutex();			
				// DrawGyro left a pixel-only transform, so this draws the axis at pixel 120 over
				// the full height, on top of the lines.
				e.Graphics.DrawLine(Pens.Black, 0, 20000, 0, -20000);

				#endregion

				#endregion

				//タイム表示
				#region 時間軸
				e.Graphics.ResetTransform();
				e.Graphics.CompositingMode = CompositingMode.SourceOver;

				e.Graphics.TranslateTransform(120, (float)(this.Height*0.5));

				if (m_baseTime > System.DateTime.MinValue)
				{
					float subx;
					// Label step in seconds: 10 when m_nXMax ≥ 30000 ms, 1 below 10000, otherwise
					// 5.
					if( m_nXMax >= 30000 )
						x = 10;
					else if( m_nXMax < 10000 )
						x = 1;
					else
						x = 5;

					DateTime dtTime = m_baseTime;
					// Rounds up to the next multiple of x seconds. For example 12:34:07.250 with
					// x=5 adds 3 s and drops 250 ms, giving 12:34:10.000 and iMs = 2750. A second
					// that is already a multiple gets a full x extra.
					dtTime = dtTime.AddSeconds( x - (m_baseTime.Second % x) );
					dtTime = dtTime.AddMilliseconds( -m_baseTime.Millisecond );
					TimeSpan dtSpanStart = dtTime - m_baseTime;
					Font fontSmallCharacter = new Font("small font", 7) ;
					int iMs = (dtSpanStart.Seconds * 1000) + dtSpanStart.Milliseconds ;
					int sec = 0;

					if( iMs < m_nXMax )
					{
						w = x * 1000 ;
						do {
							subx = (float)((this.Width - 170) / (float)m_nXMax * (float)iMs) ;
							DateTime dt = dtTime.AddSeconds(sec) ;
							str = dt.Minute.ToString("00") + ":" + dt.Second.ToString("00") ;
							SizeF sizeStr = e.Graphics.MeasureString( str, fontSmallCharacter);

							// Skips labels whose left edge would cross the Y axis at the origin.
							if( subx - sizeStr.Width * 0.5f > 0 )
							{
								y = this.Height * 0.5f ;
								// WhiteSmoke matches BackColor, so this erases the grid behind the
								// text, 1.3 text heights above the bottom edge.
								e.Graphics.FillRectangle(
									Brushes.WhiteSmoke, 
									subx - sizeStr.Width * 0.5f,
									y - sizeStr.Height * 1.3f,
									sizeStr.Width,
									sizeStr.Height ) ;

								y = this.Height * 0.5f ;
								e.Graphics.DrawString( str, fontSmallCharacter, Brushes.Black, subx - sizeStr.Width * 0.5f, y - sizeStr.Height * 1.3f);
							}

							iMs += (int)w ;
							sec+=x;
						} while( iMs < m_nXMax );
					}
					fontSmallCharacter.Dispose();
				}
				#endregion
				font.Dispose();
				m.Dispose();
			}
		}

		private void MyGraphControlAgb_Click(object sender, System.EventArgs e)
		{
			// A click only forces a repaint from the current arrays.
			this.Invalidate();
		}
		#endregion
		/// <summary>
		/// The voltage is always stored, but the image is replaced only when the voltage is
		/// non-zero, so a zero reading keeps the previous image.
		/// </summary>
		public void SetBatt( float fBatt, Image BattImage )
		{
			m_fBatt = fBatt;   
			if( fBatt != 0 )
				m_BattImage = BattImage;
		}

		public void SetLabel( string strLabel )
		{
			m_strLabel = strLabel ;
		}

		/// <summary>
		/// Ｙ軸の値を設定する
		/// </summary>
		/// <param name="nMaxMG">値を入れて下さい</param>
		/// <returns>設定出来なかったら falseを返します</returns>
		public bool SetMaxMG(int nMaxMG)
		{
			// No range check is made; the value is used as a divisor in the scale transforms and
			// label spacing.
			m_nYMax = nMaxMG ;
			return true;
		}

		public bool SetMaxDps(int nMaxDps)
		{
			m_nGYMax= nMaxDps ;
			return true;
		}

		/// <summary>
		/// センサー値表記の線の太さを決める
		/// </summary>
		/// <param name="iThickness">値を入れて下さい</param>
		public void SetThickness(int iThickness)
		{
			// Changes widths in place. SetColor builds new pens from m_iThickness, so the
			// thickness survives color changes.
			m_iThickness = iThickness  ;
			m_PenX.Width = m_iThickness;
			m_PenY.Width = m_iThickness;
			m_PenZ.Width = m_iThickness;
			m_PenGX.Width = m_iThickness;
			m_PenGY.Width = m_iThickness;
			m_PenGZ.Width = m_iThickness;
		}

		/// <summary>
		/// センサー値表記ON/OFF
		/// </summary>
		/// <param name="chkAcl">加速度のON/OFF</param>
		/// <param name="chkX">加速度のX</param>
		/// <param name="chkY">加速度のY</param>
		/// <param name="chkZ">加速度のZ</param>
		/// <param name="chkGyr">角速度のON/OFF</param>
		/// <param name="chkGX">角速度X</param>
		/// <param name="chkGY">角速度Y</param>
		/// <param name="chkGZ">角速度Z</param>
		public void SetDspLine(bool chkAcl,bool chkX,bool chkY,bool chkZ,bool chkGyr,bool chkGX,bool chkGY,bool chkGZ)
		{
			bool bFlag ;

			// The flags are read at the next paint.
			bFlag = chkAcl ;
			m_checkDspAccel = bFlag;

			bFlag = chkX ;
			m_checkDspX = bFlag;

			bFlag = chkY ;
			m_checkDspY = bFlag;

			bFlag = chkZ ;
			m_checkDspZ = bFlag;

			bFlag = chkGyr ;
			m_checkDspGyro = bFlag;

			bFlag = chkGX ;
			m_checkDspGyroX = bFlag;

			bFlag = chkGY ;
			m_checkDspGyroY = bFlag;

			bFlag = chkGZ ;
			m_checkDspGyroZ = bFlag;
		}

		/// <summary>
		/// 計測値の校正
		/// </summary>
		/// <param name="x">X座標</param>
		/// <param name="y">Y座標</param>
		/// <param name="z">Z座標</param>
		public void SetAdjust(int x,int y,int z)
		{
			m_adjX = x ;
			m_adjY = y ;
			m_adjZ = z ;
		}

		/// <summary>
		/// X,Y,Zの線の色
		/// </summary>
		/// <param name="x">Ｘの線の色</param>
		/// <param name="y">Ｙの線の色</param>
		/// <param name="z">Ｚの線の色</param>
		public void SetColor(Color x,Color y,Color z,Color gx,Color gy,Color gz)
		{
			// Each old pen is disposed before its replacement is assigned.
			m_PenX.Dispose();
			m_PenX = new Pen(x, m_iThickness);
			m_PenY.Dispose();
			m_PenY = new Pen(y, m_iThickness);
			m_PenZ.Dispose();
			m_PenZ = new Pen(z, m_iThickness);
			m_PenGX.Dispose();
			m_PenGX = new Pen(gx, m_iThickness);
			m_PenGY.Dispose();
			m_PenGY = new Pen(gy, m_iThickness);
			m_PenGZ.Dispose();
			m_PenGZ = new Pen(gz, m_iThickness);
		}
	}
}
