//================================================================================
//	SenbCmd.cs
//================================================================================
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
//--------------------------------------------------------------------------------
// SenbCmd
public class SenbCmd : CmdResp
{
	/// <summary>
	/// Tracks the command currently awaiting a device reply: when it was recorded as sent and what
	/// result came back.
	/// </summary>
	public class _command_resp
	{
		public string	strCmdName;
		public DateTime	dtSendDt;
		/// <summary>
		/// -1 means no reply yet (set by every Set* method), 0 means an OK reply and 1 means an NG
		/// reply; RespLine and RespBin write it, and GetRetCmd reads it.
		/// </summary>
		public Int16	iResult;
	};
	//------------------------------------------------------------
	// メンバ変数
	//------------------------------------------------------------
	protected List<byte>	m_RxBin;
	/// <summary>
	/// Text of the last command recorded by a Set* method; those methods only store it here and do
	/// not transmit it.
	/// </summary>
	protected string		m_strCmd;
	/// <summary>
	/// When true, RespBin throws away incoming bytes up to and including the next 0xC1 byte, so
	/// that it can re-align with the start of a 15-byte record.
	/// </summary>
	protected bool			m_bSnoop;
	protected float			m_fVolt;
	/// <summary>
	/// Parallel lists of decoded senb samples: time, X, Y and Z at the same index belong to one
	/// record.
	/// </summary>
	protected dataReceiveSenbCmd	m_rspBinDat;
	protected dataReceiveMemlrCmd	m_rspMemlrDat;
	/// <summary>
	/// Entry number (1 to 8) taken from the last "mem entry N" header line of a memlr reply, or 0
	/// when no header is waiting for its data line.
	/// </summary>
	protected int					m_flgMemlrNo;
	//----fileSave ----
	protected bool				m_flgWrite;						//ファイル書き込みせばより実施
	protected MyFileAccess		m_fileAccess;
	protected Boolean			m_flgWriteTimeFormat;			//時計形式（00:00:00:123）で出力する場合
	//--------------------------------
	// 2013/04/04
	protected List<string>		m_lstMemList;
	//--------------------------------
	// 2013/07/29
	// デバイスへのコマンド送信用
	protected readonly _command_resp	m_CommandRsp;
	/// <summary>
	/// Every buffer and result holder is created here, so the parsing and getter methods can use
	/// them without null checks.
	/// </summary>
	public SenbCmd()
	{
		m_RxBin = new List<byte>();
		m_rspBinDat = new dataReceiveSenbCmd();
		m_rspBinDat.init();
		m_fileAccess = new MyFileAccess();
		m_CommandRsp = new _command_resp();
		m_rspMemlrDat = new dataReceiveMemlrCmd();
		m_rspMemlrDat.init();
	}
	/// <summary>
	/// A leading "+" marks a relative start time, and the start time is zero-padded to nine digits;
	/// for example (false, 1234, 10, 100, 1) gives "senb +000001234 10 100 1".
	/// </summary>
	protected string GetSenbCmd(bool bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
	{
		string strTime = (bAbsolute == true) ? ("") : ("+");
		return "senb "+strTime+nStartTime.ToString("000000000")+" "+nSampling.ToString()+" "+nCount.ToString()+" "+nTimes.ToString();
	}
	/// <summary>
	/// Fields are joined with single spaces, and the fixed "n n n" is appended after the three
	/// trigger values; bAbsolute false prefixes the start time with "+".
	/// </summary>
	protected string GetTrgCmd(string BDadd, bool bAbsolute, string nStartTime, string nTrgX, string nTrgY, string nTrgZ)
	{
		string strSpace = " ";
		string strTime = (bAbsolute == true) ? ("") : ("+");
		return "txtrg "+BDadd+strSpace+strTime+nStartTime+strSpace+nTrgX+strSpace+nTrgY+strSpace+nTrgZ+strSpace+"n n n";
	}
	//--------------------------------
	// gsensor 0 設定
	// 2013/07/08
	protected string GetGsensorCmd(int iNo)
	{
		return "gsensor " + iNo.ToString();
	}
	/// <summary>
	/// Unlike the other builders, the result already ends in CR LF; bAbsolute does not affect it.
	/// </summary>
	protected string GetSniffCmd(bool bAbsolute,bool flgOff)
	{
		if ( flgOff == true )
		{
			return "sniff off\r\n";
		}
		return "sniff 5\r\n";
	}
	//--------------------------------
	//	CSVファイル出力利用 S3R2対応 2014.3.2
	protected string	GetMemCmd(bool bAbsolute, int iMode)
	{
		return "mem" + " " + iMode.ToString();
	}

	protected string	GetMemlrCmd(bool bAbsolute)
	{
		return "memlr";
	}

	protected string	GetMemrCmd(bool bAbsolute , int iLst)
	{
		return "memr" + " " + iLst.ToString();
	}

	protected string	GetMemersCmd(bool bAbsolute)
	{
		return "memers";
	}
	//--------------------------------
	//
	//--------------------------------
	public override bool RespLine(string[] strCmdToken, string strLine)
	{
		// Returns false when the line was taken as the OK or NG answer to the command named in
		// strCmdToken[0], and true otherwise, including for a null or empty token array.
		if(( strCmdToken != null ) && ( strCmdToken.Length > 0 ))
		{
			// sniff	↓↓↓
			if( strCmdToken[0].ToLower() == "sniff" )
			{
				if( strLine.ToLower() == "ok" )
				{
					m_CommandRsp.iResult = 0;
					Debug.WriteLine( "SenbCmd::RespLine : sniff command ret OK" ); 
					return false;
				}
				else if( strLine.ToLower() == "ng" )
				{
					m_CommandRsp.iResult = 1;
					Debug.WriteLine( "SenbCmd::RespLine : sniff command ret NG" ); 
					return false;
				}
			}
			//--------------------------------
			// sett応答
			// 2013.07.04
			if( strCmdToken[0].ToLower() == "sett" )
			{
				if( strLine.ToLower() == "ok" )
				{
					m_CommandRsp.iResult = 0;
					Debug.WriteLine( "SenbCmd::RespLine : sett command ret OK" ); 
					return false;
				}
				else if( strLine.ToLower() == "ng" )
				{
					m_CommandRsp.iResult = 1;
					Debug.WriteLine( "SenbCmd::RespLine : sett command ret NG" );
					return false;
				}
			}
			//--------------------------------
			// 2013.07.29 電池電圧測定
			if( strCmdToken[0].ToLower() == "batt" )
			{
				// A "volt:" line only marks success here; the voltage value in m_fVolt is set only
				// by IsBatt in RespBin.
				if(( strLine.Length >= 5 ) && ( strLine.Substring(0,5).ToLower() == "volt:" ))
				{
					m_CommandRsp.iResult = 0;
					Debug.WriteLine( "SenbCmd::RespLine : batt command ret volt:" );
					return false;
				}
				else if( strLine.ToLower() == "ok" )
				{
					m_CommandRsp.iResult = 0;
					Debug.WriteLine( "SenbCmd::RespLine : batt command ret OK" ); 
					return false;
				}
				else if( strLine.ToLower() == "ng" )
				{
					m_CommandRsp.iResult = 1;
					Debug.WriteLine( "SenbCmd::RespLine : batt command ret NG" );
					return false;
				}
			}

			// txtrg応答
			// 2013.07.04
			if( strCmdToken[0].ToLower() == "txtrg" )
			{
				if( strLine.ToLower() == "ok" )
				{
					m_CommandRsp.iResult = 0;
					Debug.WriteLine( "SenbCmd::RespLine : txtrg command ret OK" ); 
					return false;
				}
				else if( strLine.ToLower() == "ng" )
				{
					m_CommandRsp.iResult = 1;
					Debug.WriteLine( "SenbCmd::RespLine : txtrg command ret NG" );
					return false;
				}
			}
			//--------------------------------
			// senb応答
			// 2013.07.04
			if( strCmdToken[0].ToLower() == "senb" )
			{
				if( strLine.ToLower() == "ok" )
				{
					m_CommandRsp.iResult = 0;
					Debug.WriteLine( "SenbCmd::RespLine : senb command ret OK" ); 
					return false;
				}
				else if( strLine.ToLower() == "ng" )
				{
					m_CommandRsp.iResult = 1;
					Debug.WriteLine( "SenbCmd::RespLine : senb command ret NG" );
					return false;
				}
			}
			//--------------------------------
			// 2013.07.04
			if( strCmdToken[0].ToLower() == "gsensor" )
			{
				if( strLine.ToLower() == "ok" )
				{
					m_CommandRsp.iResult = 0;
					Debug.WriteLine( "SenbCmd::RespLine : gsensor command ret OK" ); 
					return false;
				}
				else if( strLine.ToLower() == "ng" )
				{
					m_CommandRsp.iResult = 1;
					Debug.WriteLine( "SenbCmd::RespLine : gsensor command ret NG" );
					return false;
				}
			}
			//--------------------------------
			//	CSVファイル出力利用 S3R2対応 2014.3.2
			if( strCmdToken[0].ToLower() == "memlr" )
			{
					// Only the first 11 characters are compared, so any text after "mem entry N"
					// is ignored; the matched number decides which slot the following line fills.
					if( ( strLine.Length >= 11 ) && ( strLine.Substring(0,11).ToLower()  == "mem entry 1") )
					{
						m_flgMemlrNo = 1;
					}
					else if( ( strLine.Length >= 11 ) && ( strLine.Substring(0,11).ToLower()  == "mem entry 2"))
					{
						m_flgMemlrNo = 2;
					}
					else if( ( strLine.Length >= 11 ) && ( strLine.Substring(0,11).ToLower()  == "mem entry 3"))
					{
						m_flgMemlrNo = 3;
					}
					else if( ( strLine.Length >= 11 ) && ( strLine.Substring(0,11).ToLower()  == "mem entry 4"))
					{
						m_flgMemlrNo = 4;
					}
					else if( ( strLine.Length >= 11 ) && ( strLine.Substring(0,11).ToLower()  == "mem entry 5"))
					{
						m_flgMemlrNo = 5;
					}
					else if( ( strLine.Length >= 11 ) && ( strLine.Substring(0,11).ToLower()  == "mem entry 6"))
					{
						m_flgMemlrNo = 6;
					}
					else if( ( strLine.Length >= 11 ) && ( strLine.Substring(0,11).ToLower()  == "mem entry 7"))
					{
						m_flgMemlrNo = 7;
					}
					else if( ( strLine.Length >= 11 ) && ( strLine.Substring(0,11).ToLower()  == "mem entry 8"))
					{
						m_flgMemlrNo = 8;
					}
					else if(( strLine.Length >= 2 ) && ( strLine.Substring(0,2).ToLower() == "ok" ))
					{
						// This branch does not return false, so memlr lines, OK included, fall
						// through to the final return true.
						m_CommandRsp.iResult = 0;
						Debug.WriteLine( "memlr command ret OK" ); 
					}
					else
					{
						// A data line is stored only when a header came before it; OnMemlrRecord
						// then resets the number to 0, so a second line after the same header is
						// dropped.
						if( m_flgMemlrNo != 0 )
						{
							OnMemlrRecord( m_flgMemlrNo , strLine );
						}
					}
			}
				//☆mem xコマンド済み応答
			if( strCmdToken[0].ToLower() == "memers" )
			{
				if( strLine.ToLower() == "ok" )
				{
					m_CommandRsp.iResult = 0;
					Debug.WriteLine( "SenbCmd::RespLine : memers command ret OK" ); 
					return false;
				}
				else if( strLine.ToLower() == "ng" )
				{
					m_CommandRsp.iResult = 1;
					Debug.WriteLine( "SenbCmd::RespLine : memers command ret NG" );
					return false;
				}
			}
			//---------------------	
			if( strCmdToken[0].ToLower() == "mem" )
			{
					if( strLine.ToLower() == "ok" )
					{
						m_CommandRsp.iResult = 0;
						Debug.WriteLine( "SenbCmd::RespLine : mem command ret OK" ); 
						return false;
					}
					else if( strLine.ToLower() == "ng" )
					{
						m_CommandRsp.iResult = 1;
						Debug.WriteLine( "SenbCmd::RespLine : mem command ret NG" );
						return false;
					}
			}
			// Reached by memlr lines, by replies other than OK or NG, and by command names this
			// class does not handle.
			return( true );
		}
		return( true );
	}
	/// <summary>
	/// Received bytes accumulate in m_RxBin across calls, so a record split between two reads is
	/// completed when the rest arrives.
	/// </summary>
	public override void RespBin(string[] strCmdToken, List<byte> RxBuf)
	{
		m_RxBin.AddRange(RxBuf);
		
		if( m_RxBin.Count == 0 ){
			return;
		}
		
		while(true)
		{
			// Resync step: every byte before the first 0xC1 is discarded together with the 0xC1
			// itself; if no 0xC1 is present the buffer empties and snoop stays on for the next
			// call.
			if( m_bSnoop && ( m_RxBin.Count > 0 ) )
			{
				while( m_RxBin.Count > 0 )
				{
					if( m_RxBin[ 0 ] == 0xC1 )
					{
						m_bSnoop = false;
						m_RxBin.RemoveRange( 0 , 1 );
						break;
					}
					m_RxBin.RemoveRange( 0 , 1 );
				}
			}
			//--------------------------------
			// 2013.07.29
			if( IsBatt( ref m_RxBin, ref m_fVolt ) == true )
			{
				// IsBatt, IsOk and IsNg are tried in order before any record parsing, so their
				// replies take priority over a senb record at the front of the buffer.
				Debug.WriteLine( "SenbCmd::RespBin() volt " + m_fVolt.ToString() );
			}
			else if( IsOk( ref m_RxBin ) == true )
			{
				m_CommandRsp.iResult = 0;
				Debug.WriteLine( "SenbCmd::RespBin() OK found" );
			}
			else if( IsNg( ref m_RxBin ) == true )
			{
				m_CommandRsp.iResult = 1;
				Debug.WriteLine( "SenbCmd::RespBin() NG found" );
			}
			else if( m_RxBin.Count >= 15 )
			{
				// A record is 15 bytes: "senb", a 4-byte time, three 2-byte axis values and a 0xC1
				// terminator at index 14.
				if(( m_RxBin[ 0 ] == 's' ) && ( m_RxBin[ 1 ] == 'e' ) &&
				   ( m_RxBin[ 2 ] == 'n' ) && ( m_RxBin[ 3 ] == 'b' ) &&
				   ( m_RxBin[ 14 ] == 0xC1 ) )						// 10 + 5 終端文字
				{
					OnOneRecord( m_RxBin );
					m_RxBin.RemoveRange( 0 , 15 );
				}
				else
				{
					// A frame that fails the check is not removed here; the next pass of the loop
					// discards bytes through the next 0xC1.
					m_bSnoop = true;	//Snoopモードに移行
				}
			}
			else
			{
				// Fewer than 15 bytes and no reply recognised: the loop waits for more data
				// instead of treating a partial record as bad.
				break;
			}
			// Stopping on an empty buffer also ends the loop after a record or reply used up the
			// last bytes.
			if( m_RxBin.Count == 0 ){ break; }
		}
	}
	//--------------------------------
	// 一行単位のレコードを取得して記憶する
	// 2013/10/08
	public void OnOneRecord( List<byte> RxBin)
	{
		// Decodes one record from bytes 4 to 13 of the buffer; the caller must already have
		// checked the header and the length, since no bounds are checked here.
		Union1	convtmp;
		uint	tmp;
		uint	time;
		Int16	X;
		Int16	Y;
		Int16	Z;
		String strDat;
	 	
		// Bytes 4 to 7 form the time with the most significant byte first; for example 00 00 03 E8
		// gives 1000.
		tmp = RxBin[ 4 ]; tmp *= 256;
		tmp += RxBin[ 5 ]; tmp *= 256;
		tmp += RxBin[ 6 ]; tmp *= 256;
		time = RxBin[ 7 ] + tmp;

		// X軸（Capsense）
		convtmp.a = 0;
		// Bytes 8 and 9 are loaded into convtmp's fields and read back as a single Int16; the same
		// is done for Y from bytes 10 and 11 and for Z from bytes 12 and 13.
		convtmp.b1 = RxBin[ 8 ];
		convtmp.b0 = RxBin[ 9 ];
		X = convtmp.a;
		
		// Y軸（Rpc）
		convtmp.a = 0;

		convtmp.b1 = RxBin[ 10 ];
		convtmp.b0 = RxBin[ 11 ];
		Y = convtmp.a;
		
		convtmp.a = 0;
		convtmp.b1 = RxBin[ 12 ];
		convtmp.b0 = RxBin[ 13 ];
		Z = convtmp.a;
		
		m_rspBinDat.time.Add((int)time);
		m_rspBinDat.X.Add(X);
		m_rspBinDat.Y.Add(Y);
		m_rspBinDat.Z.Add(Z);
		//--------------------------------------
		if(m_flgWrite){
			// The time is treated as milliseconds here; hours are not wrapped at 24.
			if(m_flgWriteTimeFormat){
				uint	ss,ms;
				uint	hh,mm;
				// 日時データを作成
				// mm:ss:ms
				ss = time/1000;
				// Example: time 3723123 gives ss 3723 and ms 123, then hh 1, mm 2 and ss 3, so the
				// CSV time field is "010203123".
				ms = time - ss*1000;
				hh = (ss/60)/60;
				mm = (ss/60)%60;
				ss = ss%60;
				string sep = ",";
				strDat = "senb" +
						 sep + sep + //日付追加
						 hh.ToString("00") +
						 mm.ToString("00") +
						 ss.ToString("00") + 
						 ms.ToString("000") +
				        	sep +
						X +
							sep +
						Y +
							sep +
						Z;
				// Both formats leave an empty date field between "senb" and the time, so the
				// columns are the same in either mode.
				m_fileAccess.write(ref strDat);
			}else{	//そのまんま出力（tick）
				string sep = ",";
				strDat = "senb" +
						 sep + sep + //日付追加
						 time +
				        	sep +
						X +
							sep +
						Y +
							sep +
						Z;
				m_fileAccess.write(ref strDat);
			}
		}

	}
	//--------------------------------
	// 2013/07/03
	// gsensorの取得内容を記録する
	//--------------------------------

	public void	OnMemlrRecord( int iMemNo , string strMemlrDat )
	{
		// Slot index is iMemNo - 1; numbers outside 1 to 8 store nothing, but the header number is
		// still cleared below.
		switch( iMemNo )
		{
			case 1:
				m_rspMemlrDat.arrMemlrData[0] = strMemlrDat.Trim().Replace("\t","  ");
					break;
			case 2:
				m_rspMemlrDat.arrMemlrData[1] = strMemlrDat.Trim().Replace("\t","  ");
					break;
			case 3:
				m_rspMemlrDat.arrMemlrData[2] = strMemlrDat.Trim().Replace("\t","  ");
					break;
			case 4:
				m_rspMemlrDat.arrMemlrData[3] = strMemlrDat.Trim().Replace("\t","  ");
					break;
			case 5:
				m_rspMemlrDat.arrMemlrData[4] = strMemlrDat.Trim().Replace("\t","  ");
					break;
			case 6:
				m_rspMemlrDat.arrMemlrData[5] = strMemlrDat.Trim().Replace("\t","  ");
					break;
			case 7:
				m_rspMemlrDat.arrMemlrData[6] = strMemlrDat.Trim().Replace("\t","  ");
					break;
			case 8:
				m_rspMemlrDat.arrMemlrData[7] = strMemlrDat.Trim().Replace("\t","  ");
					break;
		}
		// Clearing the number means each header accepts only one data line.
		m_flgMemlrNo = 0;
	}

	//--------------------------------
	// 2013/07/29
	// 機末からのレスポンスへの部分への対応
	// ホストの仕様決定から現在までに機末との通信仕様が追加されている
	//--------------------------------
	// 記憶されているSenbCmdを返答する
	public void SetSenbCmd(bool bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
	{
		// Must be called before the command is sent and before GetRetCmd: it restarts the 5-second
		// timeout and clears any earlier result to -1.
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = GetSenbCmd( bAbsolute, nStartTime, nSampling, nCount, nTimes);
	}
	// 引数のSenbCmdを送信する
	public void SendSenbCmd(bool bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
	{
		// Sends directly without touching m_CommandRsp, so a later GetRetCmd needs a matching
		// SetSenbCmd call first.
		raise_OnWriteCmd( false, GetSenbCmd( bAbsolute, nStartTime, nSampling, nCount, nTimes ));
	}
	//--------------------------------
	// 記憶されているstop allを返答する
	public void SetStopAllCmd()
	{
		// Same pending-state reset as the other Set* methods.
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = "stop all";
	}
	// stop allを送信する
	public void SendStopAllCmd()
	{
		raise_OnWriteCmd(true, "stop all");
	}
	//--------------------------------
	// stop txtrgを送信する
	public bool StopTxtrg()
	{
		// Returns whatever raise_OnWriteCmd reports; no reply is awaited.
		return raise_OnWriteCmd(true, "stop txtrg");
	}
	//--------------------------------
	// 記憶されているTxtrgを返答する
	public void SetTrgCmd(string strBDadd, bool bAbsolute, string nStartTime, string nTrgX, string nTrgY, string nTrgZ)
	{
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = GetTrgCmd(strBDadd, bAbsolute, nStartTime, nTrgX, nTrgY, nTrgZ);
	}
	// 引数のTxtrgを送信する
	public bool SendTrgCmd(string strBDadd, bool bAbsolute, string nStartTime, string nTrgX, string nTrgY, string nTrgZ)
	{
		return raise_OnWriteCmd(false, GetTrgCmd(strBDadd, bAbsolute, nStartTime, nTrgX, nTrgY, nTrgZ));
	}
	//--------------------------------
	//--------------------------------
	// 記憶されているgsensorを返答する
	public void SetGsensorCmd(int iNo)
	{
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = "gsensor " + iNo.ToString();
	}
	// 引数のgsensorを送信する
	public void SendGsensorCmd(int iNo)
	{
		raise_OnWriteCmd(false, "gsensor " + iNo.ToString());
	}
	//--------------------------------
	//--------------------------------
	// 記憶されているsniffを返答する
	public void SetSniffCmd( bool bAbsolute , bool flgOff )
	{
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = (flgOff)?("sniff off\r\n"):("sniff 5\r\n");
	}

	//--------------------------------
	public void SetSettCmd(bool bAbsolute, System.ValueType dt)
	{
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = GetSettCmd( bAbsolute, dt);
	}
	//--------------------------------
	// m_strCmdに記憶されているコマンドに対しての機器の返答を取得する
	// 。タイムアウト5秒
	public Int32 GetRetCmd()
	{
		// Loops until a result arrives or 5000 ms have passed since the last Set* call. It returns
		// 0 for OK, 1 for NG, 2 on timeout and 99 if an exception is thrown.
		int	iRet;
		Int16	re;
		DateTime		dtNow, dtOut;

		try
		{
			while( true )
			{
				dtNow = DateTime.Now;
				re = m_CommandRsp.iResult;
				// The loop has no pause between checks, so it keeps the calling thread busy until
				// RespLine or RespBin changes iResult or the timeout passes.
				if( re == -1 )								// 結果を受信していない場合
				{
					// The deadline is measured from dtSendDt, so a stale timestamp can make the
					// wait end at once.
					dtOut = m_CommandRsp.dtSendDt.AddMilliseconds(5000);		//	送信時間が5秒以上、経過
					if( DateTime.Compare(dtNow, dtOut) > 0 ){
						iRet = 2;
						break;
					}
				}
				else
				{
					iRet = re;
					break;
				}
			}
		}
		catch( Exception )
		{
			// Any exception inside the loop is reported as 99 instead of being passed on.
			iRet = 99;
		}
		return( iRet );
	}
	public float getBattDat()
	{
		return( m_fVolt );
	}
	public void getRspBinDat(ref dataReceiveSenbCmd listData)
	{
		// Hands out the stored holder itself; later records added by OnOneRecord appear in what
		// the caller holds.
		listData = m_rspBinDat;
	}
	public void getRspMemlrDat(ref dataReceiveMemlrCmd memlrData)
	{
		memlrData = m_rspMemlrDat;
	}
	//--------------------------------
	public void delLstRspBinDat(int iSize)
	{
		// Removes the oldest iSize samples from all four lists so they stay the same length;
		// RemoveRange throws if iSize is larger than a list's count.
		System.Threading.Monitor.Enter(this);
		m_rspBinDat.time.RemoveRange(0,iSize);
		m_rspBinDat.X.RemoveRange(0,iSize);
		m_rspBinDat.Y.RemoveRange(0,iSize);
		m_rspBinDat.Z.RemoveRange(0,iSize);
		System.Threading.Monitor.Exit(this);
	}
	
	///--------------------------------
	/// CSVファイルを開いている時true
	public bool IsOpen()
	{
		return m_fileAccess.m_swSaveCsvFile != null;
	}
	///--------------------------------
	/// CSVファイルを出力開始する
	
	public bool	openCsvFile( string strFilePath, string strFileName,bool flg )
	{
		// The folder and file name are joined with a backslash. When open returns false, record
		// writing is switched on and false is returned; otherwise true is returned and m_flgWrite
		// is left as it was.
		if(!m_fileAccess.open(strFilePath+"\\"+strFileName,flg)){
			m_flgWrite = true;
			return false;
		}
		return true;
	}
	///--------------------------------
	/// CSVファイルをリセットする
	
	public void	closeCsvFile()
	{
		// Closing only happens when a stream exists; m_flgWrite is not changed here.
		if(m_fileAccess.m_swSaveCsvFile != null){
			m_fileAccess.close();
		}
	}
	///--------------------------------
	public void init()
	{
		// Empties the sample lists and then calls the holder's own init; the received-byte buffer
		// and the snoop state are kept.
		m_rspBinDat.time.RemoveRange(0,m_rspBinDat.time.Count);
		m_rspBinDat.X.RemoveRange(0,m_rspBinDat.X.Count);
		m_rspBinDat.Y.RemoveRange(0,m_rspBinDat.Y.Count);
		m_rspBinDat.Z.RemoveRange(0,m_rspBinDat.Z.Count);
		m_rspBinDat.init();
	}
	///--------------------------------
	/// ファイル出力形式を決める
	public void setWriteTimeFormat(bool flg){
		m_flgWriteTimeFormat = flg;//falseはそのまんま、trueは形式変換
	}

	//--------------------------------
	/// メモリーMODE
	public void SetMemCmd(bool bAbsolute , int iMode)
	{
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = "mem" + " " + iMode.ToString();
	}

	public void SetMemlrCmd(bool bAbsolute )
	{
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = "memlr";
	}

	public void SetMemrCmd(bool bAbsolute , int iLst)
	{
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = "memr" + " " + iLst.ToString();
	}

	public void SetMemersCmd(bool bAbsolute )
	{
		m_CommandRsp.dtSendDt = DateTime.Now;
		m_CommandRsp.iResult = -1;
		m_strCmd = "memers";
	}

	//--------------------------------
	/// メモリーMODE
	public bool SetMemMode(bool bCmdTrace , int iMemMode)
	{
		string strData = "mem" + " " + iMemMode.ToString();
		return( raise_OnWriteCmd(bCmdTrace ,strData));
	}

	/// 機器に登録されている MEMモードに保存・更新したデータ数と、各 MEM の紙テープ番号を確認する。
	public bool GetMemList(bool bCmdTrace)
	{
		return( raise_OnWriteCmd(bCmdTrace ,"memlr"));
	}

	/// 機器に登録されている MEMモードに保存・更新したデータを転送する。
	public bool GetMemData(bool bCmdTrace , int iMemNo)
	{
		string strData = "memr" + " " + iMemNo.ToString();
		return( raise_OnWriteCmd(bCmdTrace , strData));
	}

	/// 機器のフラッシュメモリー領域に登録された MEMモードの 1～8の各タームに保存 
	/// されているデータを全て消去し初期化する。
	public bool DelMemData(bool bCmdTrace)
	{
		return( raise_OnWriteCmd(bCmdTrace ,"memers"));
	}

}
