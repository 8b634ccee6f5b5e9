/*
 * A WinForms control plots three series of samples as coloured polylines over a time window, with
 * value labels, grid lines, a title, an optional battery readout and clock-time tick labels.
 * SetData turns the sample lists into point arrays, and OnPaint draws them. Both hold the same
 * mutex while they touch those arrays, so data can be replaced from another thread while painting
 * goes on. The Set methods only store settings or update pens, and the next repaint picks them up.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace AccelViewer
{
    public class MyGraphControl : UserControl
    {
        /// <summary>
        /// Half the vertical range: the plot spans -m_nYMax to +m_nYMax, with a grid line and a
        /// label every 1000 units.
        /// </summary>
        int m_nYMax;
        /// <summary>
        /// Width of the visible time window, in the same millisecond units as the X values built by
        /// SetData.
        /// </summary>
        int m_nXMax;
        float m_fBatt;
        Image m_BattImage;
        string m_strLabel;
        /// <summary>
        /// Time at the left edge of the plot. It stays DateTime.MinValue until SetData runs, and
        /// OnPaint draws no time labels while it does.
        /// </summary>
        DateTime m_baseTime;
        /// <summary>
        /// Guards arrPointX/Y/Z so that SetData never rebuilds them while OnPaint is drawing them.
        /// </summary>
        Mutex mut;

        public Point[] arrPointX;
        public Point[] arrPointY;
        public Point[] arrPointZ;

		public bool m_checkDspX, m_checkDspY, m_checkDspZ;
		public bool m_checkDspGyroX, m_checkDspGyroY, m_checkDspGyroZ;
        public int m_adjX, m_adjY, m_adjZ;
		public int m_iThickness;
		public Pen m_PenX, m_PenY, m_PenZ;

        private System.ComponentModel.Container components;

        public MyGraphControl()
        {
            m_nYMax = 5000;     // 5000mg
            m_nXMax = 1000;     // 1000msec
            mut = new Mutex();      // ダブルバッファリング用mutex

			m_iThickness = 1;
			m_PenX = new Pen(Color.Blue,m_iThickness);
			m_PenY = new Pen(Color.Red, m_iThickness);
			m_PenZ = new Pen(Color.Green, m_iThickness);
			
            // このメソッド呼び出しはデザイナで必要です。
            InitializeComponent();

			// ドキュメントうけうり
            // シートを再描画するときには、描画先の矩形の 
            // 幅と高さの両方が再描画されます。
            SetStyle(ControlStyles.ResizeRedraw, true);
            // オーナードローを使用します。
            SetStyle(ControlStyles.UserPaint, true);
            // 外部からの描画要求に備えて裏画面描画にWmPaintを使用します。
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // 裏画面描画を使用する
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;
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
            // MyGraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Name = "MyGraphControl";
            this.Click += new System.EventHandler(this.MyGraphControl_Click);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns the number of samples. The four lists must have equal counts; if they do not,
        /// the count is returned and the previous arrays are kept. On an exception it returns 0
        /// with nothing drawable.
        /// </summary>
        public int SetData(int iScaleX, DateTime dtBaseTime, ref dataReceiveSenbCmd data)
        {
            mut.WaitOne();

			int	t,mill;
			int iCount;
            int nMsec;

            // ベースの時間計算（Ｘ軸位置計算用。ミリ秒単位に変換）
            nMsec = ((dtBaseTime.Hour * 60 + dtBaseTime.Minute) * 60 + dtBaseTime.Second) * 1000 + dtBaseTime.Millisecond;

            m_baseTime = dtBaseTime;
            m_nXMax = iScaleX;	// 現在の軸スケール
            
            // ここから本気
            iCount = data.time.Count;
            if( iCount!=data.X.Count || iCount!=data.Y.Count || iCount!=data.Z.Count )
            {
                // The mutex is released on this early exit too; otherwise OnPaint's WaitOne would
                // block.
                mut.ReleaseMutex();
                return	iCount;
            }

            // Pointの配列を新規に作る
            arrPointX = new Point[iCount];
            arrPointY = new Point[iCount];
            arrPointZ = new Point[iCount];
			// Any exception is caught, so the ReleaseMutex after the catch is always reached.
			try{
            // 後のほうから（古いから）ポイントに変更してゆく
            for (t = iCount-1; t >= 0; t--)
            {
                // 基準時間のほうが新規データより新しい場合
                if (data.time[t] < nMsec)
                {
                    // The newest sample older than the base time is pinned to the left edge (X =
                    // 0), and the loop stops, so older samples are not walked.
                    arrPointX[t].X = 0;
                    arrPointX[t].Y = data.X[t];
                    arrPointY[t].X = 0;
                    arrPointY[t].Y = data.Y[t];
                    arrPointZ[t].X = 0;
                    arrPointZ[t].Y = data.Z[t];
                    break;
                }
				// X is the offset from the left edge, e.g. a sample at 43201750 with base 43201250
				// gets X = 500.
				mill = data.time[t]-nMsec;
                arrPointX[t].X = mill;
                arrPointX[t].Y = data.X[t];
                arrPointY[t].X = mill;
                arrPointY[t].Y = data.Y[t];
                arrPointZ[t].X = mill;
                arrPointZ[t].Y = data.Z[t];
            }
			}catch(Exception e){
				System.Diagnostics.Debug.WriteLine("描画処理エラー\n["+e.Message+"]\n");
				// OnPaint tests only arrPointX, so clearing it keeps all three lines from being
				// drawn.
				arrPointX = null;
				iCount = 0;
			}
            mut.ReleaseMutex();
           return iCount;
        }
        /// 描画メソッド
        protected override void OnPaint(PaintEventArgs e)
        {
            // Skipped in the designer, where no data or settings exist.
            if (!DesignMode)
            {
                // 文字表示用フォント
                Font fsmall = new Font("small font", 6);

                // 文字描画位置
                int nDrawHeight;
				// 毎回同じ幅だとずれてくるので今のフォームに合わせて計算する
                SizeF sz = e.Graphics.MeasureString("-99999", fsmall);
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Far;

				// Ｙ軸表示左側スペース作成0
                e.Graphics.TranslateTransform(120, Height * 0.5f);

                // Ｙ軸1000ごとに数字を表示
				// 最大マイナス表示領域
				int iScaleMaxY;
                iScaleMaxY = m_nYMax;

                // With m_nYMax 5000, n runs from -5 to 5. Screen Y grows downward, so n = -5 is
                // the top and is labelled 5000. Integer division drops a partial step: 2500 gives
                // only -2 to 2.
                for (int n=iScaleMaxY/-1000; n <= iScaleMaxY/1000; n++ )
                {
                    nDrawHeight = -1000 * (n);

                    // Each step is Height/(m_nYMax*0.002) px, e.g. Height 200 and m_nYMax 5000
                    // give 20 px, so n = -5 sits 100 px up, at the top edge.
                    RectangleF rect = new RectangleF(new PointF(-30, (sz.Height * -0.5F) + (float)(Height / (m_nYMax * 0.002) * n)), sz);
                    e.Graphics.DrawString(String.Format("{0, 5}", nDrawHeight), fsmall, Brushes.Black,
                        rect, sf);
                }

				// タイトル
				Font ft;
				ft = new Font("small font", 10, FontStyle.Bold);
                // The title sits at the control's left edge, centred on the zero line.
                RectangleF reB = new RectangleF(-120, -8, 100, 16);
                e.Graphics.DrawString(m_strLabel,ft, Brushes.Black, reB);

                // バッテリー表示
                if (m_BattImage != null)
                {
                    Rectangle recImage;
                    recImage = new Rectangle(-95, 12, 40, 16);
                    e.Graphics.DrawImage(m_BattImage, recImage);
                    // Disposed before the name is reused; the replacement is disposed at the end
                    // of OnPaint.
                    ft.Dispose();
                    ft = new Font("small font", 10);
                    e.Graphics.DrawString(m_fBatt.ToString("F2") + "V", ft,
                        Brushes.Black, -90, 30);
                }

                // Ｙ軸を上下反転させる行列
                Matrix m = new Matrix(1.0f, 0.0f, 0.0f, -1.0f, 0.0f, 0.0f);
                // 行列をセット
                e.Graphics.Transform = m;

                // ページ座標を変える
                e.Graphics.TranslateTransform(120, (Height >> 1), MatrixOrder.Append);
                
                // ページ座標と世界座標を合わせる
                e.Graphics.ScaleTransform((float)(Width - 120) / (float)m_nXMax, (float)Height / (float)(m_nYMax << 1));

                // 論理的な座標にも反映させる
                Point[] p = {new Point(120, 0)};
				e.Graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.World, p);

                // 背景グリッド（水平線）
                Pen LGPen = Pens.LightGray;
                int t;
                // Horizontal grid every 1000 units from the bottom edge up to, but not including,
                // the top.
                for (t = -iScaleMaxY;
                    t < iScaleMaxY; t += 1000)
                {
                    e.Graphics.DrawLine(LGPen, 0, t, m_nXMax, t);
                }

                // 背景グリッド（垂直線）（１秒ごと）
                e.Graphics.DrawLine(Pens.Black, 0, 0, m_nXMax, 0);
                // A vertical line falls on each whole second: with a base time at .250 the first
                // is 750 ms in, then 1750, and so on.
                for (t = 1000 - m_baseTime.Millisecond;
                    t < m_nXMax; t += 1000)
                {
                    e.Graphics.DrawLine(LGPen, t, iScaleMaxY, t, -iScaleMaxY);
                }

                // 描画
                mut.WaitOne();
                // DrawLines needs at least two points.
                if (arrPointX != null && arrPointX.Length > 1)
                {
                    if (m_checkDspX)
                    {
                        e.Graphics.DrawLines(m_PenX, arrPointX);
                    }
                    if (m_checkDspY)
                    {
                        e.Graphics.DrawLines(m_PenY, arrPointY);
                    }
                    if (m_checkDspZ)
                    {
                        e.Graphics.DrawLines(m_PenZ, arrPointZ);
                    }
                }
                mut.ReleaseMutex();

                // Ｙ軸の太線
                e.Graphics.DrawLine(Pens.Black, 0, iScaleMaxY, 0, -iScaleMaxY);
                
                // 前段の世界座標指定を戻す
				e.Graphics.ResetTransform();
				e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

                // 目盛表示用
				e.Graphics.TranslateTransform(120, Height * 0.5f);

                // ベース時間が設定されていたら表示
                if (m_baseTime != DateTime.MinValue)
                {
                    // 目盛間間隔の決定
					int iMemori;
                    // Label spacing in seconds: 10 for windows of 30000 ms or more, 1 below 10000
                    // ms, otherwise 5.
                    if (m_nXMax >= 30000)
                    {
                        iMemori = 10;
                    }
                    else if (m_nXMax < 10000)
                    {
                        iMemori = 1;
                    }
                    else
                    {
                        iMemori = 5;
                    }

                    DateTime stamp;
                    DateTime tmpDate;

                    Font fsmall7;
                    fsmall7 = new Font("small font", 7);
                    int iSecMsec;
                    TimeSpan tmSpan;
                    tmpDate = m_baseTime;

                    // 目盛の開始位置を得る（時刻を指定した位置に時刻をあわせる）
                    tmpDate = tmpDate.AddSeconds(iMemori - m_baseTime.Second % iMemori);
                    tmpDate = tmpDate.AddMilliseconds(-m_baseTime.Millisecond);
                    stamp = tmpDate;

                    // 目盛開始位置まで差がある時間を求める
                    tmSpan = tmpDate - m_baseTime;

                    // 表示前の時間は表示位置量に加算しておく
                    iSecMsec = tmSpan.Seconds * 1000;
                    // Offset of the first label in ms; for the example above, 2750.
                    t = tmSpan.Milliseconds + iSecMsec;
                    // 秒コンポーネント（時間表示用なので加算）
                    int nStampAdd = 0;

                    // 表示
                    if (t < m_nXMax)
                    {
                        int nSec1000 = iMemori * 1000;
                        do
                        {
                            float nDrawWidth;
                            // 表示幅の計算
                            nDrawWidth = ((float)(Width - 120) / m_nXMax) * t;

                            // 目盛文字の表示
                            DateTime stampnow = stamp.AddSeconds(nStampAdd);

                            // 時分の文字列作成
                            String strStamp;
                            int nSec, nMin;
                            nSec = stampnow.Second;
                            nMin = stampnow.Minute;
                            strStamp = nMin.ToString("00") + ":" + nSec.ToString("00");
                            // 描画位置（低い方で中心点）決め
                            SizeF sf11 = e.Graphics.MeasureString(strStamp, fsmall7);
                            // Labels whose left half would reach into the margin left of the axis
                            // are skipped.
                            if (nDrawWidth - (sf11.Width * 0.5F) > 0)
                            {
                                float bh = Height * 0.5f;
                                // Paints the background colour behind the label, just above the
                                // bottom edge, so grid lines do not run through the text.
                                e.Graphics.FillRectangle(Brushes.WhiteSmoke, nDrawWidth - (sf11.Width * 0.5F),
                                    bh - (sf11.Height * 1.3F),
                                    sf11.Width, sf11.Height);

                                float ht = Height * 0.5f;
                                e.Graphics.DrawString(strStamp, fsmall7, Brushes.Black, nDrawWidth - (sf11.Width * 0.5F),
                                        ht - (sf11.Height * 1.3F));
                            }

                            // 同位置に移動
                            t += nSec1000;
                            // 時間加算
                            nStampAdd += iMemori;
                        } while (t < m_nXMax);
                    }
                    fsmall7.Dispose();
                }
                fsmall.Dispose();
                sf.Dispose();
                ft.Dispose();
                m.Dispose();
            }
        }


        /// <summary>
        /// 画面がクリックされたら再描画
        /// </summary>
        private void MyGraphControl_Click(object sender, EventArgs e)
        {
            // A click only forces a repaint.
            Invalidate();
        }

        /// <summary>
        /// バッテリー情報設定
        /// </summary>
        public void SetBatt(float fBatt, Image BattImage)
        {
            m_fBatt = fBatt;
            // A zero voltage keeps the previous image; OnPaint still prints the stored voltage
            // whenever an image is set.
            if (fBatt != 0)
            {
                m_BattImage = BattImage;
            }
        }
        /// <summary>
        /// タイトル文字列設定
        /// </summary>
        public void SetLabel(String strLabel)
        {
            m_strLabel = strLabel;
        }


        /// <summary>
        /// The value is stored as given and always reported as accepted; OnPaint divides by it, so
        /// it must not be zero.
        /// </summary>
        public bool SetMaxMG(int nMaxMG)
        {
            m_nYMax = nMaxMG;
            return (true);
        }

		/// <summary>
		/// 線の太さ設定
		/// </summary>
		/// <param name="iThickness">線太さ</param>
		public void SetThickness(int iThickness)
		{
			// Changes the width of the existing pens in place; SetColor reads m_iThickness, so the
			// width carries over to new pens.
			m_iThickness=iThickness;
			m_PenX.Width=m_iThickness;
			m_PenY.Width=m_iThickness;
			m_PenZ.Width=m_iThickness;
		}


		/// <summary>
		/// チェック情報受け取り（線の種類）
		/// </summary>
		/// <param name="chkX"></param>
		/// <param name="chkY"></param>
		/// <param name="chkZ"></param>
		public void SetDspLine(
															bool chkX, 
															bool chkY, 
															bool chkZ)
		{
			m_checkDspX = chkX;
			m_checkDspY = chkY;
			m_checkDspZ = chkZ;
		}


		/// <summary>
		/// チェック情報受け取り（表示する加速度軸の有無）
		/// </summary>
		/// <param name="chkX"></param>
		/// <param name="chkY"></param>
		/// <param name="chkZ"></param>
		public void SetDspLineGyro(
															bool chkX, 
															bool chkY, 
															bool chkZ)
		{
			m_checkDspGyroX = chkX;
			m_checkDspGyroY = chkY;
			m_checkDspGyroZ = chkZ;
		}

		/// <summary>
		/// 加速度補正
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		public void SetAdjust(int x, int y, int z)
		{
			m_adjX = x;
			m_adjY=y;
			m_adjZ=z;
		}


		/// <summary>
		/// X,Y,Zの表示色を受け取る
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		public void SetColor(Color x, Color y, Color z)
		{
			// Each old pen is disposed before being replaced, because the control owns its pens.
			m_PenX.Dispose();
			m_PenX = new Pen(x, m_iThickness);
			m_PenY.Dispose();
			m_PenY = new Pen(y, m_iThickness);
			m_PenZ.Dispose();
			m_PenZ = new Pen(z, m_iThickness);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // finally makes sure base.Dispose runs even if releasing a pen or the mutex
                // throws.
                try
                {
                    m_PenX.Dispose();
                    m_PenY.Dispose();
                    m_PenZ.Dispose();
                    mut.Dispose();
                    DisposeComponents();
                }
                finally { base.Dispose(true); }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void DisposeComponents()
        {
            // components is only disposed if it was created.
            if (components != null)
            {
				components.Dispose();
			}
		}
    }
}
