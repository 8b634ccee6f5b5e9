/*
 * Main window that drives the sensors: it opens one serial stream per enabled port, attaches a
 * command object for the model chosen in the combo box, sends measurement, trigger or memory
 * commands, and shows received samples in one graph per port. The arrays m_arrPort, m_arrCmd and
 * m_arrGraph share one slot index, filled in the order ports open, and m_iPortCount counts the
 * slots in use. The start and memory buttons open ports and call setRunning(true), which starts
 * timer_draw. Each tick pulls each port's samples into its graph and trims the old ones. Stopping
 * runs stopAll and then closePorts, which also ends the polling thread used under Mono.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

//
// メイン画面です。センサー機種の選択、設定、計測の開始・停止、メモリ操作を行います。
//
namespace AccelViewer
{
	/// <summary>
	/// The three arrays have eight slots, so at most eight ports can be open at once, and slot i of
	/// each array belongs to the same port.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		// メンバ
		public settingData m_settingData;
		public SensorStream[] m_arrPort;					// 開いているシリアルポート
		public CmdResp[] m_arrCmd;							// ポートごとのコマンドクラス
		public Control[] m_arrGraph;						// ポートごとのグラフ（トリガ送信だけのポートはnull）
		/// <summary>
		/// Number of slots in use: openPort fills slot m_iPortCount and then increments it, and
		/// closePorts resets it to zero.
		/// </summary>
		public int m_iPortCount;
		public int m_iModel;								// 0:ageb 1:agb 2:gyb 3:senb
		public dataReceiveMemlrCmd m_ReceiveMemlrCmd;		// 最後に読んだメモリリスト
		private bool m_flgMemRead;							// メモリから読んだデータを表示中
		/// <summary>
		/// Volatile because the UI thread clears it while the receive thread polls it.
		/// </summary>
		private volatile bool m_flgReceive;
		private Thread m_threadReceive;
		/// <summary>
		/// Earliest time for the next battery query: setRunning sets it to now so the first tick
		/// queries at once, and each query moves it 5 seconds later.
		/// </summary>
		private DateTime m_dtBattCheck;
		private Image[] m_arrBattImage;						// バッテリ残量（高・中・低・それ未満）の画像：空白の仮画像

		private System.Windows.Forms.Panel panel_command;
		private System.Windows.Forms.ComboBox comboBox_model;
		private System.Windows.Forms.Button button_setting;
		private System.Windows.Forms.Button button_start;
		private System.Windows.Forms.Button button_stop;
		private System.Windows.Forms.Button button_memory;
		private System.Windows.Forms.Label label_message;
		private System.Windows.Forms.Panel panel_graph;
		private System.Windows.Forms.Timer timer_draw;
		private System.ComponentModel.IContainer components;

		public FormMain()
		{
			InitializeComponent();

			m_ReceiveMemlrCmd = new dataReceiveMemlrCmd();
			m_ReceiveMemlrCmd.init();
			// Indexed by the level 0 to 3 that timer_draw_Tick computes, so exactly four entries
			// are needed.
			m_arrBattImage = new Image[] { new Bitmap(40, 16), new Bitmap(40, 16), new Bitmap(40, 16), new Bitmap(40, 16) };
			// Creates the empty arrays before any handler runs, so code that reads m_iPortCount or
			// the arrays never sees null.
			clearPorts();
		}

		//------------------------------------------------------------
		// 読み込み時の処理：設定ファイルを読む（初回と読めない場合は既定値を書く）
		//------------------------------------------------------------
		private void FormMain_Load(object sender, EventArgs e)
		{
			m_settingData = new settingData();
			try
			{
				m_settingData.readAllSettingData();
			}
			catch (Exception)
			{
				// The second read is outside the try, so if it fails too, the exception leaves
				// Load.
				m_settingData.DeleteSettingDataFile();
				m_settingData.readAllSettingData();
			}
			// Index 0 selects ageb, and setRunning can only run after m_settingData exists because
			// it writes m_flgRunning.
			comboBox_model.SelectedIndex = 0;
			setRunning(false);
		}

		private void button_setting_Click(object sender, EventArgs e)
		{
			DlgPortAndBattery dlg = new DlgPortAndBattery();
			dlg.setData(ref m_settingData);
			// The settings file is written only when the dialog returns OK.
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				m_settingData.writeAllSettingData();
			}
			dlg.Dispose();
		}

		//------------------------------------------------------------
		// 計測開始：使うポートごとにコマンドを送りグラフを作る
		//------------------------------------------------------------
		private void button_start_Click(object sender, EventArgs e)
		{
			int i;
			int iPort;
			int iMemMode;
			dataPortBattery port;
			// dynamic because each model's command class has its own methods; a call that the
			// class lacks fails only at run time, with a binder exception.
			dynamic cmd;

			Cursor = Cursors.WaitCursor;
			clearPorts();
			// Must be set before openPort, which picks the command class from it.
			m_iModel = comboBox_model.SelectedIndex;
			m_flgMemRead = false;
			// Started before any port opens; on .NET Framework it does nothing.
			startReceive();
			if (m_settingData.m_flgTrgMode)
			{
				startTrg();
			}
			else
			{
				for (i = 0; i < m_settingData.m_arrPortBattDat.Length; i++)
				{
					port = m_settingData.m_arrPortBattDat[i];
					if (!port.bUsePort || !openPort(port.strPortNo))
					{
						continue;
					}
					// openPort has just incremented the count, so the new port is in the last
					// slot. A port that fails to open takes no slot, so slot numbers can differ
					// from positions in m_arrPortBattDat.
					iPort = m_iPortCount - 1;
					cmd = m_arrCmd[iPort];
					setupPort(iPort, port.strPortLabel, port.bSniff, port.strCsvFileName, port.bOverWrite);
					if (m_settingData.m_flgMemModeUse)
					{
						// 0 when memory mode is off, 1 when it is on, and 2 when m_flgMemAndBtSend
						// is also set.
						iMemMode = !m_settingData.m_flgMemMode ? 0 : (m_settingData.m_flgMemAndBtSend ? 2 : 1);
						cmd.SetMemCmd(false, iMemMode);
						cmd.SetMemMode(false, iMemMode);
						checkRet(port.strPortNo, cmd.GetRetCmd());
						m_arrPort[iPort].SetCmdMode(true);
					}
					sendMeasure(cmd);
					checkRet(port.strPortNo, cmd.GetRetCmd());
				}
			}
			// Running starts only if at least one port opened; otherwise closePorts stops the
			// receive thread started above.
			setRunning(m_iPortCount > 0);
			if (m_iPortCount == 0)
			{
				closePorts();
			}
			Cursor = Cursors.Default;
		}

		// 計測コマンド：開始は今からm_Sampling.iStartTimeMargin秒後（相対時刻）
		private void sendMeasure(dynamic cmd)
		{
			dataSampling samp = m_settingData.m_Sampling;
			// The margin is converted from seconds to milliseconds, so a margin of 3 gives 3000.
			uint nStart = (uint)(samp.iStartTimeMargin * 1000);

			switch (m_iModel)
			{
				case 0:
					cmd.SetAgebCmd(false, nStart, samp.iSamplingTime, samp.iSamplingCount, samp.iRepeatCount);
					cmd.SendAgebCmd(false, nStart, samp.iSamplingTime, samp.iSamplingCount, samp.iRepeatCount);
					break;
				case 1:
					cmd.SetAgbCmd(false, nStart, samp.iSamplingTime, samp.iSamplingCount, samp.iRepeatCount);
					cmd.SendAgbCmd(false, nStart, samp.iSamplingTime, samp.iSamplingCount, samp.iRepeatCount);
					break;
				case 2:
					cmd.SetGybCmd(false, nStart, samp.iSamplingTime, samp.iSamplingCount, samp.iRepeatCount);
					cmd.SendGybCmd(false, nStart, samp.iSamplingTime, samp.iSamplingCount, samp.iRepeatCount);
					break;
				default:
					cmd.SetSenbCmd(false, nStart, samp.iSamplingTime, samp.iSamplingCount, samp.iRepeatCount);
					cmd.SendSenbCmd(false, nStart, samp.iSamplingTime, samp.iSamplingCount, samp.iRepeatCount);
					break;
			}
		}

		//------------------------------------------------------------
		// トリガ起動：受信ポートはコマンド無しでデータが届くのでバイナリモード
		//------------------------------------------------------------
		private void startTrg()
		{
			settingData s = m_settingData;
			int iSnd = 0;
			string strStart;
			dynamic cmd;

			if (!openPort(s.m_strTrgCmdRcvPort))
			{
				return;
			}
			// The receive port is slot 0 and gets the graph. A different send port is opened as
			// slot 1 with no graph, so the draw timer skips it, but stopAll still stops it.
			m_arrPort[0].SetCmdMode(false);
			setupPort(0, s.m_strTrgCmdLabel, s.m_flgTrgCmdSniff, s.m_strTrgCmdCsvFileName, s.m_flgTrgCmdOverWrite);
			if (s.m_strTrgCmdSndPort != s.m_strTrgCmdRcvPort)
			{
				if (!openPort(s.m_strTrgCmdSndPort))
				{
					// Returning here leaves the receive port open and counted, so the view runs
					// but no trigger command is sent.
					return;
				}
				iSnd = 1;
			}
			// Trigger time of day in milliseconds as nine digits: 01:02:03 gives 3723 seconds, or
			// 3723000, written as 003723000.
			strStart = (((s.m_iTrgTimeHH * 60 + s.m_iTrgTimeMM) * 60 + s.m_iTrgTimeSS) * 1000).ToString("000000000");
			cmd = m_arrCmd[iSnd];
			// The argument list depends on the model: ageb sends X/Y/Z, GX/GY/GZ and both AD
			// values, agb sends X/Y/Z and GX/GY/GZ, gyb sends only GX/GY/GZ, and the rest send
			// only X/Y/Z.
			switch (m_iModel)
			{
				case 0:
					cmd.SetTrgCmd(s.m_strTrgBDaddress, false, strStart, s.m_strTrgX, s.m_strTrgY, s.m_strTrgZ, s.m_strTrgGX, s.m_strTrgGY, s.m_strTrgGZ, s.m_strTrgAD1, s.m_strTrgAD2);
					cmd.SendTrgCmd(s.m_strTrgBDaddress, false, strStart, s.m_strTrgX, s.m_strTrgY, s.m_strTrgZ, s.m_strTrgGX, s.m_strTrgGY, s.m_strTrgGZ, s.m_strTrgAD1, s.m_strTrgAD2);
					break;
				case 1:
					cmd.SetTrgCmd(s.m_strTrgBDaddress, false, strStart, s.m_strTrgX, s.m_strTrgY, s.m_strTrgZ, s.m_strTrgGX, s.m_strTrgGY, s.m_strTrgGZ);
					cmd.SendTrgCmd(s.m_strTrgBDaddress, false, strStart, s.m_strTrgX, s.m_strTrgY, s.m_strTrgZ, s.m_strTrgGX, s.m_strTrgGY, s.m_strTrgGZ);
					break;
				case 2:
					cmd.SetTrgCmd(s.m_strTrgBDaddress, false, strStart, s.m_strTrgGX, s.m_strTrgGY, s.m_strTrgGZ);
					cmd.SendTrgCmd(s.m_strTrgBDaddress, false, strStart, s.m_strTrgGX, s.m_strTrgGY, s.m_strTrgGZ);
					break;
				default:
					cmd.SetTrgCmd(s.m_strTrgBDaddress, false, strStart, s.m_strTrgX, s.m_strTrgY, s.m_strTrgZ);
					cmd.SendTrgCmd(s.m_strTrgBDaddress, false, strStart, s.m_strTrgX, s.m_strTrgY, s.m_strTrgZ);
					break;
			}
			// The result is reported against the send port, since the command went there.
			checkRet(s.m_strTrgCmdSndPort, cmd.GetRetCmd());
		}

		//------------------------------------------------------------
		// メモリ操作：リスト読込・クリアの後はダイアログを開き直す
		//------------------------------------------------------------
		private void button_memory_Click(object sender, EventArgs e)
		{
			DialogResult result;
			string strPort = null;
			dynamic cmd;

			clearPorts();
			m_iModel = comboBox_model.SelectedIndex;
			// Reset before the loop, which then reads the type that the dialog stores through the
			// shared settings object. The dialog reopens until Cancel or a data read.
			m_settingData.m_iInitType = 0;
			while (true)
			{
				dlgMemDisp dlg = new dlgMemDisp();
				dlg.setData(ref m_settingData);
				dlg.setListData(m_ReceiveMemlrCmd);
				result = dlg.ShowDialog(this);
				dlg.Dispose();
				if (result == DialogResult.Cancel)
				{
					break;
				}
				// strPort starts null, so the first pass always opens the port; later passes reuse
				// it unless the chosen port changed.
				if (strPort != m_settingData.m_strMemCmdPort)
				{
					closePorts();
					if (!openPort(m_settingData.m_strMemCmdPort))
					{
						// closePorts ran just above, so nothing is left open or counted.
						return;
					}
					strPort = m_settingData.m_strMemCmdPort;
					startReceive();
				}
				cmd = m_arrCmd[0];
				if (m_settingData.m_iInitType == 1)
				{
					m_arrPort[0].SetCmdMode(true);
					cmd.getRspMemlrDat(ref m_ReceiveMemlrCmd);
					m_ReceiveMemlrCmd.init();
					cmd.SetMemlrCmd(true);
					// After the list is read, the loop shows the dialog again with the updated
					// m_ReceiveMemlrCmd.
					cmd.GetMemList(false);
					checkRet(strPort, cmd.GetRetCmd());
				}
				else if (m_settingData.m_iInitType == 3)
				{
					m_arrPort[0].SetCmdMode(true);
					cmd.SetMemersCmd(true);
					cmd.DelMemData(false);
					checkRet(strPort, cmd.GetRetCmd());
				}
				else
				{
					// 読んだデータは最初のデータの時刻を基準に表示する
					m_flgMemRead = true;
					// m_flgMemRead is set before setupPort, so the ageb graph gets memory display
					// mode and drawPort keeps every sample. Yes writes a CSV file; any other
					// non-Cancel result only displays the data.
					if (result == DialogResult.Yes)
					{
						setupPort(0, m_settingData.m_strMemCmdLabel, false, m_settingData.m_strMemCmdCsvFileName, m_settingData.m_flgMemCmdOverWrite);
					}
					else
					{
						setupPort(0, m_settingData.m_strMemCmdLabel, false, "", false);
					}
					cmd.SetMemrCmd(true, m_settingData.m_iMemDataNo);
					cmd.GetMemData(true, m_settingData.m_iMemDataNo);
					checkRet(strPort, cmd.GetRetCmd());
					// The port stays open and the timer runs until stop is pressed.
					setRunning(true);
					return;
				}
			}
			// Reached only on Cancel; it closes the port the loop opened, if any.
			closePorts();
		}

		private void button_stop_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			stopAll();
			Cursor = Cursors.Default;
		}

		// 計測中に閉じる場合は停止する間シャットダウン中ダイアログを出す
		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// m_settingData is still null if Load has not run.
			if (m_settingData != null && m_settingData.m_flgRunning)
			{
				DlgShutdown dlg = new DlgShutdown();
				dlg.Show(this);
				// Lets the dialog paint before stopAll blocks the UI thread.
				Application.DoEvents();
				stopAll();
				dlg.Close();
			}
		}

		//------------------------------------------------------------
		// 描画タイマー：受信データをグラフへ渡し、表示幅より古いデータを消す
		//------------------------------------------------------------
		private void timer_draw_Tick(object sender, EventArgs e)
		{
			int i;
			int iLevel;
			float fVolt;
			int iWidth = m_settingData.m_iTimeWidth * 1000;
			DateTime dtBase = DateTime.Now.AddMilliseconds(-iWidth);
			// Decided once per tick, so every port's battery is read in the same tick, at most
			// every 5 seconds, and never while memory data is shown.
			bool flgBatt = m_settingData.m_bBatteryCheck && !m_flgMemRead && DateTime.Now >= m_dtBattCheck;

			if (flgBatt)
			{
				m_dtBattCheck = DateTime.Now.AddSeconds(5);
			}
			for (i = 0; i < m_iPortCount; i++)
			{
				// Skips the trigger send port, which setupPort never gave a graph.
				if (m_arrGraph[i] == null)
				{
					continue;
				}
				drawPort(i, iWidth, dtBase);
				if (flgBatt)
				{
					m_arrCmd[i].GetBatt(true);
					fVolt = ((dynamic)m_arrCmd[i]).getBattDat();
					float[] arrLevel = { Convert.ToSingle(m_settingData.m_strBatteryHigh, CultureInfo.InvariantCulture), Convert.ToSingle(m_settingData.m_strBatteryMid, CultureInfo.InvariantCulture), Convert.ToSingle(m_settingData.m_strBatteryLow, CultureInfo.InvariantCulture) };
					// Counts the thresholds the voltage is below, stopping at the first one it
					// reaches. With High, Mid and Low of 3.6, 3.4 and 3.2, a reading of 3.7 gives
					// 0, 3.5 gives 1 and 3.0 gives 3. The thresholds are parsed with the invariant
					// culture, so the decimal mark is a point in every locale.
					for (iLevel = 0; iLevel < 3 && fVolt < arrLevel[iLevel]; iLevel++)
					{
					}
					((dynamic)m_arrGraph[i]).SetBatt(fVolt, m_arrBattImage[iLevel]);
				}
				m_arrGraph[i].Invalidate();
			}
		}

		/// <summary>
		/// Gets the port's sample buffer for the current model and hands it to the graph with the
		/// window start. In live mode it then drops the samples older than that start.
		/// </summary>
		private void drawPort(int iPort, int iWidth, DateTime dtBase)
		{
			dynamic cmd = m_arrCmd[iPort];
			dynamic graph = m_arrGraph[iPort];
			dataReceiveAgebCmd datAgeb = null;
			dataReceiveAgbCmd datAgb = null;
			dataReceiveGybCmd datGyb = null;
			dataReceiveSenbCmd datSenb = null;
			List<int> lstTime;
			int iBase;
			int iOld = 0;

			switch (m_iModel)
			{
				case 0:
					cmd.getRspBinDat(ref datAgeb);
					lstTime = datAgeb.time;
					break;
				case 1:
					cmd.getRspBinDat(ref datAgb);
					lstTime = datAgb.time;
					break;
				case 2:
					cmd.getRspBinDat(ref datGyb);
					lstTime = datGyb.time;
					break;
				default:
					cmd.getRspBinDat(ref datSenb);
					lstTime = datSenb.time;
					break;
			}
			// In memory mode the window starts at the first stored sample's time of day, so an old
			// recording still falls inside it.
			if (m_flgMemRead && lstTime.Count > 0)
			{
				dtBase = DateTime.Today.AddMilliseconds(lstTime[0]);
			}
			switch (m_iModel)
			{
				case 0:
					graph.SetData(iWidth, dtBase, ref datAgeb);
					break;
				case 1:
					graph.SetData(iWidth, dtBase, ref datAgb);
					break;
				case 2:
					graph.SetData(iWidth, dtBase, ref datGyb);
					break;
				default:
					graph.SetData(iWidth, dtBase, ref datSenb);
					break;
			}
			if (!m_flgMemRead)
			{
				// Sample times are compared as milliseconds since midnight. With a 10 s width at
				// 12:00:10.000, iBase is 43200000 and each sample before 12:00:00.000 is counted
				// in iOld.
				iBase = (int)dtBase.TimeOfDay.TotalMilliseconds;
				// The loop stops at the first newer sample, so only a run of old samples at the
				// front of the list is removed.
				while (iOld < lstTime.Count && lstTime[iOld] < iBase)
				{
					iOld++;
				}
				if (iOld > 0)
				{
					cmd.delLstRspBinDat(iOld);
				}
			}
		}

		//------------------------------------------------------------
		// ポートとグラフ
		//------------------------------------------------------------
		private void clearPorts()
		{
			m_arrPort = new SensorStream[8];
			m_arrCmd = new CmdResp[8];
			m_arrGraph = new Control[8];
			m_iPortCount = 0;
			label_message.Text = "";
			// Disposing a control removes it from its parent, so Controls[0] is a new control on
			// each pass and the loop ends when the panel is empty.
			while (panel_graph.Controls.Count > 0)
			{
				panel_graph.Controls[0].Dispose();
			}
		}

		// ポートを開いて機種のコマンドクラスを付ける。開けない場合はメッセージを出してfalse
		private bool openPort(string strPortNo)
		{
			SensorStream stream = new SensorStream();

			// The message is appended, not replaced, so every failed port is listed; a failed port
			// uses no slot.
			if (!stream.Open(strPortNo))
			{
				label_message.Text += strPortNo + " : ポートを開けません  ";
				stream.Dispose();
				return false;
			}
			switch (m_iModel)
			{
				case 0:
					m_arrCmd[m_iPortCount] = new AgebCmd();
					break;
				case 1:
					m_arrCmd[m_iPortCount] = new AccelViewerHybrid.AgbCmd();
					break;
				case 2:
					m_arrCmd[m_iPortCount] = new GybCmd();
					break;
				default:
					m_arrCmd[m_iPortCount] = new SenbCmd();
					break;
			}
			// The command object is attached to the stream and stored in the same slot.
			stream.SetCmdResp(m_arrCmd[m_iPortCount]);
			m_arrPort[m_iPortCount] = stream;
			m_iPortCount++;
			return true;
		}

		// スニフ、CSVファイル、機種のグラフ
		private void setupPort(int iPort, string strLabel, bool bSniff, string strCsvFileName, bool bOverWrite)
		{
			settingData s = m_settingData;
			dynamic cmd = m_arrCmd[iPort];
			Control graph;

			if (bSniff)
			{
				m_arrCmd[iPort].SetSniff();
			}
			// A null or empty name means no CSV output, which the memory read uses when the dialog
			// result is not Yes.
			if (!string.IsNullOrEmpty(strCsvFileName))
			{
				cmd.setWriteTimeFormat(s.m_bWriteTimeFormat);
				if (cmd.openCsvFile(s.m_strFolderName, strCsvFileName, bOverWrite))
				{
					label_message.Text += strCsvFileName + " : ファイルを開けません  ";
				}
			}
			switch (m_iModel)
			{
				case 0:
					MyGraphControlAgeb graphAgeb = new MyGraphControlAgeb();
					graphAgeb.SetMaxMG(s.m_iMAXMG);
					graphAgeb.SetMaxDps(s.m_iMAXDPS);
					graphAgeb.SetMaxAD(s.m_iMAXAD);
					graphAgeb.SetDspLine(s.m_flgDispAccel, s.m_flgDispAX, s.m_flgDispAY, s.m_flgDispAZ, s.m_flgDispGyro, s.m_flgDispGX, s.m_flgDispGY, s.m_flgDispGZ, s.m_flgDispAD, s.m_flgDispAD1, s.m_flgDispAD2);
					graphAgeb.SetColor(Color.FromArgb(s.m_iColorAX), Color.FromArgb(s.m_iColorAY), Color.FromArgb(s.m_iColorAZ), Color.FromArgb(s.m_iColorGX), Color.FromArgb(s.m_iColorGY), Color.FromArgb(s.m_iColorGZ), Color.FromArgb(s.m_iColorAD1), Color.FromArgb(s.m_iColorAD2));
					graphAgeb.SetMemDspMode(m_flgMemRead);
					graph = graphAgeb;
					break;
				case 1:
					MyGraphControlAgb graphAgb = new MyGraphControlAgb();
					graphAgb.SetMaxMG(s.m_iMAXMG);
					graphAgb.SetMaxDps(s.m_iMAXDPS);
					graphAgb.SetDspLine(s.m_flgDispAccel, s.m_flgDispAX, s.m_flgDispAY, s.m_flgDispAZ, s.m_flgDispGyro, s.m_flgDispGX, s.m_flgDispGY, s.m_flgDispGZ);
					graphAgb.SetColor(Color.FromArgb(s.m_iColorAX), Color.FromArgb(s.m_iColorAY), Color.FromArgb(s.m_iColorAZ), Color.FromArgb(s.m_iColorGX), Color.FromArgb(s.m_iColorGY), Color.FromArgb(s.m_iColorGZ));
					graph = graphAgb;
					break;
				case 2:
					MyGraphControlGyb graphGyb = new MyGraphControlGyb();
					graphGyb.SetMaxDps(s.m_iMAXDPS);
					graphGyb.SetDspLine(s.m_flgDispGyro, s.m_flgDispGX, s.m_flgDispGY, s.m_flgDispGZ);
					graphGyb.SetColor(Color.FromArgb(s.m_iColorGX), Color.FromArgb(s.m_iColorGY), Color.FromArgb(s.m_iColorGZ));
					graph = graphGyb;
					break;
				default:
					MyGraphControl graphSenb = new MyGraphControl();
					graphSenb.SetMaxMG(s.m_iMAXMG);
					graphSenb.SetDspLine(s.m_flgDispAX, s.m_flgDispAY, s.m_flgDispAZ);
					graphSenb.SetColor(Color.FromArgb(s.m_iColorAX), Color.FromArgb(s.m_iColorAY), Color.FromArgb(s.m_iColorAZ));
					graph = graphSenb;
					break;
			}
			((dynamic)graph).SetLabel(strLabel);
			// With DockStyle.Top, BringToFront docks the new graph below the ones added earlier,
			// so graphs appear in port order from the top.
			graph.Dock = DockStyle.Top;
			panel_graph.Controls.Add(graph);
			graph.BringToFront();
			// Stored at iPort so the draw timer pairs it with m_arrCmd[iPort].
			m_arrGraph[iPort] = graph;
		}

		// 応答が0(OK)でない場合はポートと結果をメッセージに出す
		private void checkRet(string strPortNo, int iRet)
		{
			// Messages accumulate in label_message: code 2 on COM3 adds "COM3 : 応答なし(2)".
			if (iRet != 0)
			{
				label_message.Text += strPortNo + " : " + (iRet == 1 ? "NG" : (iRet == 2 ? "応答なし" : "異常")) + "(" + iRet + ")  ";
			}
		}

		private void setRunning(bool flgRunning)
		{
			m_settingData.m_flgRunning = flgRunning;
			comboBox_model.Enabled = !flgRunning;
			button_start.Enabled = !flgRunning;
			button_memory.Enabled = !flgRunning;
			button_stop.Enabled = flgRunning;
			if (flgRunning)
			{
				foreach (Control graph in panel_graph.Controls)
				{
					// Each graph gets an equal share of the panel but at least 150 pixels: a
					// 600-pixel panel gives 200 each for 3 graphs, and 150 each for 5, which then
					// scroll. With no graphs the body never runs, so there is no division by zero.
					graph.Height = Math.Max(150, panel_graph.ClientSize.Height / panel_graph.Controls.Count);
				}
				m_dtBattCheck = DateTime.Now;
				// Timer.Interval must be at least 1, so a setting of 0 or less becomes 1 ms.
				timer_draw.Interval = Math.Max(1, m_settingData.m_Sampling.iDrawInterval);
				timer_draw.Start();
			}
			else
			{
				timer_draw.Stop();
			}
		}

		// 各ポートへ[stop all]（トリガ起動では[stop txtrg]も）を送り、CSVファイルとポートを閉じる
		private void stopAll()
		{
			int i;
			dynamic cmd;

			// The timer stops first so no tick uses a port while it is being closed.
			timer_draw.Stop();
			for (i = 0; i < m_iPortCount; i++)
			{
				cmd = m_arrCmd[i];
				// A memory read sends no trigger stop even when trigger mode is set.
				if (m_settingData.m_flgTrgMode && !m_flgMemRead)
				{
					cmd.StopTxtrg();
				}
				cmd.SetStopAllCmd();
				cmd.SendStopAllCmd();
				// The reply is read but not checked.
				cmd.GetRetCmd();
			}
			closePorts();
			setRunning(false);
		}

		private void closePorts()
		{
			int i;

			// The flag is cleared before Join so the receive thread leaves its loop after its
			// current pass; only then are the streams disposed, so the thread cannot touch one
			// being disposed.
			m_flgReceive = false;
			if (m_threadReceive != null)
			{
				m_threadReceive.Join();
				m_threadReceive = null;
			}
			for (i = 0; i < m_iPortCount; i++)
			{
				((dynamic)m_arrCmd[i]).closeCsvFile();
				m_arrPort[i].Close();
				m_arrPort[i].Dispose();
			}
			m_iPortCount = 0;
		}

		// .NET FrameworkではSerialPort.DataReceivedイベントがCmdStream.DataReceivedを呼ぶ。
		// Monoはこのイベントを起こさない（MonoのSystem.dllに呼ぶ所が無い）ので、このスレッドが代わりに呼ぶ
		private void startReceive()
		{
			// Type.GetType("Mono.Runtime") is null outside Mono, so the thread runs only there,
			// and at most one runs at a time.
			if (Type.GetType("Mono.Runtime") == null || m_threadReceive != null)
			{
				return;
			}
			m_flgReceive = true;
			m_threadReceive = new Thread(threadReceive);
			// A background thread, so it cannot keep the process alive after the form closes.
			m_threadReceive.IsBackground = true;
			m_threadReceive.Start();
		}

		private void threadReceive()
		{
			while (m_flgReceive)
			{
				// Walks all eight slots, not just m_iPortCount, and skips null or closed streams;
				// polling every 10 ms takes the place of the missing event.
				foreach (SensorStream stream in m_arrPort)
				{
					if (stream != null && stream.IsOpen && stream.BytesToRead > 0)
					{
						stream.DataReceived(stream.Port, null);
					}
				}
				Thread.Sleep(10);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout of the window: a command strip docked at the top, and the graph panel filling the
		/// rest. The graph panel is added first so it docks last and takes only the space the strip
		/// leaves. The item order of comboBox_model fixes the m_iModel numbers that every switch
		/// uses.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel_command = new System.Windows.Forms.Panel();
			this.comboBox_model = new System.Windows.Forms.ComboBox();
			this.button_setting = new System.Windows.Forms.Button();
			this.button_start = new System.Windows.Forms.Button();
			this.button_stop = new System.Windows.Forms.Button();
			this.button_memory = new System.Windows.Forms.Button();
			this.label_message = new System.Windows.Forms.Label();
			this.panel_graph = new System.Windows.Forms.Panel();
			this.timer_draw = new System.Windows.Forms.Timer(this.components);
			this.panel_command.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_command
			// 
			this.panel_command.Controls.Add(this.comboBox_model);
			this.panel_command.Controls.Add(this.button_setting);
			this.panel_command.Controls.Add(this.button_start);
			this.panel_command.Controls.Add(this.button_stop);
			this.panel_command.Controls.Add(this.button_memory);
			this.panel_command.Controls.Add(this.label_message);
			this.panel_command.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel_command.Name = "panel_command";
			this.panel_command.Size = new System.Drawing.Size(800, 34);
			// 
			// comboBox_model
			// 
			this.comboBox_model.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_model.Items.AddRange(new object[] { "ageb", "agb", "gyb", "senb" });
			this.comboBox_model.Location = new System.Drawing.Point(6, 6);
			this.comboBox_model.Name = "comboBox_model";
			this.comboBox_model.Size = new System.Drawing.Size(70, 20);
			this.comboBox_model.TabIndex = 0;
			// 
			// button_setting
			// 
			this.button_setting.Location = new System.Drawing.Point(84, 5);
			this.button_setting.Name = "button_setting";
			this.button_setting.Size = new System.Drawing.Size(60, 23);
			this.button_setting.TabIndex = 1;
			this.button_setting.Text = "設定";
			this.button_setting.Click += new System.EventHandler(this.button_setting_Click);
			// 
			// button_start
			// 
			this.button_start.Location = new System.Drawing.Point(150, 5);
			this.button_start.Name = "button_start";
			this.button_start.Size = new System.Drawing.Size(60, 23);
			this.button_start.TabIndex = 2;
			this.button_start.Text = "開始";
			this.button_start.Click += new System.EventHandler(this.button_start_Click);
			// 
			// button_stop
			// 
			this.button_stop.Location = new System.Drawing.Point(216, 5);
			this.button_stop.Name = "button_stop";
			this.button_stop.Size = new System.Drawing.Size(60, 23);
			this.button_stop.TabIndex = 3;
			this.button_stop.Text = "停止";
			this.button_stop.Click += new System.EventHandler(this.button_stop_Click);
			// 
			// button_memory
			// 
			this.button_memory.Location = new System.Drawing.Point(282, 5);
			this.button_memory.Name = "button_memory";
			this.button_memory.Size = new System.Drawing.Size(60, 23);
			this.button_memory.TabIndex = 4;
			this.button_memory.Text = "メモリ";
			this.button_memory.Click += new System.EventHandler(this.button_memory_Click);
			// 
			// label_message
			// 
			this.label_message.ForeColor = System.Drawing.Color.Red;
			this.label_message.Location = new System.Drawing.Point(350, 9);
			this.label_message.Name = "label_message";
			this.label_message.Size = new System.Drawing.Size(440, 16);
			this.label_message.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			// 
			// panel_graph
			// 
			this.panel_graph.AutoScroll = true;
			this.panel_graph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_graph.Name = "panel_graph";
			// 
			// timer_draw
			// 
			this.timer_draw.Tick += new System.EventHandler(this.timer_draw_Tick);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.panel_graph);
			this.Controls.Add(this.panel_command);
			this.Name = "FormMain";
			this.Text = "AccelViewer";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.panel_command.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
