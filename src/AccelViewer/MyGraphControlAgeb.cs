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
		private int m_nYMax;
		private int m_nGYMax;
		private int m_nADMax;
		private int m_nXMax;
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
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.DoubleBuffered = true;
		}

		private void DisposeComponents()
		{
			System.ComponentModel.Container container = this.components;
			bool flag = container != null;
			if (flag)
			{
				container.Dispose();
			}
		}
		
		private void InitializeComponent() {
			this.SuspendLayout();
			SizeF autoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleDimensions = autoScaleDimensions;
			this.AutoScaleMode = AutoScaleMode.Font;
			Color backColor = Color.WhiteSmoke;
			this.BackColor = backColor;
			this.Name = "MyGraphControlAgeb";
			this.Click += new EventHandler(this.MyGraphControlAgeb_Click);
			this.ResumeLayout(false);
		}
		
		public int SetData(int iScaleX, DateTime dtBaseTime, ref dataReceiveAgebCmd data) {
			this.mut.WaitOne();
			int count = data.AD2.Count;
			int num = dtBaseTime.Hour * 60;
			int num2 = (dtBaseTime.Minute + num) * 60;
			int num3 = (dtBaseTime.Second + num2) * 1000;
			int num4 = dtBaseTime.Millisecond + num3;
			this.m_baseTime = dtBaseTime;
			this.m_nXMax = iScaleX;
			bool flag = count != data.AX.Count && count != data.AY.Count && count != data.AZ.Count && count != data.GX.Count && count != data.GY.Count && count != data.AD1.Count && count != data.time.Count;
			if (flag)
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
				int num5 = data.time[count - 1] - num4;
				for (int i = count - 1; i >= 0; i--)
				{
					bool flag2 = data.time[i] < num4;
					if (flag2)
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

					int num6 = data.time[i] - num4;
					this.arrPointX[i].X = num6;
					this.arrPointX[i].Y = data.AX[i];
					this.arrPointY[i].X = num6;
					this.arrPointY[i].Y = data.AY[i];
					this.arrPointZ[i].X = num6;
					this.arrPointZ[i].Y = data.AZ[i];
					this.arrPointGX[i].X = num6;
					this.arrPointGX[i].Y = data.GX[i];
					this.arrPointGY[i].X = num6;
					this.arrPointGY[i].Y = data.GY[i];
					this.arrPointGZ[i].X = num6;
					this.arrPointGZ[i].Y = data.GZ[i];
					this.arrPointAD1[i].X = num6;
					this.arrPointAD1[i].Y = data.AD1[i];
					this.arrPointAD2[i].X = num6;
					this.arrPointAD2[i].Y = data.AD2[i];
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine("描画処理エラー\n[" + ex.Message + "]\n");
			}
			this.mut.ReleaseMutex();
			return count;
		}
		
		public void DrawGyro(Graphics g)
		{
			Font font = new Font("small font", 6f);
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			Matrix matrix = new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
			g.Transform = matrix;
			g.TranslateTransform(120f, (float)(base.Height / 2), MatrixOrder.Append);
			g.ScaleTransform((float)(base.Width - 170) / (float)this.m_nXMax, (float)base.Height / (float)(this.m_nGYMax * 20));
			for (int iX = this.m_nGYMax * -10; iX < this.m_nGYMax * 10; iX += 1000)
			{
				g.DrawLine(Pens.Silver, 0, iX, this.m_nXMax, iX);
			}
			if (this.m_checkDspGyro)
			{
				Point[] array = this.arrPointGX;
				bool flag = array != null && array.Length > 1;
				if (flag)
				{
					bool checkDspGyroX = this.m_checkDspGyroX;
					if (checkDspGyroX)
					{
						g.DrawLines(this.m_PenGX, this.arrPointGX);
					}
					bool checkDspGyroY = this.m_checkDspGyroY;
					if (checkDspGyroY)
					{
						g.DrawLines(this.m_PenGY, this.arrPointGY);
					}
					bool checkDspGyroZ = this.m_checkDspGyroZ;
					if (checkDspGyroZ)
					{
						g.DrawLines(this.m_PenGZ, this.arrPointGZ);
					}
				}
			}
			int mXMax = this.m_nXMax;
			g.FillRectangle(this.m_brushMask, mXMax, -10000, mXMax / 500 * 50, 20000);
			int mXMax2 = this.m_nXMax;
			g.DrawLine(Pens.Black, mXMax2, -10000, mXMax2, 20000);
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			g.TranslateTransform(120f, (float)base.Height * 0.5f);
			SizeF sizeF = g.MeasureString("-9999", font);
			StringFormat format = new StringFormat
			{
				Alignment = StringAlignment.Far
			};
			int nGYMax2 = this.m_nGYMax;
			for (int i = nGYMax2 / -100; i <= nGYMax2 / 100; i++)
			{
				int num = -(i * 100);
				float num2 = (float)((double)base.Height / ((double)this.m_nGYMax * 0.02) * (double)i);
				PointF location = new PointF((float)(base.Width - 170), sizeF.Height * -0.5f + num2);
				RectangleF layoutRectangle = new RectangleF(location, sizeF);
				g.DrawString(string.Format("{0, 4}", num), font, Brushes.Black, layoutRectangle, format);
			}
		}
		
		public void DrawAD(Graphics g)
		{
			Font font = new Font("small font", 6f);
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			Matrix matrix = new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
			g.Transform = matrix;
			g.TranslateTransform(120f, (float)(base.Height / 2), MatrixOrder.Append);
			g.ScaleTransform((float)(base.Width - 170) / (float)this.m_nXMax, (float)base.Height / (float)(this.m_nADMax * 2));
			for (int i = 0; i < this.m_nADMax; i += 128)
			{
				g.DrawLine(Pens.Silver, 0, i, this.m_nXMax, i);
			}
			if (this.m_checkDspAD)
			{
				Point[] array = this.arrPointAD1;
				bool flag = array != null && array.Length > 1;
				if (flag)
				{
					bool checkDspAD = this.m_checkDspAD1;
					if (checkDspAD)
					{
						g.DrawLines(this.m_PenAD1, this.arrPointAD1);
					}
					bool checkDspAD2 = this.m_checkDspAD2;
					if (checkDspAD2)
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
			int nADMax = this.m_nADMax;
			for (int i = nADMax / -128; i <= 0; i++)
			{
				int num = -(i * 128);
				float num2 = (float)((double)base.Height / ((double)this.m_nADMax * 0.015625) * (double)i);
				PointF location = new PointF((float)(base.Width - 150), sizeF.Height * -0.5f + num2);
				RectangleF layoutRectangle = new RectangleF(location, sizeF);
				g.DrawString(string.Format("{0, 4}", num), font, Brushes.Black, layoutRectangle, format);
			}
		}
		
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
			int mXMax = this.m_nXMax;
			g.FillRectangle(this.m_brushMask, mXMax, -10000, mXMax / 500 * 50, 20000);
			int mXMax2 = this.m_nXMax;
			g.DrawLine(Pens.Black, mXMax2, -10000, mXMax2, 20000);
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			g.TranslateTransform(120f, (float)base.Height * 0.5f);
			sizeF = g.MeasureString("-9999", font);
			StringFormat format = new StringFormat
			{
				Alignment = StringAlignment.Far
			};
			int nGYMax = this.m_nGYMax;
            int num;
            for (int i = nGYMax / -100; i <= nGYMax / 100; i++)
            {
                num = -(i * 100);
                float num3 = (float)((double)base.Height / ((double)this.m_nGYMax * 0.02) * (double)i);
                PointF location = new PointF((float)(base.Width - 170), sizeF.Height * -0.5f + num3);
                RectangleF layoutRectangle = new RectangleF(location, sizeF);
                g.DrawString(string.Format("{0, 4}", num), font, Brushes.Black, layoutRectangle, format);
            }
            g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			g.Transform = matrix;
			g.TranslateTransform(120f, (float)(base.Height / 2), MatrixOrder.Append);
			g.ScaleTransform((float)(base.Width - 170) / (float)this.m_nXMax, (float)base.Height / (float)(this.m_nADMax * 2));
			g.ResetTransform();
			g.CompositingMode = CompositingMode.SourceOver;
			g.TranslateTransform(120f, (float)base.Height * 0.5f);
			sizeF = g.MeasureString("-9999", font);
			format = new StringFormat
			{
				Alignment = StringAlignment.Far
			};
			int nADMax = this.m_nADMax;

            int num4 = nADMax / -128;
            if (num4 <= 0)
            {
                do
                {
                    num = -(num4 * 128);
                    float num6 = (float)((double)base.Height / ((double)this.m_nADMax * 0.015625) * (double)num4);
                    PointF location = new PointF((float)(base.Width - 150), sizeF.Height * -0.5f + num6);
                    RectangleF layoutRectangle = new RectangleF(location, sizeF);
                    g.DrawString(string.Format("{0, 4}", num), font, Brushes.Black, layoutRectangle, format);
                    num4 = num4 + 1;
                }
                while (num4 <= 0);
            }
        }
		
		protected override void OnPaint(PaintEventArgs e) {
			bool flag = !base.DesignMode;
			if (flag)
			{
				Font font = new Font("small font", 6f);
				e.Graphics.TranslateTransform(120f, (float)base.Height * 0.5f);
				SizeF sizeF = e.Graphics.MeasureString("-99999", font);
				StringFormat format = new StringFormat
				{
					Alignment = StringAlignment.Far
				};
				int mYMax = this.m_nYMax;
                for (int i = mYMax / -1000; i <= mYMax / 1000; i++)
                {
                    int num = i * -1000;
                    float num2 = (float)((double)base.Height / ((double)this.m_nYMax * 0.002) * (double)i);
                    PointF location = new PointF(-30f, sizeF.Height * -0.5f + num2);
                    RectangleF layoutRectangle = new RectangleF(location, sizeF);
                    e.Graphics.DrawString(string.Format("{0, 5}", num), font, Brushes.Black, layoutRectangle, format);
                }
				Font font2 = new Font("small font", 10f, FontStyle.Bold);
				RectangleF layoutRectangle2 = new RectangleF(-120f, -8f, 100f, 16f);
				e.Graphics.DrawString(this.m_strLabel, font2, Brushes.Black, layoutRectangle2);
				bool flag2 = this.m_BattImage != null;
				if (flag2)
				{
					Rectangle rect = new Rectangle(-95, 12, 40, 16);
					e.Graphics.DrawImage(this.m_BattImage, rect);
					Font font3 = new Font("small font", 10f);
					e.Graphics.DrawString(this.m_fBatt.ToString("F2") + "V", font3, Brushes.Black, -90f, 30f);
				}
				Matrix matrix = new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
				e.Graphics.Transform = matrix;
				e.Graphics.TranslateTransform(120f, (float)(base.Height / 2), MatrixOrder.Append);
				e.Graphics.ScaleTransform((float)(base.Width - 170) / (float)this.m_nXMax, (float)base.Height / (float)(this.m_nYMax * 2));
				Point[] array = new Point[1];
				array[0].X = 120;
				array[0].Y = 0;
				e.Graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.World, array);
				for (int j = 1000 - this.m_baseTime.Millisecond; j < this.m_nXMax; j += 1000)
				{
					int num = this.m_nYMax;
					e.Graphics.DrawLine(Pens.LightGray, j, num, j, -num);
				}
				this.mut.WaitOne();
				int mYMax2 = this.m_nYMax;
				for (int j = -mYMax2; j < this.m_nYMax; j += 1000)
				{
					e.Graphics.DrawLine(Pens.LightGray, 0, j, this.m_nXMax, j);
				}
				e.Graphics.DrawLine(Pens.Black, 0, 0, this.m_nXMax, 0);
				bool checkDspAccel = this.m_checkDspAccel;
				if (checkDspAccel)
				{
					Point[] array2 = this.arrPointX;
					bool flag3 = array2 != null && array2.Length > 1;
					if (flag3)
					{
						bool checkDspX = this.m_checkDspX;
						if (checkDspX)
						{
							e.Graphics.DrawLines(this.m_PenX, this.arrPointX);
						}
						bool checkDspY = this.m_checkDspY;
						if (checkDspY)
						{
							e.Graphics.DrawLines(this.m_PenY, this.arrPointY);
						}
						bool checkDspZ = this.m_checkDspZ;
						if (checkDspZ)
						{
							e.Graphics.DrawLines(this.m_PenZ, this.arrPointZ);
						}
					}
				}
				this.DrawGyro(e.Graphics);
				this.DrawAD(e.Graphics);
				bool flag4 = this.m_flgMemDisp;
				if (flag4)
				{
					this.DrawScaleNum(e.Graphics);
				}
				this.mut.ReleaseMutex();
				e.Graphics.DrawLine(Pens.Black, 0, 20000, 0, -20000);
				e.Graphics.ResetTransform();
				e.Graphics.CompositingMode = CompositingMode.SourceOver;
				e.Graphics.TranslateTransform(120f, (float)base.Height * 0.5f);
				bool flag5 = this.m_baseTime != DateTime.MinValue;
				if (flag5)
				{
					int mXMax = this.m_nXMax;
					int num2 = (mXMax >= 30000) ? 10 : ((mXMax < 10000) ? 1 : 5);
					DateTime dateTime = this.m_baseTime;
					dateTime = dateTime.AddSeconds((double)(num2 - this.m_baseTime.Second % num2));
					DateTime dateTime2 = dateTime.AddMilliseconds((double)(-(double)this.m_baseTime.Millisecond));
					dateTime = dateTime2;
					TimeSpan timeSpan = dateTime2 - this.m_baseTime;
					Font font4 = new Font("small font", 7f);
					int num3 = timeSpan.Seconds * 1000;
					int i = (int)(timeSpan.Milliseconds + num3);
					int j = 0;
					while (i < this.m_nXMax)
					{
						float num = (float)(base.Width - 170) / (float)this.m_nXMax * (float)i;
						DateTime dateTime3 = dateTime.AddSeconds((double)j);
						int second = dateTime3.Second;
						int minute = dateTime3.Minute;
						string text = minute.ToString("00") + ":" + second.ToString("00");
						sizeF = e.Graphics.MeasureString(text, font4);
						bool flag6 = num - sizeF.Width * 0.5f > 0f;
						if (flag6)
						{
							e.Graphics.FillRectangle(Brushes.WhiteSmoke, num - sizeF.Width * 0.5f, (float)base.Height * 0.5f - sizeF.Height * 1.3f, sizeF.Width, sizeF.Height);
							e.Graphics.DrawString(text, font4, Brushes.Black, num - sizeF.Width * 0.5f, (float)base.Height * 0.5f - sizeF.Height * 1.3f);
						}
						i = num2 * 1000 + i;
						j = num2 + j;
					}
				}
			}
		}
		
		private void MyGraphControlAgeb_Click(object sender, EventArgs e) {
			base.Invalidate();
		}
		
		public void SetBatt(float fBatt, Image BattImage) {
			this.m_fBatt = fBatt;
			bool flag = fBatt != 0f;
			if (flag)
			{
				this.m_BattImage = BattImage;
			}
		}
		
		public void SetLabel(string strLabel) {
			this.m_strLabel = strLabel;
		}
		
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
		
		public void SetColor(Color x, Color y, Color z, Color gx, Color gy, Color gz, Color ad1, Color ad2) {
			this.m_PenX = new Pen(x);
			this.m_PenY = new Pen(y);
			this.m_PenZ = new Pen(z);
			this.m_PenGX = new Pen(gx);
			this.m_PenGY = new Pen(gy);
			this.m_PenGZ = new Pen(gz);
			this.m_PenAD1 = new Pen(ad1);
			this.m_PenAD2 = new Pen(ad2);
		}
		
		protected override void Dispose(bool disposing) {
			bool flag = disposing;
			if (flag)
			{
				try
				{
					DisposeComponents();
				}
				finally
				{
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
