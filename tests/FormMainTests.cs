/*
 * Runs FormMain against a pseudo-terminal pair. The settings point a port at the pty, and Answer
 * is given Sensor, so each command line the form writes gets Sensor's byte chunks back; Received
 * lists the lines the form wrote. Show saves the settings before building the form, because the
 * form reads the config file when it starts. Pump runs the message loop so that timers and receive
 * handling happen before the asserts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AccelViewer;
using Xunit;

// メイン画面（Program.Mainが作るまま）：テストがptyの反対側でagebセンサーを演じる
public class FormMainTests
{
    // agebセンサー：計測・トリガ・メモリ読込にはokの後にレコード4件（100バイト：コマンドモードのままでも80バイトを超えるとバイナリで読まれる）、その他のコマンドにはok
    public static byte[][] Sensor(string strLine)
    {
        List<byte> lstRec = new List<byte>();
        // Record times are milliseconds of the current day, so they fall near the form's start
        // time, and each later record adds 10 ms.
        uint nNow = (uint)DateTime.Now.TimeOfDay.TotalMilliseconds;
        for (short i = 0; i < 4; i++)
        {
            // Each record carries i, 1..7, so its first value changes from record to record and
            // its fourth is always 3; the graph asserts below read these back.
            lstRec.AddRange(CmdTests.Rec("ageb", nNow + (uint)i * 10, i, 1, 2, 3, 4, 5, 6, 7));
        }
        if (strLine == "batt")
        {
            // No ok follows the volt line.
            return new[] { Encoding.ASCII.GetBytes("volt:3.700\r\n") };
        }
        if (strLine == "memlr")
        {
            return new[] { Encoding.ASCII.GetBytes("mem entry 1\r\nfirst run\r\nmem entry 2\r\nsecond run\r\nok\r\n") };
        }
        if (strLine.StartsWith("ageb ") || strLine.StartsWith("txtrg ") || strLine.StartsWith("memr "))
        {
            // Two chunks are sent: ok first, then all four records together, 4 * 25 = 100 bytes.
            return new[] { Encoding.ASCII.GetBytes("ok\r\n"), lstRec.ToArray() };
        }
        return new[] { Encoding.ASCII.GetBytes("ok\r\n") };
    }

    static settingData OnePort(PtyPair pty)
    {
        settingData setting = DialogTests.Defaults();
        setting.m_arrPortBattDat[0].bUsePort = true;
        setting.m_arrPortBattDat[0].strPortNo = pty.Port;
        setting.m_arrPortBattDat[0].strPortLabel = "p1";
        setting.m_strFolderName = CmdTests.TempFolder();
        return setting;
    }

    static FormMain Show(settingData setting)
    {
        // This must happen before new FormMain, since the form loads the config file when it is
        // created.
        setting.writeAllSettingData();
        FormMain form = new FormMain();
        form.Show();
        return form;
    }

    public static void Pump(int iMs)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < iMs)
        {
            // Lets timers and events queued for the UI thread run, and the Sleep keeps the loop
            // from spinning.
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static void Click(Form form, string strButton)
    {
        DialogTests.Field<Button>(form, strButton).PerformClick();
    }

    public static string[] Received(PtyPair pty)
    {
        lock (pty.Received)
        {
            // Copies the lines while holding a lock on the list object itself.
            return pty.Received.ToArray();
        }
    }

    [Fact]
    public void Start_MeasuresIntoGraphAndCsv_StopSendsStopAllAndCloses()
    {
        using (PtyPair pty = new PtyPair())
        {
            pty.Answer(Sensor);
            settingData setting = OnePort(pty);
            setting.m_arrPortBattDat[0].strCsvFileName = "m.csv";
            setting.m_arrPortBattDat[0].bOverWrite = true;
            setting.m_bBatteryCheck = true;
            FormMain form = Show(setting);
            Click(form, "button_start");
            Pump(600);
            Assert.Equal("", DialogTests.Field<Label>(form, "label_message").Text);
            Assert.Equal("ageb +000005000 3 10 1000", Received(pty)[0]);
            MyGraphControlAgeb graph = (MyGraphControlAgeb)form.m_arrGraph[0];
            Assert.Equal(4, graph.arrPointX.Length);
            // The third sample's x is its offset from the graph's time base, which the test only
            // bounds to 4000..5000.
            Assert.InRange(graph.arrPointX[2].X, 4000, 5000);
            // The X trace takes the fourth value (3), and GX takes the first value, i = 2.
            Assert.Equal(3, graph.arrPointX[2].Y);
            Assert.Equal(2, graph.arrPointGX[2].Y);
            Assert.Contains("batt", Received(pty));
            // With battery check on, starting sends batt, and the volt reply is parsed to 3.7.
            Assert.Equal(3.7f, ((AgebCmd)form.m_arrCmd[0]).getBattDat());

            Click(form, "button_stop");
            Assert.Equal("stop all", Received(pty).Last());
            // Stop closes the port and clears it to null.
            Assert.Null(form.m_arrPort[0].Port);
            string[] lines = File.ReadAllLines(setting.m_strFolderName + "\\m.csv");
            // The title line plus the four records.
            Assert.Equal(5, lines.Length);
            Assert.StartsWith("ageb,,", lines[4]);
            form.Close();
        }
    }

    [Fact]
    public void Start_SkipsPortThatCannotOpen()
    {
        using (PtyPair pty = new PtyPair())
        {
            pty.Answer(Sensor);
            settingData setting = OnePort(pty);
            setting.m_arrPortBattDat[1] = setting.m_arrPortBattDat[0];
            // Entry 0 cannot be opened, and the pty port moves to entry 1.
            setting.m_arrPortBattDat[0] = new dataPortBattery { bUsePort = true, strPortNo = "/tmp/no-such-port", strPortLabel = "", strCsvFileName = "" };
            FormMain form = Show(setting);
            Click(form, "button_start");
            Assert.Contains("/tmp/no-such-port", DialogTests.Field<Label>(form, "label_message").Text);
            // Only the pty port is counted, and it ends up at index 0.
            Assert.Equal(1, form.m_iPortCount);
            Assert.True(form.m_arrPort[0].IsOpen);
            Assert.StartsWith("ageb ", Received(pty)[0]);
            form.Close();
        }
    }

    [Fact]
    public void TriggerMode_SendsTxtrgAndStreams_StopSendsStopTxtrg()
    {
        using (PtyPair pty = new PtyPair())
        {
            pty.Answer(Sensor);
            settingData setting = DialogTests.Defaults();
            setting.m_flgTrgMode = true;
            setting.m_strTrgCmdRcvPort = pty.Port;
            setting.m_strTrgCmdSndPort = pty.Port;
            setting.m_strTrgBDaddress = "0012AB";
            setting.m_iTrgTimeHH = 1;
            setting.m_iTrgTimeMM = 2;
            setting.m_iTrgTimeSS = 3;
            setting.m_strTrgX = "100";
            FormMain form = Show(setting);
            Click(form, "button_start");
            Pump(400);
            // The trigger time 01:02:03 is 3723000 ms; only X has a value, and the other five
            // slots are n.
            Assert.Equal("txtrg 0012AB +003723000 100 n n n n n", Received(pty)[0]);
            Assert.Equal(4, ((MyGraphControlAgeb)form.m_arrGraph[0]).arrPointX.Length);
            Click(form, "button_stop");
            // Gives the written lines time to reach Received.
            Thread.Sleep(200);
            // Exactly two lines follow the txtrg: stop txtrg, then stop all.
            Assert.Equal(new[] { "stop txtrg", "stop all" }, Received(pty).Skip(1));
            form.Close();
        }
    }

    [Fact]
    public void Closing_WhileMeasuring_StopsAndClosesPorts()
    {
        using (PtyPair pty = new PtyPair())
        {
            pty.Answer(Sensor);
            FormMain form = Show(OnePort(pty));
            Click(form, "button_start");
            // Closing without pressing Stop still sends stop all and releases the port.
            form.Close();
            Assert.Equal("stop all", Received(pty).Last());
            Assert.Null(form.m_arrPort[0].Port);
        }
    }

    // 途中で切れた設定ファイル：既定値で起動し、設定ファイルを書き直す
    [Fact]
    public void Start_CutSettingsFileGivesDefaults()
    {
        settingData setting = DialogTests.Defaults();
        setting.m_strFolderName = "/tmp/cut";
        setting.writeAllSettingData();
        string strPath = AppDomain.CurrentDomain.BaseDirectory + @"\" + "config";
        // Keeping only the first 30 lines cuts the file partway through.
        File.WriteAllLines(strPath, File.ReadAllLines(strPath).Take(30));
        FormMain form = new FormMain();
        form.Show();
        // The cut file is not used, and the form runs on the defaults, whose folder is "c:\".
        Assert.Equal("c:\\", form.m_settingData.m_strFolderName);
        // The form rewrote a complete file, so a new read succeeds.
        Assert.True(new settingData().readAllSettingData());
        form.Close();
    }

    [Fact]
    public void Settings_OkWritesTheEditedSettings()
    {
        FormMain form = Show(DialogTests.Defaults());
        // Acts on the settings dialog while the button_setting click is still waiting: it edits
        // port 3's label and presses OK.
        System.Windows.Forms.Timer timer = MemoryTests.OnDialogs<DlgPortAndBattery>(dlg =>
        {
            DialogTests.Field<TextBox>(dlg, "textBox_labelPort3").Text = "edited";
            DialogTests.Field<Button>(dlg, "button_OK").PerformClick();
        });
        Click(form, "button_setting");
        timer.Stop();
        settingData read = new settingData();
        read.readAllSettingData();
        // Port 3 is index 2, and pressing OK saved the edit to the config file.
        Assert.Equal("edited", read.m_arrPortBattDat[2].strPortLabel);
        form.Close();
    }
}
