/*
 * Runs socat to join two raw pseudo-terminals under unique temp paths; the program opens Port, and
 * the test reads and writes the far end as the sensor. A background thread copies every byte from
 * the far end into m_lstRx, and ReadLine takes whole lines out of it under the same lock. Answer
 * starts a second thread that turns each received line into recorded text and scripted replies.
 * Dispose raises m_flgClosed to stop that loop and ends socat.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

// socatで作るptyの対。Portはプログラムが開く側、テストは反対側でセンサーを演じる
public class PtyPair : IDisposable
{
    public readonly string Port;
    readonly string m_strFar;
    readonly Process m_socat;
    readonly FileStream m_fsIn;
    readonly FileStream m_fsOut;
    readonly List<byte> m_lstRx = new List<byte>();
    public readonly List<string> Received = new List<string>();
    volatile bool m_flgClosed;

    public PtyPair()
    {
        // Eight hex digits of a GUID keep the paths of parallel tests apart.
        string strBase = Path.Combine(Path.GetTempPath(), "pty" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Port = strBase + ".port";
        m_strFar = strBase + ".sensor";
        m_socat = Process.Start(new ProcessStartInfo("socat",
            "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + m_strFar) { UseShellExecute = false });
        // Waits up to 100 × 50 ms = 5 s for socat to create both links; if they never appear,
        // opening the far end below throws.
        for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(m_strFar)); i++)
        {
            Thread.Sleep(50);
        }
        m_fsIn = new FileStream(m_strFar, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
        m_fsOut = new FileStream(m_strFar, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        Thread th = new Thread(() =>
        {
            byte[] buf = new byte[256];
            int iRead;
            try
            {
                // The loop ends when Read returns 0 or throws once the pty goes away; the
                // exception is swallowed so the thread simply stops.
                while ((iRead = m_fsIn.Read(buf, 0, buf.Length)) > 0)
                {
                    lock (m_lstRx)
                    {
                        // Only the iRead bytes actually read are added, not the whole 256-byte
                        // buffer.
                        m_lstRx.AddRange(new ArraySegment<byte>(buf, 0, iRead));
                    }
                }
            }
            catch (Exception)
            {
            }
        });
        th.IsBackground = true;
        th.Start();
    }

    // プログラムが送った次の一行（CR LFを含む）。来なければnull
    public string ReadLine(int iTimeoutMs = 5000)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < iTimeoutMs)
        {
            lock (m_lstRx)
            {
                // The line ends at the first LF; bytes after it stay for the next call, so
                // "ok\r\nab" returns "ok\r\n" and leaves "ab".
                int i = m_lstRx.IndexOf((byte)'\n');
                if (i >= 0)
                {
                    string strLine = Encoding.ASCII.GetString(m_lstRx.GetRange(0, i + 1).ToArray());
                    m_lstRx.RemoveRange(0, i + 1);
                    return strLine;
                }
            }
            Thread.Sleep(10);
        }
        return null;
    }

    // センサーとして答える：受けた一行ごとにfnAnswerが返すバイト列を順に（50ms空けて）送る
    public void Answer(Func<string, byte[][]> fnAnswer)
    {
        Thread th = new Thread(() =>
        {
            while (!m_flgClosed)
            {
                // The short 100 ms timeout lets the loop check m_flgClosed often, so it stops soon
                // after Dispose.
                string strLine = ReadLine(100);
                // Blank lines are neither recorded nor answered.
                if (strLine == null || strLine.Trim() == "")
                {
                    continue;
                }
                // Received is shared with the threads that read it, so adds are done under its
                // lock.
                lock (Received)
                {
                    Received.Add(strLine.Trim());
                }
                // Each reply chunk is written and flushed on its own, with 50 ms between chunks,
                // so the program sees them as separate arrivals.
                foreach (byte[] resp in fnAnswer(strLine.Trim()))
                {
                    Send(resp);
                    Thread.Sleep(50);
                }
            }
        });
        th.IsBackground = true;
        th.Start();
    }

    public void Send(byte[] data)
    {
        m_fsOut.Write(data, 0, data.Length);
        m_fsOut.Flush();
    }

    public void Dispose()
    {
        m_flgClosed = true;
        if (!m_socat.HasExited)
        {
            m_socat.Kill();
        }
        m_socat.WaitForExit();
        m_fsOut.Dispose();
    }
}
