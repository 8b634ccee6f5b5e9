/*
 * Provides a modal dialog that edits a shared settingData object. The object covers serial ports,
 * labels, CSV file names and overwrite flags for seven sensor slots, a trigger mode with a
 * relative start time, thresholds and command send and receive ports, the output folder,
 * memory-write options and battery indicator voltages. setData must hand in the object before the
 * form is shown, because the Load handler copies every field into the controls and fills nine port
 * list boxes from the detected serial ports. The CheckedChanged handlers keep dependent groups
 * enabled, disabled, shown or hidden while the user edits. Only an OK click whose trigger inputs
 * pass every range and format check writes the controls back into m_settingData and returns
 * DialogResult.OK. Every other exit leaves the object as Load left it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//
// COMポートと、バッテリ残量の設定をするダイアログです。
//
namespace AccelViewer
{
	/// <summary>
	/// Edits the caller's settingData through m_settingData; the caller reads DialogResult to learn
	/// whether the edited values were written back.
	/// </summary>
	public class DlgPortAndBattery : System.Windows.Forms.Form
	{
		// メンバ
		public settingData m_settingData;

		// 処理関数

		public void setData(ref settingData data)
		{
			// Must run before the dialog is shown: Load reads m_settingData as soon as port
			// detection yields a usable count, and the OK handler writes into the same object.
			m_settingData = data;
		}
			
		//------------------------------------------------------------
		// 読み込み時の処理
		//------------------------------------------------------------
		private void DlgPortAndBattery_Load(System.Object sender, System.EventArgs e)
		{
			int iLoop;
			int iCount;
			string[] strPortName;
			int iFindIndex;

			// シリアルポート名を取得
			//---------------------------------
			strPortName = DetectComPort.DetectSerialPorts.get();
			// The port count picks one of three paths: none, 1000 or more, or the normal range of
			// 1 to 999.
			iCount = strPortName.Length;
			if (iCount <= 0) 
			{
				// With no ports the list boxes would stay empty, and the later SelectedIndex = 0
				// assignments would throw, so the dialog cancels itself before touching any
				// setting control.
				MessageBox.Show("選択可能なCOMポートがありません。COMポートの設定を確認してください。",
				                "異常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Setting DialogResult before Close makes the caller's ShowDialog return Cancel,
				// and m_settingData is not read or written.
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				Close();
			}
			else if (iCount >= 1000) 
			{
				// A count of 1000 or more takes the same cancel path as an empty list.
				MessageBox.Show("選択可能なCOMポートが多すぎてサポートできません。COMポートの設定を確認してください。",
			                	"異常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				Close();
			} 
			else 
			{
				//
				// COMポート自動検出で検出したポート番号
				//
				for (iLoop = 0; iLoop < iCount; ++iLoop) 
				{
					// Every detected name goes into all nine list boxes in the same order, so each
					// box holds at least one item and an index is valid in any of them.
					listBox_trgCmdSndPort.Items.Add(strPortName[iLoop].ToString());
					listBox_trgCmdRcvPort.Items.Add(strPortName[iLoop].ToString());
					listBox_PortNoPort1.Items.Add(strPortName[iLoop].ToString());
					listBox_PortNoPort2.Items.Add(strPortName[iLoop].ToString());
					listBox_PortNoPort3.Items.Add(strPortName[iLoop].ToString());
					listBox_PortNoPort4.Items.Add(strPortName[iLoop].ToString());
					listBox_PortNoPort5.Items.Add(strPortName[iLoop].ToString());
					listBox_PortNoPort6.Items.Add(strPortName[iLoop].ToString());
					listBox_PortNoPort7.Items.Add(strPortName[iLoop].ToString());
				}
				//
				//----------------------------------
				//トリガ起動モードの画面初期値設定
				//----------------------------------
				checkBox_trgMode.Checked = m_settingData.m_flgTrgMode;
				if (m_settingData.m_flgTrgMode) 
				{
					groupBox_trgMode.Enabled = true;
					panel_trgMode.Visible = true;
				} 
				else 
				{
					groupBox_trgMode.Enabled = false;
					panel_trgMode.Visible = false;
				}
				// The relative start time is held as three separate integers, one per masked box.
				maskedTextBox_trgTimeHH.Text = m_settingData.m_iTrgTimeHH.ToString();
				maskedTextBox_trgTimeMM.Text = m_settingData.m_iTrgTimeMM.ToString();
				maskedTextBox_trgTimeSS.Text = m_settingData.m_iTrgTimeSS.ToString();
				// Thresholds are kept as text, so "n" or a number comes back exactly as it was
				// last saved.
				textBox_trgX.Text = m_settingData.m_strTrgX;
				textBox_trgY.Text = m_settingData.m_strTrgY;
				textBox_trgZ.Text = m_settingData.m_strTrgZ;
				textBox_trgGX.Text = m_settingData.m_strTrgGX;
				textBox_trgGY.Text = m_settingData.m_strTrgGY;
				textBox_trgGZ.Text = m_settingData.m_strTrgGZ;
				textBox_trgAD1.Text = m_settingData.m_strTrgAD1;
				textBox_trgAD2.Text = m_settingData.m_strTrgAD2;
				// Port selection rule, repeated for every list box below: an empty stored name, or
				// one FindStringExact cannot find (it returns -1), falls back to the first
				// detected port; otherwise the match is selected. Example: stored "COM9" with only
				// COM3 and COM4 detected selects COM3.
				if (m_settingData.m_strTrgCmdSndPort.Length == 0) 
				{
					listBox_trgCmdSndPort.SelectedIndex = 0;
				} 
				else 
				{
					iFindIndex = listBox_trgCmdSndPort.FindStringExact(m_settingData.m_strTrgCmdSndPort);
					if (iFindIndex >= 0) 
					{
						listBox_trgCmdSndPort.SelectedIndex = iFindIndex;
					} 
					else 
					{
						listBox_trgCmdSndPort.SelectedIndex = 0;
					}
				}
				textBox_trgBDaddress.Text = m_settingData.m_strTrgBDaddress;
				if (m_settingData.m_strTrgCmdRcvPort.Length == 0) 
				{
					listBox_trgCmdRcvPort.SelectedIndex = 0;
				} 
				else 
				{
					iFindIndex = listBox_trgCmdRcvPort.FindStringExact(m_settingData.m_strTrgCmdRcvPort);
					if (iFindIndex >= 0) 
					{
						listBox_trgCmdRcvPort.SelectedIndex = iFindIndex;
					} 
					else 
					{
						listBox_trgCmdRcvPort.SelectedIndex = 0;
					}
				}
				textBox_trgCmdRcvLabel.Text = m_settingData.m_strTrgCmdLabel;
				textBox_trgCmdRcvCsvFile.Text = m_settingData.m_strTrgCmdCsvFileName;
				checkBox_trgCmdRcvOverWrite.Checked = m_settingData.m_flgTrgCmdOverWrite;
				//----------------------
				checkBox_PortNo1.Checked = m_settingData.m_arrPortBattDat[0].bUsePort;
				// Slot 1 reads element 0 of m_arrPortBattDat, and slots 2 to 7 below use indices 1
				// to 6, so the array must hold at least seven entries.
				if (m_settingData.m_arrPortBattDat[0].strPortNo.Length == 0) 
				{
					listBox_PortNoPort1.SelectedIndex = 0;
				} 
				else 
				{
					iFindIndex = listBox_PortNoPort1.FindStringExact(m_settingData.m_arrPortBattDat[0].strPortNo);
					if (iFindIndex >= 0) 
					{
						listBox_PortNoPort1.SelectedIndex = iFindIndex;
					} 
					else 
					{
						listBox_PortNoPort1.SelectedIndex = 0;
					}
				}
				textBox_labelPort1.Text = m_settingData.m_arrPortBattDat[0].strPortLabel;
				textBox_csvFileNamePort1.Text = m_settingData.m_arrPortBattDat[0].strCsvFileName;
				checkBox_OverWritePort1.Checked = m_settingData.m_arrPortBattDat[0].bOverWrite;
				//----------------------
				checkBox_PortNo2.Checked = m_settingData.m_arrPortBattDat[1].bUsePort;
				if (m_settingData.m_arrPortBattDat[1].strPortNo.Length == 0) 
				{
					listBox_PortNoPort2.SelectedIndex = 0;
				} 
				else 
				{
					iFindIndex = listBox_PortNoPort2.FindStringExact(m_settingData.m_arrPortBattDat[1].strPortNo);
					if (iFindIndex >= 0) 
					{
						listBox_PortNoPort2.SelectedIndex = iFindIndex;
					} 
					else 
					{
						listBox_PortNoPort2.SelectedIndex = 0;
					}
				}
				textBox_labelPort2.Text = m_settingData.m_arrPortBattDat[1].strPortLabel;
				textBox_csvFileNamePort2.Text = m_settingData.m_arrPortBattDat[1].strCsvFileName;
				checkBox_OverWritePort2.Checked = m_settingData.m_arrPortBattDat[1].bOverWrite;
				//----------------------
				checkBox_PortNo3.Checked = m_settingData.m_arrPortBattDat[2].bUsePort;
				if (m_settingData.m_arrPortBattDat[2].strPortNo.Length == 0) 
				{
					listBox_PortNoPort3.SelectedIndex = 0;
				} 
				else 
				{
					iFindIndex = listBox_PortNoPort3.FindStringExact(m_settingData.m_arrPortBattDat[2].strPortNo);
					if (iFindIndex >= 0) 
					{
						listBox_PortNoPort3.SelectedIndex = iFindIndex;
					} 
					else 
					{
						listBox_PortNoPort3.SelectedIndex = 0;
					}
				}
				textBox_labelPort3.Text = m_settingData.m_arrPortBattDat[2].strPortLabel;
				textBox_csvFileNamePort3.Text = m_settingData.m_arrPortBattDat[2].strCsvFileName;
				checkBox_OverWritePort3.Checked = m_settingData.m_arrPortBattDat[2].bOverWrite;
				//----------------------
				checkBox_PortNo4.Checked = m_settingData.m_arrPortBattDat[3].bUsePort;
				if (m_settingData.m_arrPortBattDat[3].strPortNo.Length == 0) 
				{
					listBox_PortNoPort4.SelectedIndex = 0;
				} 
				else 
				{
					iFindIndex = listBox_PortNoPort4.FindStringExact(m_settingData.m_arrPortBattDat[3].strPortNo);
					if (iFindIndex >= 0) 
					{
						listBox_PortNoPort4.SelectedIndex = iFindIndex;
					} 
					else 
					{
						listBox_PortNoPort4.SelectedIndex = 0;
					}
				}
				textBox_labelPort4.Text = m_settingData.m_arrPortBattDat[3].strPortLabel;
				textBox_csvFileNamePort4.Text = m_settingData.m_arrPortBattDat[3].strCsvFileName;
				checkBox_OverWritePort4.Checked = m_settingData.m_arrPortBattDat[3].bOverWrite;
				//----------------------
				checkBox_PortNo5.Checked = m_settingData.m_arrPortBattDat[4].bUsePort;
				if (m_settingData.m_arrPortBattDat[4].strPortNo.Length == 0) 
				{
					listBox_PortNoPort5.SelectedIndex = 0;
				} 
				else 
				{
					iFindIndex = listBox_PortNoPort5.FindStringExact(m_settingData.m_arrPortBattDat[4].strPortNo);
					if (iFindIndex >= 0) 
					{
						listBox_PortNoPort5.SelectedIndex = iFindIndex;
					} 
					else 
					{
						listBox_PortNoPort5.SelectedIndex = 0;
					}
				}
				textBox_labelPort5.Text = m_settingData.m_arrPortBattDat[4].strPortLabel;
				textBox_csvFileNamePort5.Text = m_settingData.m_arrPortBattDat[4].strCsvFileName;
				checkBox_OverWritePort5.Checked = m_settingData.m_arrPortBattDat[4].bOverWrite;
				//----------------------
				checkBox_PortNo6.Checked = m_settingData.m_arrPortBattDat[5].bUsePort;
				if (m_settingData.m_arrPortBattDat[5].strPortNo.Length == 0) 
				{
					listBox_PortNoPort6.SelectedIndex = 0;
				} 
				else 
				{
					iFindIndex = listBox_PortNoPort6.FindStringExact(m_settingData.m_arrPortBattDat[5].strPortNo);
					if (iFindIndex >= 0) 
					{
						listBox_PortNoPort6.SelectedIndex = iFindIndex;
					} 
					else 
					{
						listBox_PortNoPort6.SelectedIndex = 0;
					}
				}
				textBox_labelPort6.Text = m_settingData.m_arrPortBattDat[5].strPortLabel;
				textBox_csvFileNamePort6.Text = m_settingData.m_arrPortBattDat[5].strCsvFileName;
				checkBox_OverWritePort6.Checked = m_settingData.m_arrPortBattDat[5].bOverWrite;
				//----------------------
				checkBox_PortNo7.Checked = m_settingData.m_arrPortBattDat[6].bUsePort;
				if (m_settingData.m_arrPortBattDat[6].strPortNo.Length == 0) 
				{
					listBox_PortNoPort7.SelectedIndex = 0;
				} 
				else 
				{
					iFindIndex = listBox_PortNoPort7.FindStringExact(m_settingData.m_arrPortBattDat[6].strPortNo);
					if (iFindIndex >= 0) 
					{
						listBox_PortNoPort7.SelectedIndex = iFindIndex;
					} 
					else 
					{
						listBox_PortNoPort7.SelectedIndex = 0;
					}
				}
				textBox_labelPort7.Text = m_settingData.m_arrPortBattDat[6].strPortLabel;
				textBox_csvFileNamePort7.Text = m_settingData.m_arrPortBattDat[6].strCsvFileName;
				checkBox_OverWritePort7.Checked = m_settingData.m_arrPortBattDat[6].bOverWrite;
				//--
				textBox_folderName.Text = m_settingData.m_strFolderName;
				checkBox_WriteTimeFormat.Checked = m_settingData.m_bWriteTimeFormat;
				//--
				checkBox_memMode.Checked = m_settingData.m_flgMemMode;
				// Setting these Checked values fires their CheckedChanged handlers, which change
				// Enabled states as a side effect. The branch below then fixes the final state.
				checkBox_MemModeUse.Checked = m_settingData.m_flgMemModeUse;
				checkBox_memAndSend.Checked = m_settingData.m_flgMemAndBtSend;
				if (m_settingData.m_flgTrgMode) 
				{
					// Trigger mode clears m_flgMemModeUse in the data object while loading, even
					// if the dialog is later cancelled. It also locks the memory checkbox and its
					// group.
					m_settingData.m_flgMemModeUse = false;
					checkBox_memMode.Enabled = false;
					groupBox_memMode.Enabled = false;
				} 
				else 
				{
					// Outside trigger mode the enabled states follow the two memory checkboxes.
					fnc_memChecked_Enabled_Setting();
				}
				//--
				textBox_batteryHigh.Text = m_settingData.m_strBatteryHigh;
				textBox_batteryMid.Text = m_settingData.m_strBatteryMid;
				textBox_batterylow.Text = m_settingData.m_strBatteryLow;
				// The designer default is checked, so a stored false fires
				// checkBox_BatteryCheckOn_CheckedChanged and disables the voltage group. A stored
				// true fires nothing and leaves the group enabled.
				checkBox_BatteryCheckOn.Checked = m_settingData.m_bBatteryCheck;
				//--
				if (m_settingData.m_flgRunning) 
				{
					// While m_flgRunning is set only Cancel can close the dialog, so nothing is
					// written back.
					button_OK.Enabled = false;
				}
			}
		}
		//---------------------------------------
		// ＯＫボタンを押した時の処理
		//---------------------------------------
		private void button_OK_Click(System.Object sender, System.EventArgs e)
		{
			// Every exit path below restores the default cursor, including each early return.
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			//----------------------
			//起動時刻範囲チェック
			//----------------------
			if (maskedTextBox_trgTimeHH.Text.Trim() != "" && System.Convert.ToInt16(maskedTextBox_trgTimeHH.Text) <= 23) 
			{
				if (maskedTextBox_trgTimeMM.Text.Trim() != "" && System.Convert.ToInt16(maskedTextBox_trgTimeMM.Text) <= 59) 
				{
					if (maskedTextBox_trgTimeSS.Text.Trim() != "" && System.Convert.ToInt16(maskedTextBox_trgTimeSS.Text) <= 59) 
					{
						//-------------------------
						//加速度トリガ値チェック
						//-------------------------
						try {
							// Each trigger field follows one rule: empty or "n" means unspecified
							// and is normalized to "n" in the box. Anything else must parse as a
							// 16-bit integer within the range. Example: "4500" parses but exceeds
							// 4000 and gets the range message; "40000" overflows Int16 and "abc"
							// fails to parse, and both land in the catch with the format message.
							if (textBox_trgX.Text != "" && textBox_trgX.Text != "n") 
							{
								if (System.Convert.ToInt16(textBox_trgX.Text) < -4000 || System.Convert.ToInt16(textBox_trgX.Text) > 4000) 
								{
									MessageBox.Show("加速度トリガ起動（Ｘ軸）の値が異常です。\n-4000～4000(又は-2000～2000)の間で設定してください。",
									                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									this.Cursor = System.Windows.Forms.Cursors.Default;
									// An early return leaves m_settingData unchanged and the
									// dialog open. Boxes already normalized to "n" keep that text.
									return;
									//************
								}
							}
							else 
							{
								// Writing "n" back means the text later saved for this axis is
								// either "n" or a number that passed the range check.
								textBox_trgX.Text = "n";
							}
						}
						catch (System.Exception) {
							MessageBox.Show("加速度トリガ起動（Ｘ軸）のフォーマットが異常です。",
							                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.Cursor = System.Windows.Forms.Cursors.Default;
							return;
							//************
						}
						//OK
						try {
							if (textBox_trgY.Text != "" && textBox_trgY.Text != "n") 
							{
								if (System.Convert.ToInt16(textBox_trgY.Text) < -4000 || System.Convert.ToInt16(textBox_trgY.Text) > 4000) 
								{
									MessageBox.Show("加速度トリガ起動（Ｙ軸）の値が異常です。\n-4000～4000(又は-2000～2000)の間で設定してください。",
									                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									this.Cursor = System.Windows.Forms.Cursors.Default;
									return;
									//************
								}
							}
							else 
							{
								textBox_trgY.Text = "n";
							}
						}
						catch (System.Exception) {
							MessageBox.Show("加速度トリガ起動（Ｙ軸）のフォーマットが異常です。",
							                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.Cursor = System.Windows.Forms.Cursors.Default;
							return;
							//************
						}
						//OK
						try {
							if (textBox_trgZ.Text != "" && textBox_trgZ.Text != "n") 
							{
								if (System.Convert.ToInt16(textBox_trgZ.Text) < -4000 || System.Convert.ToInt16(textBox_trgZ.Text) > 4000) 
								{
									MessageBox.Show("加速度トリガ起動（Ｚ軸）の値が異常です。\n-4000～4000(又は-2000～2000)の間で設定してください。",
									                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									this.Cursor = System.Windows.Forms.Cursors.Default;
									return;
									//************
								}
							}
							else 
							{
								textBox_trgZ.Text = "n";
							}
						}
						catch (System.Exception) {
							MessageBox.Show("加速度トリガ起動（Ｚ軸）のフォーマットが異常です。",
							                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.Cursor = System.Windows.Forms.Cursors.Default;
							return;
							//************
						}
						//OK
						//-------------------------
						//角速度トリガ値チェック
						//-------------------------
						try {
							// Angular-rate thresholds use the narrower range of -1000 to 1000,
							// with the same unspecified and format rules.
							if (textBox_trgGX.Text != "" && textBox_trgGX.Text != "n") 
							{
								if (System.Convert.ToInt16(textBox_trgGX.Text) < -1000 || System.Convert.ToInt16(textBox_trgGX.Text) > 1000) 
								{
									MessageBox.Show("角速度トリガ起動（Ｘ軸）の値が異常です。\n-1000～1000の間で設定してください。",
									                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									this.Cursor = System.Windows.Forms.Cursors.Default;
									return;
									//************
								}
							}
							else 
							{
								textBox_trgGX.Text = "n";
							}
						}
						catch (System.Exception) {
							MessageBox.Show("角速度トリガ起動（Ｘ軸）のフォーマットが異常です。",
							                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.Cursor = System.Windows.Forms.Cursors.Default;
							return;
							//************
						}
						//OK
						try {
							if (textBox_trgGY.Text != "" && textBox_trgGY.Text != "n") 
							{
								if (System.Convert.ToInt16(textBox_trgGY.Text) < -1000 || System.Convert.ToInt16(textBox_trgGY.Text) > 1000) 
								{
									MessageBox.Show("角速度トリガ起動（Ｙ軸）の値が異常です。\n-1000～1000の間で設定してください。",
									                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									this.Cursor = System.Windows.Forms.Cursors.Default;
									return;
									//************
								}
							}
							else 
							{
								textBox_trgGY.Text = "n";
							}
						}
						catch (System.Exception) {
							MessageBox.Show("角速度トリガ起動（Ｙ軸）のフォーマットが異常です。",
							                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.Cursor = System.Windows.Forms.Cursors.Default;
							return;
							//************
						}
						//OK
						try {
							if (textBox_trgGZ.Text != "" && textBox_trgGZ.Text != "n") 
							{
								if (System.Convert.ToInt16(textBox_trgGZ.Text) < -1000 || System.Convert.ToInt16(textBox_trgGZ.Text) > 1000) 
								{
									MessageBox.Show("角速度トリガ起動（Ｚ軸）の値が異常です。\n-1000～1000の間で設定してください。",
									                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									this.Cursor = System.Windows.Forms.Cursors.Default;
									return;
									//************
								}
							}
							else 
							{
								textBox_trgGZ.Text = "n";
							}
						}
						catch (System.Exception) {
							MessageBox.Show("角速度トリガ起動（Ｚ軸）のフォーマットが異常です。",
							                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.Cursor = System.Windows.Forms.Cursors.Default;
							return;
							//************
						}
						//--
						//OK
						//-------------------------
						//ＡＤ値トリガ値チェック
						//-------------------------
						try {
							// The two AD channel boxes are hidden by the designer but still
							// validated, within -1023 to 1023. Their default "n" passes unchanged.
							if (textBox_trgAD1.Text != "" && textBox_trgAD1.Text != "n") 
							{
								if (System.Convert.ToInt16(textBox_trgAD1.Text) < -1023 || System.Convert.ToInt16(textBox_trgAD1.Text) > 1023) 
								{
									MessageBox.Show("ＡＤ値トリガ起動（ｃｈ１）の値が異常です。\n-1023～1023の間で設定してください。",
									                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									this.Cursor = System.Windows.Forms.Cursors.Default;
									return;
									//************
								}
							}
							else 
							{
								textBox_trgAD1.Text = "n";
							}
						}
						catch (System.Exception) {
							MessageBox.Show("ＡＤ値トリガ起動（ｃｈ１）のフォーマットが異常です。",
							                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.Cursor = System.Windows.Forms.Cursors.Default;
							return;
							//************
						}
						//OK
						try {
							if (textBox_trgAD2.Text != "" && textBox_trgAD2.Text != "n") 
							{
								if (System.Convert.ToInt16(textBox_trgAD2.Text) < -1023 || System.Convert.ToInt16(textBox_trgAD2.Text) > 1023) 
								{
									MessageBox.Show("ＡＤ値トリガ起動（ｃｈ２）の値が異常です。\n-1023～1023の間で設定してください。",
									                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									this.Cursor = System.Windows.Forms.Cursors.Default;
									return;
									//************
								}
							}
							else 
							{
								textBox_trgAD2.Text = "n";
							}
						}
						catch (System.Exception) {
							MessageBox.Show("ＡＤ値トリガ起動（ｃｈ２）のフォーマットが異常です。",
							                "error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.Cursor = System.Windows.Forms.Cursors.Default;
							return;
							//************
						}
						//OK
						//---------------------------------------
						// 全てのチェックOKの場合は保存処理へ
						//---------------------------------------
						m_settingData.m_flgTrgMode = checkBox_trgMode.Checked;
						// Values are written back only after every check has passed, so a failed
						// check never leaves m_settingData partly updated. The hour, minute and
						// second texts were already proven to convert.
						m_settingData.m_iTrgTimeHH = System.Convert.ToInt16(maskedTextBox_trgTimeHH.Text);
						m_settingData.m_iTrgTimeMM = System.Convert.ToInt16(maskedTextBox_trgTimeMM.Text);
						m_settingData.m_iTrgTimeSS = System.Convert.ToInt16(maskedTextBox_trgTimeSS.Text);
						m_settingData.m_strTrgX = textBox_trgX.Text;
						m_settingData.m_strTrgY = textBox_trgY.Text;
						m_settingData.m_strTrgZ = textBox_trgZ.Text;
						m_settingData.m_strTrgGX = textBox_trgGX.Text;
						m_settingData.m_strTrgGY = textBox_trgGY.Text;
						m_settingData.m_strTrgGZ = textBox_trgGZ.Text;
						// SelectedItem relies on Load having selected an item in each list box,
						// which it does whenever the dialog stayed open.
						m_settingData.m_strTrgCmdSndPort = listBox_trgCmdSndPort.SelectedItem.ToString();
						m_settingData.m_strTrgBDaddress = textBox_trgBDaddress.Text;
						m_settingData.m_strTrgCmdRcvPort = listBox_trgCmdRcvPort.SelectedItem.ToString();
						m_settingData.m_strTrgCmdLabel = textBox_trgCmdRcvLabel.Text;
						m_settingData.m_strTrgCmdCsvFileName = textBox_trgCmdRcvCsvFile.Text;
						m_settingData.m_flgTrgCmdOverWrite = checkBox_trgCmdRcvOverWrite.Checked;
						//----------------------
						m_settingData.m_arrPortBattDat[0].bUsePort = checkBox_PortNo1.Checked;
						// Each slot writes its own array element, in the same order Load read
						// them.
						m_settingData.m_arrPortBattDat[0].strPortNo = listBox_PortNoPort1.SelectedItem.ToString();
						m_settingData.m_arrPortBattDat[0].strPortLabel = textBox_labelPort1.Text;
						m_settingData.m_arrPortBattDat[0].strCsvFileName = textBox_csvFileNamePort1.Text;
						m_settingData.m_arrPortBattDat[0].bOverWrite = checkBox_OverWritePort1.Checked;
						//----------------------
						m_settingData.m_arrPortBattDat[1].bUsePort = checkBox_PortNo2.Checked;
						m_settingData.m_arrPortBattDat[1].strPortNo = listBox_PortNoPort2.SelectedItem.ToString();
						m_settingData.m_arrPortBattDat[1].strPortLabel = textBox_labelPort2.Text;
						m_settingData.m_arrPortBattDat[1].strCsvFileName = textBox_csvFileNamePort2.Text;
						m_settingData.m_arrPortBattDat[1].bOverWrite = checkBox_OverWritePort2.Checked;
						//----------------------
						m_settingData.m_arrPortBattDat[2].bUsePort = checkBox_PortNo3.Checked;
						m_settingData.m_arrPortBattDat[2].strPortNo = listBox_PortNoPort3.SelectedItem.ToString();
						m_settingData.m_arrPortBattDat[2].strPortLabel = textBox_labelPort3.Text;
						m_settingData.m_arrPortBattDat[2].strCsvFileName = textBox_csvFileNamePort3.Text;
						m_settingData.m_arrPortBattDat[2].bOverWrite = checkBox_OverWritePort3.Checked;
						//----------------------
						m_settingData.m_arrPortBattDat[3].bUsePort = checkBox_PortNo4.Checked;
						m_settingData.m_arrPortBattDat[3].strPortNo = listBox_PortNoPort4.SelectedItem.ToString();
						m_settingData.m_arrPortBattDat[3].strPortLabel = textBox_labelPort4.Text;
						m_settingData.m_arrPortBattDat[3].strCsvFileName = textBox_csvFileNamePort4.Text;
						m_settingData.m_arrPortBattDat[3].bOverWrite = checkBox_OverWritePort4.Checked;
						//----------------------
						m_settingData.m_arrPortBattDat[4].bUsePort = checkBox_PortNo5.Checked;
						m_settingData.m_arrPortBattDat[4].strPortNo = listBox_PortNoPort5.SelectedItem.ToString();
						m_settingData.m_arrPortBattDat[4].strPortLabel = textBox_labelPort5.Text;
						m_settingData.m_arrPortBattDat[4].strCsvFileName = textBox_csvFileNamePort5.Text;
						m_settingData.m_arrPortBattDat[4].bOverWrite = checkBox_OverWritePort5.Checked;
						//----------------------
						m_settingData.m_arrPortBattDat[5].bUsePort = checkBox_PortNo6.Checked;
						m_settingData.m_arrPortBattDat[5].strPortNo = listBox_PortNoPort6.SelectedItem.ToString();
						m_settingData.m_arrPortBattDat[5].strPortLabel = textBox_labelPort6.Text;
						m_settingData.m_arrPortBattDat[5].strCsvFileName = textBox_csvFileNamePort6.Text;
						m_settingData.m_arrPortBattDat[5].bOverWrite = checkBox_OverWritePort6.Checked;
						//----------------------
						m_settingData.m_arrPortBattDat[6].bUsePort = checkBox_PortNo7.Checked;
						m_settingData.m_arrPortBattDat[6].strPortNo = listBox_PortNoPort7.SelectedItem.ToString();
						m_settingData.m_arrPortBattDat[6].strPortLabel = textBox_labelPort7.Text;
						m_settingData.m_arrPortBattDat[6].strCsvFileName = textBox_csvFileNamePort7.Text;
						m_settingData.m_arrPortBattDat[6].bOverWrite = checkBox_OverWritePort7.Checked;
						//----------------------
						m_settingData.m_strFolderName = textBox_folderName.Text;
						m_settingData.m_bWriteTimeFormat = checkBox_WriteTimeFormat.Checked;
						m_settingData.m_flgMemModeUse = checkBox_MemModeUse.Checked;
						m_settingData.m_flgMemMode = checkBox_memMode.Checked;
						m_settingData.m_flgMemAndBtSend = checkBox_memAndSend.Checked;
						// The memory data number is reset to 0 on every accepted OK.
						m_settingData.m_iMemDataNo = 0;
						//--
						m_settingData.m_bBatteryCheck = checkBox_BatteryCheckOn.Checked;
						// Battery voltages are saved as the entered text, with no numeric check in
						// this dialog.
						m_settingData.m_strBatteryHigh = textBox_batteryHigh.Text;
						m_settingData.m_strBatteryMid = textBox_batteryMid.Text;
						m_settingData.m_strBatteryLow = textBox_batterylow.Text;
						//--
						this.Cursor = System.Windows.Forms.Cursors.Default;
						// DialogResult OK tells the caller that m_settingData now holds the edited
						// values.
						base.DialogResult = System.Windows.Forms.DialogResult.OK;
						Close();
					} 
					else 
					{
						// Each out-of-range time message restores the cursor but keeps the dialog
						// open for correction.
						MessageBox.Show("起動時刻（相対）の『秒』に設定した値が範囲外です。\n0～59の値を設定してください。",
						                "トリガ起動入力値チェック", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						this.Cursor = System.Windows.Forms.Cursors.Default;
					}
				} 
				else 
				{
					MessageBox.Show("起動時刻（相対）の『分』に設定した値が範囲外です。\n0～59の値を設定してください。",
					                "トリガ起動入力値チェック", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}
			} 
			else 
			{
				MessageBox.Show("起動時刻（相対）の『時』に設定した値が範囲外です。\n0～23の値を設定してください。",
				                "トリガ起動入力値チェック", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary>
		/// The Cancel button also carries DialogResult.Cancel and is the form's CancelButton, so
		/// Escape gives the same result. This handler sets the result explicitly and closes without
		/// writing anything.
		/// </summary>
		private void button_Cancel_Click(System.Object sender, System.EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}
		/// <summary>
		/// Trigger mode on: the form shrinks to the MinimumSize height of 476, trigger settings are
		/// shown and all memory controls are disabled. Off: it grows to the MaximumSize height of
		/// 703, trigger settings are hidden, and MemModeUse is enabled before the rest is
		/// recomputed. panel1 is anchored to the bottom, so it moves with the height. Only Enabled,
		/// Visible and Height change, never a Checked value.
		/// </summary>
		private void checkBox_trgMode_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkBox_trgMode.Checked) {
				this.Height = this.MinimumSize.Height;
				groupBox_trgMode.Enabled = true;
				panel_trgMode.Visible = true;
				checkBox_MemModeUse.Enabled = false;
				checkBox_memMode.Enabled = false;
				groupBox_memMode.Enabled = false;
			} else {
				this.Height = this.MaximumSize.Height;
				groupBox_trgMode.Enabled = false;
				panel_trgMode.Visible = false;
				checkBox_MemModeUse.Enabled = true;
				fnc_memChecked_Enabled_Setting();
			}
		}
		/// <summary>
		/// Recomputes the memory controls' Enabled state from their Checked values. Use and write
		/// both checked: both enabled. Use only: the write checkbox is enabled and the send group
		/// disabled. Use unchecked: both disabled, whatever the write box shows.
		/// </summary>
		private void fnc_memChecked_Enabled_Setting()
		{
			if (checkBox_MemModeUse.Checked && checkBox_memMode.Checked) {
				checkBox_memMode.Enabled = true;
				groupBox_memMode.Enabled = true;
			} else if (checkBox_MemModeUse.Checked && !checkBox_memMode.Checked) {
				checkBox_memMode.Enabled = true;
				groupBox_memMode.Enabled = false;
			} else {
				checkBox_memMode.Enabled = false;
				groupBox_memMode.Enabled = false;
			}
		}
		/// <summary>
		/// Only the send-with-memory group follows this box; the box's own Enabled state comes from
		/// the MemModeUse rules.
		/// </summary>
		private void checkBox_memMode_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkBox_memMode.Checked) {
				groupBox_memMode.Enabled = true;
			} else {
				groupBox_memMode.Enabled = false;
			}
		}
		/// <summary>
		/// The voltage inputs are editable only while battery checking is on. Their text is still
		/// saved when the group is disabled.
		/// </summary>
		private void checkBox_BatteryCheckOn_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (checkBox_BatteryCheckOn.Checked) {
				groupBox_batterySetting.Enabled = true;
			} else {
				groupBox_batterySetting.Enabled = false;
			}
		}
		/// <summary>
		/// The folder text changes only when the browser returns OK. Cancelling the browser keeps
		/// the previous path.
		/// </summary>
		private void button_reference_Click(System.Object sender, System.EventArgs e)
		{
			if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				textBox_folderName.Text = folderBrowserDialog1.SelectedPath;
			}
		}
		// メモリ書き込み制御処理
		private void checkBox_MemModeUse_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Applies the same rules as fnc_memChecked_Enabled_Setting whenever the master memory
			// checkbox changes.
			if (checkBox_MemModeUse.Checked && checkBox_memMode.Checked) {
				checkBox_memMode.Enabled = true;
				groupBox_memMode.Enabled = true;
			} else if (checkBox_MemModeUse.Checked && !checkBox_memMode.Checked) {
				checkBox_memMode.Enabled = true;
				groupBox_memMode.Enabled = false;
			} else {
				checkBox_memMode.Enabled = false;
				groupBox_memMode.Enabled = false;
			}
		}
		private void fncCheckSensorNum(System.Object sender, System.EventArgs e)
		{
			if (!checkBox_PortNo1.Checked && !checkBox_PortNo2.Checked && 
			    !checkBox_PortNo3.Checked && !checkBox_PortNo4.Checked && 
			    !checkBox_PortNo5.Checked && !checkBox_PortNo6.Checked && checkBox_PortNo7.Checked) {
			}
		}
		/// <summary>
		/// InitializeComponent wires the Load and CheckedChanged handlers, so every later Checked
		/// assignment, including those in Load, runs the matching handler.
		/// </summary>
		public DlgPortAndBattery()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// The null check skips disposal when no component container was created.
		/// </summary>
		private void DisposeComponents()
		{
			if (components != null) {
				components.Dispose();
			}
		}

		//Form は、コンポーネント一覧に後処理を実行するために dispose をオーバーライドします。
		protected override void Dispose(bool disposing)
		{
			// The finally block makes the base Form release its resources even if disposing the
			// components throws.
			try {
				if (disposing) {
					DisposeComponents();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		// メモ : 以下のプロシージャは、Windows フォーム デザイナで必要です。
		// Windows フォーム デザイナを使って変更してください。   
		//コード エディタを使って変更しないでください。
		
		private void InitializeComponent()
		{
			this.checkBox_PortNo2 = new System.Windows.Forms.CheckBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.checkBox_PortNo1 = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.listBox_PortNoPort1 = new System.Windows.Forms.ListBox();
			this.textBox_labelPort1 = new System.Windows.Forms.TextBox();
			this.textBox_csvFileNamePort1 = new System.Windows.Forms.TextBox();
			this.checkBox_OverWritePort1 = new System.Windows.Forms.CheckBox();
			this.checkBox_OverWritePort2 = new System.Windows.Forms.CheckBox();
			this.textBox_csvFileNamePort2 = new System.Windows.Forms.TextBox();
			this.textBox_labelPort2 = new System.Windows.Forms.TextBox();
			this.listBox_PortNoPort2 = new System.Windows.Forms.ListBox();
			this.checkBox_OverWritePort3 = new System.Windows.Forms.CheckBox();
			this.textBox_csvFileNamePort3 = new System.Windows.Forms.TextBox();
			this.textBox_labelPort3 = new System.Windows.Forms.TextBox();
			this.listBox_PortNoPort3 = new System.Windows.Forms.ListBox();
			this.checkBox_PortNo3 = new System.Windows.Forms.CheckBox();
			this.checkBox_OverWritePort4 = new System.Windows.Forms.CheckBox();
			this.textBox_csvFileNamePort4 = new System.Windows.Forms.TextBox();
			this.textBox_labelPort4 = new System.Windows.Forms.TextBox();
			this.listBox_PortNoPort4 = new System.Windows.Forms.ListBox();
			this.checkBox_PortNo4 = new System.Windows.Forms.CheckBox();
			this.checkBox_OverWritePort5 = new System.Windows.Forms.CheckBox();
			this.textBox_csvFileNamePort5 = new System.Windows.Forms.TextBox();
			this.textBox_labelPort5 = new System.Windows.Forms.TextBox();
			this.listBox_PortNoPort5 = new System.Windows.Forms.ListBox();
			this.checkBox_PortNo5 = new System.Windows.Forms.CheckBox();
			this.checkBox_OverWritePort6 = new System.Windows.Forms.CheckBox();
			this.textBox_csvFileNamePort6 = new System.Windows.Forms.TextBox();
			this.textBox_labelPort6 = new System.Windows.Forms.TextBox();
			this.listBox_PortNoPort6 = new System.Windows.Forms.ListBox();
			this.checkBox_PortNo6 = new System.Windows.Forms.CheckBox();
			this.checkBox_OverWritePort7 = new System.Windows.Forms.CheckBox();
			this.textBox_csvFileNamePort7 = new System.Windows.Forms.TextBox();
			this.textBox_labelPort7 = new System.Windows.Forms.TextBox();
			this.listBox_PortNoPort7 = new System.Windows.Forms.ListBox();
			this.checkBox_PortNo7 = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_folderName = new System.Windows.Forms.TextBox();
			this.button_reference = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_batteryHigh = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox_batteryMid = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox_batterylow = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.checkBox_BatteryCheckOn = new System.Windows.Forms.CheckBox();
			this.groupBox_batterySetting = new System.Windows.Forms.GroupBox();

			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.checkBox_WriteTimeFormat = new System.Windows.Forms.CheckBox();
			this.groupBox_trgMode = new System.Windows.Forms.GroupBox();
			this.textBox_trgAD2 = new System.Windows.Forms.TextBox();
			this.textBox_trgAD1 = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.textBox_trgGZ = new System.Windows.Forms.TextBox();
			this.textBox_trgGY = new System.Windows.Forms.TextBox();
			this.textBox_trgGX = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.maskedTextBox_trgTimeHH = new System.Windows.Forms.MaskedTextBox();
			this.maskedTextBox_trgTimeMM = new System.Windows.Forms.MaskedTextBox();
			this.maskedTextBox_trgTimeSS = new System.Windows.Forms.MaskedTextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.textBox_trgZ = new System.Windows.Forms.TextBox();
			this.textBox_trgY = new System.Windows.Forms.TextBox();
			this.textBox_trgX = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBox_trgMode = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkBox_MemModeUse = new System.Windows.Forms.CheckBox();
			this.checkBox_memMode = new System.Windows.Forms.CheckBox();
			this.groupBox_memMode = new System.Windows.Forms.GroupBox();
			this.checkBox_memAndSend = new System.Windows.Forms.CheckBox();
			this.panel_trgMode = new System.Windows.Forms.Panel();
			this.label21 = new System.Windows.Forms.Label();
			this.textBox_trgBDaddress = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.listBox_trgCmdSndPort = new System.Windows.Forms.ListBox();
			this.checkBox_trgCmdRcvOverWrite = new System.Windows.Forms.CheckBox();
			this.textBox_trgCmdRcvCsvFile = new System.Windows.Forms.TextBox();
			this.textBox_trgCmdRcvLabel = new System.Windows.Forms.TextBox();
			this.listBox_trgCmdRcvPort = new System.Windows.Forms.ListBox();
			this.groupBox_batterySetting.SuspendLayout();
			this.groupBox_trgMode.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox_memMode.SuspendLayout();
			this.panel_trgMode.SuspendLayout();
			this.SuspendLayout();
			//
			//checkBox_PortNo2
			//
			this.checkBox_PortNo2.AutoSize = true;
			this.checkBox_PortNo2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_PortNo2.Location = new System.Drawing.Point(12, 153);
			this.checkBox_PortNo2.Name = "checkBox_PortNo2";
			this.checkBox_PortNo2.Size = new System.Drawing.Size(46, 16);
			this.checkBox_PortNo2.TabIndex = 7;
			this.checkBox_PortNo2.Text = "No.2";
			this.checkBox_PortNo2.UseVisualStyleBackColor = true;
			//
			//button_OK
			//
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(348, 221);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 8;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += this.button_OK_Click;
			//
			//button_Cancel
			//
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(455, 221);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 9;
			this.button_Cancel.Text = "Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += this.button_Cancel_Click;
			//
			//checkBox_PortNo1
			//
			this.checkBox_PortNo1.AutoSize = true;
			this.checkBox_PortNo1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_PortNo1.Location = new System.Drawing.Point(12, 107);
			this.checkBox_PortNo1.Name = "checkBox_PortNo1";
			this.checkBox_PortNo1.Size = new System.Drawing.Size(46, 16);
			this.checkBox_PortNo1.TabIndex = 1;
			this.checkBox_PortNo1.Text = "No.1";
			this.checkBox_PortNo1.UseVisualStyleBackColor = true;
			//
			//label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(72, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "COMポート";
			//
			//label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(155, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "ラベル名";
			//
			//label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(261, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(51, 12);
			this.label5.TabIndex = 7;
			this.label5.Text = "ファイル名";
			//
			//label6
			//
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(480, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 12);
			this.label6.TabIndex = 8;
			this.label6.Text = "上書き";
			//
			//listBox_PortNoPort1
			//
			this.listBox_PortNoPort1.FormattingEnabled = true;
			this.listBox_PortNoPort1.ItemHeight = 12;
			this.listBox_PortNoPort1.Location = new System.Drawing.Point(64, 95);
			this.listBox_PortNoPort1.Name = "listBox_PortNoPort1";
			this.listBox_PortNoPort1.Size = new System.Drawing.Size(82, 40);
			this.listBox_PortNoPort1.TabIndex = 2;
			//
			//textBox_labelPort1
			//
			this.textBox_labelPort1.Location = new System.Drawing.Point(152, 105);
			this.textBox_labelPort1.Name = "textBox_labelPort1";
			this.textBox_labelPort1.Size = new System.Drawing.Size(97, 19);
			this.textBox_labelPort1.TabIndex = 3;
			//
			//textBox_csvFileNamePort1
			//
			this.textBox_csvFileNamePort1.Location = new System.Drawing.Point(263, 105);
			this.textBox_csvFileNamePort1.Name = "textBox_csvFileNamePort1";
			this.textBox_csvFileNamePort1.Size = new System.Drawing.Size(213, 19);
			this.textBox_csvFileNamePort1.TabIndex = 5;
			//
			//checkBox_OverWritePort1
			//
			this.checkBox_OverWritePort1.AutoSize = true;
			this.checkBox_OverWritePort1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_OverWritePort1.Checked = true;
			this.checkBox_OverWritePort1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OverWritePort1.Location = new System.Drawing.Point(492, 108);
			this.checkBox_OverWritePort1.Name = "checkBox_OverWritePort1";
			this.checkBox_OverWritePort1.Size = new System.Drawing.Size(15, 14);
			this.checkBox_OverWritePort1.TabIndex = 6;
			this.checkBox_OverWritePort1.UseVisualStyleBackColor = true;
			//
			//checkBox_OverWritePort2
			//
			this.checkBox_OverWritePort2.AutoSize = true;
			this.checkBox_OverWritePort2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_OverWritePort2.Checked = true;
			this.checkBox_OverWritePort2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OverWritePort2.Location = new System.Drawing.Point(492, 154);
			this.checkBox_OverWritePort2.Name = "checkBox_OverWritePort2";
			this.checkBox_OverWritePort2.Size = new System.Drawing.Size(15, 14);
			this.checkBox_OverWritePort2.TabIndex = 12;
			this.checkBox_OverWritePort2.UseVisualStyleBackColor = true;
			//
			//textBox_csvFileNamePort2
			//
			this.textBox_csvFileNamePort2.Location = new System.Drawing.Point(263, 151);
			this.textBox_csvFileNamePort2.Name = "textBox_csvFileNamePort2";
			this.textBox_csvFileNamePort2.Size = new System.Drawing.Size(213, 19);
			this.textBox_csvFileNamePort2.TabIndex = 11;
			//
			//textBox_labelPort2
			//
			this.textBox_labelPort2.Location = new System.Drawing.Point(152, 151);
			this.textBox_labelPort2.Name = "textBox_labelPort2";
			this.textBox_labelPort2.Size = new System.Drawing.Size(97, 19);
			this.textBox_labelPort2.TabIndex = 9;
			//
			//listBox_PortNoPort2
			//
			this.listBox_PortNoPort2.FormattingEnabled = true;
			this.listBox_PortNoPort2.ItemHeight = 12;
			this.listBox_PortNoPort2.Location = new System.Drawing.Point(64, 141);
			this.listBox_PortNoPort2.Name = "listBox_PortNoPort2";
			this.listBox_PortNoPort2.Size = new System.Drawing.Size(82, 40);
			this.listBox_PortNoPort2.TabIndex = 8;
			//
			//checkBox_OverWritePort3
			//
			this.checkBox_OverWritePort3.AutoSize = true;
			this.checkBox_OverWritePort3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_OverWritePort3.Checked = true;
			this.checkBox_OverWritePort3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OverWritePort3.Location = new System.Drawing.Point(492, 200);
			this.checkBox_OverWritePort3.Name = "checkBox_OverWritePort3";
			this.checkBox_OverWritePort3.Size = new System.Drawing.Size(15, 14);
			this.checkBox_OverWritePort3.TabIndex = 18;
			this.checkBox_OverWritePort3.UseVisualStyleBackColor = true;
			//
			//textBox_csvFileNamePort3
			//
			this.textBox_csvFileNamePort3.Location = new System.Drawing.Point(263, 197);
			this.textBox_csvFileNamePort3.Name = "textBox_csvFileNamePort3";
			this.textBox_csvFileNamePort3.Size = new System.Drawing.Size(213, 19);
			this.textBox_csvFileNamePort3.TabIndex = 17;
			//
			//textBox_labelPort3
			//
			this.textBox_labelPort3.Location = new System.Drawing.Point(152, 197);
			this.textBox_labelPort3.Name = "textBox_labelPort3";
			this.textBox_labelPort3.Size = new System.Drawing.Size(97, 19);
			this.textBox_labelPort3.TabIndex = 15;
			//
			//listBox_PortNoPort3
			//
			this.listBox_PortNoPort3.FormattingEnabled = true;
			this.listBox_PortNoPort3.ItemHeight = 12;
			this.listBox_PortNoPort3.Location = new System.Drawing.Point(64, 187);
			this.listBox_PortNoPort3.Name = "listBox_PortNoPort3";
			this.listBox_PortNoPort3.Size = new System.Drawing.Size(82, 40);
			this.listBox_PortNoPort3.TabIndex = 14;
			//
			//checkBox_PortNo3
			//
			this.checkBox_PortNo3.AutoSize = true;
			this.checkBox_PortNo3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_PortNo3.Location = new System.Drawing.Point(12, 199);
			this.checkBox_PortNo3.Name = "checkBox_PortNo3";
			this.checkBox_PortNo3.Size = new System.Drawing.Size(46, 16);
			this.checkBox_PortNo3.TabIndex = 13;
			this.checkBox_PortNo3.Text = "No.3";
			this.checkBox_PortNo3.UseVisualStyleBackColor = true;
			//
			//checkBox_OverWritePort4
			//
			this.checkBox_OverWritePort4.AutoSize = true;
			this.checkBox_OverWritePort4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_OverWritePort4.Checked = true;
			this.checkBox_OverWritePort4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OverWritePort4.Location = new System.Drawing.Point(492, 246);
			this.checkBox_OverWritePort4.Name = "checkBox_OverWritePort4";
			this.checkBox_OverWritePort4.Size = new System.Drawing.Size(15, 14);
			this.checkBox_OverWritePort4.TabIndex = 24;
			this.checkBox_OverWritePort4.UseVisualStyleBackColor = true;
			//
			//textBox_csvFileNamePort4
			//
			this.textBox_csvFileNamePort4.Location = new System.Drawing.Point(263, 243);
			this.textBox_csvFileNamePort4.Name = "textBox_csvFileNamePort4";
			this.textBox_csvFileNamePort4.Size = new System.Drawing.Size(213, 19);
			this.textBox_csvFileNamePort4.TabIndex = 23;
			//
			//textBox_labelPort4
			//
			this.textBox_labelPort4.Location = new System.Drawing.Point(152, 243);
			this.textBox_labelPort4.Name = "textBox_labelPort4";
			this.textBox_labelPort4.Size = new System.Drawing.Size(97, 19);
			this.textBox_labelPort4.TabIndex = 21;
			//
			//listBox_PortNoPort4
			//
			this.listBox_PortNoPort4.FormattingEnabled = true;
			this.listBox_PortNoPort4.ItemHeight = 12;
			this.listBox_PortNoPort4.Location = new System.Drawing.Point(64, 233);
			this.listBox_PortNoPort4.Name = "listBox_PortNoPort4";
			this.listBox_PortNoPort4.Size = new System.Drawing.Size(82, 40);
			this.listBox_PortNoPort4.TabIndex = 20;
			//
			//checkBox_PortNo4
			//
			this.checkBox_PortNo4.AutoSize = true;
			this.checkBox_PortNo4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_PortNo4.Location = new System.Drawing.Point(12, 245);
			this.checkBox_PortNo4.Name = "checkBox_PortNo4";
			this.checkBox_PortNo4.Size = new System.Drawing.Size(46, 16);
			this.checkBox_PortNo4.TabIndex = 19;
			this.checkBox_PortNo4.Text = "No.4";
			this.checkBox_PortNo4.UseVisualStyleBackColor = true;
			//
			//checkBox_OverWritePort5
			//
			this.checkBox_OverWritePort5.AutoSize = true;
			this.checkBox_OverWritePort5.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_OverWritePort5.Checked = true;
			this.checkBox_OverWritePort5.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OverWritePort5.Location = new System.Drawing.Point(492, 292);
			this.checkBox_OverWritePort5.Name = "checkBox_OverWritePort5";
			this.checkBox_OverWritePort5.Size = new System.Drawing.Size(15, 14);
			this.checkBox_OverWritePort5.TabIndex = 30;
			this.checkBox_OverWritePort5.UseVisualStyleBackColor = true;
			//
			//textBox_csvFileNamePort5
			//
			this.textBox_csvFileNamePort5.Location = new System.Drawing.Point(263, 289);
			this.textBox_csvFileNamePort5.Name = "textBox_csvFileNamePort5";
			this.textBox_csvFileNamePort5.Size = new System.Drawing.Size(213, 19);
			this.textBox_csvFileNamePort5.TabIndex = 29;
			//
			//textBox_labelPort5
			//
			this.textBox_labelPort5.Location = new System.Drawing.Point(152, 289);
			this.textBox_labelPort5.Name = "textBox_labelPort5";
			this.textBox_labelPort5.Size = new System.Drawing.Size(97, 19);
			this.textBox_labelPort5.TabIndex = 27;
			//
			//listBox_PortNoPort5
			//
			this.listBox_PortNoPort5.FormattingEnabled = true;
			this.listBox_PortNoPort5.ItemHeight = 12;
			this.listBox_PortNoPort5.Location = new System.Drawing.Point(64, 279);
			this.listBox_PortNoPort5.Name = "listBox_PortNoPort5";
			this.listBox_PortNoPort5.Size = new System.Drawing.Size(82, 40);
			this.listBox_PortNoPort5.TabIndex = 26;
			//
			//checkBox_PortNo5
			//
			this.checkBox_PortNo5.AutoSize = true;
			this.checkBox_PortNo5.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_PortNo5.Location = new System.Drawing.Point(12, 291);
			this.checkBox_PortNo5.Name = "checkBox_PortNo5";
			this.checkBox_PortNo5.Size = new System.Drawing.Size(46, 16);
			this.checkBox_PortNo5.TabIndex = 25;
			this.checkBox_PortNo5.Text = "No.5";
			this.checkBox_PortNo5.UseVisualStyleBackColor = true;
			//
			//checkBox_OverWritePort6
			//
			this.checkBox_OverWritePort6.AutoSize = true;
			this.checkBox_OverWritePort6.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_OverWritePort6.Checked = true;
			this.checkBox_OverWritePort6.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OverWritePort6.Location = new System.Drawing.Point(492, 338);
			this.checkBox_OverWritePort6.Name = "checkBox_OverWritePort6";
			this.checkBox_OverWritePort6.Size = new System.Drawing.Size(15, 14);
			this.checkBox_OverWritePort6.TabIndex = 36;
			this.checkBox_OverWritePort6.UseVisualStyleBackColor = true;
			//
			//textBox_csvFileNamePort6
			//
			this.textBox_csvFileNamePort6.Location = new System.Drawing.Point(263, 335);
			this.textBox_csvFileNamePort6.Name = "textBox_csvFileNamePort6";
			this.textBox_csvFileNamePort6.Size = new System.Drawing.Size(213, 19);
			this.textBox_csvFileNamePort6.TabIndex = 35;
			//
			//textBox_labelPort6
			//
			this.textBox_labelPort6.Location = new System.Drawing.Point(152, 335);
			this.textBox_labelPort6.Name = "textBox_labelPort6";
			this.textBox_labelPort6.Size = new System.Drawing.Size(97, 19);
			this.textBox_labelPort6.TabIndex = 33;
			//
			//listBox_PortNoPort6
			//
			this.listBox_PortNoPort6.FormattingEnabled = true;
			this.listBox_PortNoPort6.ItemHeight = 12;
			this.listBox_PortNoPort6.Location = new System.Drawing.Point(64, 325);
			this.listBox_PortNoPort6.Name = "listBox_PortNoPort6";
			this.listBox_PortNoPort6.Size = new System.Drawing.Size(82, 40);
			this.listBox_PortNoPort6.TabIndex = 32;
			//
			//checkBox_PortNo6
			//
			this.checkBox_PortNo6.AutoSize = true;
			this.checkBox_PortNo6.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_PortNo6.Location = new System.Drawing.Point(12, 337);
			this.checkBox_PortNo6.Name = "checkBox_PortNo6";
			this.checkBox_PortNo6.Size = new System.Drawing.Size(46, 16);
			this.checkBox_PortNo6.TabIndex = 31;
			this.checkBox_PortNo6.Text = "No.6";
			this.checkBox_PortNo6.UseVisualStyleBackColor = true;
			//
			//checkBox_OverWritePort7
			//
			this.checkBox_OverWritePort7.AutoSize = true;
			this.checkBox_OverWritePort7.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_OverWritePort7.Checked = true;
			this.checkBox_OverWritePort7.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OverWritePort7.Location = new System.Drawing.Point(492, 384);
			this.checkBox_OverWritePort7.Name = "checkBox_OverWritePort7";
			this.checkBox_OverWritePort7.Size = new System.Drawing.Size(15, 14);
			this.checkBox_OverWritePort7.TabIndex = 42;
			this.checkBox_OverWritePort7.UseVisualStyleBackColor = true;
			//
			//textBox_csvFileNamePort7
			//
			this.textBox_csvFileNamePort7.Location = new System.Drawing.Point(263, 381);
			this.textBox_csvFileNamePort7.Name = "textBox_csvFileNamePort7";
			this.textBox_csvFileNamePort7.Size = new System.Drawing.Size(213, 19);
			this.textBox_csvFileNamePort7.TabIndex = 41;
			//
			//textBox_labelPort7
			//
			this.textBox_labelPort7.Location = new System.Drawing.Point(152, 381);
			this.textBox_labelPort7.Name = "textBox_labelPort7";
			this.textBox_labelPort7.Size = new System.Drawing.Size(97, 19);
			this.textBox_labelPort7.TabIndex = 39;
			//
			//listBox_PortNoPort7
			//
			this.listBox_PortNoPort7.FormattingEnabled = true;
			this.listBox_PortNoPort7.ItemHeight = 12;
			this.listBox_PortNoPort7.Location = new System.Drawing.Point(64, 371);
			this.listBox_PortNoPort7.Name = "listBox_PortNoPort7";
			this.listBox_PortNoPort7.Size = new System.Drawing.Size(82, 40);
			this.listBox_PortNoPort7.TabIndex = 38;
			//
			//checkBox_PortNo7
			//
			this.checkBox_PortNo7.AutoSize = true;
			this.checkBox_PortNo7.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_PortNo7.Location = new System.Drawing.Point(12, 383);
			this.checkBox_PortNo7.Name = "checkBox_PortNo7";
			this.checkBox_PortNo7.Size = new System.Drawing.Size(46, 16);
			this.checkBox_PortNo7.TabIndex = 37;
			this.checkBox_PortNo7.Text = "No.7";
			this.checkBox_PortNo7.UseVisualStyleBackColor = true;
			//
			//label7
			//
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(11, 17);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 12);
			this.label7.TabIndex = 50;
			this.label7.Text = "ファイル出力フォルダ名";
			//
			//textBox_folderName
			//
			this.textBox_folderName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textBox_folderName.Location = new System.Drawing.Point(127, 14);
			this.textBox_folderName.Name = "textBox_folderName";
			this.textBox_folderName.Size = new System.Drawing.Size(350, 19);
			this.textBox_folderName.TabIndex = 0;
			//
			//button_reference
			//
			this.button_reference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_reference.Location = new System.Drawing.Point(483, 12);
			this.button_reference.Name = "button_reference";
			this.button_reference.Size = new System.Drawing.Size(37, 23);
			this.button_reference.TabIndex = 1;
			this.button_reference.Text = "Ref...";
			this.button_reference.UseVisualStyleBackColor = true;
			this.button_reference.Click += this.button_reference_Click;
			//
			//label8
			//
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(21, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(151, 12);
			this.label8.TabIndex = 53;
			this.label8.Text = "バッテリ残量のインジケータ設定";
			//
			//label9
			//
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(58, 42);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(49, 12);
			this.label9.TabIndex = 54;
			this.label9.Text = "３本表示";
			//
			//textBox_batteryHigh
			//
			this.textBox_batteryHigh.Location = new System.Drawing.Point(106, 39);
			this.textBox_batteryHigh.Name = "textBox_batteryHigh";
			this.textBox_batteryHigh.Size = new System.Drawing.Size(36, 19);
			this.textBox_batteryHigh.TabIndex = 0;
			this.textBox_batteryHigh.Text = "3.9";
			//
			//label10
			//
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(148, 42);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(39, 12);
			this.label10.TabIndex = 56;
			this.label10.Text = "v 以上";
			//
			//label11
			//
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(298, 42);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(39, 12);
			this.label11.TabIndex = 59;
			this.label11.Text = "v 以上";
			//
			//textBox_batteryMid
			//
			this.textBox_batteryMid.Location = new System.Drawing.Point(256, 39);
			this.textBox_batteryMid.Name = "textBox_batteryMid";
			this.textBox_batteryMid.Size = new System.Drawing.Size(36, 19);
			this.textBox_batteryMid.TabIndex = 1;
			this.textBox_batteryMid.Text = "3.5";
			//
			//label12
			//
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(208, 42);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(49, 12);
			this.label12.TabIndex = 57;
			this.label12.Text = "２本表示";
			//
			//label13
			//
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(448, 42);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(39, 12);
			this.label13.TabIndex = 62;
			this.label13.Text = "v 以上";
			//
			//textBox_batterylow
			//
			this.textBox_batterylow.Location = new System.Drawing.Point(406, 39);
			this.textBox_batterylow.Name = "textBox_batterylow";
			this.textBox_batterylow.Size = new System.Drawing.Size(36, 19);
			this.textBox_batterylow.TabIndex = 2;
			this.textBox_batterylow.Text = "3.25";
			//
			//label14
			//
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(358, 42);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(49, 12);
			this.label14.TabIndex = 60;
			this.label14.Text = "１本表示";
			//
			//checkBox_BatteryCheckOn
			//
			this.checkBox_BatteryCheckOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBox_BatteryCheckOn.AutoSize = true;
			this.checkBox_BatteryCheckOn.Checked = true;
			this.checkBox_BatteryCheckOn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_BatteryCheckOn.Location = new System.Drawing.Point(23, 130);
			this.checkBox_BatteryCheckOn.Name = "checkBox_BatteryCheckOn";
			this.checkBox_BatteryCheckOn.Size = new System.Drawing.Size(195, 16);
			this.checkBox_BatteryCheckOn.TabIndex = 6;
			this.checkBox_BatteryCheckOn.Text = "実行中もバッテリ残量のチェックを行う";
			this.checkBox_BatteryCheckOn.UseVisualStyleBackColor = true;
			this.checkBox_BatteryCheckOn.CheckedChanged += this.checkBox_BatteryCheckOn_CheckedChanged;
			//
			//groupBox_batterySetting
			//
			this.groupBox_batterySetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox_batterySetting.Controls.Add(this.textBox_batteryMid);
			this.groupBox_batterySetting.Controls.Add(this.label8);
			this.groupBox_batterySetting.Controls.Add(this.textBox_batteryHigh);
			this.groupBox_batterySetting.Controls.Add(this.label13);
			this.groupBox_batterySetting.Controls.Add(this.label9);
			this.groupBox_batterySetting.Controls.Add(this.textBox_batterylow);
			this.groupBox_batterySetting.Controls.Add(this.label10);
			this.groupBox_batterySetting.Controls.Add(this.label14);
			this.groupBox_batterySetting.Controls.Add(this.label12);
			this.groupBox_batterySetting.Controls.Add(this.label11);
			this.groupBox_batterySetting.Location = new System.Drawing.Point(13, 131);
			this.groupBox_batterySetting.Name = "groupBox_batterySetting";
			this.groupBox_batterySetting.Size = new System.Drawing.Size(507, 74);
			this.groupBox_batterySetting.TabIndex = 7;
			this.groupBox_batterySetting.TabStop = false;

			//
			//checkBox_WriteTimeFormat
			//
			this.checkBox_WriteTimeFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBox_WriteTimeFormat.AutoSize = true;
			this.checkBox_WriteTimeFormat.Location = new System.Drawing.Point(129, 41);
			this.checkBox_WriteTimeFormat.Name = "checkBox_WriteTimeFormat";
			this.checkBox_WriteTimeFormat.Size = new System.Drawing.Size(302, 16);
			this.checkBox_WriteTimeFormat.TabIndex = 2;
			this.checkBox_WriteTimeFormat.Text = "ファイル出力時の時刻フォーマットを“HHMMSSmmm”にする";
			this.checkBox_WriteTimeFormat.UseVisualStyleBackColor = true;
			//
			//groupBox_trgMode
			//
			this.groupBox_trgMode.Controls.Add(this.textBox_trgAD2);
			this.groupBox_trgMode.Controls.Add(this.textBox_trgAD1);
			this.groupBox_trgMode.Controls.Add(this.label28);
			this.groupBox_trgMode.Controls.Add(this.label29);
			this.groupBox_trgMode.Controls.Add(this.label30);
			this.groupBox_trgMode.Controls.Add(this.textBox_trgGZ);
			this.groupBox_trgMode.Controls.Add(this.textBox_trgGY);
			this.groupBox_trgMode.Controls.Add(this.textBox_trgGX);
			this.groupBox_trgMode.Controls.Add(this.label4);
			this.groupBox_trgMode.Controls.Add(this.label25);
			this.groupBox_trgMode.Controls.Add(this.label26);
			this.groupBox_trgMode.Controls.Add(this.label27);
			this.groupBox_trgMode.Controls.Add(this.maskedTextBox_trgTimeHH);
			this.groupBox_trgMode.Controls.Add(this.maskedTextBox_trgTimeMM);
			this.groupBox_trgMode.Controls.Add(this.maskedTextBox_trgTimeSS);
			this.groupBox_trgMode.Controls.Add(this.label22);
			this.groupBox_trgMode.Controls.Add(this.label24);
			this.groupBox_trgMode.Controls.Add(this.label23);
			this.groupBox_trgMode.Controls.Add(this.textBox_trgZ);
			this.groupBox_trgMode.Controls.Add(this.textBox_trgY);
			this.groupBox_trgMode.Controls.Add(this.textBox_trgX);
			this.groupBox_trgMode.Controls.Add(this.label18);
			this.groupBox_trgMode.Controls.Add(this.label17);
			this.groupBox_trgMode.Controls.Add(this.label16);
			this.groupBox_trgMode.Controls.Add(this.label15);
			this.groupBox_trgMode.Controls.Add(this.label1);
			this.groupBox_trgMode.Location = new System.Drawing.Point(2, 11);
			this.groupBox_trgMode.Name = "groupBox_trgMode";
			this.groupBox_trgMode.Size = new System.Drawing.Size(535, 66);
			this.groupBox_trgMode.TabIndex = 43;
			this.groupBox_trgMode.TabStop = false;
			//
			//textBox_trgAD2
			//
			this.textBox_trgAD2.Location = new System.Drawing.Point(180, 41);
			this.textBox_trgAD2.MaxLength = 6;
			this.textBox_trgAD2.Name = "textBox_trgAD2";
			this.textBox_trgAD2.Size = new System.Drawing.Size(31, 19);
			this.textBox_trgAD2.TabIndex = 10;
			this.textBox_trgAD2.Text = "n";
			this.textBox_trgAD2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox_trgAD2.Visible = false;
			//
			//textBox_trgAD1
			//
			this.textBox_trgAD1.Location = new System.Drawing.Point(119, 41);
			this.textBox_trgAD1.MaxLength = 6;
			this.textBox_trgAD1.Name = "textBox_trgAD1";
			this.textBox_trgAD1.Size = new System.Drawing.Size(31, 19);
			this.textBox_trgAD1.TabIndex = 9;
			this.textBox_trgAD1.Text = "n";
			this.textBox_trgAD1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox_trgAD1.Visible = false;
			//
			//label28
			//
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(156, 44);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(23, 12);
			this.label28.TabIndex = 166;
			this.label28.Text = "ch2";
			this.label28.Visible = false;
			//
			//label29
			//
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(95, 44);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(23, 12);
			this.label29.TabIndex = 165;
			this.label29.Text = "ch1";
			this.label29.Visible = false;
			//
			//label30
			//
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(6, 44);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(90, 12);
			this.label30.TabIndex = 163;
			this.label30.Text = "ＡＤ値トリガ閾値：";
			this.label30.Visible = false;
			//
			//textBox_trgGZ
			//
			this.textBox_trgGZ.Location = new System.Drawing.Point(487, 41);
			this.textBox_trgGZ.MaxLength = 6;
			this.textBox_trgGZ.Name = "textBox_trgGZ";
			this.textBox_trgGZ.Size = new System.Drawing.Size(42, 19);
			this.textBox_trgGZ.TabIndex = 8;
			this.textBox_trgGZ.Text = "n";
			this.textBox_trgGZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//textBox_trgGY
			//
			this.textBox_trgGY.Location = new System.Drawing.Point(420, 41);
			this.textBox_trgGY.MaxLength = 6;
			this.textBox_trgGY.Name = "textBox_trgGY";
			this.textBox_trgGY.Size = new System.Drawing.Size(42, 19);
			this.textBox_trgGY.TabIndex = 7;
			this.textBox_trgGY.Text = "n";
			this.textBox_trgGY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//textBox_trgGX
			//
			this.textBox_trgGX.Location = new System.Drawing.Point(352, 41);
			this.textBox_trgGX.MaxLength = 6;
			this.textBox_trgGX.Name = "textBox_trgGX";
			this.textBox_trgGX.Size = new System.Drawing.Size(42, 19);
			this.textBox_trgGX.TabIndex = 6;
			this.textBox_trgGX.Text = "n";
			this.textBox_trgGX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(463, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 12);
			this.label4.TabIndex = 161;
			this.label4.Text = "Z軸";
			//
			//label25
			//
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(396, 44);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(24, 12);
			this.label25.TabIndex = 160;
			this.label25.Text = "Y軸";
			//
			//label26
			//
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(328, 44);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(24, 12);
			this.label26.TabIndex = 159;
			this.label26.Text = "X軸";
			//
			//label27
			//
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(237, 44);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(96, 12);
			this.label27.TabIndex = 156;
			this.label27.Text = "角速度トリガ閾値：";
			//
			//maskedTextBox_trgTimeHH
			//
			this.maskedTextBox_trgTimeHH.Location = new System.Drawing.Point(97, 16);
			this.maskedTextBox_trgTimeHH.Mask = "99";
			this.maskedTextBox_trgTimeHH.Name = "maskedTextBox_trgTimeHH";
			this.maskedTextBox_trgTimeHH.Size = new System.Drawing.Size(24, 19);
			this.maskedTextBox_trgTimeHH.TabIndex = 0;
			this.maskedTextBox_trgTimeHH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//maskedTextBox_trgTimeMM
			//
			this.maskedTextBox_trgTimeMM.AsciiOnly = true;
			this.maskedTextBox_trgTimeMM.Location = new System.Drawing.Point(136, 16);
			this.maskedTextBox_trgTimeMM.Mask = "99";
			this.maskedTextBox_trgTimeMM.Name = "maskedTextBox_trgTimeMM";
			this.maskedTextBox_trgTimeMM.Size = new System.Drawing.Size(24, 19);
			this.maskedTextBox_trgTimeMM.TabIndex = 1;
			this.maskedTextBox_trgTimeMM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//maskedTextBox_trgTimeSS
			//
			this.maskedTextBox_trgTimeSS.AsciiOnly = true;
			this.maskedTextBox_trgTimeSS.Location = new System.Drawing.Point(175, 16);
			this.maskedTextBox_trgTimeSS.Mask = "99";
			this.maskedTextBox_trgTimeSS.Name = "maskedTextBox_trgTimeSS";
			this.maskedTextBox_trgTimeSS.Size = new System.Drawing.Size(24, 19);
			this.maskedTextBox_trgTimeSS.TabIndex = 2;
			this.maskedTextBox_trgTimeSS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//label22
			//
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(199, 19);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(29, 12);
			this.label22.TabIndex = 154;
			this.label22.Text = "秒後";
			//
			//label24
			//
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(121, 19);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(17, 12);
			this.label24.TabIndex = 150;
			this.label24.Text = "時";
			//
			//label23
			//
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(160, 19);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(17, 12);
			this.label23.TabIndex = 149;
			this.label23.Text = "分";
			//
			//textBox_trgZ
			//
			this.textBox_trgZ.Location = new System.Drawing.Point(487, 16);
			this.textBox_trgZ.MaxLength = 6;
			this.textBox_trgZ.Name = "textBox_trgZ";
			this.textBox_trgZ.Size = new System.Drawing.Size(42, 19);
			this.textBox_trgZ.TabIndex = 5;
			this.textBox_trgZ.Text = "n";
			this.textBox_trgZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//textBox_trgY
			//
			this.textBox_trgY.Location = new System.Drawing.Point(420, 16);
			this.textBox_trgY.MaxLength = 6;
			this.textBox_trgY.Name = "textBox_trgY";
			this.textBox_trgY.Size = new System.Drawing.Size(42, 19);
			this.textBox_trgY.TabIndex = 4;
			this.textBox_trgY.Text = "n";
			this.textBox_trgY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//textBox_trgX
			//
			this.textBox_trgX.Location = new System.Drawing.Point(352, 16);
			this.textBox_trgX.MaxLength = 6;
			this.textBox_trgX.Name = "textBox_trgX";
			this.textBox_trgX.Size = new System.Drawing.Size(42, 19);
			this.textBox_trgX.TabIndex = 3;
			this.textBox_trgX.Text = "n";
			this.textBox_trgX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//label18
			//
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(463, 19);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(24, 12);
			this.label18.TabIndex = 9;
			this.label18.Text = "Z軸";
			//
			//label17
			//
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(396, 19);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(24, 12);
			this.label17.TabIndex = 8;
			this.label17.Text = "Y軸";
			//
			//label16
			//
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(328, 19);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(24, 12);
			this.label16.TabIndex = 7;
			this.label16.Text = "X軸";
			//
			//label15
			//
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(237, 19);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(96, 12);
			this.label15.TabIndex = 3;
			this.label15.Text = "加速度トリガ閾値：";
			//
			//label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "起動時刻（相対）";
			//
			//checkBox_trgMode
			//
			this.checkBox_trgMode.AutoSize = true;
			this.checkBox_trgMode.Location = new System.Drawing.Point(20, 9);
			this.checkBox_trgMode.MaximumSize = new System.Drawing.Size(440, 16);
			this.checkBox_trgMode.MinimumSize = new System.Drawing.Size(440, 16);
			this.checkBox_trgMode.Name = "checkBox_trgMode";
			this.checkBox_trgMode.Size = new System.Drawing.Size(440, 16);
			this.checkBox_trgMode.TabIndex = 0;
			this.checkBox_trgMode.Text = "トリガ起動モード（指定した要因のor条件でトリガ起動される）空白もしくは\"n\"で未指定。";
			this.checkBox_trgMode.UseVisualStyleBackColor = true;
			this.checkBox_trgMode.CheckedChanged += this.checkBox_trgMode_CheckedChanged;
			//
			//panel1
			//
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.panel1.Controls.Add(this.checkBox_MemModeUse);
			this.panel1.Controls.Add(this.checkBox_memMode);
			this.panel1.Controls.Add(this.groupBox_memMode);
			this.panel1.Controls.Add(this.button_Cancel);
			this.panel1.Controls.Add(this.button_OK);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.checkBox_WriteTimeFormat);
			this.panel1.Controls.Add(this.textBox_folderName);
			this.panel1.Controls.Add(this.checkBox_BatteryCheckOn);
			this.panel1.Controls.Add(this.button_reference);
			this.panel1.Controls.Add(this.groupBox_batterySetting);
			this.panel1.Location = new System.Drawing.Point(-1, 417);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(545, 253);
			this.panel1.TabIndex = 45;
			//
			//checkBox_MemModeUse
			//
			this.checkBox_MemModeUse.AutoSize = true;
			this.checkBox_MemModeUse.Location = new System.Drawing.Point(13, 72);
			this.checkBox_MemModeUse.Name = "checkBox_MemModeUse";
			this.checkBox_MemModeUse.Size = new System.Drawing.Size(168, 16);
			this.checkBox_MemModeUse.TabIndex = 3;
			this.checkBox_MemModeUse.Text = "メモリ書き込み機能を使用する";
			this.checkBox_MemModeUse.UseVisualStyleBackColor = true;
			this.checkBox_MemModeUse.CheckedChanged += this.checkBox_MemModeUse_CheckedChanged;
			//
			//checkBox_memMode
			//
			this.checkBox_memMode.AutoSize = true;
			this.checkBox_memMode.Location = new System.Drawing.Point(196, 72);
			this.checkBox_memMode.Name = "checkBox_memMode";
			this.checkBox_memMode.Size = new System.Drawing.Size(140, 16);
			this.checkBox_memMode.TabIndex = 4;
			this.checkBox_memMode.Text = "メモリへの書き込みを行う";
			this.checkBox_memMode.UseVisualStyleBackColor = true;
			this.checkBox_memMode.CheckedChanged += this.checkBox_memMode_CheckedChanged;
			//
			//groupBox_memMode
			//
			this.groupBox_memMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox_memMode.Controls.Add(this.checkBox_memAndSend);
			this.groupBox_memMode.Location = new System.Drawing.Point(186, 74);
			this.groupBox_memMode.Name = "groupBox_memMode";
			this.groupBox_memMode.Size = new System.Drawing.Size(237, 43);
			this.groupBox_memMode.TabIndex = 5;
			this.groupBox_memMode.TabStop = false;
			//
			//checkBox_memAndSend
			//
			this.checkBox_memAndSend.AutoSize = true;
			this.checkBox_memAndSend.Location = new System.Drawing.Point(26, 21);
			this.checkBox_memAndSend.Name = "checkBox_memAndSend";
			this.checkBox_memAndSend.Size = new System.Drawing.Size(186, 16);
			this.checkBox_memAndSend.TabIndex = 0;
			this.checkBox_memAndSend.Text = "Bluetoothデータ送信も同時に行う";
			this.checkBox_memAndSend.UseVisualStyleBackColor = true;
			//
			//panel_trgMode
			//
			this.panel_trgMode.Controls.Add(this.label21);
			this.panel_trgMode.Controls.Add(this.textBox_trgBDaddress);
			this.panel_trgMode.Controls.Add(this.label20);
			this.panel_trgMode.Controls.Add(this.label19);
			this.panel_trgMode.Controls.Add(this.listBox_trgCmdSndPort);
			this.panel_trgMode.Controls.Add(this.checkBox_trgCmdRcvOverWrite);
			this.panel_trgMode.Controls.Add(this.textBox_trgCmdRcvCsvFile);
			this.panel_trgMode.Controls.Add(this.textBox_trgCmdRcvLabel);
			this.panel_trgMode.Controls.Add(this.listBox_trgCmdRcvPort);
			this.panel_trgMode.Location = new System.Drawing.Point(2, 93);
			this.panel_trgMode.Name = "panel_trgMode";
			this.panel_trgMode.Size = new System.Drawing.Size(535, 98);
			this.panel_trgMode.TabIndex = 44;
			//
			//label21
			//
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(259, 15);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(67, 12);
			this.label21.TabIndex = 31;
			this.label21.Text = "BD_Address";
			//
			//textBox_trgBDaddress
			//
			this.textBox_trgBDaddress.Location = new System.Drawing.Point(341, 12);
			this.textBox_trgBDaddress.MaxLength = 12;
			this.textBox_trgBDaddress.Name = "textBox_trgBDaddress";
			this.textBox_trgBDaddress.Size = new System.Drawing.Size(94, 19);
			this.textBox_trgBDaddress.TabIndex = 1;
			//
			//label20
			//
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(18, 61);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(29, 12);
			this.label20.TabIndex = 29;
			this.label20.Text = "受信";
			//
			//label19
			//
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(18, 15);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(29, 12);
			this.label19.TabIndex = 28;
			this.label19.Text = "送信";
			//
			//listBox_trgCmdSndPort
			//
			this.listBox_trgCmdSndPort.FormattingEnabled = true;
			this.listBox_trgCmdSndPort.ItemHeight = 12;
			this.listBox_trgCmdSndPort.Location = new System.Drawing.Point(62, 3);
			this.listBox_trgCmdSndPort.Name = "listBox_trgCmdSndPort";
			this.listBox_trgCmdSndPort.Size = new System.Drawing.Size(82, 40);
			this.listBox_trgCmdSndPort.TabIndex = 0;
			//
			//checkBox_trgCmdRcvOverWrite
			//
			this.checkBox_trgCmdRcvOverWrite.AutoSize = true;
			this.checkBox_trgCmdRcvOverWrite.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_trgCmdRcvOverWrite.Checked = true;
			this.checkBox_trgCmdRcvOverWrite.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_trgCmdRcvOverWrite.Location = new System.Drawing.Point(490, 61);
			this.checkBox_trgCmdRcvOverWrite.Name = "checkBox_trgCmdRcvOverWrite";
			this.checkBox_trgCmdRcvOverWrite.Size = new System.Drawing.Size(15, 14);
			this.checkBox_trgCmdRcvOverWrite.TabIndex = 6;
			this.checkBox_trgCmdRcvOverWrite.UseVisualStyleBackColor = true;
			//
			//textBox_trgCmdRcvCsvFile
			//
			this.textBox_trgCmdRcvCsvFile.Location = new System.Drawing.Point(261, 58);
			this.textBox_trgCmdRcvCsvFile.Name = "textBox_trgCmdRcvCsvFile";
			this.textBox_trgCmdRcvCsvFile.Size = new System.Drawing.Size(213, 19);
			this.textBox_trgCmdRcvCsvFile.TabIndex = 5;
			//
			//textBox_trgCmdRcvLabel
			//
			this.textBox_trgCmdRcvLabel.Location = new System.Drawing.Point(150, 58);
			this.textBox_trgCmdRcvLabel.Name = "textBox_trgCmdRcvLabel";
			this.textBox_trgCmdRcvLabel.Size = new System.Drawing.Size(97, 19);
			this.textBox_trgCmdRcvLabel.TabIndex = 3;
			//
			//listBox_trgCmdRcvPort
			//
			this.listBox_trgCmdRcvPort.FormattingEnabled = true;
			this.listBox_trgCmdRcvPort.ItemHeight = 12;
			this.listBox_trgCmdRcvPort.Location = new System.Drawing.Point(62, 49);
			this.listBox_trgCmdRcvPort.Name = "listBox_trgCmdRcvPort";
			this.listBox_trgCmdRcvPort.Size = new System.Drawing.Size(82, 40);
			this.listBox_trgCmdRcvPort.TabIndex = 2;
			//
			//DlgPortAndBattery
			//
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(541, 669);
			this.Controls.Add(this.panel_trgMode);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.checkBox_trgMode);
			this.Controls.Add(this.groupBox_trgMode);
			this.Controls.Add(this.checkBox_OverWritePort7);
			this.Controls.Add(this.textBox_csvFileNamePort7);
			this.Controls.Add(this.textBox_labelPort7);
			this.Controls.Add(this.listBox_PortNoPort7);
			this.Controls.Add(this.checkBox_PortNo7);
			this.Controls.Add(this.checkBox_OverWritePort6);
			this.Controls.Add(this.textBox_csvFileNamePort6);
			this.Controls.Add(this.textBox_labelPort6);
			this.Controls.Add(this.listBox_PortNoPort6);
			this.Controls.Add(this.checkBox_PortNo6);
			this.Controls.Add(this.checkBox_OverWritePort5);
			this.Controls.Add(this.textBox_csvFileNamePort5);
			this.Controls.Add(this.textBox_labelPort5);
			this.Controls.Add(this.listBox_PortNoPort5);
			this.Controls.Add(this.checkBox_PortNo5);
			this.Controls.Add(this.checkBox_OverWritePort4);
			this.Controls.Add(this.textBox_csvFileNamePort4);
			this.Controls.Add(this.textBox_labelPort4);
			this.Controls.Add(this.listBox_PortNoPort4);
			this.Controls.Add(this.checkBox_PortNo4);
			this.Controls.Add(this.checkBox_OverWritePort3);
			this.Controls.Add(this.textBox_csvFileNamePort3);
			this.Controls.Add(this.textBox_labelPort3);
			this.Controls.Add(this.listBox_PortNoPort3);
			this.Controls.Add(this.checkBox_PortNo3);
			this.Controls.Add(this.checkBox_OverWritePort2);
			this.Controls.Add(this.textBox_csvFileNamePort2);
			this.Controls.Add(this.textBox_labelPort2);
			this.Controls.Add(this.listBox_PortNoPort2);
			this.Controls.Add(this.checkBox_PortNo2);
			this.Controls.Add(this.checkBox_OverWritePort1);
			this.Controls.Add(this.textBox_csvFileNamePort1);
			this.Controls.Add(this.textBox_labelPort1);
			this.Controls.Add(this.listBox_PortNoPort1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.checkBox_PortNo1);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(549, 703);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(549, 476);
			this.Name = "DlgPortAndBattery";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ポート＆バッテリ設定";
			this.Load += this.DlgPortAndBattery_Load;
			this.groupBox_batterySetting.ResumeLayout(false);
			this.groupBox_batterySetting.PerformLayout();
			this.groupBox_trgMode.ResumeLayout(false);
			this.groupBox_trgMode.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox_memMode.ResumeLayout(false);
			this.groupBox_memMode.PerformLayout();
			this.panel_trgMode.ResumeLayout(false);
			this.panel_trgMode.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		//----------------------
		//# Windows フォーム デザイナは、これらのコントロールを初期化する必要があります
		//----------------------

		private System.ComponentModel.Container components;
		private System.Windows.Forms.CheckBox checkBox_PortNo2;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		/// <summary>
		/// checkBox_PortNo1 to checkBox_PortNo7 hold bUsePort for array elements 0 to 6.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_PortNo1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Each PortNoPort list box holds the same detected names and has an item selected after
		/// Load.
		/// </summary>
		private System.Windows.Forms.ListBox listBox_PortNoPort1;
		private System.Windows.Forms.TextBox textBox_labelPort1;
		private System.Windows.Forms.TextBox textBox_csvFileNamePort1;
		/// <summary>
		/// The designer default is checked, but Load replaces it with the stored bOverWrite. The
		/// same holds for the other slots.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_OverWritePort1;
		private System.Windows.Forms.CheckBox checkBox_OverWritePort2;
		private System.Windows.Forms.TextBox textBox_csvFileNamePort2;
		private System.Windows.Forms.TextBox textBox_labelPort2;
		private System.Windows.Forms.ListBox listBox_PortNoPort2;
		private System.Windows.Forms.CheckBox checkBox_OverWritePort3;
		private System.Windows.Forms.TextBox textBox_csvFileNamePort3;
		private System.Windows.Forms.TextBox textBox_labelPort3;
		private System.Windows.Forms.ListBox listBox_PortNoPort3;
		private System.Windows.Forms.CheckBox checkBox_PortNo3;
		private System.Windows.Forms.CheckBox checkBox_OverWritePort4;
		private System.Windows.Forms.TextBox textBox_csvFileNamePort4;
		private System.Windows.Forms.TextBox textBox_labelPort4;
		private System.Windows.Forms.ListBox listBox_PortNoPort4;
		private System.Windows.Forms.CheckBox checkBox_PortNo4;
		private System.Windows.Forms.CheckBox checkBox_OverWritePort5;
		private System.Windows.Forms.TextBox textBox_csvFileNamePort5;
		private System.Windows.Forms.TextBox textBox_labelPort5;
		private System.Windows.Forms.ListBox listBox_PortNoPort5;
		private System.Windows.Forms.CheckBox checkBox_PortNo5;
		private System.Windows.Forms.CheckBox checkBox_OverWritePort6;
		private System.Windows.Forms.TextBox textBox_csvFileNamePort6;
		private System.Windows.Forms.TextBox textBox_labelPort6;
		private System.Windows.Forms.ListBox listBox_PortNoPort6;
		private System.Windows.Forms.CheckBox checkBox_PortNo6;
		private System.Windows.Forms.CheckBox checkBox_OverWritePort7;
		private System.Windows.Forms.TextBox textBox_csvFileNamePort7;
		private System.Windows.Forms.TextBox textBox_labelPort7;
		private System.Windows.Forms.ListBox listBox_PortNoPort7;
		private System.Windows.Forms.CheckBox checkBox_PortNo7;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Filled by Load, by the reference button or by typing. It is saved as m_strFolderName
		/// without any check.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_folderName;
		private System.Windows.Forms.Button button_reference;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// The designer texts 3.9, 3.5 and 3.25 are replaced by the stored strings in Load.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_batteryHigh;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox_batteryMid;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBox_batterylow;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.CheckBox checkBox_BatteryCheckOn;
		/// <summary>
		/// Its Enabled state mirrors checkBox_BatteryCheckOn through that box's CheckedChanged
		/// handler.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox_batterySetting;

		/// <summary>
		/// Used only by button_reference_Click to pick the output folder.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.CheckBox checkBox_WriteTimeFormat;
		private System.Windows.Forms.GroupBox groupBox_trgMode;
		/// <summary>
		/// The designer hides both AD boxes and gives them the text "n", so they pass validation
		/// unless Load restores a stored number.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_trgAD2;
		private System.Windows.Forms.TextBox textBox_trgAD1;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox textBox_trgGZ;
		private System.Windows.Forms.TextBox textBox_trgGY;
		private System.Windows.Forms.TextBox textBox_trgGX;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		/// <summary>
		/// The mask "99" allows up to two digits in each time box, so the OK handler only has to
		/// check the upper bounds.
		/// </summary>
		private System.Windows.Forms.MaskedTextBox maskedTextBox_trgTimeHH;
		private System.Windows.Forms.MaskedTextBox maskedTextBox_trgTimeMM;
		private System.Windows.Forms.MaskedTextBox maskedTextBox_trgTimeSS;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox textBox_trgZ;
		private System.Windows.Forms.TextBox textBox_trgY;
		/// <summary>
		/// textBox_trgX to textBox_trgZ have a MaxLength of 6, which still allows texts that
		/// overflow Int16 and reach the format message.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_trgX;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Its CheckedChanged handler sets the form height and the trigger and memory control
		/// states.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_trgMode;
		/// <summary>
		/// Anchored bottom-left, so it follows the bottom edge when the trigger checkbox resizes
		/// the form. It holds OK, Cancel, the folder, memory and battery controls.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Visible only while trigger mode is checked; it holds the command send and receive port
		/// settings.
		/// </summary>
		private System.Windows.Forms.Panel panel_trgMode;
		private System.Windows.Forms.Label label21;
		/// <summary>
		/// MaxLength 12; the text is saved as typed, without format checks.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_trgBDaddress;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ListBox listBox_trgCmdSndPort;
		private System.Windows.Forms.CheckBox checkBox_trgCmdRcvOverWrite;
		private System.Windows.Forms.TextBox textBox_trgCmdRcvCsvFile;
		private System.Windows.Forms.TextBox textBox_trgCmdRcvLabel;
		private System.Windows.Forms.ListBox listBox_trgCmdRcvPort;
		/// <summary>
		/// Enabled only when both memory checkboxes are checked and trigger mode is off.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox_memMode;
		private System.Windows.Forms.CheckBox checkBox_memAndSend;
		private System.Windows.Forms.CheckBox checkBox_memMode;
		/// <summary>
		/// Forced to Enabled false while trigger mode is on, and Enabled again when trigger mode is
		/// turned off.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_MemModeUse;
	}
}
