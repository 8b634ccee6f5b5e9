// Debug出力するときは、"DEBUG"を定義してビルドを行います。
#define DEBUG

using System.Collections.Generic;

public class SensorStream : SerialCmd
{
    protected CmdResp m_CmdResp;

    public SensorStream()
    {

    }

    /// <summary>
    /// With no responder set, true is returned so the stream stays in line mode.
    /// </summary>
    public override bool RxLine(string[] strCmdToken, string strLine)
    {
        CmdResp handler = m_CmdResp;
        if (handler != null)
        {
            return handler.RespLine(strCmdToken, strLine);
        }
        return true;
    }

    public override void RxBin(string[] strCmdToken, List<byte> RxBuf)
    {
        CmdResp handler = m_CmdResp;
        if (handler != null)
        {
            handler.RespBin(strCmdToken, RxBuf);
        }

    }

    public void SetCmdResp(CmdResp CmdResp)
    {
        // The previous responder is unsubscribed first so its commands no longer reach this port;
        // the argument must not be null.
        if (m_CmdResp != null)
        {
            m_CmdResp.OnWriteCmd -= WriteCmd;
        }

        m_CmdResp = CmdResp;
        m_CmdResp.OnWriteCmd += WriteCmd;
    }
}
