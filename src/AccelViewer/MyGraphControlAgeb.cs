/*
 * Draws a strip chart of accelerometer, gyro and two AD channels against time, with value scales,
 * an mm:ss time axis, a text label and a battery readout. SetData turns the sample lists into
 * point arrays whose X is milliseconds after a base time and whose Y is the raw value. OnPaint
 * draws the accelerometer traces, then calls DrawGyro, DrawAD and, in memory display mode,
 * DrawScaleNum, and each one lays its own vertical scale over the same plot area. A Mutex guards
 * the point arrays between SetData and painting. None of the Set methods invalidates the control,
 * so their changes show on the next repaint.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AccelViewer {
	
	public class MyGraphControlAgeb : UserControl {
		/// <summary>
		/// Full-scale accelerometer value: the plot spans -m_nYMax to +m_nYMax vertically, with a
		/// grid line every 1000.
		/// </summary>
		private int m_nYMax;
		/// <summary>
		/// Gyro scale factor: the gyro plot spans ±m_nGYMax*10 raw units, so each label step of 100
		/// covers 1000 raw units.
		/// </summary>
		private int m_nGYMax;
		private int m_nADMax;
		/// <summary>
		/// Horizontal span of the plot in milliseconds after the base time; SetData replaces it on
		/// every call.
		/// </summary>
		private int m_nXMax;
		/// <summary>
		/// Point arrays filled by SetData and read while painting, both under mut; X is the
		/// millisecond offset and Y is the raw sample.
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
		public bool m_checkDspGyroX;
		public bool m_checkDspGyroY;
		public bool m_checkDspGyroZ;
		public bool m_checkDspAD;
		public bool m_checkDspAD1;
		public bool m_checkDspAD2;
		public Pen m_PenX;
		public Pen m_PenY;
		public Pen m_PenZ;
		public Pen m_PenGX;
		public Pen m_PenGY;
		public Pen m_PenGZ;
		public Pen m_PenAD1;
		public Pen m_PenAD2;
		public Brush m_brushMask;
		private Image m_BattImage;
		private float m_fBatt;
		private string m_strLabel;
		private DateTime m_baseTime;
		private bool m_flgMemDisp;
		/// <summary>
		/// Held by SetData while it rebuilds the point arrays and by OnPaint while it draws them.
		/// </summary>
		private Mutex mut;
		private System.ComponentModel.Container components;
		
		public MyGraphControlAgeb() {
			this.InitializeComponent();
			this.m_nYMax = 5000;
			this.m_nGYMax = 500;
			this.m_nADMax = 1024;
			this.m_nXMax = 1000;
			this.mut = new Mutex(false);
			this.m_PenX = new Pen(Color.Blue, 1f);
			this.m_PenY = new Pen(Color.Red, 1f);
			this.m_PenZ = new Pen(Color.Green, 1f);
			this.m_PenGX = new Pen(Color.Cyan, 1f);
			this.m_PenGY = new Pen(Color.Fuchsia, 1f);
			this.m_PenGZ = new Pen(Color.Lime, 1f);
			this.m_PenAD1 = new Pen(Color.Orange, 1f);
			this.m_PenAD2 = new Pen(Color.Gold, 1f);
			this.m_brushMask = new SolidBrush(Color.White);
			this.m_flgMemDisp = false;
			// Together these styles repaint on resize and draw through a back buffer, so frequent
			// redraws do not flicker.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.DoubleBuffered = true;
		}

		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		
		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.WhiteSmoke;
			this.Name = "MyGraphControlAgeb";
			this.Click += new EventHandler(this.MyGraphControlAgeb_Click);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Returns the number of points built, or 0 if filling failed. The AD2 list sets the count,
		/// so a shorter list among the others throws inside the try and ends in the catch.
		/// </summary>
		public int SetData(int iScaleX, DateTime dtBaseTime, ref dataReceiveAgebCmd data) {
			this.mut.WaitOne();
			int count = data.AD2.Count;
			// Milliseconds since midnight of the base time, the same unit the sample times are
			// compared in; for example 10:00:00.250 gives 36,000,250.
			int nBaseTime = ((dtBaseTime.Hour * 60 + dtBaseTime.Minute) * 60 + dtBaseTime.Second) * 1000 + dtBaseTime.Millisecond;
			this.m_baseTime = dtBaseTime;
			this.m_nXMax = iScaleX;
			if (count != data.AX.Count && count != data.AY.Count && count != data.AZ.Count && count != data.GX.Count && count != data.GY.Count && count != data.AD1.Count && count != data.time.Count)
			{
				Debug.WriteLine("描画データ数不一致！");
				Debug.WriteLine("time : " + data.time.Count);
				Debug.WriteLine("AX   : " + data.AX.Count);
				Debug.WriteLine("AY   : " + data.AY.Count);
				Debug.WriteLine("AZ   : " + data.AZ.Count);
				Debug.WriteLine("GX   : " + data.GX.Count);
				Debug.WriteLine("GY   : " + data.GY.Count);
				Debug.WriteLine("GZ   : " + data.GZ.Count);
				Debug.WriteLine("AD1  : " + data.AD1.Count);
				Debug.WriteLine("AD2  : " + data.AD2.Count);
			}
			this.arrPointX = new Point[count];
			this.arrPointY = new Point[count];
			this.arrPointZ = new Point[count];
			this.arrPointGX = new Point[count];
			this.arrPointGY = new Point[count];
			this.arrPointGZ = new Point[count];
			this.arrPointAD1 = new Point[count];
			this.arrPointAD2 = new Point[count];

			try
			{
				// Walks backwards from the newest sample; at the first sample older than the base
				// time it pins that point to X = 0 and stops, so every earlier point keeps the
				// array default of (0,0).
				for (int i = count - 1; i >= 0; i--)
				{
					if (data.time[i] < nBaseTime)
					{ //過去データは全部0グラフにする
						this.arrPointX[i].X = 0;
						this.arrPointX[i].Y = data.AX[i];
						this.arrPointY[i].X = 0;
						this.arrPointY[i].Y = data.AY[i];
						this.arrPointZ[i].X = 0;
						this.arrPointZ[i].Y = data.AZ[i];
						this.arrPointGX[i].X = 0;
						this.arrPointGX[i].Y = data.GX[i];
						this.arrPointGY[i].X = 0;
						this.arrPointGY[i].Y = data.GY[i];
						this.arrPointGZ[i].X = 0;
						this.arrPointGZ[i].Y = data.GZ[i];
						this.arrPointAD1[i].X = 0;
						this.arrPointAD1[i].Y = data.AD1[i];
						this.arrPointAD2[i].X = 0;
						this.arrPointAD2[i].Y = data.AD2[i];
						break;
					}

					// Offset from the base time; a sample at 36,000,750 against a base of
					// 36,000,250 plots at X = 500.
					int nX = data.time[i] - nBaseTime;
					this.arrPointX[i].X = nX;
					this.arrPointX[i].Y = data.AX[i];
					this.arrPointY[i].X = nX;
					this.arrPointY[i].Y = data.AY[i];
					this.arrPointZ[i].X = nX;
					this.arrPointZ[i].Y = data.AZ[i];
					this.arrPointGX[i].X = nX;
					this.arrPointGX[i].Y = data.GX[i];
					this.arrPointGY[i].X = nX;
					this.arrPointGY[i].Y = data.GY[i];
					this.arrPointGZ[i].X = nX;
					this.arrPointGZ[i].Y = data.GZ[i];
					this.arrPointAD1[i].X = nX;
					this.arrPointAD1[i].Y = data.AD1[i];
					this.arrPointAD2[i].X = nX;
					this.arrPointAD2[i].Y = data.AD2[i];
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine("描画処理エラー\n[" + ex.Message + "]\n");
				// Nulling these three arrays is enough to stop drawing, because the accelerometer,
				// gyro and AD paths each test only their X, GX or AD1 array before drawing the
				// whole group.
				this.arrPointX = null;
				this.arrPointGX = null;
				this.arrPointAD1 = null;
				count = 0;
			}
			this.mut.ReleaseMutex();
			return count;
		}
		
		public void DrawGyro(Graphics g)
		{
			Font font = new Font("small font", 6f);
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			// This matrix flips Y so that positive values point up. The appended translate puts
			// the origin 120 px from the left at mid-height, and the scale maps m_nXMax ms onto
			// Width-170 px.
			Matrix matrix = new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
			g.Transform = matrix;
			g.TranslateTransform(120f, (float)(base.Height / 2), MatrixOrder.Append);
			g.ScaleTransform((float)(base.Width - 170) / (float)this.m_nXMax, (float)base.Height / (float)(this.m_nGYMax * 20));
			// With m_nGYMax 500 the world Y range is ±5000, and grid lines fall at -5000, -4000 …
			// 4000.
			for (int iX = this.m_nGYMax * -10; iX < this.m_nGYMax * 10; iX += 1000)
			{
				g.DrawLine(Pens.Silver, 0, iX, this.m_nXMax, iX);
			}
			if (this.m_checkDspGyro)
			{
				if (this.arrPointGX != null && this.arrPointGX.Length > 1)
				{
					if (this.m_checkDspGyroX)
					{
						g.DrawLines(this.m_PenGX, this.arrPointGX);
					}
					if (this.m_checkDspGyroY)
					{
						g.DrawLines(this.m_PenGY, this.arrPointGY);
					}
					if (this.m_checkDspGyroZ)
					{
						g.DrawLines(this.m_PenGZ, this.arrPointGZ);
					}
				}
			}
			// White band just right of the plot's end covers any trace that runs past m_nXMax;
			// with m_nXMax 1000 it is 1000/500*50 = 100 units wide. Integer division makes it 0
			// when m_nXMax is below 500.
			g.FillRectangle(this.m_brushMask, this.m_nXMax, -10000, this.m_nXMax / 500 * 50, 20000);
			g.DrawLine(Pens.Black, this.m_nXMax, -10000, this.m_nXMax, 20000);
			// Switches to unscaled pixels with the origin still at (120, mid-height), so the text
			// does not pick up the flip or the scaling.
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			g.TranslateTransform(120f, (float)base.Height * 0.5f);
			SizeF sizeF = g.MeasureString("-9999", font);
			StringFormat format = new StringFormat
			{
				Alignment = StringAlignment.Far
			};
			// With m_nGYMax 500, i runs from -5 to 5 with a spacing of Height/10. The label is
			// negated because pixel Y grows downward, so the row above centre shows 100, which
			// lines up with raw gyro value 1000.
			for (int i = this.m_nGYMax / -100; i <= this.m_nGYMax / 100; i++)
			{
				int nLabel = -(i * 100);
				float fPos = (float)((double)base.Height / ((double)this.m_nGYMax * 0.02) * (double)i);
				// X = Width-170 in this frame is the plot's right edge, so the right-aligned
				// labels sit in the masked band beside the traces.
				PointF location = new PointF((float)(base.Width - 170), sizeF.Height * -0.5f + fPos);
				RectangleF layoutRectangle = new RectangleF(location, sizeF);
				g.DrawString(string.Format("{0, 4}", nLabel), font, Brushes.Black, layoutRectangle, format);
			}
			font.Dispose();
			matrix.Dispose();
			format.Dispose();
		}
		
		public void DrawAD(Graphics g)
		{
			Font font = new Font("small font", 6f);
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			Matrix matrix = new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
			g.Transform = matrix;
			g.TranslateTransform(120f, (float)(base.Height / 2), MatrixOrder.Append);
			// Vertical span is ±m_nADMax raw units, but the grid and labels cover only the upper
			// half, 0 to m_nADMax.
			g.ScaleTransform((float)(base.Width - 170) / (float)this.m_nXMax, (float)base.Height / (float)(this.m_nADMax * 2));
			for (int i = 0; i < this.m_nADMax; i += 128)
			{
				g.DrawLine(Pens.Silver, 0, i, this.m_nXMax, i);
			}
			if (this.m_checkDspAD)
			{
				if (this.arrPointAD1 != null && this.arrPointAD1.Length > 1)
				{
					if (this.m_checkDspAD1)
					{
						g.DrawLines(this.m_PenAD1, this.arrPointAD1);
					}
					if (this.m_checkDspAD2)
					{
						g.DrawLines(this.m_PenAD2, this.arrPointAD2);
					}
				}
			}
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			g.TranslateTransform(120f, (float)base.Height * 0.5f);
			SizeF sizeF = g.MeasureString("-9999", font);
			StringFormat format = new StringFormat
			{
				Alignment = StringAlignment.Far
			};
			// With m_nADMax 1024, i runs from -8 to 0 with a spacing of Height/16, so the labels
			// 1024 down to 0 match raw AD values one to one.
			for (int i = this.m_nADMax / -128; i <= 0; i++)
			{
				int nLabel = -(i * 128);
				float fPos = (float)((double)base.Height / ((double)this.m_nADMax * 0.015625) * (double)i);
				// Placed 20 px further right than the gyro labels, so the two columns sit side by
				// side.
				PointF location = new PointF((float)(base.Width - 150), sizeF.Height * -0.5f + fPos);
				RectangleF layoutRectangle = new RectangleF(location, sizeF);
				g.DrawString(string.Format("{0, 4}", nLabel), font, Brushes.Black, layoutRectangle, format);
			}
			font.Dispose();
			matrix.Dispose();
			format.Dispose();
		}
		
		/// <summary>
		/// Paints the right-edge mask, the gyro labels and the AD labels once more, on top of what
		/// DrawGyro and DrawAD have already drawn; OnPaint calls it last, only in memory display
		/// mode.
		/// </summary>
		public void DrawScaleNum(Graphics g)
		{
			SizeF sizeF = default(SizeF);
			Font font = new Font("small font", 6f);
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			Matrix matrix = new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
			g.Transform = matrix;
			g.TranslateTransform(120f, (float)(base.Height / 2), MatrixOrder.Append);
			g.ScaleTransform((float)(base.Width - 170) / (float)this.m_nXMax, (float)base.Height / (float)(this.m_nGYMax * 20));
			g.FillRectangle(this.m_brushMask, this.m_nXMax, -10000, this.m_nXMax / 500 * 50, 20000);
			g.DrawLine(Pens.Black, this.m_nXMax, -10000, this.m_nXMax, 20000);
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			g.TranslateTransform(120f, (float)base.Height * 0.5f);
			sizeF = g.MeasureString("-9999", font);
			StringFormat format = new StringFormat
			{
				Alignment = StringAlignment.Far
			};
            int nLabel;
            for (int i = this.m_nGYMax / -100; i <= this.m_nGYMax / 100; i++)
            {
                nLabel = -(i * 100);
                float fPos = (float)((double)base.Height / ((double)this.m_nGYMax * 0.02) * (double)i);
                PointF location = new PointF((float)(base.Width - 170), sizeF.Height * -0.5f + fPos);
                RectangleF layoutRectangle = new RectangleF(location, sizeF);
                g.DrawString(string.Format("{0, 4}", nLabel), font, Brushes.Black, layoutRectangle, format);
            }
            g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			g.Transform = matrix;
			g.TranslateTransform(120f, (float)(base.Height / 2), MatrixOrder.Append);
			g.ScaleTransform((float)(base.Width - 170) / (float)this.m_nXMax, (float)base.Height / (float)(this.m_nADMax * 2));
			// The reset undoes the AD transform just set, so the AD labels below are placed in the
			// same unscaled pixel frame that DrawAD uses.
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			g.TranslateTransform(120f, (float)base.Height * 0.5f);
			sizeF = g.MeasureString("-9999", font);
			format.Dispose();
			format = new StringFormat
			{
				Alignment = StringAlignment.Far
			};

            // Same sequence as the AD label loop in DrawAD: i from -m_nADMax/128 up to 0, labels
            // m_nADMax down to 0.
            int iStep = this.m_nADMax / -128;
            if (iStep <= 0)
            {
                do
                {
                    nLabel = -(iStep * 128);
                    float fPos = (float)((double)base.Height / ((double)this.m_nADMax * 0.015625) * (double)iStep);
                    PointF location = new PointF((float)(base.Width - 150), sizeF.Height * -0.5f + fPos);
                    RectangleF layoutRectangle = new RectangleF(location, sizeF);
                    g.DrawString(string.Format("{0, 4}", nLabel), font, Brushes.Black, layoutRectangle, format);
                    iStep = iStep + 1;
                }
                while (iStep <= 0);
            }
			font.Dispose();
			matrix.Dispose();
			format.Dispose();
        }
		
		protected override void OnPaint(PaintEventArgs e) {
			// Nothing is drawn in the designer.
			if (!base.DesignMode)
			{
				Font font = new Font("small font", 6f);
				e.Graphics.TranslateTransform(120f, (float)base.Height * 0.5f);
				SizeF sizeF = e.Graphics.MeasureString("-99999", font);
				StringFormat format = new StringFormat
				{
					Alignment = StringAlignment.Far
				};
                // Left-hand accelerometer labels: with m_nYMax 5000, i runs from -5 to 5 with a
                // spacing of Height/10, labelled 5000 at the top down to -5000.
                for (int i = this.m_nYMax / -1000; i <= this.m_nYMax / 1000; i++)
                {
                    int nLabel = i * -1000;
                    float fPos = (float)((double)base.Height / ((double)this.m_nYMax * 0.002) * (double)i);
                    PointF location = new PointF(-30f, sizeF.Height * -0.5f + fPos);
                    RectangleF layoutRectangle = new RectangleF(location, sizeF);
                    e.Graphics.DrawString(string.Format("{0, 5}", nLabel), font, Brushes.Black, layoutRectangle, format);
                }
				Font font2 = new Font("small font", 10f, FontStyle.Bold);
				// The label and the battery readout sit in the 120 px left margin, left of the
				// translated origin.
				RectangleF layoutRectangle2 = new RectangleF(-120f, -8f, 100f, 16f);
				e.Graphics.DrawString(this.m_strLabel, font2, Brushes.Black, layoutRectangle2);
				if (this.m_BattImage != null)
				{
					Rectangle rect = new Rectangle(-95, 12, 40, 16);
					e.Graphics.DrawImage(this.m_BattImage, rect);
					Font font3 = new Font("small font", 10f);
					// The voltage is shown with two decimals, for example 3.70V.
					e.Graphics.DrawString(this.m_fBatt.ToString("F2") + "V", font3, Brushes.Black, -90f, 30f);
					font3.Dispose();
				}
				Matrix matrix = new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
				e.Graphics.Transform = matrix;
				e.Graphics.TranslateTransform(120f, (float)(base.Height / 2), MatrixOrder.Append);
				e.Graphics.ScaleTransform((float)(base.Width - 170) / (float)this.m_nXMax, (float)base.Height / (float)(this.m_nYMax * 2));
				Point[] array = new Point[1];
				array[0].X = 120;
				array[0].Y = 0;
				e.Graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.World, array);
				// X is milliseconds after the base time, so starting at 1000 minus the base's
				// milliseconds puts lines on whole-second boundaries; a base ending in .250 gives
				// lines at 750, 1750 and so on.
				for (int j = 1000 - this.m_baseTime.Millisecond; j < this.m_nXMax; j += 1000)
				{
					e.Graphics.DrawLine(Pens.LightGray, j, this.m_nYMax, j, -this.m_nYMax);
				}
				// Taken before any point array is read and held through the gyro and AD drawing,
				// which also read the arrays.
				this.mut.WaitOne();
				for (int j = -this.m_nYMax; j < this.m_nYMax; j += 1000)
				{
					e.Graphics.DrawLine(Pens.LightGray, 0, j, this.m_nXMax, j);
				}
				e.Graphics.DrawLine(Pens.Black, 0, 0, this.m_nXMax, 0);
				if (this.m_checkDspAccel)
				{
					if (this.arrPointX != null && this.arrPointX.Length > 1)
					{
						if (this.m_checkDspX)
						{
							e.Graphics.DrawLines(this.m_PenX, this.arrPointX);
						}
						if (this.m_checkDspY)
						{
							e.Graphics.DrawLines(this.m_PenY, this.arrPointY);
						}
						if (this.m_checkDspZ)
						{
							e.Graphics.DrawLines(this.m_PenZ, this.arrPointZ);
						}
					}
				}
				this.DrawGyro(e.Graphics);
				this.DrawAD(e.Graphics);
				if (this.m_flgMemDisp)
				{
					this.DrawScaleNum(e.Graphics);
				}
				this.mut.ReleaseMutex();
				// DrawAD and DrawScaleNum leave an unscaled transform with the origin at (120,
				// mid-height), so this draws a pixel-space vertical axis at column 120.
				e.Graphics.DrawLine(Pens.Black, 0, 20000, 0, -20000);
				e.Graphics.ResetTransform();
				e.Graphics.CompositingMode = CompositingMode.SourceOver;
				e.Graphics.TranslateTransform(120f, (float)base.Height * 0.5f);
				if (this.m_baseTime != DateTime.MinValue)
				{
					// Spacing of the time labels in seconds: 10 for spans of 30 s or more, 1 below
					// 10 s, and 5 in between.
					int iMemori = (this.m_nXMax >= 30000) ? 10 : ((this.m_nXMax < 10000) ? 1 : 5);
					// Moves to the next whole multiple of iMemori seconds strictly after the base.
					// For example, 12:34:07.250 with a spacing of 5 adds 3 s and drops 250 ms,
					// giving 12:34:10.000, 2750 ms into the plot.
					DateTime stamp = this.m_baseTime.AddSeconds((double)(iMemori - this.m_baseTime.Second % iMemori));
					stamp = stamp.AddMilliseconds((double)(-(double)this.m_baseTime.Millisecond));
					TimeSpan timeSpan = stamp - this.m_baseTime;
					Font font4 = new Font("small font", 7f);
					int iSecMsec = timeSpan.Seconds * 1000;
					int i = timeSpan.Milliseconds + iSecMsec;
					int j = 0;
					while (i < this.m_nXMax)
					{
						float fDrawWidth = (float)(base.Width - 170) / (float)this.m_nXMax * (float)i;
						DateTime stampnow = stamp.AddSeconds((double)j);
						int second = stampnow.Second;
						int minute = stampnow.Minute;
						string text = minute.ToString("00") + ":" + second.ToString("00");
						sizeF = e.Graphics.MeasureString(text, font4);
						// A label is drawn only if its left edge clears the y-axis. A WhiteSmoke
						// box matching BackColor is painted first so grid lines do not show
						// through the text near the bottom edge.
						if (fDrawWidth - sizeF.Width * 0.5f > 0f)
						{
							e.Graphics.FillRectangle(Brushes.WhiteSmoke, fDrawWidth - sizeF.Width * 0.5f, (float)base.Height * 0.5f - sizeF.Height * 1.3f, sizeF.Width, sizeF.Height);
							e.Graphics.DrawString(text, font4, Brushes.Black, fDrawWidth - sizeF.Width * 0.5f, (float)base.Height * 0.5f - sizeF.Height * 1.3f);
						}
						i = iMemori * 1000 + i;
						j = iMemori + j;
					}
					font4.Dispose();
				}
				font.Dispose();
				format.Dispose();
				font2.Dispose();
				matrix.Dispose();
			}
		}
		
		private void MyGraphControlAgeb_Click(object sender, EventArgs e) {
			// Clicking only forces a repaint.
			base.Invalidate();
		}
		
		public void SetBatt(float fBatt, Image BattImage) {
			this.m_fBatt = fBatt;
			// A zero voltage updates the value but keeps the previous image.
			if (fBatt != 0f)
			{
				this.m_BattImage = BattImage;
			}
		}
		
		public void SetLabel(string strLabel) {
			this.m_strLabel = strLabel;
		}
		
		/// <summary>
		/// The new range takes effect on the next paint; the value is not checked and true is
		/// always returned.
		/// </summary>
		public bool SetMaxMG(int nMaxMG) {
			this.m_nYMax = nMaxMG;
			return true;
		}
		
		public bool SetMaxDps(int nMaxDps) {
			this.m_nGYMax = nMaxDps;
			return true;
		}
		
		public bool SetMaxAD(int nMaxAD) {
			this.m_nADMax = nMaxAD;
			return true;
		}
		
		/// <summary>
		/// The group flags gate the per-axis flags: an axis is drawn only when both its group flag
		/// and its own flag are set.
		/// </summary>
		public void SetDspLine(bool chkAcl, bool chkX, bool chkY, bool chkZ, bool chkGyr, bool chkGX, bool chkGY, bool chkGZ, bool chkAD, bool chkAD1, bool chkAD2) {
			this.m_checkDspAccel = chkAcl;
			this.m_checkDspX = chkX;
			this.m_checkDspY = chkY;
			this.m_checkDspZ = chkZ;
			this.m_checkDspGyro = chkGyr;
			this.m_checkDspGyroX = chkGX;
			this.m_checkDspGyroY = chkGY;
			this.m_checkDspGyroZ = chkGZ;
			this.m_checkDspAD = chkAD;
			this.m_checkDspAD1 = chkAD1;
			this.m_checkDspAD2 = chkAD2;
		}
		
		public void SetMemDspMode(bool bFlg) {
			this.m_flgMemDisp = bFlg;
		}
		
		/// <summary>
		/// Each old pen is disposed before it is replaced; the new pens use the default width of 1.
		/// </summary>
		public void SetColor(Color x, Color y, Color z, Color gx, Color gy, Color gz, Color ad1, Color ad2) {
			this.m_PenX.Dispose();
			this.m_PenX = new Pen(x);
			this.m_PenY.Dispose();
			this.m_PenY = new Pen(y);
			this.m_PenZ.Dispose();
			this.m_PenZ = new Pen(z);
			this.m_PenGX.Dispose();
			this.m_PenGX = new Pen(gx);
			this.m_PenGY.Dispose();
			this.m_PenGY = new Pen(gy);
			this.m_PenGZ.Dispose();
			this.m_PenGZ = new Pen(gz);
			this.m_PenAD1.Dispose();
			this.m_PenAD1 = new Pen(ad1);
			this.m_PenAD2.Dispose();
			this.m_PenAD2 = new Pen(ad2);
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing)
			{
				try
				{
					// The battery image is not disposed here.
					this.m_PenX.Dispose();
					this.m_PenY.Dispose();
					this.m_PenZ.Dispose();
					this.m_PenGX.Dispose();
					this.m_PenGY.Dispose();
					this.m_PenGZ.Dispose();
					this.m_PenAD1.Dispose();
					this.m_PenAD2.Dispose();
					this.m_brushMask.Dispose();
					this.mut.Dispose();
					DisposeComponents();
				}
				finally
				{
					// The finally block makes sure the base control is disposed even if releasing
					// a pen or the mutex throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
