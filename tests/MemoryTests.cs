/*
 * Tests that the main form's memory button drives the sensor exactly as the choices made in the
 * memory dialog say, with a socat pty pair playing the sensor. OnDialogs starts a WinForms timer
 * that, on each tick, finds the next visible dialog of the given type not yet handled and runs the
 * next scripted step on it. ReadList is always the first step: it picks the pty port and reads the
 * memory list. Show writes the settings before FormMain is created, and the tests then check the
 * lines the pty received, the graph points, the CSV and the port count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AccelViewer;
using Xunit;

// メインの画面がdlgMemDispの選択どおりにメモリを操作する
public class MemoryTests
{
    // 開いたメモリダイアログごとに次の手順を行う（MessageBoxを出すボタンは使わず、その結果を設定する）
    public static System.Windows.Forms.Timer OnDialogs<T>(params Action<T>[] arrStep) where T : Form
    {
        int iStep = 0;
        List<Form> lstDone = new List<Form>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        // Ticks run on the UI thread, so a step can touch an open dialog while its message loop is
        // running.
        timer.Interval = 50;
        timer.Tick += (sender, e) =>
        {
            // lstDone keeps a dialog that is still open after its step from being handled a second
            // time.
            T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !lstDone.Contains(f));
            // Dialogs that appear after every step has been used are left alone.
            if (dlg != null && iStep < arrStep.Length)
            {
                lstDone.Add(dlg);
                arrStep[iStep++](dlg);
            }
        };
        timer.Start();
        return timer;
    }

    // 最初のダイアログ：ptyのポートを選んでリストを読む
    static Action<dlgMemDisp> ReadList(PtyPair pty)
    {
        return dlg =>
        {
            ListBox listPort = DialogTests.Field<ListBox>(dlg, "listBox_PortNoPort1");
            // Items.Add returns the index of the new item, so the port just added becomes the
            // selection.
            listPort.SelectedIndex = listPort.Items.Add(pty.Port);
            DialogTests.Field<Button>(dlg, "button_readMemlist").PerformClick();
        };
    }

    static FormMain Show(string strFolder)
    {
        // The settings are written to disk before FormMain is constructed, so the form starts with
        // the memory command label, CSV name and output folder set here.
        settingData setting = DialogTests.Defaults();
        setting.m_strMemCmdLabel = "mem";
        setting.m_strMemCmdCsvFileName = "mem.csv";
        setting.m_strFolderName = strFolder;
        setting.writeAllSettingData();
        FormMain form = new FormMain();
        form.Show();
        return form;
    }

    [Fact]
    public void ReadListThenEntryIntoGraphAndCsv()
    {
        string strFolder = CmdTests.TempFolder();
        string strList = null;
        using (PtyPair pty = new PtyPair())
        {
            pty.Answer(FormMainTests.Sensor);
            FormMain form = Show(strFolder);
            // The second step runs on the dialog after the list has been read: it saves the list
            // text, picks init type 2 and memory entry 2, and closes the dialog with Yes.
            System.Windows.Forms.Timer timer = OnDialogs<dlgMemDisp>(ReadList(pty), dlg =>
            {
                strList = DialogTests.Field<TextBox>(dlg, "textBox_memList").Text;
                Assert.True(DialogTests.Field<Button>(dlg, "button_OK").Enabled);
                dlg.m_settingData.m_iInitType = 2;
                dlg.m_settingData.m_iMemDataNo = 2;
                dlg.DialogResult = DialogResult.Yes;
            });
            FormMainTests.Click(form, "button_memory");
            // The timer is stopped once the click returns, so it cannot act on forms opened later.
            timer.Stop();
            FormMainTests.Pump(300);
            Assert.Equal("1 : first run\r\n2 : second run\r\n", strList);
            // Memory entry 2 chosen in the dialog shows up on the wire as "memr 2".
            Assert.Equal(new[] { "memlr", "memr 2" }, FormMainTests.Received(pty));
            MyGraphControlAgeb graph = (MyGraphControlAgeb)form.m_arrGraph[0];
            Assert.Equal(4, graph.arrPointX.Length);
            // Four points spaced 10 apart on X, starting at 0.
            Assert.Equal(new[] { 0, 10, 20, 30 }, graph.arrPointX.Select(p => p.X));

            FormMainTests.Click(form, "button_stop");
            Assert.Equal(5, File.ReadAllLines(strFolder + "\\mem.csv").Length);
            form.Close();
        }
    }

    [Fact]
    public void ClearSendsMemers()
    {
        using (PtyPair pty = new PtyPair())
        {
            pty.Answer(FormMainTests.Sensor);
            FormMain form = Show(CmdTests.TempFolder());
            // Two steps here: the first dialog chooses init type 3 and closes with OK, and the
            // next dialog of the same type is cancelled.
            System.Windows.Forms.Timer timer = OnDialogs<dlgMemDisp>(ReadList(pty), dlg =>
            {
                dlg.m_settingData.m_iInitType = 3;
                dlg.DialogResult = DialogResult.OK;
            }, dlg => dlg.DialogResult = DialogResult.Cancel);
            FormMainTests.Click(form, "button_memory");
            timer.Stop();
            // Gives the Answer thread time to record the last line it received.
            Thread.Sleep(100);
            Assert.Equal(new[] { "memlr", "memers" }, FormMainTests.Received(pty));
            // After the cancel, no port is counted as open.
            Assert.Equal(0, form.m_iPortCount);
            form.Close();
        }
    }
}
