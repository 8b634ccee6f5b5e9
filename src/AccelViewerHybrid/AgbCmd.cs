/*
 * Drives a text-and-binary command protocol with a sensor device: it builds command strings (agb,
 * txtrg, gsensor, sniff, mem, memlr, memr, memers, stop) and parses the replies. The Send methods
 * pass commands straight to raise_OnWriteCmd, while the Set methods store them in m_strCmd and
 * mark a result as pending. RespLine handles text replies and RespBin handles the binary stream,
 * and both record the outcome in m_CommandRsp.iResult. GetRetCmd polls that value until it leaves
 * -1, or until five seconds have passed since the timestamp of the last Set call. Binary agb
 * records go into m_rspBinDat and, when writing is enabled, are appended as CSV rows through
 * m_fileAccess; memlr replies fill an eight-slot text array in m_rspMemlrDat.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AccelViewerHybrid
{
	/// <summary>
	/// Command builder and reply parser on top of CmdResp; all reply state lives in the protected
	/// fields below, so one instance tracks a single pending command result at a time.
	/// </summary>
	public class AgbCmd : CmdResp
	{
		/// <summary>
		/// Bytes carried over between RespBin calls; a partial frame stays here until enough bytes
		/// arrive.
		/// </summary>
		protected List<byte> m_RxBin;
		protected string m_strCmd;
		/// <summary>
		/// When true, RespBin discards bytes until it passes a 0xc1 terminator, to realign on a
		/// frame boundary.
		/// </summary>
		protected bool m_bSnoop;
		/// <summary>
		/// Filled through IsBatt by reference and returned by getBattDat.
		/// </summary>
		protected float m_fVolt;
		protected dataReceiveAgbCmd m_rspBinDat;
		protected bool m_flgWrite;
		protected MyFileAccess m_fileAccess;
		protected bool m_flgWriteTimeFormat;
		/// <summary>
		/// Shared reply status: iResult is -1 while pending, 0 for OK, 1 for NG; readonly only
		/// fixes the reference, and its fields are rewritten for every command.
		/// </summary>
		protected readonly _command_resp m_CommandRsp;
		protected dataReceiveMemlrCmd m_rspMemlrDat;
		/// <summary>
		/// Memory entry number (1 to 8) announced by the last memlr header line, or 0 when no entry
		/// line is awaited.
		/// </summary>
		protected int m_flgMemlrNo;
		protected List<string> m_lstMemList;

		public AgbCmd()
		{
			m_RxBin = new List<byte>();
			m_rspBinDat = new dataReceiveAgbCmd();
			m_rspBinDat.init();
			m_fileAccess = new MyFileAccess();
			m_CommandRsp = new _command_resp();
			m_rspMemlrDat = new dataReceiveMemlrCmd();
			m_rspMemlrDat.init();
		}

		protected string GetAgbCmd(bool bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
		{
			string StartMode;

			if (bAbsolute)
			{
				StartMode = "";
			}
			else
			{
				StartMode = "+";
			}
			// The start time is zero-padded to nine digits and prefixed with + in relative mode,
			// e.g. relative, 1500, 100, 10, 1 gives agb +000001500 100 10 1.
			return "agb " + StartMode + nStartTime.ToString("000000000") + " " + nSampling.ToString() + " " + nCount.ToString() + " " + nTimes.ToString();
		}
		protected string GetTrgCmd(string BDadd,bool bAbsolute, string nStartTime, string nTrgX, string nTrgY, string nTrgZ, string nTrgGX, string nTrgGY, string nTrgGZ)
		{
			string StartMode, delim;

			if (bAbsolute)
			{
				StartMode = "";
			}
			else
			{
				StartMode = "+";
			}
			delim = " ";
			// Arguments go out as given, separated by spaces, with no validation or padding; only
			// the start time gets the + prefix in relative mode.
			return "txtrg " + BDadd + delim + StartMode + nStartTime + delim + nTrgX + delim + nTrgY + delim + nTrgZ + delim + nTrgGX + delim + nTrgGY + delim + nTrgGZ;
		}
		protected string GetGsensorCmd(int iNo)
		{
			return "gsensor " + iNo.ToString();
		}
		/// <summary>
		/// Unlike the other builders, this one ends in CRLF, and bAbsolute is ignored.
		/// </summary>
		protected string GetSniffCmd(bool bAbsolute, bool flgOff)
		{
			if (flgOff)
			{
				return "sniff off" + "\r\n";
			}
			else
			{
				return "sniff 5" + "\r\n";
			}

		}
		/// <summary>
		/// bAbsolute is not used by this or the following mem builders.
		/// </summary>
		protected string GetMemCmd(bool bAbsolute, int iMode)
		{
			return "mem" + " " + iMode.ToString();
		}
		protected string GetMemlrCmd(bool bAbsolute)
		{
			return "memlr";
		}
		protected string GetMemrCmd(bool bAbsolute, int iLst)
		{
			return "memr" + " " + iLst.ToString();
		}
		protected string GetMemersCmd(bool bAbsolute)
		{
			return "memers";
		}
		/// <summary>
		/// Classifies one text reply line by the first token of the command that was sent. For most
		/// commands an exact ok or ng, compared case-insensitively, sets iResult and returns false;
		/// any other line, and every memlr line, falls through to return true. batt also accepts a
		/// line starting with volt: as success.
		/// </summary>
		public override bool RespLine(string[] strCmdToken, string strLine)
		{
			if (null!=strCmdToken && 0 != strCmdToken.Length)
			{
				if (strCmdToken[0].ToLower() == "sett")
				{
					if (strLine.ToLower() == "ok")
					{
						m_CommandRsp.iResult = 0;
						System.Diagnostics.Debug.WriteLine("sett command ret OK");
						return false;
					}
					else if (strLine.ToLower() == "ng")
					{
						m_CommandRsp.iResult = 1;
						System.Diagnostics.Debug.WriteLine("sett command ret NG");
						return false;
					}
				}
				else if (strCmdToken[0].ToLower() == "batt")
				{
					if ((strLine.Length >= 5) && (strLine.Substring(0, 5).ToLower() == "volt:"))
					{
						m_CommandRsp.iResult = 0;
						System.Diagnostics.Debug.WriteLine("batt command ret volt:");
						return false;
					}
					else if (strLine.ToLower() == "ok")
					{
						m_CommandRsp.iResult = 0;
						System.Diagnostics.Debug.WriteLine("batt command ret OK");
						return false;
					}
					else if (strLine.ToLower() == "ng")
					{
						m_CommandRsp.iResult = 1;
						System.Diagnostics.Debug.WriteLine("batt command ret NG");
						return false;
					}
				}
				else if (strCmdToken[0].ToLower() == "txtrg")
				{
					if (strLine.ToLower() == "ok")
					{
						m_CommandRsp.iResult = 0;
						System.Diagnostics.Debug.WriteLine("txtrg command ret OK");
						return false;
					}
					else if (strLine.ToLower() == "ng")
					{
						m_CommandRsp.iResult = 1;
						System.Diagnostics.Debug.WriteLine("txtrg command ret NG");
						return false;
					}
				}
				else if (strCmdToken[0].ToLower() == "agb")
				{
					if (strLine.ToLower() == "ok")
					{
						m_CommandRsp.iResult = 0;
						System.Diagnostics.Debug.WriteLine("agb command ret OK");
						return false;
					}
					else if (strLine.ToLower() == "ng")
					{
						m_CommandRsp.iResult = 1;
						System.Diagnostics.Debug.WriteLine("agb command ret NG");
						return false;
					}
				}
				else if (strCmdToken[0].ToLower() == "gsensor")
				{
					if (strLine.ToLower() == "ok")
					{
						m_CommandRsp.iResult = 0;
						System.Diagnostics.Debug.WriteLine("gsensor command ret OK");
						return false;
					}
					else if (strLine.ToLower() == "ng")
					{
						m_CommandRsp.iResult = 1;
						System.Diagnostics.Debug.WriteLine("gsensor command ret NG");
						return false;
					}
				}
				else if (strCmdToken[0].ToLower() == "memlr")
				{
					// A header line selects which of the eight slots the next data line belongs
					// to; only the first 11 characters are compared, so trailing text on the
					// header is ignored.
					if ((strLine.Length >= 11) && (strLine.Substring(0, 11).ToLower() == "mem entry 1"))
					{
						m_flgMemlrNo = 1;
					}
					else if ((strLine.Length >= 11) && (strLine.Substring(0, 11).ToLower() == "mem entry 2"))
					{
						m_flgMemlrNo = 2;
					}
					else if ((strLine.Length >= 11) && (strLine.Substring(0, 11).ToLower() == "mem entry 3"))
					{
						m_flgMemlrNo = 3;
					}
					else if ((strLine.Length >= 11) && (strLine.Substring(0, 11).ToLower() == "mem entry 4"))
					{
						m_flgMemlrNo = 4;
					}
					else if ((strLine.Length >= 11) && (strLine.Substring(0, 11).ToLower() == "mem entry 5"))
					{
						m_flgMemlrNo = 5;
					}
					else if ((strLine.Length >= 11) && (strLine.Substring(0, 11).ToLower() == "mem entry 6"))
					{
						m_flgMemlrNo = 6;
					}
					else if ((strLine.Length >= 11) && (strLine.Substring(0, 11).ToLower() == "mem entry 7"))
					{
						m_flgMemlrNo = 7;
					}
					else if ((strLine.Length >= 11) && (strLine.Substring(0, 11).ToLower() == "mem entry 8"))
					{
						m_flgMemlrNo = 8;
					}
					else if ((strLine.Length >= 2) && (strLine.Substring(0, 2).ToLower() == "ok"))
					{
						// memlr's ok only records success; unlike the other commands' ok, it does
						// not return false.
						m_CommandRsp.iResult = 0;
						System.Diagnostics.Debug.WriteLine("memlr command ret OK");
					}
					else
					{
						// A data line is stored only if a header preceded it; OnMemlrRecord resets
						// the number to 0, so later lines before the next header are dropped.
						if (m_flgMemlrNo != 0)
						{
							OnMemlrRecord(m_flgMemlrNo, strLine);
						}
					}
				}
				else if (strCmdToken[0].ToLower() == "memers")
				{
					if (strLine.ToLower() == "ok")
					{
						m_CommandRsp.iResult = 0;
						System.Diagnostics.Debug.WriteLine("memers command ret OK");
						return false;
					}
					else if (strLine.ToLower() == "ng")
					{
						m_CommandRsp.iResult = 1;
						System.Diagnostics.Debug.WriteLine("memers command ret NG");
						return false;
					}
				}
				else if (strCmdToken[0].ToLower() == "mem")
				{
					if (strLine.ToLower() == "ok")
					{
						m_CommandRsp.iResult = 0;
						System.Diagnostics.Debug.WriteLine("mem command ret OK");
						return false;
					}
					else if (strLine.ToLower() == "ng")
					{
						m_CommandRsp.iResult = 1;
						System.Diagnostics.Debug.WriteLine("mem command ret NG");
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// A frame is 20 bytes: 'a','g','b', a 4-byte time, six 2-byte values, then 0xc1. Incoming
		/// bytes are appended first, so a frame split across calls is reassembled.
		/// </summary>
		public override void RespBin(string[] strCmdToken, List<byte> RxBuf)
		{
			m_RxBin.AddRange(RxBuf);
			if (0 == m_RxBin.Count)
			{
				return;
			}
			do
			{
				// Resync step: drop bytes up to and including the next 0xc1; if none is found, the
				// whole buffer is emptied and snoop stays on for the next call.
				if (m_bSnoop)
				{
					if (m_RxBin.Count > 0)
					{
						do
						{
							if (m_RxBin[0] == 0xc1)
							{
								m_bSnoop = false;
								m_RxBin.RemoveRange(0, 1);
								break;
							}
							m_RxBin.RemoveRange(0, 1);
						}
						while (m_RxBin.Count > 0);
					}
				}
				// IsBatt, IsOk and IsNg receive the buffer by reference and are tried before the
				// frame check, in that order.
				if (IsBatt(ref m_RxBin, ref m_fVolt))
				{
					System.Diagnostics.Debug.WriteLine("AgbCmd::RespBin() volt "+m_fVolt);
				}
				else if (IsOk(ref m_RxBin))
				{
					m_CommandRsp.iResult = 0;
					System.Diagnostics.Debug.WriteLine("AgbCmd::RespBin() OK found");
				}
				else if (IsNg(ref m_RxBin))
				{
					m_CommandRsp.iResult = 1;
					System.Diagnostics.Debug.WriteLine("AgbCmd::RespBin() NG found");
				}
				else if (m_RxBin.Count >= 20)
				{
					// A 20-byte window that does not look like a frame switches on snoop mode, and
					// the next loop pass discards bytes up to the next terminator.
					if ((m_RxBin[0] == 'a') && (m_RxBin[1] == 'g') && (m_RxBin[2] == 'b') && (m_RxBin[19] == 0xc1))
					{
						OnOneRecord(m_RxBin);
						m_RxBin.RemoveRange(0, 20);
					}
					else
					{
						m_bSnoop = true;
					}
				}
				else
				{
					// Fewer than 20 bytes and no reply recognised: keep them and wait for more
					// data.
					break;
				}
			}
			while (0 != m_RxBin.Count);
		}
		/// <summary>
		/// Decodes one frame from the front of RxBin, adds the values to m_rspBinDat and optionally
		/// writes a CSV row; removing the 20 bytes is left to the caller.
		/// </summary>
		public void OnOneRecord(List<byte> RxBin)
		{
			short dx, dy, dz, gdx, gdy, gdz;
			string delim;
			uint uiTime;
			uint uiSec;
			uint uiSec2;
			uint uiMin;
			uint uiMsec;
			uint uiHour;
			Union1 uni1 = new Union1();

			// Bytes 3 to 6 form the time most significant first, e.g. 00 38 D0 C0 gives 3723456.
			uiTime = ((RxBin[3] * 256u + RxBin[4]) * 256u + RxBin[5]) * 256u + RxBin[6];
			// Bytes 7 to 18 go through Union1 in pairs, the first byte of each pair into b1 and
			// the second into b0; the first three results are stored as gdx, gdy, gdz and the last
			// three as dx, dy, dz.
			uni1.b1 = RxBin[7];
			uni1.b0 = RxBin[8];
			gdx = uni1.a;
			uni1.b1 = RxBin[9];
			uni1.b0 = RxBin[10];
			gdy = uni1.a;
			uni1.b1 = RxBin[11];
			uni1.b0 = RxBin[12];
			gdz = uni1.a;
			uni1.b1 = RxBin[13];
			uni1.b0 = RxBin[14];
			dx = uni1.a;
			uni1.b1 = RxBin[15];
			uni1.b0 = RxBin[16];
			dy = uni1.a;
			uni1.b1 = RxBin[17];
			uni1.b0 = RxBin[18];
			dz = uni1.a;

			m_rspBinDat.addData(uiTime,gdx,gdy,gdz,dx,dy,dz);

			if (m_flgWrite)
			{
				if (m_flgWriteTimeFormat)
				{
					// Splits the millisecond time into hhmmssfff, e.g. 3723456 gives hour 1,
					// minute 2, second 3 and ms 456, written as 010203456; hours over 99 simply
					// widen the field.
					uiSec = uiTime / 1000;
					uiMsec = uiTime - uiSec * 1000;
					uiSec2 = uiSec % 60;
					uiMin = uiTime / (1000 * 60) % 60;
					uiHour = uiTime / (1000 * 60 * 60);
					delim = ",";
					string strTmpBuf;
					// The row starts with agb,, so the second column is always empty; the time and
					// the six values follow.
					strTmpBuf = ("agb" + "," + delim + uiHour.ToString("00") + uiMin.ToString("00") + uiSec2.ToString("00") + uiMsec.ToString("000") + delim + gdx + delim + gdy + delim + gdz + delim + dx + delim + dy + delim + dz);
					m_fileAccess.write(ref strTmpBuf);
				}
				else
				{
					delim = ",";
					string strTmpBuf;
					strTmpBuf = ("agb" + "," + delim + uiTime + delim + gdx + delim + gdy + delim + gdz + delim + dx + delim + dy + delim + dz);
					m_fileAccess.write(ref strTmpBuf);
				}
			}
		}
		/// <summary>
		/// Stores the trimmed line, with tabs widened to two spaces, in slot iMemNo-1; numbers
		/// outside 1 to 8 are ignored, and the entry number is cleared either way.
		/// </summary>
		public void OnMemlrRecord(int iMemNo, string strMemlrDat)
		{
			switch (iMemNo)
			{
				case 1:
					m_rspMemlrDat.arrMemlrData[0] = strMemlrDat.Trim().Replace("\t", "  ");
					break;
				case 2:
					m_rspMemlrDat.arrMemlrData[1] = strMemlrDat.Trim().Replace("\t", "  ");
					break;
				case 3:
					m_rspMemlrDat.arrMemlrData[2] = strMemlrDat.Trim().Replace("\t", "  ");
					break;
				case 4:
					m_rspMemlrDat.arrMemlrData[3] = strMemlrDat.Trim().Replace("\t", "  ");
					break;
				case 5:
					m_rspMemlrDat.arrMemlrData[4] = strMemlrDat.Trim().Replace("\t", "  ");
					break;
				case 6:
					m_rspMemlrDat.arrMemlrData[5] = strMemlrDat.Trim().Replace("\t", "  ");
					break;
				case 7:
					m_rspMemlrDat.arrMemlrData[6] = strMemlrDat.Trim().Replace("\t", "  ");
					break;
				case 8:
					m_rspMemlrDat.arrMemlrData[7] = strMemlrDat.Trim().Replace("\t", "  ");
					break;
				default:
					break;
			}
			m_flgMemlrNo = 0;
		}
		/// <summary>
		/// Set methods only build the command into m_strCmd, stamp the send time and mark the
		/// result as pending (-1); they do not write anything.
		/// </summary>
		public void SetAgbCmd(bool bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			m_strCmd =	GetAgbCmd(bAbsolute, nStartTime, nSampling, nCount, nTimes);
		}
		/// <summary>
		/// Send methods write immediately via raise_OnWriteCmd and leave m_CommandRsp untouched, so
		/// a following GetRetCmd measures against the last Set call.
		/// </summary>
		public void SendAgbCmd(bool bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
		{
			raise_OnWriteCmd(false, GetAgbCmd(bAbsolute, nStartTime, nSampling, nCount, nTimes));
		}
		public void SetStopAllCmd()
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			m_strCmd = "stop all";
		}
		public void SendStopAllCmd()
		{
			raise_OnWriteCmd(true, "stop all");
		}
		public bool StopTxtrg()
		{
			return raise_OnWriteCmd(true, "stop txtrg");
		}
		public void SetTrgCmd(string strBDadd, bool bAbsolute, string nStartTime, string nTrgX, string nTrgY, string nTrgZ, string nTrgGX, string nTrgGY, string nTrgGZ)
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			m_strCmd = GetTrgCmd(strBDadd, bAbsolute, nStartTime, nTrgX, nTrgY, nTrgZ, nTrgGX, nTrgGY, nTrgGZ);
		}
		public bool SendTrgCmd(string strBDadd, bool bAbsolute, string nStartTime, string nTrgX, string nTrgY, string nTrgZ, string nTrgGX, string nTrgGY, string nTrgGZ)
		{
			return raise_OnWriteCmd(false, GetTrgCmd(strBDadd, bAbsolute, nStartTime, nTrgX, nTrgY, nTrgZ, nTrgGX, nTrgGY, nTrgGZ));
		}
		public void SetGsensorCmd(int iNo)
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			m_strCmd = "gsensor " + iNo.ToString();
		}
		public void SendGsensorCmd(int iNo)
		{
			raise_OnWriteCmd(false, "gsensor "+iNo.ToString());
		}
		public void SetSniffCmd(bool bAbsolute, bool flgOff)
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			if (flgOff)
			{
				m_strCmd = "sniff off" + "\r\n";
			}
			else
			{
				m_strCmd = "sniff 5" + "\r\n";
			}
		}
		public void SetSettCmd(bool bAbsolute, ValueType dt)
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			m_strCmd = GetSettCmd(bAbsolute, dt);
		}
		/// <summary>
		/// Polls iResult in a loop without sleeping. It returns the device result (0 or 1) once
		/// set, 2 when more than 5000 ms have passed since dtSendDt, and 99 if reading the state
		/// throws. The reply has to be recorded from another thread, because this loop blocks its
		/// caller.
		/// </summary>
		public int GetRetCmd()
		{
			DateTime dtNow;
			DateTime dtTimeOut;
			short result;
			int iRetVal;
			while (true)
			{
				try
				{
					dtNow = DateTime.Now;
					result = m_CommandRsp.iResult;
					if (result != -1)
					{
						iRetVal = result;
						break;
					}
					dtTimeOut = m_CommandRsp.dtSendDt.AddMilliseconds(5000);
					if (DateTime.Compare(dtNow, dtTimeOut) > 0)
					{
						iRetVal = 2;
						break;
					}
				}
				catch(Exception)
				{
					iRetVal = 99;
					break;
				}
			}
			return iRetVal;
		}
		public Single getBattDat()
		{
			return m_fVolt;
		}
		/// <summary>
		/// Hands back m_rspBinDat itself; delLstRspBinDat and init operate on the same field.
		/// </summary>
		public void getRspBinDat(ref dataReceiveAgbCmd listData)
		{
			listData = m_rspBinDat;
		}
		public void getRspMemlrDat(ref dataReceiveMemlrCmd memlrData)
		{
			memlrData = m_rspMemlrDat;
		}
		public void delLstRspBinDat(int iSize)
		{
			m_rspBinDat.delList(iSize);
		}
		/// <summary>
		/// A CSV file counts as open when the writer inside m_fileAccess is non-null.
		/// </summary>
		public bool IsOpen()
		{
			return m_fileAccess.m_swSaveCsvFile != null;
		}
		public bool openCsvFile(string strFilePath, string strFileName, bool flg)
		{
			if (m_fileAccess.open(strFilePath + @"\" +  strFileName, flg))
			{
				return true;
			}
			else
			{
				m_flgWrite = true;
				return false;
			}

		}
		public void closeCsvFile()
		{
			if (m_fileAccess.m_swSaveCsvFile != null)
			{
				m_fileAccess.close();
			}
		}
		/// <summary>
		/// Clears the accumulated records, then re-initialises the container; the raw byte buffer
		/// and snoop state are not reset.
		/// </summary>
		public void init()
		{
			m_rspBinDat.clrList();
			m_rspBinDat.init();
		}
		public void setWriteTimeFormat(bool flg)
		{
			m_flgWriteTimeFormat = flg;
		}
		public void SetMemCmd(bool bAbsolute, int iMode)
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			m_strCmd = "mem" + " " + iMode.ToString();
		}
		public void SetMemlrCmd(bool bAbsolute)
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			m_strCmd = "memlr";
		}
		public void SetMemrCmd(bool bAbsolute, int iLst)
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			m_strCmd = "memr" + " " + iLst.ToString();
		}
		public void SetMemersCmd(bool bAbsolute)
		{
			m_CommandRsp.dtSendDt = DateTime.Now;
			m_CommandRsp.iResult = -1;
			m_strCmd = "memers";
		}
		/// <summary>
		/// This and the next three methods send mem-family commands at once with the caller's trace
		/// flag and return raise_OnWriteCmd's result.
		/// </summary>
		public bool SetMemMode(bool bCmdTrace, int iMemMode)
		{
			string strCmd;
			strCmd = "mem" + " " + iMemMode.ToString();

			return raise_OnWriteCmd(bCmdTrace, strCmd);

		}
		public bool GetMemList(bool bCmdTrace)
		{
			return raise_OnWriteCmd(bCmdTrace, "memlr");
		}
		public bool GetMemData(bool bCmdTrace, int iMemNo)
		{
			string strCmd;
			strCmd = "memr"  + " " + iMemNo.ToString();
			return raise_OnWriteCmd(bCmdTrace, strCmd);
		}
		public bool DelMemData(bool bCmdTrace)
		{
			return raise_OnWriteCmd(bCmdTrace, "memers");
		}
		/// <summary>
		/// strCmdName is not assigned in this class; iResult uses the -1, 0 and 1 codes set above.
		/// </summary>
		public class _command_resp
		{
			public string strCmdName;
			public DateTime dtSendDt;
			public short iResult;
		}
	}
}
