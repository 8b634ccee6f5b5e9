/*
 * Drives the four sensor command classes (ageb, agb, gyb, senb) without a port. A handler on
 * OnWriteCmd captures each command string the Send methods emit, and byte records built by Rec are
 * fed straight into RespBin as if they had been received. Each per-model test sends the
 * measurement and trigger commands, then opens a CSV file, feeds one record while time is written
 * in decimal and one after setWriteTimeFormat(true), and closes the file. It then checks both the
 * parsed lists from getRspBinDat and the CSV rows. Other tests record a pending command with a Set
 * method, feed a reply and read the outcome through GetRetCmd; parallel runs are turned off for
 * the whole assembly because tests change the current culture and share one config file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 4機種のコマンドクラス：送るコマンド文字列と、センサーから受けた応答・レコードの解析
public class CmdTests
{
    // センサーが送るレコード：機種名、時刻(4バイト)、16ビット値(上位バイトが先)、0xC1
    public static byte[] Rec(string strTag, uint nTime, params short[] arrVal)
    {
        // Tag bytes come first with no length or separator, so an ageb record with eight values is
        // 4 + 4 + 16 + 1 = 25 bytes.
        List<byte> lst = new List<byte>(Encoding.ASCII.GetBytes(strTag));
        // BitConverter gives machine byte order, which is little-endian on the usual platforms, so
        // reversing puts the most significant time byte first, as the sensor sends it.
        lst.AddRange(BitConverter.GetBytes(nTime).Reverse());
        foreach (short v in arrVal)
        {
            // High byte then low byte, so -2 (0xFFFE) becomes FF FE and negative values round-trip
            // as two's complement.
            lst.Add((byte)(v >> 8));
            lst.Add((byte)v);
        }
        // 0xC1 closes each record.
        lst.Add(0xC1);
        return lst.ToArray();
    }

    public static string TempFolder()
    {
        // Each call makes a new GUID-named folder, so CSV files from different tests cannot
        // collide.
        string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(strFolder);
        return strFolder;
    }

    static List<string> Capture(CmdResp cmd)
    {
        List<string> lstSent = new List<string>();
        // The handler returns true for every write and ignores the bRespBin flag, keeping only the
        // text in send order.
        cmd.OnWriteCmd += (bRespBin, text) => { lstSent.Add(text); return true; };
        return lstSent;
    }

    // 12:34:56.789 のレコードを10進数、次を時刻形式でCSVに書く
    const uint TIME = 45296789;

    static string[] CsvLines(string strFolder, string strName)
    {
        return File.ReadAllLines(strFolder + "\\" + strName);
    }

    [Fact]
    public void Ageb_CommandsAndRecordToListsAndCsv()
    {
        AgebCmd cmd = new AgebCmd();
        List<string> lstSent = Capture(cmd);
        // false puts '+' before the time padded to nine digits (5000 -> +000005000); true sends
        // the number as it is.
        cmd.SendAgebCmd(false, 5000, 10, 20, 3);
        cmd.SendAgebCmd(true, 312345678, 10, 20, 3);
        // Ageb takes nine trigger values, copied into the txtrg line in the given order after the
        // address and the time.
        cmd.SendTrgCmd("0012AB", false, "000005000", "100", "n", "n", "n", "n", "n", "1", "2");
        cmd.SendTrgCmd("0012AB", true, "412000000", "n", "n", "n", "50", "n", "n", "n", "n");
        Assert.Equal(new[] { "ageb +000005000 10 20 3", "ageb 312345678 10 20 3",
            "txtrg 0012AB +000005000 100 n n n n n 1 2", "txtrg 0012AB 412000000 n n n 50 n n n n" }, lstSent);

        string strFolder = TempFolder();
        // openCsvFile returns false on success; true as the third argument starts a new file with
        // a title line.
        Assert.False(cmd.openCsvFile(strFolder, "a.csv", true));
        // Written with decimal time: 45296789 is the millisecond count of 12:34:56.789.
        cmd.RespBin(null, new List<byte>(Rec("ageb", TIME, 1, -2, 3, -4, 5, -6, 700, 800)));
        cmd.setWriteTimeFormat(true);
        // After the switch the time column is HHMMSSmmm, so TIME + 1 = 12:34:56.790 is written as
        // 123456790.
        cmd.RespBin(null, new List<byte>(Rec("ageb", TIME + 1, 11, 12, 13, 14, 15, 16, 17, 18)));
        cmd.closeCsvFile();

        dataReceiveAgebCmd data = null;
        // One list entry per record in receive order; the first value goes to GX, the sixth to AZ
        // and the eighth to AD2.
        cmd.getRspBinDat(ref data);
        Assert.Equal(new[] { (int)TIME, (int)TIME + 1 }, data.time);
        Assert.Equal(new[] { 1, 11 }, data.GX);
        Assert.Equal(new[] { -6, 16 }, data.AZ);
        Assert.Equal(new[] { 800, 18 }, data.AD2);
        string[] lines = CsvLines(strFolder, "a.csv");
        Assert.Equal(3, lines.Length);
        // Row layout is tag, an empty column, time, then the values as signed decimals.
        Assert.Equal("ageb,,45296789,1,-2,3,-4,5,-6,700,800", lines[1]);
        Assert.Equal("ageb,,123456790,11,12,13,14,15,16,17,18", lines[2]);
    }

    [Fact]
    public void Agb_CommandsAndRecordToListsAndCsv()
    {
        AccelViewerHybrid.AgbCmd cmd = new AccelViewerHybrid.AgbCmd();
        List<string> lstSent = Capture(cmd);
        cmd.SendAgbCmd(false, 5000, 10, 20, 3);
        cmd.SendAgbCmd(true, 312345678, 10, 20, 3);
        // Agb takes six trigger values and passes them through in order.
        cmd.SendTrgCmd("0012AB", false, "000005000", "100", "n", "n", "n", "n", "7");
        cmd.SendTrgCmd("0012AB", true, "412000000", "n", "n", "n", "n", "n", "n");
        Assert.Equal(new[] { "agb +000005000 10 20 3", "agb 312345678 10 20 3",
            "txtrg 0012AB +000005000 100 n n n n 7", "txtrg 0012AB 412000000 n n n n n n" }, lstSent);

        string strFolder = TempFolder();
        Assert.False(cmd.openCsvFile(strFolder, "a.csv", true));
        cmd.RespBin(null, new List<byte>(Rec("agb", TIME, 1, -2, 3, -4, 5, -6)));
        cmd.setWriteTimeFormat(true);
        cmd.RespBin(null, new List<byte>(Rec("agb", TIME + 1, 11, 12, 13, 14, 15, 16)));
        cmd.closeCsvFile();

        dataReceiveAgbCmd data = null;
        cmd.getRspBinDat(ref data);
        Assert.Equal(new[] { (int)TIME, (int)TIME + 1 }, data.time);
        // For agb the first value lands in AX and the sixth in GZ.
        Assert.Equal(new[] { 1, 11 }, data.AX);
        Assert.Equal(new[] { -6, 16 }, data.GZ);
        string[] lines = CsvLines(strFolder, "a.csv");
        Assert.Equal(3, lines.Length);
        Assert.Equal("agb,,45296789,1,-2,3,-4,5,-6", lines[1]);
        Assert.Equal("agb,,123456790,11,12,13,14,15,16", lines[2]);
    }

    [Fact]
    public void Gyb_CommandsAndRecordToListsAndCsv()
    {
        GybCmd cmd = new GybCmd();
        List<string> lstSent = Capture(cmd);
        cmd.SendGybCmd(false, 5000, 10, 20, 3);
        cmd.SendGybCmd(true, 312345678, 10, 20, 3);
        // Gyb takes three trigger values and puts them in the last three of six slots after three
        // n's, so "100 n n" becomes "n n n 100 n n".
        cmd.SendTrgCmd("0012AB", false, "000005000", "100", "n", "n");
        cmd.SendTrgCmd("0012AB", true, "412000000", "n", "n", "9");
        Assert.Equal(new[] { "gyb +000005000 10 20 3", "gyb 312345678 10 20 3",
            "txtrg 0012AB +000005000 n n n 100 n n", "txtrg 0012AB 412000000 n n n n n 9" }, lstSent);

        string strFolder = TempFolder();
        Assert.False(cmd.openCsvFile(strFolder, "g.csv", true));
        cmd.RespBin(null, new List<byte>(Rec("gyb", TIME, 1, -2, 3)));
        cmd.setWriteTimeFormat(true);
        cmd.RespBin(null, new List<byte>(Rec("gyb", TIME + 1, 11, 12, 13)));
        cmd.closeCsvFile();

        dataReceiveGybCmd data = null;
        cmd.getRspBinDat(ref data);
        Assert.Equal(new[] { (int)TIME, (int)TIME + 1 }, data.time);
        // GY holds shorts, unlike the int lists of the other models.
        Assert.Equal(new short[] { -2, 12 }, data.GY);
        string[] lines = CsvLines(strFolder, "g.csv");
        Assert.Equal(3, lines.Length);
        Assert.Equal("gyb,,45296789,1,-2,3", lines[1]);
        Assert.Equal("gyb,,123456790,11,12,13", lines[2]);
    }

    [Fact]
    public void Senb_CommandsAndRecordToListsAndCsv()
    {
        SenbCmd cmd = new SenbCmd();
        List<string> lstSent = Capture(cmd);
        cmd.SendSenbCmd(false, 5000, 10, 20, 3);
        cmd.SendSenbCmd(true, 312345678, 10, 20, 3);
        // Senb also takes three values, but it puts them in the first three slots, followed by
        // three n's.
        cmd.SendTrgCmd("0012AB", false, "000005000", "100", "n", "n");
        cmd.SendTrgCmd("0012AB", true, "412000000", "n", "n", "9");
        Assert.Equal(new[] { "senb +000005000 10 20 3", "senb 312345678 10 20 3",
            "txtrg 0012AB +000005000 100 n n n n n", "txtrg 0012AB 412000000 n n 9 n n n" }, lstSent);

        string strFolder = TempFolder();
        Assert.False(cmd.openCsvFile(strFolder, "s.csv", true));
        cmd.RespBin(null, new List<byte>(Rec("senb", TIME, 1, -2, 3)));
        cmd.setWriteTimeFormat(true);
        cmd.RespBin(null, new List<byte>(Rec("senb", TIME + 1, 11, 12, 13)));
        cmd.closeCsvFile();

        dataReceiveSenbCmd data = null;
        cmd.getRspBinDat(ref data);
        Assert.Equal(new[] { (int)TIME, (int)TIME + 1 }, data.time);
        Assert.Equal(new[] { -2, 12 }, data.Y);
        string[] lines = CsvLines(strFolder, "s.csv");
        Assert.Equal(3, lines.Length);
        Assert.Equal("senb,,45296789,1,-2,3", lines[1]);
        Assert.Equal("senb,,123456790,11,12,13", lines[2]);
    }

    [Fact]
    public void GetRetCmd_OkNgAndNoReply()
    {
        AccelViewerHybrid.AgbCmd cmd = new AccelViewerHybrid.AgbCmd();
        string[] arrToken = { "agb", "+000005000", "10", "20", "3" };
        // The Set method only records the pending command without writing anything, so a reply can
        // be fed straight in.
        cmd.SetAgbCmd(false, 5000, 10, 20, 3);
        // With ok, RespLine returns false and the result code is 0.
        Assert.False(cmd.RespLine(arrToken, "ok"));
        Assert.Equal(0, cmd.GetRetCmd());
        cmd.SetAgbCmd(false, 5000, 10, 20, 3);
        // NG gives code 1, again with false from RespLine.
        Assert.False(cmd.RespLine(arrToken, "NG"));
        Assert.Equal(1, cmd.GetRetCmd());
        cmd.SetAgbCmd(false, 5000, 10, 20, 3);
        // The command name followed by '?' gives code 2, and RespLine returns true.
        Assert.True(cmd.RespLine(arrToken, "agb?"));
        Assert.Equal(2, cmd.GetRetCmd());
    }

    [Fact]
    public void BinaryMode_OkToStopAllAndVoltReply()
    {
        // 小数点がカンマの地域でも電圧は"."で読む
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE uses a comma as the decimal separator, so a culture-dependent parse of "3.705"
        // would fail or misread it; the finally block restores the culture for the other tests.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            GybCmd cmd = new GybCmd();
            cmd.SetStopAllCmd();
            // Even in binary mode, a volt line and ok arriving in one read are parsed as text
            // lines.
            cmd.RespBin(null, new List<byte>(Encoding.ASCII.GetBytes("volt:3.705\r\nok\r\n")));
            Assert.Equal(3.705f, cmd.getBattDat());
            Assert.Equal(0, cmd.GetRetCmd());
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    /// <summary>
    /// Builds an ok line followed directly by a record in one buffer, as the sensor sends after
    /// accepting a command.
    /// </summary>
    static List<byte> OkThen(byte[] arrRec)
    {
        List<byte> lst = new List<byte>(Encoding.ASCII.GetBytes("ok\r\n"));
        lst.AddRange(arrRec);
        return lst;
    }

    // okの後に同じ受信でレコードが続いても、okとレコードを読む
    [Fact]
    public void BinaryMode_OkFollowedByRecordInOneRead()
    {
        AgebCmd ageb = new AgebCmd();
        ageb.SetStopAllCmd();
        // Each model's parser must take the ok as the reply and still keep the record behind it.
        ageb.RespBin(null, OkThen(Rec("ageb", TIME, 1, 2, 3, 4, 5, 6, 7, 8)));
        Assert.Equal(0, ageb.GetRetCmd());
        AccelViewerHybrid.AgbCmd agb = new AccelViewerHybrid.AgbCmd();
        agb.SetStopAllCmd();
        agb.RespBin(null, OkThen(Rec("agb", TIME, 1, 2, 3, 4, 5, 6)));
        Assert.Equal(0, agb.GetRetCmd());
        GybCmd gyb = new GybCmd();
        gyb.SetStopAllCmd();
        gyb.RespBin(null, OkThen(Rec("gyb", TIME, 1, 2, 3)));
        Assert.Equal(0, gyb.GetRetCmd());
        SenbCmd senb = new SenbCmd();
        senb.SetStopAllCmd();
        senb.RespBin(null, OkThen(Rec("senb", TIME, 4, 5, 6)));
        Assert.Equal(0, senb.GetRetCmd());
        dataReceiveSenbCmd data = null;
        senb.getRspBinDat(ref data);
        // Z holds the third value, 6, so the record after the ok was parsed and not dropped.
        Assert.Equal(new[] { 6 }, data.Z);
    }

    [Fact]
    public void BinaryMode_SkipsToNextC1ThenReadsRecord()
    {
        SenbCmd cmd = new SenbCmd();
        // Five junk bytes, including an 's' and a 0xC1, come before the real record, and only the
        // real record may end up in the lists.
        List<byte> lstRx = new List<byte>(new byte[] { 0x12, 0x34, (byte)'s', 0x00, 0xC1 });
        lstRx.AddRange(Rec("senb", TIME, 4, 5, 6));
        cmd.RespBin(null, lstRx);
        dataReceiveSenbCmd data = null;
        cmd.getRspBinDat(ref data);
        Assert.Equal(new[] { (int)TIME }, data.time);
        Assert.Equal(new[] { 6 }, data.Z);
    }

    [Fact]
    public void Memlr_AnswerFillsEntries()
    {
        AgebCmd cmd = new AgebCmd();
        string[] arrToken = { "memlr" };
        cmd.SetMemlrCmd(true);
        // The "mem entry N" header lines are not stored. Each entry line is trimmed, a tab becomes
        // two spaces, and ok ends the list with code 0.
        foreach (string strLine in new[] { "mem entry 1", " 1 12:00:00\t100 ", "mem entry 2", "2 13:00:00", "ok" })
        {
            Assert.True(cmd.RespLine(arrToken, strLine));
        }
        Assert.Equal(0, cmd.GetRetCmd());
        dataReceiveMemlrCmd memlr = null;
        cmd.getRspMemlrDat(ref memlr);
        // Slots after the received entries hold empty strings, not null.
        Assert.Equal(new[] { "1 12:00:00  100", "2 13:00:00", "", "" }, memlr.arrMemlrData.Take(4));
    }

    /// <summary>
    /// This subclass exists only to expose m_strCmd, which SetSettCmd fills without writing it
    /// anywhere.
    /// </summary>
    class SettProbe : GybCmd
    {
        public string Cmd { get { return m_strCmd; } }
    }

    [Fact]
    public void Sett_DayOfWeekAndMillisecondOfDay()
    {
        SettProbe cmd = new SettProbe();
        // 2026/12/10 は木曜日(4)
        cmd.SetSettCmd(false, new DateTime(2026, 12, 10, 1, 2, 3, 4));
        // The string is '+', then day of week 4, then milliseconds of the day: 1*3600000 + 2*60000
        // + 3*1000 + 4 = 3723004, padded to eight digits.
        Assert.Equal("sett +403723004", cmd.Cmd);
        cmd.SetSettCmd(true, new DateTime(2026, 12, 13, 23, 59, 59, 999));
        // The second date is a Sunday (day 0), and 23:59:59.999 is 86399999, the last millisecond
        // of the day; true drops the '+'.
        Assert.Equal("sett 086399999", cmd.Cmd);
    }
}
