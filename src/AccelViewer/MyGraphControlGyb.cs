/*
 * Draws a live gyroscope chart for three axes. SetData turns the samples in a dataReceiveGybCmd
 * into point arrays whose X is milliseconds after a base time, and OnPaint plots them with value
 * labels, a grid, clock-time ticks, a caption and an optional battery readout. SetData and OnPaint
 * take one shared mutex, so the arrays are never rebuilt while they are being drawn. The Set*
 * methods only store settings without repainting, so their values show on the next paint, such as
 * one caused by a click or a resize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;    // Mutexを使用するのに必要

namespace AccelViewer
{
	/// <summary>
	/// MyGraphControlGyb の概要の説明です。
	/// </summary>
	public class MyGraphControlGyb : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Half the vertical range in dps: the chart spans -m_nYMax to +m_nYMax, with a label every
        /// 100 dps. Changed by SetMaxDps.
        /// </summary>
        int m_nYMax = 500;      // 縦軸 (角速度) 範囲 [dps]
        /// <summary>
        /// Time span across the plot width in milliseconds, replaced on each SetData call by its
        /// iScaleX argument.
        /// </summary>
        int m_nXMax = 1000;      // 横軸 (時間) 範囲  [ms]
        float m_fBatt;
        System.Drawing.Image m_BattImage;
        string m_strLabel;
        /// <summary>
        /// Time at the left edge, from the last SetData call; while it is still DateTime.MinValue,
        /// OnPaint skips the clock labels.
        /// </summary>
        DateTime m_baseTime;
        /// <summary>
        /// Held by SetData while it rebuilds the point arrays and by OnPaint while it draws them.
        /// </summary>
        System.Threading.Mutex mut = new System.Threading.Mutex();

        /// <summary>
        /// Per-axis gyro points filled by SetData: X is milliseconds after the base time, Y is the
        /// raw sample value.
        /// </summary>
        public Point[] arrPointX;
        public Point[] arrPointY;
        public Point[] arrPointZ;
        public Point[] arrPointGX;
        public Point[] arrPointGY;
        public Point[] arrPointGZ;
        public Point[] arrPointAD1;
        public Point[] arrPointAD2;
		public bool m_checkDspAccel;
		public bool m_checkDspX;
		public bool m_checkDspY;
		public bool m_checkDspZ;
		public bool m_checkDspGyro;
		/// <summary>
		/// OnPaint draws each gyro axis only when its flag is true; set through SetDspLine.
		/// </summary>
		public bool m_checkDspGyroX;
		public bool m_checkDspGyroY;
		public bool m_checkDspGyroZ;
		public bool m_checkDspAD;
		public bool m_checkDspAD1;
		public bool m_checkDspAD2;

        /// <summary>
        /// Line pens for the three axes, replaced by SetColor and disposed in Dispose.
        /// </summary>
        public Pen m_PenX = new Pen(System.Drawing.Color.Blue, 1.0f);
        public Pen m_PenY = new Pen(System.Drawing.Color.Red, 1.0f);
        public Pen m_PenZ = new Pen(System.Drawing.Color.Green, 1.0f);
        public Brush m_brushMask = new SolidBrush(System.Drawing.Color.White); 
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MyGraphControlGyb()
		{
            // この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			//
			InitializeComponent();

            // Each paint lays everything out from Width and Height, so a resize must repaint the
            // whole control; double buffering keeps that redraw from flickering.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.DoubleBuffered = true;
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Pens, mutex and container are released only on explicit disposal; the base class is
			// disposed even if one of these throws.
			try
			{
				if( disposing )
				{
					m_PenX.Dispose();
					m_PenY.Dispose();
					m_PenZ.Dispose();
					mut.Dispose();
                    if (components != null)
                        components.Dispose();
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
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
			// MyGraphControlGyb
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Name = "MyGraphControlGyb";
            this.Click += new System.EventHandler(this.MyGraphControlGyb_Click);
            this.ResumeLayout(false);
		}
        #endregion

        // データを読み込んで表示用に変換する。
        public int SetData(int iScaleX, DateTime dtBaseTime, ref dataReceiveGybCmd data)
        {
            // Waits until OnPaint is done with the arrays; it is released after the catch, so an
            // exception in the loop does not leave it held.
            mut.WaitOne();

            // 整数値に変換
            int baseTime = (((dtBaseTime.Hour * 60 + dtBaseTime.Minute) * 60 + dtBaseTime.Second) * 1000 + dtBaseTime.Millisecond);

            m_baseTime = dtBaseTime;
            m_nXMax = iScaleX;
            // GZ sets the array length; a count mismatch with the other lists is only logged, and
            // processing goes on.
            int count = data.GZ.Count;
            // 数値がそれぞれあっているか調べる
            if (count != data.GX.Count || count != data.GY.Count || count != data.time.Count)
            {
                System.Diagnostics.Debug.WriteLine("描画データ数不一致！");
                System.Diagnostics.Debug.WriteLine("time : " + data.time.Count);
                System.Diagnostics.Debug.WriteLine("GX   : " + data.GX.Count);
                System.Diagnostics.Debug.WriteLine("GY   : " + data.GY.Count);
                System.Diagnostics.Debug.WriteLine("GZ   : " + data.GZ.Count);
            }
            arrPointX = new Point[count];
            arrPointY = new Point[count];
            arrPointZ = new Point[count];

            try
            {
                // Walks from the newest sample backwards. The first sample older than the base
                // time is pinned to X = 0 so the line reaches the left edge, and the walk stops
                // there.
                for (int i = count - 1; i >= 0; i--)
                {
                    // 最新から取りだして描画用に変換
                    if(data.time[i] < baseTime)
                    {
                        arrPointX[i].X = 0;
                        arrPointX[i].Y = data.GX[i];
                        arrPointY[i].X = 0;
                        arrPointY[i].Y = data.GY[i];
                        arrPointZ[i].X = 0;
                        arrPointZ[i].Y = data.GZ[i];
                        break;
                    }
                    else
                    {
                        // data.time is compared in the same milliseconds-since-midnight form as
                        // baseTime: a base of 10:00:00.000 is 36000000, so a sample at 36000250
                        // gets X = 250.
                        int xValue = data.time[i] - baseTime;
                        arrPointX[i].X = xValue;
                        arrPointX[i].Y = data.GX[i];
                        arrPointY[i].X = xValue;
                        arrPointY[i].Y = data.GY[i];
                        arrPointZ[i].X = xValue;
                        arrPointZ[i].Y = data.GZ[i];
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine("描画処理エラー" + "\n[" + e.Message + "]" + "\n");
                // A null X array makes OnPaint skip the graph, and count 0 tells the caller
                // nothing was converted.
                arrPointX = null;
                count = 0;
            }
            mut.ReleaseMutex();

            // Returns the array length, which counts every sample in data, not only those inside
            // the time window.
            return count;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            if (!this.DesignMode)
            {
                int i;                  // ループ用カウンタ

                System.Drawing.Font font = new System.Drawing.Font("small font", 6.0f);

                // Moves the origin 120 px right and to mid-height; the left 120 px hold the
                // caption, the battery readout and the value labels.
                e.Graphics.TranslateTransform(120.0f, (float)this.Height * 0.5f);

                System.Drawing.SizeF sizef = e.Graphics.MeasureString("-9999", font);
                System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                sf.Alignment = System.Drawing.StringAlignment.Far;

                // 縦軸の中に数値を記入 (100dpsおき)
                int tempScale = m_nYMax / -100;
                // Labels run in 100 dps steps from -m_nYMax/100 to +m_nYMax/100. Screen y grows
                // downward, so step -5 (with m_nYMax 500) sits at the top and reads 500. Each step
                // is Height / (m_nYMax / 50) px, for example 20 px when Height is 200.
                if (tempScale <= m_nYMax / 100)
                {
                    int tempDesc = tempScale * -100;
                    do
                    {
                        float tempValue = (float)(this.Height / (m_nYMax * 2 * 0.01) * tempScale);
                        System.Drawing.PointF pointf = new System.Drawing.PointF(-30.0f, sizef.Height * -0.5f + tempValue);
                        System.Drawing.RectangleF rectf = new System.Drawing.RectangleF(pointf, sizef);
                        e.Graphics.DrawString(String.Format("{0, 4}", tempDesc), font, System.Drawing.Brushes.Black, rectf, sf);
                        tempScale++;
                        tempDesc = tempDesc - 100;
                    } while (tempScale <= m_nYMax / 100);
                }

                font.Dispose();
                font = new System.Drawing.Font("small font", 10.0f, System.Drawing.FontStyle.Bold);
                e.Graphics.DrawString(m_strLabel, font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(-120.0f, -8.0f, 100.0f, 16.0f));

                // バッテリ残量などの数値を表示
                if (m_BattImage != null)
                {
                    e.Graphics.DrawImage(m_BattImage, new System.Drawing.Rectangle(-95, 12, (int)(16 * 2.5), 16));
                    font.Dispose();
                    font = new System.Drawing.Font("small font", 10.0f);
                    e.Graphics.DrawString((m_fBatt).ToString("F2") + "V", font, System.Drawing.Brushes.Black, -90.0f, 30.0f);
                }

                // 座標系を変更
                System.Drawing.Drawing2D.Matrix matrixFlip;
                // Flips y so positive values plot upward, then moves the origin back to the plot's
                // left edge at mid-height. The scale maps m_nXMax ms to the plot width and
                // ±m_nYMax*10 data units to the full height.
                matrixFlip = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0f, 0f);
                e.Graphics.Transform = matrixFlip;

                e.Graphics.TranslateTransform(120.0f, (float)(this.Height / 2), System.Drawing.Drawing2D.MatrixOrder.Append);
                e.Graphics.ScaleTransform(((float)(this.Width - 120) / (float)m_nXMax), ((float)this.Height / (float)(m_nYMax * 20)));

                System.Drawing.Point[] tempPoint2 = new Point[1];
                tempPoint2[0].X = 120;
                tempPoint2[0].Y = 0;
                e.Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Page, System.Drawing.Drawing2D.CoordinateSpace.World, tempPoint2);

                // 横の線を100dps間隔で薄く引く
                for (i = m_nYMax * -10; i < m_nYMax * 10; i = i + 1000)
                {
                    // Grid lines are 1000 units apart, which puts them on the 100 dps labels, so
                    // one data unit is 0.1 dps.
                    e.Graphics.DrawLine(System.Drawing.Pens.LightGray, 0, i, (int)(m_nXMax), i);
                }
                // 横に0の線引くことだけ
                e.Graphics.DrawLine(System.Drawing.Pens.Black, 0, 0, (int)m_nXMax, 0);

                //縦の線を1秒おきに薄く記入
                for (i = 1000 - m_baseTime.Millisecond; i < (int)(m_nXMax); i=i+1000)
                {
                    // Vertical lines fall on whole seconds: with a base time at .250 s, the first
                    // line is at 750 ms and then every 1000 ms.
                    e.Graphics.DrawLine(System.Drawing.Pens.LightGray, i, m_nYMax * 10, i, m_nYMax * -10);
                }

                // DrawLines needs at least two points, hence the length check; Y and Z were sized
                // along with X in SetData.
                mut.WaitOne();
                // グラフの描画
                if (arrPointX != null && arrPointX.Length > 1)
                {
                    if (m_checkDspGyroX)
                    {
                        e.Graphics.DrawLines(m_PenX, arrPointX);
                    }
                    if (m_checkDspGyroY)
                    {
                        e.Graphics.DrawLines(m_PenY, arrPointY);
                    }
                    if (m_checkDspGyroZ)
                    {
                        e.Graphics.DrawLines(m_PenZ, arrPointZ);
                    }
                }
                mut.ReleaseMutex();

                // 縦軸の線
                e.Graphics.DrawLine(System.Drawing.Pens.Black, 0, m_nYMax * 10, 0, m_nYMax * -10);

                // Returns to pixel units for the clock labels, again with the origin 120 px right
                // and at mid-height.
                e.Graphics.ResetTransform();

                e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

                e.Graphics.TranslateTransform(120.0f, (float)this.Height * 0.5f);


                // 時刻の目盛り表示
                if (m_baseTime != DateTime.MinValue)
                {
                    int interval;
                    // Tick spacing widens with the span: 10 s from 30 s up, 5 s from 10 s up,
                    // otherwise 1 s.
                    if (m_nXMax >= 30000)
                    {
                        interval = 10;
                    }
                    else if (m_nXMax >= 10000)
                    {
                        interval = 5;
                    }
                    else
                    {
                        interval = 1;
                    }

                    // Finds the next multiple of interval seconds after the base time and clears
                    // its milliseconds. For example, a base of 10:00:07.250 with interval 5 gives
                    // 10:00:10.000, so marginTime is 2.750 s and the first tick sits 2750 ms in.
                    DateTime firstSec = m_baseTime.AddSeconds(interval - (m_baseTime.Second % interval));
                    DateTime purge = firstSec.AddMilliseconds(-m_baseTime.Millisecond);
                    firstSec = purge;

                    TimeSpan marginTime;
                    marginTime = purge - m_baseTime;
          
                    System.Drawing.Font scaleFont = new System.Drawing.Font("small font", 7.0f);
                    int num = marginTime.Seconds * 1000;
                    int tempTime = marginTime.Milliseconds + num;
                    // tempTime steps by interval seconds until it leaves the span, and i counts
                    // the same seconds to name each tick.
                    for (i = 0; tempTime < m_nXMax; i = i + interval)
                    {
                        // Converts milliseconds to pixels with the same ratio as the plot's x
                        // scale.
                        float tempX = (float)(this.Width - 120) / (float)m_nXMax * tempTime;
                        DateTime dispTime = firstSec.AddSeconds(i);
                        string strTime = dispTime.Minute.ToString("00") + ":" + dispTime.Second.ToString("00");

                        sizef = e.Graphics.MeasureString(strTime, scaleFont);
                        // Skips labels whose left half would cross the value axis. The WhiteSmoke
                        // fill matches BackColor and blanks grid lines under the text, which sits
                        // 1.3 text heights above the bottom edge.
                        if (tempX - sizef.Width * 0.5f > 0)
                        {
                            e.Graphics.FillRectangle(System.Drawing.Brushes.WhiteSmoke, tempX - sizef.Width * 0.5f, this.Height * 0.5f - sizef.Height * 1.3f, sizef.Width, sizef.Height);
                            e.Graphics.DrawString(strTime, scaleFont, System.Drawing.Brushes.Black, tempX - sizef.Width * 0.5f, this.Height * 0.5f - sizef.Height * 1.3f);
                        }
                        tempTime = interval * 1000 + tempTime;
                    }
                    scaleFont.Dispose();
                }
                // The font variable holds only the last font created in this paint; earlier ones
                // were disposed as they were replaced.
                font.Dispose();
                sf.Dispose();
                matrixFlip.Dispose();
            }
        }

        private void MyGraphControlGyb_Click(object sender, EventArgs e)
        {
            // A click forces a repaint, which picks up any settings stored since the last one.
            this.Invalidate();
        }

        public void SetBatt(float fBatt, System.Drawing.Image BattImage)
        {
            m_fBatt = fBatt;
            // A zero reading keeps the previous image, or none, while the stored voltage still
            // changes.
            if (fBatt != 0) m_BattImage = BattImage;
        }

        public void SetLabel(string strLabel)
        {
            m_strLabel = strLabel;
        }

        public bool SetMaxDps(int nMaxDps)
        {
            // Only stored, and always returns true; the new range applies from the next paint.
            m_nYMax = nMaxDps;

            return true;
        }

        public void SetDspLine(bool chkGyr, bool chkGX,
                                        bool chkGY, bool chkGZ)
        {
            // Flags are stored without repainting.
            m_checkDspGyro = chkGyr;
            m_checkDspGyroX = chkGX;
            m_checkDspGyroY = chkGY;
            m_checkDspGyroZ = chkGZ;
        }

		public void SetColor( Color x, Color y, Color z )
		{
			// Disposes each old pen before replacing it; the new pens have the default width of 1.
			m_PenX.Dispose();
			m_PenX = new Pen( x );
			m_PenY.Dispose();
			m_PenY = new Pen( y );
			m_PenZ.Dispose();
			m_PenZ = new Pen( z );
		}
    }
}
