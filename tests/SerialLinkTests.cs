/*
 * Sends data through SensorStream to a socat pty and back to check open, command output, record
 * parsing and close. The first test opens the port twice, attaches a GybCmd, checks the exact
 * command line the sensor receives, then feeds a text reply plus two binary records and pumps
 * DataReceived by hand until both are parsed. The other tests cover closing after the sensor end
 * has vanished and opening a path that does not exist.
 */
using System.Collections.Generic;
using System.Threading;
using Xunit;

// SensorStream -> SerialCmd -> SerialPort をsocatのptyで通す
public class SerialLinkTests
{
    [Fact]
    public void SensorStream_CommandOutRecordsInThenClose()
    {
        using (PtyPair pty = new PtyPair())
        {
            SensorStream stream = new SensorStream();
            Assert.True(stream.Open(pty.Port));
            Assert.True(stream.IsOpen);
            // 開いているポートをもう一度開く：閉じてから開き直す
            Assert.True(stream.Open(pty.Port));
            Assert.True(stream.IsOpen);
            GybCmd cmd = new GybCmd();
            stream.SetCmdResp(cmd);

            cmd.SetGybCmd(false, 0, 10, 2, 1);
            cmd.SendGybCmd(false, 0, 10, 2, 1);
            Assert.Equal("gyb +000000000 10 2 1\r\n", pty.ReadLine());
            // The reply is a text "ok\r\n" followed directly by two binary records in one write.
            List<byte> lstRx = new List<byte>(System.Text.Encoding.ASCII.GetBytes("ok\r\n"));
            lstRx.AddRange(CmdTests.Rec("gyb", 1000, 1, 2, 3));
            lstRx.AddRange(CmdTests.Rec("gyb", 1010, 4, 5, 6));
            pty.Send(lstRx.ToArray());
            dataReceiveGybCmd data = null;
            cmd.getRspBinDat(ref data);
            // Polls up to 100 × 20 ms = 2 s until both records have been parsed into data.
            for (int i = 0; i < 100 && data.time.Count < 2; i++)
            {
                Thread.Sleep(20);
                // .NET FrameworkではSerialPortのイベントが呼ぶ
                if (stream.BytesToRead > 0)
                {
                    stream.DataReceived(stream.Port, null);
                }
            }
            Assert.Equal(0, cmd.GetRetCmd());
            Assert.Equal(new[] { 1000, 1010 }, data.time);
            // GZ takes the last of the three values in each record: 3 from the first, 6 from the
            // second.
            Assert.Equal(new short[] { 3, 6 }, data.GZ);

            Assert.True(stream.Close());
            Assert.False(stream.IsOpen);
        }
    }

    // センサー側が消えてバッファを捨てられなくても、閉じるとポートは閉じ（失敗を返す）、破棄でSerialPortも破棄して手放す
    [Fact]
    public void SensorStream_CloseAfterSensorGoneClosesThenDisposeReleases()
    {
        // The stream is created outside the using, so it outlives the pty that is torn down at the
        // end of that block.
        SensorStream stream = new SensorStream();
        using (PtyPair pty = new PtyPair())
        {
            Assert.True(stream.Open(pty.Port));
        }
        // Close reports failure here, yet the port still ends up closed.
        Assert.False(stream.Close());
        Assert.False(stream.IsOpen);
        stream.Dispose();
        // After Dispose the stream no longer holds a SerialPort.
        Assert.Null(stream.Port);
    }

    [Fact]
    public void SensorStream_OpenOnMissingPortFails()
    {
        SensorStream stream = new SensorStream();
        Assert.False(stream.Open("/tmp/no-such-port"));
        Assert.False(stream.IsOpen);
    }
}
