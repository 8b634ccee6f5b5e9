/*
 * Builds text commands for a connected device (ageb, txtrg, gsensor, sniff, sett, mem, memlr,
 * memr, memers, stop), sends them through raise_OnWriteCmd, and parses what comes back. Binary
 * replies go through RespBin, which cuts 25-byte ageb frames out of a running byte buffer.
 * OnOneRecord decodes each frame into the sample store and can append it as a CSV row. Text
 * replies go through RespLine. Both parsers write the shared m_CommandRsp result, which GetRetCmd
 * polls. The intended order is a Set*Cmd call (records send time, marks the result -1), then the
 * matching send, then GetRetCmd.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Windows.Forms;
//==================================================================================
/// <summary>
///  'ageb','flgw','flgr'のコマンドのレスポンスを識別する
/// </summary>
/// 
public class AgebCmd : CmdResp
{
    /// <summary>
    /// Running byte buffer for RespBin. Bytes of a frame that arrives split across calls stay here
    /// until the rest comes in. Complete frames are always removed from the front.
    /// </summary>
    protected List<byte> m_RxBin;
    /// <summary>
    /// Command text stored by the Set*Cmd methods. The Send methods and
    /// SetMemMode/GetMemList/GetMemData/DelMemData build their own strings rather than reading this
    /// field.
    /// </summary>
    protected string m_strCmd;
    /// <summary>
    /// Resync flag for RespBin. While true, the next pass discards bytes up to and including the
    /// next 0xC1 separator, then clears it.
    /// </summary>
    protected bool m_bSnoop;
    /// <summary>
    /// Filled by IsBatt through a ref argument inside RespBin. It stays 0 until a battery reply is
    /// parsed.
    /// </summary>
    protected float m_fVolt;
    /// <summary>
    /// Store of decoded ageb samples: OnOneRecord appends, delLstRspBinDat removes and init resets.
    /// </summary>
    protected dataReceiveAgebCmd m_rspBinDat;

    /// <summary>
    /// Gates CSV output in OnOneRecord. In this class it is assigned only inside openCsvFile.
    /// </summary>
    protected bool m_flgWrite;
    protected MyFileAccess m_fileAccess;
    /// <summary>
    /// Chooses the time column format in OnOneRecord: true gives hhmmssmmm digits, false gives the
    /// raw millisecond count.
    /// </summary>
    protected bool m_flgWriteTimeFormat;

    // [ageb]コマンドの応答ステータス：応答受信有りと結果に使う
    protected readonly _command_resp m_CommandRsp = new _command_resp();


    /// <summary>
    /// Text of the memory entries listed by a memlr reply; OnMemlrRecord writes slots 0..7.
    /// </summary>
    protected dataReceiveMemlrCmd m_rspMemlrDat;
    /// <summary>
    /// Entry number (1..8) from the last "mem entry N" header seen by RespLine. 0 means no entry is
    /// waiting, so a body line arriving then is ignored.
    /// </summary>
    protected int m_flgMemlrNo = 0;

    protected List<string> m_lstMemList;

    public AgebCmd()
    {
        // All stores are created here, so the getters and RespBin can use them without checking
        // for null. The sample store and memlr store are initialized once here; init()
        // reinitializes only the sample store.
        m_RxBin = new List<byte>();
        m_rspBinDat = new dataReceiveAgebCmd();
        m_rspBinDat.init();
        m_fileAccess = new MyFileAccess();
        m_rspMemlrDat = new dataReceiveMemlrCmd();
        m_rspMemlrDat.init();
    }
    //****************************************************************
    /// <summary>
    /// バッテリー電圧の取得
    /// </summary>
    /// <returns>電圧値</returns>
    /// 
    public float getBattDat()
    {
        // Returns whatever RespBin last parsed, with no request sent; call it after a battery
        // reply has been processed.
        return m_fVolt;
    }
    //****************************************************************
    /// <summary>
    /// ageb,flgw,flgrコマンドのバイナリデータ取得
    /// </summary>
    /// <param name="listData">バイナリデータのリスト</param>
    /// 
    public void getRspBinDat(ref dataReceiveAgebCmd listData)
    {
        // The ref parameter is only overwritten; its incoming value is not read.
        listData = m_rspBinDat;
    }
    //****************************************************************
    /// <summary>
    /// ageb,flgw,flgrコマンドのMEM Resデータ取得
    /// </summary>
    /// <param name="memlrData">Mem Resのリスト</param>
    /// 
    public void getRspMemlrDat(ref dataReceiveMemlrCmd memlrData)
    {
        memlrData = m_rspMemlrDat;
    }
    //****************************************************************
    /// <summary>
    ///ageb,flgw,flgrコマンドのバイナリデータ削除
    /// </summary>
    /// <param name="iSize">削除サイズ</param>
    /// 
    public void delLstRspBinDat(int iSize)
    {
        // Removal is delegated entirely to the store's delList with the given size.
        m_rspBinDat.delList(iSize);
    }
    //****************************************************************
    /// <summary>
    /// ファイルがオープンしているかチェック
    /// </summary>
    /// <returns>チェック結果。オープン：true, クローズ：false</returns>
    /// 
    public bool IsOpen()
    {
        // Open state is judged only by the writer's stream field being non-null.
        if (m_fileAccess.m_swSaveCsvFile != null)
        {
            return true;
        }
		return false;
    }
    //****************************************************************
    /// <summary>
    /// データ記録ファイルのオープン
    /// </summary>
    /// <param name="strFilePath">ファイルパス</param>
    /// <param name="strFileName">ファイル名</param>
    /// <param name="flg">Headerの書込み：trueはタイトル部の書込み有り：falseはタイトル部の書込み無し</param>
    /// <returns>オープン結果</returns>
    /// 
    public bool openCsvFile(string strFilePath, string strFileName, bool flg)
    {
        // Directory and file name are joined with a backslash, so strFilePath should not end with
        // one. flg is passed through to decide whether the title row is written.
        if( m_fileAccess.open( strFilePath + @"\" + strFileName, flg ) == true )
        {
            return true;
        }

        m_flgWrite = true;
        return false;
    }
    //****************************************************************
    /// <summary>
    /// データ記録ファイルのクローズ
    /// </summary>
    /// 
    public void closeCsvFile()
    {
        // ファイルがオープンしている場合はクローズ
        if (m_fileAccess.m_swSaveCsvFile != null)
        {
            // The non-null check makes repeated calls, or a call with no file opened, do nothing.
            m_fileAccess.close();
        }
    }
    //****************************************************************
    /// <summary>
    /// データ記録ファイルのセッティング
    /// </summary>
    /// 
    public void init()
    {
        // Only the sample store is reset. Bytes already in m_RxBin and the m_bSnoop state are
        // kept, so a half-received frame can still complete afterwards.
        m_rspBinDat.clrList();
        m_rspBinDat.init();
    }
    //****************************************************************
    /// <summary>
    /// データ記録ファイル書込み時の時刻フォーマットを「h:mm:ss.mmm」にする
    /// </summary>
    /// <param name="flg">フォーマット切り替えフラグ。true(有効)、false(無効)</param>
    /// 
    public void setWriteTimeFormat(bool flg)
    {
        // Read per record, so switching takes effect from the next frame written.
        m_flgWriteTimeFormat = flg;
    }
    //****************************************************************
    /// <summary>
    /// [ageb][ENDD]コマンド送信の事前処理
    /// </summary>
    /// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
    /// <param name="nStartTime">指定範囲開始(曜日(0～6)＋ミリ秒0x00xxxxxxx）</param>
    /// <param name="nSampling">記録時間間隔[ms]</param>
    /// <param name="nCount">記録回数 下限1上限65535</param>
    /// <param name="nTimes">記録繰り返し回数 下限1上限65535</param>
    /// 
    public void SetAgebCmd(bool bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
    {
        // The timestamp anchors GetRetCmd's 5-second deadline. It must be taken before the command
        // goes out: a reply that lands before this reset to -1 would be wiped out, and GetRetCmd
        // would then time out.
        DateTime dt = DateTime.Now;
        m_CommandRsp.dtSendDt = dt;             // [ageb]調査のため送信時刻を記録、調査はタイマーで行う
        m_CommandRsp.iResult = -1;              // [ageb]コマンドの応答結果－１は応答待ち
        // Example: bAbsolute=false, nStartTime=1234, nSampling=10, nCount=100, nTimes=1 gives
        // "ageb +000001234 10 100 1".
        m_strCmd = this.GetAgebCmd(bAbsolute, nStartTime, nSampling, nCount, nTimes);
    }
    //****************************************************************
    /// <summary>
    /// [ageb][ENDD]コマンドの送信
    /// </summary>
    /// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
    /// <param name="nStartTime">指定範囲開始(曜日(0～6)＋ミリ秒0x00xxxxxxx）</param>
    /// <param name="nSampling">記録時間間隔[ms]</param>
    /// <param name="nCount">記録回数 下限1上限65535</param>
    /// <param name="nTimes">記録繰り返し回数 下限1上限65535</param>
    public void SendAgebCmd(bool bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
    {
        // Builds the string again with GetAgebCmd instead of using m_strCmd, passes false as the
        // first argument, and discards the send result.
        raise_OnWriteCmd(false, this.GetAgebCmd(bAbsolute, nStartTime, nSampling, nCount, nTimes));
    }
    //****************************************************************
    /// <summary>
    /// [stop all]コマンド送信の事前処理
    /// </summary>
    /// 
    public void SetStopAllCmd()
    {
        DateTime dt = DateTime.Now;
        m_CommandRsp.dtSendDt = dt;             // [stop all]調査のため送信時刻を記録、調査はタイマーで行う
        m_CommandRsp.iResult = -1;              // [stop all]コマンドの応答結果－１は応答待ち
        // Same pending-state setup as the other Set methods, with a fixed command text.
        m_strCmd = "stop all";
    }
    //****************************************************************
    /// <summary>
    /// [stop all]コマンドの送信
    /// </summary>
    /// 
    public void SendStopAllCmd()
    {
        // Unlike SendAgebCmd, this passes true as the first argument of raise_OnWriteCmd.
        raise_OnWriteCmd(true, "stop all");
    }
    //****************************************************************
    /// <summary>
    ///  アドバタイジング停止コマンドの送信
    /// </summary>
    /// <returns>コマンド送信結果：エラー：false</returns>
    /// 
    public bool StopTxtrg()
    {
        // Sends straight away without touching m_CommandRsp, so GetRetCmd called afterwards
        // reflects whatever command was prepared last.
        return raise_OnWriteCmd(true, "stop txtrg");
    }
    //****************************************************************
    /// <summary>
    ///  [txtrg][ENDD]コマンド送信の事前処理
    /// </summary>
    /// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
    /// <param name="nStartTime">指定範囲開始(曜日(0～6)＋ミリ秒0x00xxxxxxx）</param>
    /// <param name="nTrgX">X軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgY">Y軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgZ">Z軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgGX">X軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgGY">Y軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgGZ">Z軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgAD1">ADコンバータ１トリガ値(0～4095)</param>
    /// <param name="nTrgAD2">ADコンバータ２トリガ値(0～4095)</param>
    /// 
    public void SetTrgCmd(
                    string strBDadd,
                    bool bAbsolute,
                    string nStartTime,
                    string nTrgX,
                    string nTrgY,
                    string nTrgZ,
                    string nTrgGX,
                    string nTrgGY,
                    string nTrgGZ,
                    string nTrgAD1,
                    string nTrgAD2)
    {
        DateTime dt = DateTime.Now;
        m_CommandRsp.dtSendDt = dt;             // [txtrg]調査のため送信時刻を記録、調査はタイマーで行う
        m_CommandRsp.iResult = -1;              // [txtrg]コマンドの応答結果－１は応答待ち
        // strBDadd goes immediately after "txtrg ", before the optional '+' and the start time;
        // see GetTrgCmd for the full layout.
        m_strCmd = this.GetTrgCmd(
                    strBDadd,
                    bAbsolute,
                    nStartTime,
                    nTrgX,
                    nTrgY,
                    nTrgZ,
                    nTrgGX,
                    nTrgGY,
                    nTrgGZ,
                    nTrgAD1,
                    nTrgAD2);
    }
    //****************************************************************
    /// <summary>
    /// [txtrg][ENDD]コマンド送信
    /// </summary>
    /// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
    /// <param name="nStartTime">指定範囲開始(曜日(0～6)＋ミリ秒0x00xxxxxxx）</param>
    /// <param name="nTrgX">X軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgY">Y軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgZ">Z軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgGX">X軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgGY">Y軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgGZ">Z軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgAD1">ADコンバータ１トリガ値(0～4095)</param>
    /// <param name="nTrgAD2">ADコンバータ２トリガ値(0～4095)</param>
    /// <returns>コマンド送信結果：エラー：false</returns>
    /// 
    public bool SendTrgCmd(
                    string strBDadd,
                    bool bAbsolute,
                    string nStartTime,
                    string nTrgX,
                    string nTrgY,
                    string nTrgZ,
                    string nTrgGX,
                    string nTrgGY,
                    string nTrgGZ,
                    string nTrgAD1,
                    string nTrgAD2)
    {
        // The send result is returned to the caller here, unlike SendAgebCmd, which drops it.
        return raise_OnWriteCmd(false,
                    this.GetTrgCmd(
                    strBDadd,
                    bAbsolute,
                    nStartTime,
                    nTrgX,
                    nTrgY,
                    nTrgZ,
                    nTrgGX,
                    nTrgGY,
                    nTrgGZ,
                    nTrgAD1,
                    nTrgAD2));
    }
    //****************************************************************
    /// <summary>
    ///  [gsensor][ENDD]コマンド送信の事前処理
    /// </summary>
    /// <param name="iNo">取得モード</param>
    ///    
    public void SetGsensorCmd(int iNo)
    {
        DateTime dt = DateTime.Now;
        m_CommandRsp.dtSendDt = dt;             // [gsensor]調査のため送信時刻を記録、調査はタイマーで行う
        m_CommandRsp.iResult = -1;              // [gsensor]コマンドの応答結果－１は応答待ち
        // Example: iNo=2 gives "gsensor 2", the same text GetGsensorCmd and SendGsensorCmd
        // produce.
        m_strCmd = @"gsensor " + iNo;
    }
    //****************************************************************
    /// <summary>
    /// [gsensor][ENDD]コマンド送信
    /// </summary>
    /// <param name="iNo">取得モード</param>
    /// 
    public void SendGsensorCmd(int iNo)
    {
        raise_OnWriteCmd(false,@"gsensor " + iNo);
    }
    //****************************************************************
    /// <summary>
    /// [sniff][ENDD]コマンド送信の事前処理
    /// </summary>
    /// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
    /// <param name="flgOff">ON/OFFフラグ。true:sniff off false:sniff 5</param>
    /// 
    public void SetSniffCmd(bool bAbsolute,bool flgOff)
    {
        DateTime dt = DateTime.Now;
        m_CommandRsp.dtSendDt = dt;             // [sniff]調査のため送信時刻を記録、調査はタイマーで行う
        m_CommandRsp.iResult = -1;              // [sniff]コマンドの応答結果－１は応答待ち
        // Only flgOff selects the text. These two strings carry a trailing CRLF, which no other
        // command built in this class has.
        if ( flgOff==true )
        {
            m_strCmd = "sniff off" + "\r\n";
        }
        else
        {
            m_strCmd = "sniff 5" + "\r\n";
        }
    }
    //****************************************************************
    /// <summary>
    /// [sett][ENDD]コマンド送信の事前処理
    /// </summary>
    /// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
    /// <param name="dt">コマンドパラメータ</param>
    /// 
    public void SetSettCmd(bool bAbsolute, ValueType dt)
    {
        DateTime dtSnd = DateTime.Now;
        m_CommandRsp.dtSendDt = dtSnd;             // [sett]調査のため送信時刻を記録、調査はタイマーで行う
        m_CommandRsp.iResult = -1;              // [sett]コマンドの応答結果－１は応答待ち
        // The reply is matched in RespLine under the "sett" token, which accepts only an exact ok
        // or ng line.
        m_strCmd = this.GetSettCmd(bAbsolute, dt);
    }
    //****************************************************************
    /// <summary>
    /// [ageb][ENDD]コマンドの応答待ち受け
    /// </summary>
    /// <returns>コマンド実行結果値:OK(0)/NG(1)/TMOUT(2)/例外(99)</returns>
    /// 
    public int GetRetCmd()
    {
        // Loops until RespBin or RespLine moves m_CommandRsp.iResult off -1, or until 5 seconds
        // after the send time from the last Set*Cmd. Results: 0 OK, 1 NG, 2 timeout, 99 on any
        // exception. The loop neither sleeps nor yields, so the result has to be written by code
        // running elsewhere while this spins.
        int rspResult;

        try
        {
            // [ageb]ｺﾏﾝﾄﾞの応答を５秒間待つ
            while (true)
            {
                // 現在時刻
                DateTime dt_now = DateTime.Now;
                // Read fresh on every pass, since the receive side writes it.
                short result = m_CommandRsp.iResult;

                // agebコマンドの応答結果をチェック
                if (result != -1)
                {
                    // -1はagebコマンドの応答未受信：０はオール正常：1以上はエラーあり
                    rspResult = result;
                    // Any value other than -1 ends the wait, so a result left over from an earlier
                    // command is returned at once if Set*Cmd was not called first.
                    break;
                }

                // 送信後５秒の期限をチェック
                DateTime dt_timeout = m_CommandRsp.dtSendDt.AddMilliseconds(5000);
                // Compare returns a positive value only once the current time is strictly later
                // than the deadline.
                int iCompare = DateTime.Compare(dt_now, dt_timeout);

                // 送信後５秒が経過したチェック
                if (iCompare > 0)
                {
                    // ５秒を超えた場合はタイムアウト
                    rspResult = 2;
                    break;
                }
            }
        }
        catch (Exception)
        {
           // 送信データに特殊データがあると送信従過秒後に落ちるので対策
           return 99;
        }
        return rspResult;
    }
    //****************************************************************
    /// <summary>
    /// ageb,flgw,flgrレスポンスのバイナリデータの応答
    /// </summary>
    /// <param name="strCmdToken">コマンド文字列＋パラメータを格納した配列</param>
    /// <param name="RxBuf">データ応答で受けた文字列</param>
    /// 
    public override void RespBin(string[] strCmdToken, List<byte> RxBuf)
    {
        // ageb、flgw、flgrのコマンドで出力
        const int NUM_PER_SAMPLE = 25;
        // Frame layout: bytes 0..3 are "ageb", 4..7 the time, 8..23 eight 16-bit values, and byte
        // 24 the 0xC1 separator. The separator is what both the frame check and the resync look
        // for.
        const int IDX_SNOOP = 24;

        // New bytes go after any leftover partial frame, so a frame split across calls is joined
        // before being checked.
        m_RxBin.AddRange(RxBuf);
        // With nothing buffered there is nothing to parse or resync.
        if (m_RxBin.Count == 0)
        {
            return;
        }

        do
        {
            // ログデータかOK/NGを取得する
            ////////////////////////////
            // スヌープ取得中にRespBinを受けた場合は、対応コマンド以外のデータが含まれているので削除してから処理進める
            if (m_bSnoop == true && m_RxBin.Count > 0)
            {
                // Drops leading bytes one at a time until 0xC1 is at the front. If none is found
                // the buffer ends up empty and m_bSnoop stays true, so the search resumes on the
                // next call.
                while (m_RxBin.Count > 0)
                {
                    if (m_RxBin[0] == 0xC1)
                    {
                        break;
                    }
                    else
                    {
                        m_RxBin.RemoveRange(0, 1);
                    }
                }

                if (m_RxBin.Count > 0 && m_RxBin[0] == 0xC1)
                {
                    // 0xC1 ends an ageb frame, so once it is removed the buffer is expected to
                    // start at the next frame's 'a'.
                    m_bSnoop = false;
                    // 区切りデータを削除する
                    m_RxBin.RemoveRange(0, 1);
                }
            }

            // GSPCBatt コマンドの実行結果
            if (this.IsBatt(ref m_RxBin, ref m_fVolt) == true)
            {
                Debug.WriteLine("AgebCmd::RespBin() volt " + m_fVolt);
                continue;
            }

            // OKの文字列を見つける
            if (this.IsOk(ref m_RxBin) == true)
            {
                // 0 is the OK code GetRetCmd waits for. The loop keeps running while bytes remain.
                m_CommandRsp.iResult = 0;
                Debug.WriteLine("AgebCmd::RespBin() OK found");
            }

            // NGの文字列を見つける
            else if (this.IsNg(ref m_RxBin) == true)
            {
                // 1 is the NG code returned by GetRetCmd.
                m_CommandRsp.iResult = 1;
                Debug.WriteLine("AgebCmd::RespBin() NG found");
            }

            // agebレスポンス
            else if (m_RxBin.Count >= NUM_PER_SAMPLE)
            {
                // Both the "ageb" header and the 0xC1 at index 24 must match. Example:
                // 'a','g','e','b', 20 payload bytes, then 0xC1 is accepted; a matching header with
                // another value at 24 is not.
                if (m_RxBin[0] == 'a' && m_RxBin[1] == 'g' && m_RxBin[2] == 'e' && m_RxBin[3] == 'b' &&
                    m_RxBin[IDX_SNOOP] == 0xC1)
                {
                    // OnOneRecord reads indices 4..23 of the buffer head, so it must run before
                    // the frame is removed.
                    OnOneRecord(m_RxBin);

                    // 処理位置を次データの先頭まで進める
                    m_RxBin.RemoveRange(0, NUM_PER_SAMPLE);

                    continue;
                }
                else
                {
                    // Misaligned data: the next pass drops everything up to the next 0xC1 and then
                    // realigns.
                    m_bSnoop = true;
                }
            }

            else
            {
                // Fewer than 25 bytes with no recognised reply: the bytes stay buffered for the
                // next call.
                break;
            }

        } while (m_RxBin.Count > 0);

    }
    //****************************************************************
    /// <summary>
    /// ageb,flgw,flgrレスポンスの一データ応答
    /// </summary>
    /// <param name="RxBin">反応結果をため込んだもの(ここから1サンプルあたりの反応結果を取得する)</param>
    /// 
    public void OnOneRecord(List<byte> RxBin)
    {
        // Used to combine each byte pair of the frame into a short.
        Union1 convData = new Union1();

        // データを読み取り
        uint time1 = RxBin[4];
        uint time2 = RxBin[5];
        uint time3 = RxBin[6];
        uint time4 = RxBin[7];
        // The first byte is the most significant. Example: bytes 00 01 E2 40 give 0x0001E240 =
        // 123456 ms.
        uint time = (time4) + (time3 * 256) + (time2 * 256 * 256) + (time1 * 256 * 256 * 256);
        // For each pair, b1 gets the lower index and b0 the higher. The pairs at 8..23 become gx,
        // gy, gz, ax, ay, az, adc1, adc2 in that order.
        convData.b1 = RxBin[8];
        convData.b0 = RxBin[9];
        short gx = convData.a;
        convData.b1 = RxBin[10];
        convData.b0 = RxBin[11];
        short gy = convData.a;
        convData.b1 = RxBin[12];
        convData.b0 = RxBin[13];
        short gz = convData.a;
        convData.b1 = RxBin[14];
        convData.b0 = RxBin[15];
        short ax = convData.a;
        convData.b1 = RxBin[16];
        convData.b0 = RxBin[17];
        short ay = convData.a;
        convData.b1 = RxBin[18];
        convData.b0 = RxBin[19];
        short az = convData.a;
        convData.b1 = RxBin[20];
        convData.b0 = RxBin[21];
        short adc1 = convData.a;
        convData.b1 = RxBin[22];
        convData.b0 = RxBin[23];
        short adc2 = convData.a;
        // The sample is stored before any file write, so it is kept even when no CSV file is open.
        this.m_rspBinDat.addData(time, gx, gy, gz, ax, ay, az, adc1, adc2);

        // ファイル書込みするかチェック
        if (m_flgWrite == true)
        {
            // ファイル書込みする
            if (this.m_flgWriteTimeFormat == true)
            {
                // hhmmssmmmで書込み
                uint InTime = time/1000;
                // Example: time=3723456 gives InTime=3723 and InMS=456.
                uint InMS = time - (InTime * 1000);    // 1000mS単位
                // With InTime=3723 this gives 3723 % 60 = 3 seconds.
                uint InSec = InTime % 60;              // 60秒単位
                // 3723456 / 60000 = 62, and 62 % 60 = 2 minutes.
                uint InMin = (time / (60 * 1000)) % 60;   // 60分単位
                // 3723456 / 3600000 = 1. Hours do not wrap at 24, and 100 or more hours print
                // three digits.
                uint InHour = (time / (60 * 60 * 1000));   // 時間単位            

                string strA = ",";                

                string strWriteData;
                // The time fields are joined without separators, so the example gives
                // "ageb,,010203456,..."; the double comma leaves the second column empty.
                strWriteData = "ageb,," + String.Format("{0:00}",InHour) + String.Format("{0:00}", InMin) + String.Format("{0:00}", InSec) + String.Format("{0:000}", InMS) 
                                + strA + gx + strA + gy + strA + gz + strA + ax + strA + ay + strA + az + strA + adc1 + strA + adc2;
                    m_fileAccess.write(ref strWriteData);
            }
            else
            {
                // 10進数で書込み
                string strWriteData;
                string strA = ",";
                // The raw millisecond count is written as is, e.g. "ageb,,3723456,gx,...".
                strWriteData = "ageb,," + time + strA + gx + strA + gy + strA + gz + strA + ax + strA + ay + strA + az + strA + adc1 + strA + adc2;
                m_fileAccess.write(ref strWriteData);
            }
        }
    }
	//****************************************************************
	/// <summary>
	/// 'memlr'レスポンスの一エントリを記録する
	/// </summary>
	/// <param name="iMemNo">mem entryの番号(1～8)</param>
	/// <param name="strMemlrDat">'memlr'コマンドの反応結果文字列データ</param>
	public void OnMemlrRecord(int iMemNo, string strMemlrDat)
	{
		// Entry numbers 1..8 go to slots 0..7; any other number stores nothing but still resets
		// m_flgMemlrNo.
		switch (iMemNo)
		{
			case 1:
				// The text is trimmed and each tab becomes two spaces before it is stored; the
				// same is done for every slot.
				this.m_rspMemlrDat.arrMemlrData[0] = strMemlrDat.Trim().Replace("\t", "  ");
				break;
			case 2:
				this.m_rspMemlrDat.arrMemlrData[1] = strMemlrDat.Trim().Replace("\t", "  ");
				break;
			case 3:
				this.m_rspMemlrDat.arrMemlrData[2] = strMemlrDat.Trim().Replace("\t", "  ");
				break;
			case 4:
				this.m_rspMemlrDat.arrMemlrData[3] = strMemlrDat.Trim().Replace("\t", "  ");
				break;
			case 5:
				this.m_rspMemlrDat.arrMemlrData[4] = strMemlrDat.Trim().Replace("\t", "  ");
				break;
			case 6:
				this.m_rspMemlrDat.arrMemlrData[5] = strMemlrDat.Trim().Replace("\t", "  ");
				break;
			case 7:
				this.m_rspMemlrDat.arrMemlrData[6] = strMemlrDat.Trim().Replace("\t", "  ");
				break;
			case 8:
				this.m_rspMemlrDat.arrMemlrData[7] = strMemlrDat.Trim().Replace("\t", "  ");
				break;
		}
		// The reset means only the first line after a "mem entry N" header is stored; further
		// lines before the next header are ignored by RespLine.
		m_flgMemlrNo = 0;
	}

    //****************************************************************
    /// <summary>
    /// [ageb][ENDD]コマンドのコマンド文字列生成
    /// </summary>
    /// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
    /// <param name="nStartTime">指定範囲開始(曜日(0～6)＋ミリ秒0x00xxxxxxx）</param>
    /// <param name="nSampling">記録時間間隔[ms]</param>
    /// <param name="nCount">記録回数 下限1上限65535</param>
    /// <param name="nTimes">記録繰り返し回数 下限1上限65535</param>
    /// <returns>コマンド文字列</returns>
    /// 
    protected string GetAgebCmd(bool bAbsolute, uint nStartTime, int nSampling, int nCount, int nTimes)
    {
        string strNotAbsoluteFlg;
        // Absolute time adds nothing in front of the start time; relative time puts '+' in front
        // of it.
        if (bAbsolute == true)
        {
            strNotAbsoluteFlg = @"";
        }
        else
        {
            strNotAbsoluteFlg = @"+";
        }

        // [ageb]コマンド作成
        //<日数１＋日付＋時刻（秒～ミリ秒）> = 記録日(0～6)＋時:分:秒:ミリ秒＜1～499999＞
        //<記録下限値> = 記録時間間隔[ms]＜10～65535＞
        //<記録回数> = 1回あたりの記録回数＜1～65535＞
        //<記録繰り返し回数> = 記録終了までの繰り返し回数＜1～65535＞
        //Format:@"ageb "+strNotAbsoluteFlg+"<日数+日付><記録下限値><記録回数><記録繰り返し回数>"


        string strStartTime = nStartTime.ToString("000000000");

        // The start time is padded to at least nine digits, e.g. 1234 becomes "000001234"; larger
        // values print in full. The other numbers are printed unpadded and not range-checked.
        string strCmd =
            @"ageb " +
            strNotAbsoluteFlg +
            strStartTime +
            @" " +
            nSampling.ToString() +
            @" " +
            nCount.ToString() +
            @" " +
            nTimes.ToString();
        return strCmd;
    }
    //****************************************************************
    /// <summary>
    /// [txtrg][ENDD]コマンドのコマンド文字列生成
    /// </summary>
    /// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
    /// <param name="nStartTime">指定範囲開始(曜日(0～6)＋ミリ秒0x00xxxxxxx）</param>
    /// <param name="nTrgX">X軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgY">Y軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgZ">Z軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgGX">X軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgGY">Y軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgGZ">Z軸方向トリガ値(-2048～2048)</param>
    /// <param name="nTrgAD1">ADコンバータ１トリガ値(0～4095)</param>
    /// <param name="nTrgAD2">ADコンバータ２トリガ値(0～4095)</param>
    /// <returns>コマンド文字列</returns>
    /// 
    protected string GetTrgCmd(
                    string BDadd,
                    bool bAbsolute,
                    string nStartTime,
                    string nTrgX,
                    string nTrgY,
                    string nTrgZ,
                    string nTrgGX,
                    string nTrgGY,
                    string nTrgGZ,
                    string nTrgAD1,
                    string nTrgAD2)
    {
        // The same '+' rule as GetAgebCmd, but here it is placed after the BDadd field.
        string strNotAbsoluteFlg;
        if (bAbsolute == true)
        {
            strNotAbsoluteFlg = @"";
        }
        else
        {
            strNotAbsoluteFlg = @"+";
        }

        string str_space = " ";

        // All values are inserted verbatim with no range checks. Example: BDadd "1", relative,
        // start "500", triggers 10 20 30 0 0 0 1000 2000 give "txtrg 1 +500 10 20 30 0 0 0 1000
        // 2000".
        string strCmd =
                    @"txtrg " + BDadd +
                    str_space +
                    strNotAbsoluteFlg +
                    nStartTime +
                    str_space +
                    nTrgX +
                    str_space +
                    nTrgY +
                    str_space +
                    nTrgZ +
                    str_space +
                    nTrgGX +
                    str_space +
                    nTrgGY +
                    str_space +
                    nTrgGZ +
                    str_space +
                    nTrgAD1 +
                    str_space +
                    nTrgAD2;

        return strCmd;
    }
    //****************************************************************
    /// <summary>
    /// [gsensor][ENDD]コマンドのコマンド文字列生成
    /// </summary>
    /// <param name="iNo">取得モード</param>
    /// <returns>コマンド文字列</returns>
    /// 
    protected string GetGsensorCmd(int iNo)
    {

        // Example: iNo=0 gives "gsensor 0".
        string strCmd =
            @"gsensor " + iNo;
        return strCmd;
    }
    //****************************************************************
    /// <summary>
    /// [sniff][ENDD]コマンドのコマンド文字列生成
    /// </summary>
    /// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
    /// <param name="flgOff">ON/OFFフラグ。true:sniff off false:sniff 5</param>
    /// <returns>コマンド文字列</returns>
    /// 
    protected string GetSniffCmd(bool bAbsolute, bool flgOff)
    {
        // Produces the same CRLF-terminated text as SetSniffCmd.
        if (flgOff == true)
        {
            return "sniff off" + "\r\n";
        }
        else
        {
            return "sniff 5" + "\r\n";
        }
    }


    //****************************************************************
    /// <summary>
    /// [mem][ENDD]コマンドのコマンド文字列生成
    /// </summary>
    /// <param name="iMode">モード</param>
    /// <returns>コマンド文字列</returns>
    /// 	
	protected string GetMemCmd(bool bAbsolute, int iMode)
	{
		// Same text as SetMemCmd and SetMemMode, e.g. iMode=3 gives "mem 3".
		string strCmd =
			@"mem" + " " + iMode;
		return strCmd;
	}

	protected string GetMemlrCmd(bool bAbsolute)
	{
		string strCmd =
			@"memlr";
		return strCmd;
	}

	protected string GetMemrCmd(bool bAbsolute,int iLst)
	{
		// Example: iLst=2 gives "memr 2", the same text GetMemData sends.
		string strCmd =
			@"memr" + " " + iLst;
		return strCmd;
	}

	protected string GetMemersCmd(bool bAbsolute)
	{
		string strCmd =
			@"memers";
		return strCmd;
	}

    //****************************************************************
    /// <summary>
    /// レスポンスの解析
    /// </summary>
    /// <param name="strCmdToken">コマンド文字列＋パラメータを格納した配列</param>
    /// <param name="strLine">データ応答で受けた文字列</param>
    /// 
    public override bool RespLine(string[] strCmdToken, string strLine)
    {

        //-----------------------------------------------------------------------------------------------
        // [sett]が返り値OKを応答したかチェックする
        // 【フロー】
        // １.[sett]コマンド送信後に、[sett]が返り値OKを応答しその内容をE2Storageプロパティで受け取る
        // ２.この応答内容を[sett]を送信したSubFormが定義したコールバックで処理する
        //--------------------------------------------------------------------------------------------
        if (strCmdToken != null && strCmdToken.Length > 0)
        {
            // [sett]返り値の判定
            if (strCmdToken[0].ToLower() == "sett")
            {
                // [sett] OKの判定
                if (strLine.ToLower() == "ok")
                {
                    // RespLine dispatches on the lowercased first token of the command the line
                    // belongs to. Returning false means the line was consumed; true means analysis
                    // continues. For every command except memlr, only an exact ok or ng line in
                    // any letter case counts; other lines fall through to return true.
                    m_CommandRsp.iResult = 0;
                    Debug.WriteLine("sett command ret OK");
                    return false;                   // レスポンス解析終了を表す
                }
                else if (strLine.ToLower() == "ng")
                {
                    m_CommandRsp.iResult = 1;
                    Debug.WriteLine("sett command ret NG");
                    return false;                   // レスポンス解析終了を表す
                }
            }

            // [batt]返り値の判定
            if (strCmdToken[0].ToLower() == "batt")
            {
                // The length check keeps Substring from throwing on lines shorter than "volt:".
                // Any line starting with "volt:" in any case counts as success.
                if (strLine.Length >= "volt:".Length && strLine.Substring(0, "volt:".Length).ToLower() == "volt:")
                {
                    m_CommandRsp.iResult = 0;
                    Debug.WriteLine("batt command ret volt:");
                    return false;                   // レスポンス解析終了を表す
                }
                else if (strLine.ToLower() == "ok")
                {
                    m_CommandRsp.iResult = 0;
                    Debug.WriteLine("batt command ret OK");
                    return false;                   // レスポンス解析終了を表す
                }
                else if (strLine.ToLower() == "ng")
                {
                    m_CommandRsp.iResult = 1;
                    Debug.WriteLine("batt command ret NG");
                    return false;                   // レスポンス解析終了を表す
                }
            }

            // [txtrg]返り値の判定
            if (strCmdToken[0].ToLower() == "txtrg")
            {
                // [txtrg] OKの判定
                if (strLine.ToLower() == "ok")
                {
                    m_CommandRsp.iResult = 0;
                    Debug.WriteLine("txtrg command ret OK");
                    return false;                   // レスポンス解析終了を表す
                }
                else if (strLine.ToLower() == "ng")
                {
                    m_CommandRsp.iResult = 1;
                    Debug.WriteLine("txtrg command ret NG");
                    return false;                  // レスポンス解析終了を表す
                }
            }

            // [ageb]返り値の判定
            if (strCmdToken[0].ToLower() == "ageb")
            {
                // [ageb] OKの判定
                if (strLine.ToLower() == "ok")
                {
                    m_CommandRsp.iResult = 0;
                    Debug.WriteLine("ageb command ret OK");
                    return false;                   // レスポンス解析終了を表す
                }
                else if (strLine.ToLower() == "ng")
                {
                    m_CommandRsp.iResult = 1;
                    Debug.WriteLine("ageb command ret NG");
                    return false;                  // レスポンス解析終了を表す
                }
            }

            // [gsensor]返り値の判定
            if (strCmdToken[0].ToLower() == "gsensor")
            {
                // [gsensor] OKの判定
                if (strLine.ToLower() == "ok")
                {
                    m_CommandRsp.iResult = 0;
                    Debug.WriteLine("gsensor command ret OK");
                    return false;                   // レスポンス解析終了を表す
                }
                else if (strLine.ToLower() == "ng")
                {
                    m_CommandRsp.iResult = 1;
                    Debug.WriteLine("gsensor command ret NG");
                    return false;                   // レスポンス解析終了を表す
                }
            }

			// memlr never returns false: headers, OK and body lines are all handled here but then
			// fall through to return true.
			if (strCmdToken[0].ToLower() == "memlr")
			{
				// A header line only records which entry follows; the header text itself is not
				// stored.
				if (strLine.Length >= "mem entry 1".Length && strLine.Substring(0, "mem entry 1".Length).ToLower() == "mem entry 1")
				{
					m_flgMemlrNo = 1;
				}
				else if (strLine.Length >= "mem entry 2".Length && strLine.Substring(0, "mem entry 2".Length).ToLower() == "mem entry 2")
				{
					m_flgMemlrNo = 2;
				}
				else if (strLine.Length >= "mem entry 3".Length && strLine.Substring(0, "mem entry 3".Length).ToLower() == "mem entry 3")
				{
					m_flgMemlrNo = 3;
				}
				else if (strLine.Length >= "mem entry 4".Length && strLine.Substring(0, "mem entry 4".Length).ToLower() == "mem entry 4")
				{
					m_flgMemlrNo = 4;
				}
				else if (strLine.Length >= "mem entry 5".Length && strLine.Substring(0, "mem entry 5".Length).ToLower() == "mem entry 5")
				{
					m_flgMemlrNo = 5;
				}
				else if (strLine.Length >= "mem entry 6".Length && strLine.Substring(0, "mem entry 6".Length).ToLower() == "mem entry 6")
				{
					m_flgMemlrNo = 6;
				}
				else if (strLine.Length >= "mem entry 7".Length && strLine.Substring(0, "mem entry 7".Length).ToLower() == "mem entry 7")
				{
					m_flgMemlrNo = 7;
				}
				else if (strLine.Length >= "mem entry 8".Length && strLine.Substring(0, "mem entry 8".Length).ToLower() == "mem entry 8")
				{
					m_flgMemlrNo = 8;
				}
					// [memlr] OKの判定
				else if (strLine.Length >= "ok".Length && strLine.Substring(0, "ok".Length).ToLower() == "ok")
				{
					// Unlike the other commands, OK here is a prefix match, so a line such as "OK
					// 8" also sets success.
					m_CommandRsp.iResult = 0;
					Debug.WriteLine("memlr command ret OK");
				}
				else
				{
					// A body line is stored only while an entry number 1..8 is waiting; otherwise
					// it is dropped.
					switch (m_flgMemlrNo)
					{
						case 1:
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
							OnMemlrRecord(m_flgMemlrNo, strLine);
							break;
					}
				}
			}
			else
			{
				// [memers]返り値の判定
				if (strCmdToken[0].ToLower() == "memers")
				{
					// [memers] OKの判定
					if (strLine.ToLower() == "ok")
					{
						// memers and mem sit in the else branch of memlr, so they are tested only
						// when the token is not memlr.
						m_CommandRsp.iResult = 0;
						Debug.WriteLine("memers command ret OK");
						return false;                   // レスポンス解析終了を表す
					}
					else if (strLine.ToLower() == "ng")
					{
						m_CommandRsp.iResult = 1;
						Debug.WriteLine("memers command ret NG");
						return false;                  // レスポンス解析終了を表す
					}
				}
				else
				{
					// [mem]返り値の判定
					if (strCmdToken[0].ToLower() == "mem")
					{
						// [mem] OKの判定
						if (strLine.ToLower() == "ok")
						{
							m_CommandRsp.iResult = 0;
							Debug.WriteLine("mem command ret OK");
							return false;                   // レスポンス解析終了を表す
						}
						else if (strLine.ToLower() == "ng")
						{
							m_CommandRsp.iResult = 1;
							Debug.WriteLine("mem command ret NG");
							return false;                  // レスポンス解析終了を表す
						}
					}
				}
			}
        }
        // Reached when the tokens are null or empty, when the command is not handled above, when
        // no ok/ng/volt: line matched, and for every memlr line.
        return true;                    // レスポンス解析続行を表す
    }
	//****************************************************************
	/// <summary>
	/// [mem]設定
	/// </summary>
	/// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
	/// <param name="iMode">モード</param>
	public void SetMemCmd(bool bAbsolute, int iMode)	{
		DateTime dt = DateTime.Now;
		m_CommandRsp.dtSendDt = dt;				// [mem]調査のため送信時刻を記録、調査はタイマーで行う
		m_CommandRsp.iResult = -1;				// [mem]コマンドの応答結果－１は応答待ち
		// Example: iMode=1 stores "mem 1"; the reply is judged in RespLine under the "mem" token.
		m_strCmd = @"mem" + " " + iMode;
	}
	//****************************************************************
	/// <summary>
	/// [memlr]コマンド送信の事前処理
	/// </summary>
	/// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
	/// 
	public void SetMemlrCmd(bool bAbsolute)
	{
		DateTime dt = DateTime.Now;
		m_CommandRsp.dtSendDt = dt;				// [memlr]調査のため送信時刻を記録、調査はタイマーで行う
		m_CommandRsp.iResult = -1;				// [memlr]コマンドの応答結果－１は応答待ち
		// Resets the result to -1; RespLine sets 0 only when a memlr line starts with ok.
		m_strCmd = "memlr";
	}
	//****************************************************************
	/// <summary>
	/// [memr]読み込み設定
	/// </summary>
	/// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
	/// <param name="iLst">読み込み番号</param>
	public void SetMemrCmd(bool bAbsolute, int iLst)
	{
		DateTime dt = DateTime.Now;
		m_CommandRsp.dtSendDt = dt;				// [memr]調査のため送信時刻を記録、調査はタイマーで行う
		m_CommandRsp.iResult = -1;				// [memr]コマンドの応答結果－１は応答待ち
		// Example: iLst=4 stores "memr 4". No branch in RespLine handles a memr token, so its
		// replies do not change the result.
		m_strCmd = @"memr" + " " + iLst;
	}
	//****************************************************************
	/// <summary>
	/// [memers]消去設定
	/// </summary>
	/// <param name="bAbsolute"> コマンド送信時刻フラグ。絶対時刻：true相対時刻：false</param>
	public void SetMemersCmd(bool bAbsolute)
	{
		DateTime dt = DateTime.Now;
		m_CommandRsp.dtSendDt = dt;				// [memers]調査のため送信時刻を記録、調査はタイマーで行う
		m_CommandRsp.iResult = -1;				// [memers]コマンドの応答結果－１は応答待ち
		// The reply is matched under the "memers" token, with an exact ok or ng.
		m_strCmd = "memers";
	}
	//****************************************************************
	/// <summary>
	/// [mem][ENDD]コマンド送信
	/// </summary>
	/// <param name="bCmdTrace">コマンド履歴表示有無</param>
	/// <param name="iMemMode">記録モード</param>
	/// <returns>コマンド送信結果：エラー：false</returns>	
	/// 
	public bool SetMemMode(bool bCmdTrace, int iMemMode)
	{
		string strCmd =
			@"mem" + " " + iMemMode;
		// Sends at once without resetting m_CommandRsp, so SetMemCmd must run first if GetRetCmd
		// is to wait for this reply.
		return raise_OnWriteCmd(bCmdTrace, strCmd);
	}
	//****************************************************************
	/// <summary>
	/// [memlr][ENDD]コマンド送信
	/// </summary>
	/// <param name="bCmdTrace">コマンド履歴表示有無</param>
	/// <returns>コマンド送信結果：エラー：false</returns>
	public bool GetMemList(bool bCmdTrace)
	{
		// The listing it triggers fills the memlr slots through RespLine and OnMemlrRecord.
		return raise_OnWriteCmd(bCmdTrace, @"memlr");
	}

	//****************************************************************
	/// <summary>
	/// [memr][ENDD]コマンド送信
	/// </summary>
	/// <param name="bCmdTrace">コマンド履歴表示有無</param>
	/// <param name="iMemNo">読み込み方法</param>
	/// <returns>コマンド送信結果：エラー：false</returns>
	public bool GetMemData(bool bCmdTrace, int iMemNo)
	{
		string strCmd =
			@"memr" + " " + iMemNo;
		// Sends the same "memr N" text that SetMemrCmd stores.
		return raise_OnWriteCmd(bCmdTrace, strCmd);
	}
	//****************************************************************
	/// <summary>
	///[memers]コマンド送信
	/// </summary>
	/// <param name="bCmdTrace">コマンド履歴表示有無</param>
	/// <returns>コマンド送信結果：エラー：false</returns>
	public bool DelMemData(bool bCmdTrace)
	{
		// Call SetMemersCmd first so that the ok or ng reply can be awaited with GetRetCmd.
		return raise_OnWriteCmd(bCmdTrace, @"memers");
	}

	//****************************************************************
	/// <summary>
	/// [ageb][ENDD]コマンドの応答結果を格納するデータクラス
	/// </summary>
	/// 
	public class _command_resp
	{
		// [ageb]コマンド名
		public string strCmdName;
		// [ageb]コマンドの送信日時
		public DateTime dtSendDt;
		// [ageb]コマンドの応答結果：-1はコマンド応答無し、０はオール正常、１以上はエラーあり
		public short iResult;
	}
}
