/*
 * Shows the settings dialogs on a running Windows Forms message loop. Private designer controls
 * are reached through Field and edited, buttons are pressed with PerformClick, and the test checks
 * what was written back into a settingData that Defaults loads from a freshly recreated config
 * file. A message box raised during OK is found and closed by a timer, which treats any open form
 * other than the dialog as the box.
 */
using System.Reflection;
using System.Windows.Forms;
using AccelViewer;
using Xunit;

// ダイアログ（Xvfb上）：設定値の表示と、OK・読込ボタンで書き戻す値
public class DialogTests
{
    public static T Field<T>(object form, string strName)
    {
        // Designer controls are private instance fields; a misspelled name makes GetField return
        // null, and the call throws.
        return (T)form.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    public static settingData Defaults()
    {
        settingData setting = new settingData();
        // Deleting the file first makes readAllSettingData fall back to the defaults and write a
        // new config file.
        setting.DeleteSettingDataFile();
        setting.readAllSettingData();
        return setting;
    }

    [Fact]
    public void DlgPortAndBattery_ShowsSettingsAndOkWritesEdited()
    {
        settingData setting = Defaults();
        setting.m_arrPortBattDat[0].strPortLabel = "left";
        setting.m_strBatteryMid = "3.6";
        DlgPortAndBattery dlg = new DlgPortAndBattery();
        // setData takes the object by reference, and pressing OK writes back into this same
        // instance.
        dlg.setData(ref setting);
        dlg.Show();
        TextBox textLabel = Field<TextBox>(dlg, "textBox_labelPort1");
        Assert.Equal("left", textLabel.Text);
        Assert.Equal("3.6", Field<TextBox>(dlg, "textBox_batteryMid").Text);

        textLabel.Text = "right";
        Field<CheckBox>(dlg, "checkBox_PortNo2").Checked = true;
        Field<TextBox>(dlg, "textBox_folderName").Text = "/tmp/out";
        Field<Button>(dlg, "button_OK").PerformClick();
        Assert.Equal(DialogResult.OK, dlg.DialogResult);
        Assert.Equal("right", setting.m_arrPortBattDat[0].strPortLabel);
        Assert.True(setting.m_arrPortBattDat[1].bUsePort);
        // Checking port 2 fills its port name with the first detected serial port.
        Assert.Equal(DetectComPort.DetectSerialPorts.get()[0], setting.m_arrPortBattDat[1].strPortNo);
        Assert.Equal("/tmp/out", setting.m_strFolderName);
    }

    // 起動時刻の欄が空、またはＡＤ値トリガが範囲（-1023～1023）外でOK：メッセージを出し、閉じずに待つ
    [Fact]
    public void DlgPortAndBattery_OutOfRangeInputShowsMessageAndStaysOpen()
    {
        settingData setting = Defaults();
        DlgPortAndBattery dlg = new DlgPortAndBattery();
        dlg.setData(ref setting);
        dlg.Show();
        Field<MaskedTextBox>(dlg, "maskedTextBox_trgTimeHH").Text = "";
        string strShown = null;
        // PerformClick blocks while the modal message box is open, and this timer ticks inside
        // that box's loop, records its title and closes it.
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form != dlg)
                {
                    strShown = form.Text;
                    form.Close();
                    return;
                }
            }
        };
        timer.Start();
        Field<Button>(dlg, "button_OK").PerformClick();
        // With the hour field empty, the message appears, the dialog does not close with OK, the
        // cursor is reset and the hour keeps its default of 23.
        Assert.Equal("トリガ起動入力値チェック", strShown);
        Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
        Assert.Equal(Cursors.Default, dlg.Cursor);
        Assert.Equal(23, setting.m_iTrgTimeHH);

        Field<MaskedTextBox>(dlg, "maskedTextBox_trgTimeHH").Text = "23";
        // 1024 is one past the largest allowed AD trigger, 1023.
        Field<TextBox>(dlg, "textBox_trgAD1").Text = "1024";
        strShown = null;
        Field<Button>(dlg, "button_OK").PerformClick();
        timer.Stop();
        Assert.Equal("error!", strShown);
        Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
        dlg.Close();
    }

    [Fact]
    public void DlgMemDisp_ShowsEntriesAndReadButtonAsksForList()
    {
        settingData setting = Defaults();
        setting.m_iInitType = 0;
        dataReceiveMemlrCmd memlr = new dataReceiveMemlrCmd();
        memlr.init();
        memlr.arrMemlrData[0] = "1 12:00:00";
        memlr.arrMemlrData[1] = "2 13:00:00";
        dlgMemDisp dlg = new dlgMemDisp();
        dlg.setData(ref setting);
        dlg.setListData(memlr);
        dlg.Show();
        // Each non-empty entry is listed as its 1-based index, " : ", the entry and CRLF, and
        // empty slots are left out.
        Assert.Equal("1 : 1 12:00:00\r\n2 : 2 13:00:00\r\n", Field<TextBox>(dlg, "textBox_memList").Text);

        Field<TextBox>(dlg, "textBox_labelPort1").Text = "mem";
        Field<Button>(dlg, "button_readMemlist").PerformClick();
        // The read button sets init type 1, copies the label field into m_strMemCmdLabel and
        // closes with OK.
        Assert.Equal(1, setting.m_iInitType);
        Assert.Equal("mem", setting.m_strMemCmdLabel);
        Assert.Equal(DialogResult.OK, dlg.DialogResult);
    }
}
