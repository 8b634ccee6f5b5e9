/*
 * Checks MyFileAccess, whose open returns false on success and true on failure, then the
 * settingData round trip through the config file beside the executable, then the port-name sort of
 * NumComparer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// CSVファイル、設定ファイル、ポート名の並び
public class FileAndSettingTests
{
    [Fact]
    public void MyFileAccess_NewFileWithTitleThenAppendWithout()
    {
        string strPath = Path.Combine(CmdTests.TempFolder(), "f.csv");
        MyFileAccess fa = new MyFileAccess();
        // A new file gets a title line holding the current date, followed by the rows.
        Assert.False(fa.open(strPath, true));
        string strRow = "row1";
        fa.write(ref strRow);
        fa.close();
        string[] lines = File.ReadAllLines(strPath);
        Assert.Equal(2, lines.Length);
        Assert.Equal(DateTime.Now.Date, DateTime.Parse(lines[0]).Date);

        // false appends to the file without writing a new title.
        Assert.False(fa.open(strPath, false));
        strRow = "row2";
        fa.write(ref strRow);
        fa.close();
        Assert.Equal(new[] { lines[0], "row1", "row2" }, File.ReadAllLines(strPath));

        // true on an existing file cuts it back to only the title line.
        Assert.False(fa.open(strPath, true));
        fa.close();
        Assert.Single(File.ReadAllLines(strPath));
    }

    [Fact]
    public void MyFileAccess_MissingFolderGivesTrueAndWritesNothing()
    {
        string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        MyFileAccess fa = new MyFileAccess();
        // With a missing folder, open returns true, no file is opened and the folder is not
        // created; openCsvFile passes on the same failure.
        Assert.True(fa.open(Path.Combine(strFolder, "f.csv"), true));
        Assert.False(fa.IsOpen());
        Assert.False(Directory.Exists(strFolder));
        Assert.True(new AgebCmd().openCsvFile(Path.Combine(strFolder, "sub"), "f.csv", false));
    }

    [Fact]
    public void SettingData_DefaultsThenChangesSurviveThenDelete()
    {
        string strPath = AppDomain.CurrentDomain.BaseDirectory + @"\" + "config";
        settingData setting = new settingData();
        setting.DeleteSettingDataFile();
        // With no config file, the read returns false, loads the defaults and writes the file.
        Assert.False(setting.readAllSettingData());
        Assert.True(File.Exists(strPath));
        Assert.Equal(5, setting.m_iTimeWidth);
        Assert.Equal(100, setting.m_Sampling.iDrawInterval);

        setting.m_flgTrgMode = true;
        setting.m_strTrgGZ = "30";
        setting.m_arrPortBattDat[6].bUsePort = true;
        setting.m_arrPortBattDat[6].strPortNo = "/dev/ttyUSB0";
        setting.m_arrPortBattDat[6].bSniff = true;
        // A negative int has to survive the text round trip.
        setting.m_iColorAD2 = -16776961;
        setting.m_strMemCmdCsvFileName = "mem.csv";
        setting.m_Sampling.iStartTimeMargin = 2;
        setting.writeAllSettingData();

        settingData read = new settingData();
        Assert.True(read.readAllSettingData());
        Assert.True(read.m_flgTrgMode);
        Assert.Equal("30", read.m_strTrgGZ);
        Assert.True(read.m_arrPortBattDat[6].bUsePort);
        Assert.Equal("/dev/ttyUSB0", read.m_arrPortBattDat[6].strPortNo);
        Assert.True(read.m_arrPortBattDat[6].bSniff);
        Assert.False(read.m_arrPortBattDat[5].bUsePort);
        Assert.Equal(-16776961, read.m_iColorAD2);
        Assert.Equal("mem.csv", read.m_strMemCmdCsvFileName);
        Assert.Equal(2, read.m_Sampling.iStartTimeMargin);
        // The test never set this field, so it reads back as the default "NON".
        Assert.Equal("NON", read.m_strPasswordInfo);

        // A wrong password returns false and leaves the stored info unchanged.
        Assert.False(read.checkPassword("wrong"));
        Assert.Equal("NON", read.m_strPasswordInfo);

        Assert.True(read.DeleteSettingDataFile());
        Assert.False(File.Exists(strPath));
    }

    [Fact]
    public void NumComparer_OrdersByPortNumber()
    {
        List<string> lstPort = new List<string> { "COM10", "COM9", "COM1" };
        // Sorts by the numeric suffix; plain string order would put COM10 before COM9.
        lstPort.Sort(new NumComparer());
        Assert.Equal(new[] { "COM1", "COM9", "COM10" }, lstPort);
    }
}
