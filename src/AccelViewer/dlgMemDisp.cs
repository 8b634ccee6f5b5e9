//
//**************************************************************************************
//																
//		TITLE		:　Memory dialog Dispose
//		FILE NAME	:　dlgMemDisp.cs
//		DATE		:　2012/03/09
//																
//**************************************************************************************
//

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AccelViewer {
	/// <summary>
	/// dlgMemDisp の概要の説明です。
	/// </summary>
	public class dlgMemDisp : System.Windows.Forms.Form {
		/// <summary>
		/// Settings shared with the caller: Load reads the port, label, CSV file name, overwrite
		/// flag, folder, time format and mode from it, and the button handlers write the user's
		/// edits and a new m_iInitType back into it before closing.
		/// </summary>
		public settingData		m_settingData;						// configuration Data

		public SensorStream[]	m_arrPort;							// serial communication port
		/// <summary>
		/// Memory list shown in the dialog; an empty string in arrMemlrData marks the end of the
		/// valid entries.
		/// </summary>
		public dataReceiveMemlrCmd m_ReceiveMemlrCmd;				// dat receive memory check command

		public bool				m_flgReadNow;						// flag : now reading

		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.CheckBox checkBox_WriteTimeFormat;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox_folderName;
		private System.Windows.Forms.Button button_reference;
		private System.Windows.Forms.CheckBox checkBox_OverWritePort1;
		private System.Windows.Forms.TextBox textBox_csvFileNamePort1;
		private System.Windows.Forms.TextBox textBox_labelPort1;
		private System.Windows.Forms.ListBox listBox_PortNoPort1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_memList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_readMemlist;
		private System.Windows.Forms.Button button_crearMemlist;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDown_dspEntryNo;
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Default settings and an eight-entry list of empty strings let Load run even if setData
		/// or setListData is never called, and an all-empty list displays as an empty memory list.
		/// </summary>
		public dlgMemDisp() {
			InitializeComponent();

			m_settingData		= new settingData();
			m_ReceiveMemlrCmd	= new dataReceiveMemlrCmd();
			m_ReceiveMemlrCmd.arrMemlrData		= new string[8];
			
			for(int j=0;j<m_ReceiveMemlrCmd.arrMemlrData.Length;j++) {
				m_ReceiveMemlrCmd.arrMemlrData[j] = "";
			}			
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent() {
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.checkBox_WriteTimeFormat = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_folderName = new System.Windows.Forms.TextBox();
			this.button_reference = new System.Windows.Forms.Button();
			this.button_crearMemlist = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_memList = new System.Windows.Forms.TextBox();
			this.checkBox_OverWritePort1 = new System.Windows.Forms.CheckBox();
			this.textBox_csvFileNamePort1 = new System.Windows.Forms.TextBox();
			this.textBox_labelPort1 = new System.Windows.Forms.TextBox();
			this.listBox_PortNoPort1 = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button_readMemlist = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDown_dspEntryNo = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_dspEntryNo)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBox_WriteTimeFormat
			// 
			this.checkBox_WriteTimeFormat.AutoSize = true;
			this.checkBox_WriteTimeFormat.Location = new System.Drawing.Point(74, 276);
			this.checkBox_WriteTimeFormat.Name = "checkBox_WriteTimeFormat";
			this.checkBox_WriteTimeFormat.Size = new System.Drawing.Size(302, 16);
			this.checkBox_WriteTimeFormat.TabIndex = 17;
			this.checkBox_WriteTimeFormat.Text = "ファイル出力時の時刻フォーマットを“HHMMSSmmm”にする";
			this.checkBox_WriteTimeFormat.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(10, 252);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 12);
			this.label7.TabIndex = 14;
			this.label7.Text = "ファイル出力フォルダ名";
			// 
			// textBox_folderName
			// 
			this.textBox_folderName.Location = new System.Drawing.Point(126, 249);
			this.textBox_folderName.Name = "textBox_folderName";
			this.textBox_folderName.Size = new System.Drawing.Size(289, 19);
			this.textBox_folderName.TabIndex = 15;
			// 
			// button_reference
			// 
			this.button_reference.Location = new System.Drawing.Point(421, 247);
			this.button_reference.Name = "button_reference";
			this.button_reference.Size = new System.Drawing.Size(37, 23);
			this.button_reference.TabIndex = 16;
			this.button_reference.Text = "Ref...";
			this.button_reference.UseVisualStyleBackColor = true;
			this.button_reference.Click += new System.EventHandler(this.button_reference_Click);
			// 
			// button_crearMemlist
			// 
			this.button_crearMemlist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_crearMemlist.Location = new System.Drawing.Point(423, 163);
			this.button_crearMemlist.Name = "button_crearMemlist";
			this.button_crearMemlist.Size = new System.Drawing.Size(51, 40);
			this.button_crearMemlist.TabIndex = 11;
			this.button_crearMemlist.Text = "メモリ  クリア";
			this.button_crearMemlist.UseVisualStyleBackColor = true;
			this.button_crearMemlist.Click += new System.EventHandler(this.button_crearMemlist_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 84);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 9;
			this.label1.Text = "メモリリスト";
			// 
			// textBox_memList
			// 
			this.textBox_memList.Location = new System.Drawing.Point(12, 99);
			this.textBox_memList.Multiline = true;
			this.textBox_memList.Name = "textBox_memList";
			this.textBox_memList.ReadOnly = true;
			this.textBox_memList.Size = new System.Drawing.Size(403, 104);
			this.textBox_memList.TabIndex = 10;
			this.textBox_memList.Text = "1:1111\r\n2:2222\r\n3:3333\r\n4:4444\r\n5:5555\r\n6:6666\r\n7:7777\r\n8:8888";
			// 
			// checkBox_OverWritePort1
			// 
			this.checkBox_OverWritePort1.AutoSize = true;
			this.checkBox_OverWritePort1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_OverWritePort1.Checked = true;
			this.checkBox_OverWritePort1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OverWritePort1.Location = new System.Drawing.Point(381, 38);
			this.checkBox_OverWritePort1.Name = "checkBox_OverWritePort1";
			this.checkBox_OverWritePort1.Size = new System.Drawing.Size(15, 14);
			this.checkBox_OverWritePort1.TabIndex = 7;
			this.checkBox_OverWritePort1.UseVisualStyleBackColor = true;
			// 
			// textBox_csvFileNamePort1
			// 
			this.textBox_csvFileNamePort1.Location = new System.Drawing.Point(203, 35);
			this.textBox_csvFileNamePort1.Name = "textBox_csvFileNamePort1";
			this.textBox_csvFileNamePort1.Size = new System.Drawing.Size(167, 19);
			this.textBox_csvFileNamePort1.TabIndex = 5;
			// 
			// textBox_labelPort1
			// 
			this.textBox_labelPort1.Location = new System.Drawing.Point(100, 35);
			this.textBox_labelPort1.Name = "textBox_labelPort1";
			this.textBox_labelPort1.Size = new System.Drawing.Size(97, 19);
			this.textBox_labelPort1.TabIndex = 3;
			// 
			// listBox_PortNoPort1
			// 
			this.listBox_PortNoPort1.FormattingEnabled = true;
			this.listBox_PortNoPort1.ItemHeight = 12;
			this.listBox_PortNoPort1.Location = new System.Drawing.Point(12, 24);
			this.listBox_PortNoPort1.Name = "listBox_PortNoPort1";
			this.listBox_PortNoPort1.Size = new System.Drawing.Size(82, 40);
			this.listBox_PortNoPort1.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(368, 9);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 12);
			this.label6.TabIndex = 6;
			this.label6.Text = "上書き";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(201, 10);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(51, 12);
			this.label5.TabIndex = 4;
			this.label5.Text = "ファイル名";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(103, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "ラベル名";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "COMポート";
			// 
			// button_readMemlist
			// 
			this.button_readMemlist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_readMemlist.Location = new System.Drawing.Point(423, 24);
			this.button_readMemlist.Name = "button_readMemlist";
			this.button_readMemlist.Size = new System.Drawing.Size(51, 40);
			this.button_readMemlist.TabIndex = 8;
			this.button_readMemlist.Text = "読込";
			this.button_readMemlist.UseVisualStyleBackColor = true;
			this.button_readMemlist.Click += new System.EventHandler(this.button_readMemlist_Click);
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(290, 311);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 18;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(397, 311);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 19;
			this.button_Cancel.Text = "Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 206);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(98, 12);
			this.label4.TabIndex = 12;
			this.label4.Text = "表示する entry No.";
			// 
			// numericUpDown_dspEntryNo
			// 
			this.numericUpDown_dspEntryNo.Location = new System.Drawing.Point(126, 204);
			this.numericUpDown_dspEntryNo.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numericUpDown_dspEntryNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_dspEntryNo.Name = "numericUpDown_dspEntryNo";
			this.numericUpDown_dspEntryNo.Size = new System.Drawing.Size(33, 19);
			this.numericUpDown_dspEntryNo.TabIndex = 13;
			this.numericUpDown_dspEntryNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown_dspEntryNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// dlgMemDisp
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(484, 346);
			this.Controls.Add(this.numericUpDown_dspEntryNo);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_crearMemlist);
			this.Controls.Add(this.button_readMemlist);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_memList);
			this.Controls.Add(this.checkBox_OverWritePort1);
			this.Controls.Add(this.textBox_csvFileNamePort1);
			this.Controls.Add(this.textBox_labelPort1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.listBox_PortNoPort1);
			this.Controls.Add(this.checkBox_WriteTimeFormat);
			this.Controls.Add(this.textBox_folderName);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.button_reference);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgMemDisp";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "メモリ操作";
			this.Load += new System.EventHandler(this.dlgMemDisp_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_dspEntryNo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		
		//===	Sat LB Memory check & dump === S T A R T =============================================
		public void setData(ref settingData data) {
			// Call before ShowDialog so that Load fills the controls from these settings.
			m_settingData = data;
		}

		public void setListData(dataReceiveMemlrCmd rcvMemlrCmd) {
			// Load indexes arrMemlrData[0] when m_iInitType is 1, so a list passed here must then
			// hold at least one entry.
			m_ReceiveMemlrCmd = rcvMemlrCmd;
		}

		/// <summary>
		/// Fills the port list, restores the saved fields, rebuilds the memory list text and
		/// enables buttons according to m_iInitType; an empty port list cancels and closes the
		/// dialog at once.
		/// </summary>
		private void dlgMemDisp_Load(object sender, System.EventArgs e) {
			string[] arrPortList;

			int		ii;
			int		jj;

			arrPortList = DetectComPort.DetectSerialPorts.get();
			if (arrPortList.Length == 0) {
				MessageBox.Show("選択可能なCOMポートがありません。COMポートの設定を確認してください。",
				                "異常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
				return;
			}
			for(ii=0; ii<arrPortList.Length; ii++) {
				listBox_PortNoPort1.Items.Add(arrPortList[ii]);
			}
			// An empty saved port selects the first port; a saved port missing from the list, for
			// example "COM5" when only COM1 and COM3 exist, makes FindStringExact return -1, so
			// the first entry is selected too. Either way an item is always selected, which the
			// button handlers rely on when they read SelectedItem.
			if (m_settingData.m_strMemCmdPort.Length == 0) {
				listBox_PortNoPort1.SelectedIndex = 0;
			} else {
				jj = listBox_PortNoPort1.FindStringExact(m_settingData.m_strMemCmdPort);
				if (jj == -1) {
					jj = 0;
				}
				listBox_PortNoPort1.SelectedIndex = jj;
			}
			textBox_labelPort1.Text		= m_settingData.m_strMemCmdLabel;
			textBox_csvFileNamePort1.Text	= m_settingData.m_strMemCmdCsvFileName;
			checkBox_OverWritePort1.Checked = m_settingData.m_flgMemCmdOverWrite;

			if (m_settingData.m_flgChangePort == true) {
				textBox_memList.Text = "";
			}
			
			// Clears the designer's sample text before the list is rebuilt.
			textBox_memList.Text = "";
			//***********************************
			ii = 0;
			if(m_ReceiveMemlrCmd.arrMemlrData.Length > 0) {
				// Entries are numbered from 1 and shown until the first empty string; for
				// {"A","B","",…} the text becomes "1 : A\r\n2 : B\r\n". The break after the
				// increment stops the loop at the array end when every entry is filled.
				while(m_ReceiveMemlrCmd.arrMemlrData[ii] != "") {
					textBox_memList.Text += (ii+1).ToString() + " : " + m_ReceiveMemlrCmd.arrMemlrData[ii] + "\r\n";
					ii++;
					if(ii >= m_ReceiveMemlrCmd.arrMemlrData.Length) break;
				}
			}
			//***********************************
			textBox_folderName.Text			= m_settingData.m_strFolderName;
			checkBox_WriteTimeFormat.Checked= m_settingData.m_bWriteTimeFormat;

			// Mode 0 is the initial state, 1 follows a read, 2 is written by OK, and 3 follows a
			// clear; OK stays disabled except in mode 1 with a non-empty first entry.
			switch(m_settingData.m_iInitType) {
			case 0 :		//dlog_MemCmdOnly_Load
				
				button_crearMemlist.Enabled	= false;
				button_OK.Text				= "OK";
				button_OK.Enabled			= false;
				button_Cancel.Enabled		= true;

				break;
			case 1 :		//button_readmemlist mode
				// A non-empty first entry means a list was read, so clearing is offered and OK
				// becomes "実行".
				if (m_ReceiveMemlrCmd.arrMemlrData[0].Length > 0) {
					button_crearMemlist.Enabled	= true;
					button_OK.Text				= "実行";
					button_OK.Enabled			= true;
				} else {
					button_crearMemlist.Enabled	= false;
					button_OK.Text				= "OK";
					button_OK.Enabled			= false;
				}

				button_Cancel.Enabled		= true;
				break;
			// The clear button is not set here and keeps its current enabled state.
			case 3 :		//button_crear mode
				button_OK.Text				= "OK";
				button_OK.Enabled			= false;
				button_Cancel.Enabled		= true;
				break;				
			default :
				button_OK.Enabled			= false;
				button_Cancel.Enabled		= true;

				break;
			}

			m_flgReadNow = false;
		}

		//***********************************************************************************
		private void button_readMemlist_Click(object sender, System.EventArgs e) {
			// Stores the port fields, sets mode 1 and closes with OK; the folder, time-format and
			// entry-number fields are not saved on this path.
			Cursor = Cursors.WaitCursor;

			m_settingData.m_strMemCmdPort	= listBox_PortNoPort1.SelectedItem.ToString();
			m_settingData.m_strMemCmdLabel	= textBox_labelPort1.Text;
			m_settingData.m_strMemCmdCsvFileName	= textBox_csvFileNamePort1.Text;
			m_settingData.m_flgMemCmdOverWrite	= checkBox_OverWritePort1.Checked;
			
			m_settingData.m_iInitType		= 1;

			Cursor = Cursors.Default;

			//=== assign return value ==
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void button_crearMemlist_Click(object sender, System.EventArgs e) {
			DialogResult retANS;
			int		ii;

			retANS = MessageBox.Show("メモリをクリアします。",
									"メモリクリア確認",
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Exclamation);
			
			// The box offers only Yes and No, so anything but No counts as confirmation.
			if(retANS != System.Windows.Forms.DialogResult.No) {

				Cursor = Cursors.WaitCursor;

				m_settingData.m_strMemCmdPort	= listBox_PortNoPort1.SelectedItem.ToString();
				m_settingData.m_strMemCmdLabel	= textBox_labelPort1.Text;
				m_settingData.m_strMemCmdCsvFileName	= textBox_csvFileNamePort1.Text;
				m_settingData.m_flgMemCmdOverWrite	= checkBox_OverWritePort1.Checked;

				// Empties both the shown text and every entry of the shared list, then records
				// mode 3 and closes with OK.
				textBox_memList.Text = "";
				for(ii=0; ii<m_ReceiveMemlrCmd.arrMemlrData.Length; ii++) {
					m_ReceiveMemlrCmd.arrMemlrData[ii] = "";
				}

				m_settingData.m_iInitType	= 3;

				Cursor = Cursors.Default;
			
				//=== assign return value ==
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}

		//======= O.K. clicked =====================================
		private void button_OK_Click(object sender, System.EventArgs e) {
			Cursor = Cursors.WaitCursor;
			
			// In clear mode OK closes with Cancel and saves nothing.
			if (m_settingData.m_iInitType == 3) {		// mode: Crear mem
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			} else {
				m_settingData.m_strMemCmdPort			= listBox_PortNoPort1.SelectedItem.ToString();
				m_settingData.m_strMemCmdLabel			= textBox_labelPort1.Text;
				m_settingData.m_strMemCmdCsvFileName	= textBox_csvFileNamePort1.Text;
				m_settingData.m_flgMemCmdOverWrite		= checkBox_OverWritePort1.Checked;

				m_settingData.m_strFolderName			= textBox_folderName.Text;
				m_settingData.m_bWriteTimeFormat		= checkBox_WriteTimeFormat.Checked;

				// The up-down control limits this value to 1..8, matching the eight list entries.
				m_settingData.m_iMemDataNo				= Convert.ToInt32(numericUpDown_dspEntryNo.Value);

				m_settingData.m_iInitType				= 2;

				Cursor = Cursors.Default;
				
				//===========================
				DialogResult result1;
				
				result1 = MessageBox.Show("ＣＳＶファイルへ出力しますか？",
										"ファイル出力確認",
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Exclamation);

				// The result tells the caller which choice was made: Yes when CSV output was
				// requested, OK when it was declined; m_iInitType is 2 in both cases.
				if (result1 == System.Windows.Forms.DialogResult.Yes) {
					//=== assign return value ==
					this.DialogResult = System.Windows.Forms.DialogResult.Yes;
				} else {
					//=== assign return value ==
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
				}

				this.Close();
			}
		}

		private void button_Cancel_Click(object sender, System.EventArgs e) {
			//=== assign return value ==
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void button_reference_Click(object sender, System.EventArgs e) {
			// The folder text changes only when the browser is closed with OK.
			if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				textBox_folderName.Text = folderBrowserDialog1.SelectedPath;
			}
		}

	}
}
