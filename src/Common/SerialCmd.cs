/*
 * Binds CmdStream to a SerialPort: Read, Write, BytesToRead and ReadBufferSize go to the port, and
 * the port's DataReceived event drives CmdStream.DataReceived, so line parsing and the
 * RxLine/RxBin callbacks run on the port's event thread. Open and Close are serialized through a
 * mutex. This class's RxLine and RxBin only log to debug output. Dispose closes an open port, then
 * disposes the port and the mutex.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

/// <summary>
/// シリアルポートによる通信。CmdStreamで実際の通信制御を行う
/// </summary>
public class SerialCmd : CmdStream, IDisposable
{
    public SerialPort m_Port;
    public Mutex mut;

    public SerialCmd()
    {
        m_Port = new SerialPort();
        m_Port.WriteBufferSize = 256;
        m_Port.Handshake = Handshake.RequestToSend;
        m_Port.WriteTimeout = 500;
        // A zero read timeout makes Read throw TimeoutException at once when no byte is waiting;
        // Read turns that into 0.
        m_Port.ReadTimeout = 0;

        m_Port.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.OnDataReceived);
        mut = new Mutex();
    }

    private void DisposePort()
    {
        if (m_Port.IsOpen == true)
        {
            Close();
        }
        m_Port.Dispose();
        m_Port = null;
        mut.Dispose();
    }

    /// <summary>
    /// A ref return, so callers can replace the port object itself, not just change its settings.
    /// </summary>
    public ref SerialPort Port
    {
        get
        {
            return ref m_Port;
        }
    }


    /// <summary>
    /// 基底クラスのvirtual関数をオーバーライド
    /// </summary>
    public override int Read(byte[] buffer, int offset, int count)
    {
        int readLength;

        try
        {
            readLength = m_Port.Read(buffer, offset, count);
        }
        catch (TimeoutException)
        {
            return 0;
        }
        catch (Exception e)
        {
            // Other read errors show a message box on the receive thread and return 0, so nothing
            // is added to the buffer.
            MessageBox.Show("SerialCmd::Read Exception! : " + e.Message + "\n" + "センサーとアプリを再起動してください。", "Error!");
            return 0;
        }
        return readLength;
    }

    public override void Write(string text)
    {
        // Can throw, e.g. after the 500 ms write timeout or when the port is closed; WriteCmd
        // catches this.
        m_Port.Write(text);
    }

    public override int BytesToRead
    {
        get
        {
            return m_Port.BytesToRead;
        }
    }

    public override int ReadBufferSize
    {
        get
        {
            return m_Port.ReadBufferSize;
        }
    }

    public override bool RxLine(string[] strCmdToken, string strLine) {
        String strCmd = null;
        if (strCmdToken != null)
        {
            strCmd = string.Join(" ", strCmdToken);
        }
        System.Diagnostics.Debug.WriteLine("SerialCmd::RxLine() " + "[" + strCmd + "]" + "[" + strLine + "]");
        return true;
    }

    public override void RxBin(string[] strCmdToken, List<byte> RxBuf) {
        int i;

        String strCmd = null;
        if (strCmdToken != null)
        {
            strCmd = string.Join(" ", strCmdToken);
        }

        System.Diagnostics.Debug.Write("SerialCmd::RxBin() " + "[" + strCmd + "]");
        for (i = 0; i < RxBuf.Count; i++)
        {
            // Prints the bytes as hex, 16 per line.
            if (i % 16 == 0)
            {
                System.Diagnostics.Debug.WriteLine("");
            }
            System.Diagnostics.Debug.Write(((Byte)RxBuf[i]).ToString("X2") + " ");
        }
        System.Diagnostics.Debug.WriteLine("");
    }

    public bool Open(string strPortName)
    {
        bool bRes = true;

        // The mutex is re-entrant for its owner, so the nested Close call below can take it again.
        mut.WaitOne();

        if (m_Port.IsOpen == true)
            Close();
        m_Port.PortName = strPortName;
        m_Port.Handshake = Handshake.RequestToSend;
        // Set before Open because SerialPort rejects buffer-size changes while the port is open.
        m_Port.ReadBufferSize = 40960;

        try
        {
            m_Port.Open();
            m_Port.DtrEnable = true;
            // Drops any bytes waiting from before the open so parsing starts from fresh data.
            m_Port.DiscardInBuffer();
        }
        catch (Exception)
        {
            bRes = false;
        }

        mut.ReleaseMutex();
        return bRes;
    }

    public Boolean IsOpen
    {
        get
        {
            return m_Port.IsOpen;
        }
    }

    public bool Close()
    {
        mut.WaitOne();
        try
        {
            try
            {
                m_Port.DiscardInBuffer();
                m_Port.DiscardOutBuffer();
            }
            finally
            {
                // The inner finally closes the port even if discarding throws; the outer catch
                // then returns false, as happens when Close is called on a port that is already
                // closed.
                m_Port.Close();
            }
        }
        catch (Exception)
        {
            mut.ReleaseMutex();
            return false;
        }
        mut.ReleaseMutex();
        return true;
    }

    private void OnDataReceived(System.Object sender, SerialDataReceivedEventArgs e)
    {
        DataReceived(sender, e);
    }

    protected virtual void Dispose(bool disposing)
    {
        // There is no finalizer, so only an explicit Dispose releases the port.
        if (disposing)
        {
            DisposePort();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
