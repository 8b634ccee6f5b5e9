/*
 * Holds the application's settings in public fields and saves them as one value per line in a text
 * file named config in the application base directory. readAllSettingData walks the lines,
 * recognizes the [Port&Battery], [Sampling] and [ACCEPT] headers and reads the values after each
 * purely by position. When the file is absent it loads defaults, writes them through
 * writeAllSettingData and returns false. writeAllSettingData emits the same values in the same
 * order the reader consumes them, so a field added to one method must be added to the other at the
 * matching spot. checkPassword updates the [ACCEPT] value and saves the whole file again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;


/// <summary>
/// One port's settings; in the file each is the header "[Port No.n]" followed by six lines in field
/// order, with each bool written as "1" or "0".
/// </summary>
public class dataPortBattery
{
    public bool bUsePort;
    public string strPortNo;
    public string strPortLabel;
    public bool bSniff;
    public string strCsvFileName;
    public bool bOverWrite;
}

/// <summary>
/// Nine integers read and written in declaration order as the lines after the [Sampling] header;
/// each must parse as an Int32.
/// </summary>
public class dataSampling
{
    public int iSamplingMode;
    public int iSamplingTime;
    public int iAverageCount;
    public int iCommandMode;
    public int iSamplingCount;
    public int iSetCount;
    public int iRepeatCount;
    public int iDrawInterval;
    public int iStartTimeMargin;
}

/// <summary>
/// Disposing does not save anything; changes made to the fields persist only when
/// writeAllSettingData is called.
/// </summary>
public class settingData : IDisposable
{
    /// <summary>
    /// Trigger values are read only when "[TRG_MODE]" directly follows "[Port&amp;Battery]"; each
    /// bool here and below is stored as "1" or "0", and any other text reads back as false.
    /// </summary>
    public bool m_flgTrgMode;
    public int m_iTrgTimeHH;
    public int m_iTrgTimeMM;
    public int m_iTrgTimeSS;
    public string m_strTrgX;
    public string m_strTrgY;
    public string m_strTrgZ;
    public string m_strTrgGX;
    public string m_strTrgGY;
    public string m_strTrgGZ;
    public string m_strTrgAD1;
    public string m_strTrgAD2;
    public string m_strTrgCmdSndPort;
    public string m_strTrgBDaddress;
    public string m_strTrgCmdRcvPort;
    public string m_strTrgCmdLabel;
    public bool m_flgTrgCmdSniff;
    public string m_strTrgCmdCsvFileName;
    public bool m_flgTrgCmdOverWrite;
    /// <summary>
    /// Seven entries created by the constructor; entry i is saved under the header "[Port
    /// No.{i+1}]", so index 0 is "[Port No.1]".
    /// </summary>
    public dataPortBattery[] m_arrPortBattDat;
    public string m_strFolderName;
    public bool m_bWriteTimeFormat;
    public bool m_flgMemModeUse;
    public bool m_flgMemMode;
    public bool m_flgMemAndBtSend;
    /// <summary>
    /// Battery thresholds are kept and saved as text and are not parsed in this class; the defaults
    /// are "3.9", "3.5" and "3.25".
    /// </summary>
    public string m_strBatteryHigh;
    public string m_strBatteryMid;
    public string m_strBatteryLow;
    public bool m_bBatteryCheck;
    public bool m_flgDispAccel;
    public bool m_flgDispAX;
    public bool m_flgDispAY;
    public bool m_flgDispAZ;
    public bool m_flgDispGyro;
    public bool m_flgDispGX;
    public bool m_flgDispGY;
    public bool m_flgDispGZ;
    public bool m_flgDispAD;
    public bool m_flgDispAD1;
    public bool m_flgDispAD2;
    public int m_iTimeWidth;
    public int m_iMAXMG;
    public int m_iMAXDPS;
    public int m_iMAXAD;
    /// <summary>
    /// Colors are stored as the Int32 from Color.ToArgb and parsed back with Convert.ToInt32.
    /// </summary>
    public int m_iColorAX;
    public int m_iColorAY;
    public int m_iColorAZ;
    public int m_iColorGX;
    public int m_iColorGY;
    public int m_iColorGZ;
    public int m_iColorAD1;
    public int m_iColorAD2;
    /// <summary>
    /// Created in the constructor and filled in place by the reader, so a caller holding this
    /// reference sees the loaded values.
    /// </summary>
    public dataSampling m_Sampling;
    /// <summary>
    /// m_iMemDataNo, m_iInitType, m_flgChangePort and m_flgRunning are neither saved nor loaded by
    /// the file methods here.
    /// </summary>
    public int m_iMemDataNo;
    public string m_strMemCmdPort;
    public string m_strMemCmdLabel;
    public string m_strMemCmdCsvFileName;
    public bool m_flgMemCmdOverWrite;
    public int m_iInitType;
    public bool m_flgChangePort;
    /// <summary>
    /// Starts as "" from the constructor, defaults to "NON" when no file exists, becomes "ACCEPT"
    /// after a matching checkPassword, and is saved as the line after "[ACCEPT]".
    /// </summary>
    public string m_strPasswordInfo;
    public bool m_flgRunning;

    /// <summary>
    /// Full path of the settings file, fixed in the constructor; every read, write and delete uses
    /// it.
    /// </summary>
    private string m_strSettingFilePath;

    /// <summary>
    /// Only builds the path and the empty objects; the settings fields keep their type defaults
    /// until readAllSettingData is called.
    /// </summary>
    public settingData()
    {
        int i;
        AppDomain domain = AppDomain.CurrentDomain;
        m_strSettingFilePath = domain.BaseDirectory + @"\" + "config";
        // Each slot gets its own object so the reader and the default branch can set fields on
        // every entry without null checks.
        m_arrPortBattDat = new dataPortBattery[7];
        i = 0;
        do
        {
            m_arrPortBattDat[i] = new dataPortBattery();
            i++;
        } while (i < m_arrPortBattDat.Length);
        m_iMemDataNo = 0;
        m_Sampling = new dataSampling();
        m_strPasswordInfo = "";
    }

    /// <summary>
    /// Stores the caller's object itself, not a copy, so later edits to dBattery show through;
    /// portnum must be a valid index (0 to 6 as the constructor builds the array) or the indexing
    /// throws. The folder, time-format and battery fields set here reach the file only when
    /// writeAllSettingData runs.
    /// </summary>
    public void setDataPortBattery(int portnum, dataPortBattery dBattery, string fol, bool timeformat,
        string high, string mid, string low, bool battcheck)
    {
        m_arrPortBattDat[portnum] = dBattery;
        m_strFolderName = fol;
        m_bWriteTimeFormat = timeformat;
        m_strBatteryHigh = high;
        m_strBatteryMid = mid;
        m_strBatteryLow = low;
        m_bBatteryCheck = battcheck;
    }

    /// <summary>
    /// Same slot replacement, leaving every other setting untouched.
    /// </summary>
    public void setDataPortBattery(int portnum, dataPortBattery dBattery)
    {
        m_arrPortBattDat[portnum] = dBattery;
    }

    /// <summary>
    /// Returns a reference to the array slot itself, so a caller can edit the entry in place or
    /// store a different object in the slot; nothing is saved until writeAllSettingData.
    /// </summary>
    public ref dataPortBattery getDataPortBattery(int num)
    {
        return ref m_arrPortBattDat[num];
    }

    /// <summary>
    /// Returns true when the file exists, even if it is empty; otherwise it sets defaults, creates
    /// the file with them and returns false. Values are matched only by line position after each
    /// header, so the lines must appear exactly as writeAllSettingData writes them.
    /// </summary>
    public bool readAllSettingData()
    {
        int count;
        List<string> strBuf = new List<string>();
        int i;
        int j;

        if (File.Exists(m_strSettingFilePath))
        {
            StreamReader sr = new StreamReader(m_strSettingFilePath);
            // Reads all lines into memory first so the parser can step forward by index.
            if (!sr.EndOfStream)
            {
                do
                {
                    strBuf.Add(sr.ReadLine());
                } while (!sr.EndOfStream);
            }
            sr.Close();
            count = 0;
            if (0 < strBuf.Count)
            {
                // count points at the current line; each block leaves it on its last consumed line
                // and the count++ at the bottom moves past it. Lines matching no header, such as
                // the file path that writeAllSettingData writes first, are skipped.
                do
                {
                    if (strBuf[count].Equals("[Port&Battery]"))
                    {
                        count++;
                        // The trigger subsection is optional; if this line is not "[TRG_MODE]",
                        // count stays on it and the port loop's first count++ steps past it
                        // without reading it as a port.
                        if (strBuf[count].Equals("[TRG_MODE]"))
                        {
                            count++;
                            if (strBuf[count].Equals("1"))
                                m_flgTrgMode = true;
                            else
                                m_flgTrgMode = false;
                            count++;
                            // Convert.ToInt16 throws FormatException on non-numeric text and
                            // OverflowException outside -32768 to 32767. A file with fewer lines
                            // than the layout needs makes strBuf[count] throw
                            // ArgumentOutOfRangeException. None of these is caught, so they leave
                            // readAllSettingData.
                            m_iTrgTimeHH = System.Convert.ToInt16(strBuf[count]);
                            count++;
                            m_iTrgTimeMM = System.Convert.ToInt16(strBuf[count]);
                            count++;
                            m_iTrgTimeSS = System.Convert.ToInt16(strBuf[count]);
                            count++;
                            m_strTrgX = strBuf[count];
                            count++;
                            m_strTrgY = strBuf[count];
                            count++;
                            m_strTrgZ = strBuf[count];
                            count++;
                            m_strTrgGX = strBuf[count];
                            count++;
                            m_strTrgGY = strBuf[count];
                            count++;
                            m_strTrgGZ = strBuf[count];
                            count++;
                            m_strTrgCmdSndPort = strBuf[count];
                            count++;
                            m_strTrgBDaddress = strBuf[count];
                            count++;
                            m_strTrgCmdRcvPort = strBuf[count];
                            count++;
                            m_strTrgCmdLabel = strBuf[count];
                            count++;
                            if (strBuf[count].Equals("1"))
                                m_flgTrgCmdSniff = true;
                            else
                                m_flgTrgCmdSniff = false;
                            count++;
                            m_strTrgCmdCsvFileName = strBuf[count];
                            count++;
                            if (strBuf[count].Equals("1"))
                                m_flgTrgCmdOverWrite = true;
                            else
                                m_flgTrgCmdOverWrite = false;
                        }
                        // Expects the headers "[Port No.1]" to "[Port No.7]" in order, one per
                        // array entry; index runs one ahead of i to match the 1-based header.
                        int indexcount = 1;
                        int index;
                        string strBufT;
                        i = 0;
                        do
                        {
                            index = indexcount;
                            indexcount++;
                            strBufT = string.Format("[Port No.{0}]", index);
                            // Moves onto the next header line; if it is not the expected header,
                            // that entry keeps its current values and the next pass tests the line
                            // after it, so the remaining values are read from shifted positions.
                            count++;
                            if (strBuf[count].Equals(strBufT))
                            {
                                count++;
                                if (strBuf[count].Equals("1"))
                                    m_arrPortBattDat[i].bUsePort = true;
                                else
                                    m_arrPortBattDat[i].bUsePort = false;
                                count++;
                                m_arrPortBattDat[i].strPortNo = strBuf[count];
                                count++;
                                m_arrPortBattDat[i].strPortLabel = strBuf[count];
                                count++;
                                if (strBuf[count].Equals("1"))
                                    m_arrPortBattDat[i].bSniff = true;
                                else
                                    m_arrPortBattDat[i].bSniff = false;
                                count++;
                                m_arrPortBattDat[i].strCsvFileName = strBuf[count];
                                count++;
                                if (strBuf[count].Equals("1"))
                                    m_arrPortBattDat[i].bOverWrite = true;
                                else
                                    m_arrPortBattDat[i].bOverWrite = false;
                            }
                            i++;
                        } while (i < m_arrPortBattDat.Length);

                        // After the last port block the lines follow in a fixed sequence: folder,
                        // flags, battery thresholds, display flags, width and maximums, colors,
                        // then the memory-command settings.
                        count++;
                        m_strFolderName = strBuf[count];
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_bWriteTimeFormat = true;
                        else
                            m_bWriteTimeFormat = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgMemModeUse = true;
                        else
                            m_flgMemModeUse = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgMemMode = true;
                        else
                            m_flgMemMode = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgMemAndBtSend = true;
                        else
                            m_flgMemAndBtSend = false;
                        count++;
                        m_strBatteryHigh = strBuf[count];
                        count++;
                        m_strBatteryMid = strBuf[count];
                        count++;
                        m_strBatteryLow = strBuf[count];
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_bBatteryCheck = true;
                        else
                            m_bBatteryCheck = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispAccel = true;
                        else
                            m_flgDispAccel = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispAX = true;
                        else
                            m_flgDispAX = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispAY = true;
                        else
                            m_flgDispAY = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispAZ = true;
                        else
                            m_flgDispAZ = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispGyro = true;
                        else
                            m_flgDispGyro = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispGX = true;
                        else
                            m_flgDispGX = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispGY = true;
                        else
                            m_flgDispGY = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispGZ = true;
                        else
                            m_flgDispGZ = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispAD = true;
                        else
                            m_flgDispAD = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispAD1 = true;
                        else
                            m_flgDispAD1 = false;
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgDispAD2 = true;
                        else
                            m_flgDispAD2 = false;
                        count++;
                        // The width and the three maximums are parsed as Int16, so each must fit
                        // in -32768 to 32767; the defaults 5, 5000, 500 and 1024 do.
                        m_iTimeWidth = System.Convert.ToInt16(strBuf[count]);
                        count++;
                        m_iMAXMG = System.Convert.ToInt16(strBuf[count]);
                        count++;
                        m_iMAXDPS = System.Convert.ToInt16(strBuf[count]);
                        count++;
                        m_iMAXAD = System.Convert.ToInt16(strBuf[count]);
                        count++;
                        // Colors are parsed as Int32 because a full-alpha ARGB value is negative
                        // as an int and far outside Int16: Color.Blue is 0xFF0000FF, which reads
                        // back as -16776961.
                        m_iColorAX = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_iColorAY = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_iColorAZ = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_iColorGX = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_iColorGY = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_iColorGZ = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_iColorAD1 = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_iColorAD2 = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_strMemCmdPort = strBuf[count];
                        count++;
                        m_strMemCmdLabel = strBuf[count];
                        count++;
                        m_strMemCmdCsvFileName = strBuf[count];
                        count++;
                        if (strBuf[count].Equals("1"))
                            m_flgMemCmdOverWrite = true;
                        else
                            m_flgMemCmdOverWrite = false;
                    }

                    // Tested on the same line the previous block ended on, which is a value line,
                    // so it matches only on a later pass after the bottom count++. [Sampling] is
                    // read whether or not [Port&Battery] appeared.
                    if (strBuf[count].Equals("[Sampling]"))
                    {
                        count++;
                        m_Sampling.iSamplingMode = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_Sampling.iSamplingTime = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_Sampling.iAverageCount = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_Sampling.iCommandMode = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_Sampling.iSamplingCount = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_Sampling.iSetCount = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_Sampling.iRepeatCount = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_Sampling.iDrawInterval = System.Convert.ToInt32(strBuf[count]);
                        count++;
                        m_Sampling.iStartTimeMargin = System.Convert.ToInt32(strBuf[count]);
                    }
                    // Only the single line after "[ACCEPT]" is read, as the password state.
                    if (strBuf[count].Equals("[ACCEPT]"))
                    {
                        count++;
                        m_strPasswordInfo = strBuf[count];
                    }
                    // Steps past the last line consumed by whichever block ran, or past an
                    // unrecognized line.
                    count++;
                } while (count < strBuf.Count);
            }

            // An empty file parses nothing and still returns true, leaving the fields as they
            // were; on a fresh object that means m_Sampling all zeros and most strings null.
            return true;
        }

        // No file exists, so every saved field gets a default and the write below produces a
        // complete file.
        m_flgTrgMode = false;
        m_iTrgTimeHH = 23;
        m_iTrgTimeMM = 59;
        m_iTrgTimeSS = 59;
        m_strTrgX = "n";
        m_strTrgY = "n";
        m_strTrgZ = "n";
        m_strTrgGX = "n";
        m_strTrgGY = "n";
        m_strTrgGZ = "n";
        m_strTrgCmdSndPort = "";
        m_strTrgBDaddress = "";
        m_strTrgCmdRcvPort = "";
        m_strTrgCmdLabel = "";
        m_flgTrgCmdSniff = false;
        m_strTrgCmdCsvFileName = "";
        m_flgTrgCmdOverWrite = false;
        // Resets the existing entries in place rather than replacing them, so references handed
        // out earlier still point at the live entries.
        j = 0;
        do
        {
            m_arrPortBattDat[j].bUsePort = false;
            m_arrPortBattDat[j].strPortNo = "";
            m_arrPortBattDat[j].strPortLabel = "";
            m_arrPortBattDat[j].bSniff = false;
            m_arrPortBattDat[j].strCsvFileName = "";
            m_arrPortBattDat[j].bOverWrite = false;
            j++;
        } while (j < m_arrPortBattDat.Length);
        m_strFolderName = "c:\\";
        m_bWriteTimeFormat = false;
        m_flgMemModeUse = false;
        m_flgMemMode = false;
        m_flgMemAndBtSend = false;
        m_strBatteryHigh = "3.9";
        m_strBatteryMid = "3.5";
        m_strBatteryLow = "3.25";
        m_bBatteryCheck = false;
        m_flgDispAccel = true;
        m_flgDispAX = true;
        m_flgDispAY = true;
        m_flgDispAZ = true;
        m_flgDispGyro = true;
        m_flgDispGX = true;
        m_flgDispGY = true;
        m_flgDispGZ = true;
        m_flgDispAD = true;
        m_flgDispAD1 = true;
        m_flgDispAD2 = true;
        m_iTimeWidth = 5;
        m_iMAXMG = 5000;
        m_iMAXDPS = 500;
        m_iMAXAD = 1024;
        m_iColorAX = Color.Blue.ToArgb();
        m_iColorAY = Color.Red.ToArgb();
        m_iColorAZ = Color.Lime.ToArgb();
        // The remaining colors take alpha 128 on the same base colors, giving half-transparent
        // variants.
        m_iColorGX = Color.FromArgb(128, Color.Blue).ToArgb();
        m_iColorGY = Color.FromArgb(128, Color.Red).ToArgb();
        m_iColorGZ = Color.FromArgb(128, Color.Lime).ToArgb();
        m_iColorAD1 = Color.FromArgb(128, Color.Cyan).ToArgb();
        m_iColorAD2 = Color.FromArgb(128, Color.Magenta).ToArgb();
        m_strMemCmdPort = "";
        m_strMemCmdLabel = "";
        m_strMemCmdCsvFileName = "";
        m_flgMemCmdOverWrite = true;
        m_Sampling.iSamplingMode = 1;
        m_Sampling.iSamplingTime = 3;
        m_Sampling.iAverageCount = 1;
        m_Sampling.iCommandMode = 0;
        m_Sampling.iSamplingCount = 10;
        m_Sampling.iSetCount = 15;
        m_Sampling.iRepeatCount = 1000;
        m_Sampling.iDrawInterval = 100;
        m_Sampling.iStartTimeMargin = 5;
        // Differs from the "ACCEPT" value that checkPassword stores.
        m_strPasswordInfo = "NON";
        // Writes the defaults at once so the next readAllSettingData finds the file and returns
        // true; if writing fails, a message box appears and this call still returns false.
        writeAllSettingData();

        return false;
    }

    /// <summary>
    /// Rewrites the whole file from the current fields, replacing any existing content, in exactly
    /// the order readAllSettingData consumes them. Errors such as a missing folder or denied access
    /// are shown in a message box and are not reported to the caller.
    /// </summary>
    public void writeAllSettingData()
    {
        int pos;

        try
        {
            using StreamWriter sw = new StreamWriter(m_strSettingFilePath);
            // The first line is the file's own path; the reader matches it to no header and skips
            // it.
            sw.WriteLine(m_strSettingFilePath);
            // With an empty port array the whole [Port&Battery] section, including the trigger and
            // display settings, is left out and the reader goes straight to [Sampling].
            if (m_arrPortBattDat.Length > 0)
            {
                sw.WriteLine("[Port&Battery]");
                // [TRG_MODE] is written whenever this section is, so a saved file carries the
                // trigger subsection that the reader treats as optional.
                sw.WriteLine("[TRG_MODE]");
                if (m_flgTrgMode)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                sw.WriteLine(m_iTrgTimeHH.ToString());
                sw.WriteLine(m_iTrgTimeMM.ToString());
                sw.WriteLine(m_iTrgTimeSS.ToString());
                // A null string is written as an empty line, so fields never assigned still keep
                // the line count the reader relies on.
                sw.WriteLine(m_strTrgX);
                sw.WriteLine(m_strTrgY);
                sw.WriteLine(m_strTrgZ);
                sw.WriteLine(m_strTrgGX);
                sw.WriteLine(m_strTrgGY);
                sw.WriteLine(m_strTrgGZ);
                sw.WriteLine(m_strTrgCmdSndPort);
                sw.WriteLine(m_strTrgBDaddress);
                sw.WriteLine(m_strTrgCmdRcvPort);
                sw.WriteLine(m_strTrgCmdLabel);
                if (m_flgTrgCmdSniff)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                sw.WriteLine(m_strTrgCmdCsvFileName);
                if (m_flgTrgCmdOverWrite)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                string strbuf;
                int i;
                i = 0;
                // Writes one header and six lines per entry; i = pos advances by one, so the
                // headers are numbered from 1 to match the reader.
                while (i < m_arrPortBattDat.Length)
                {
                    pos = i + 1;
                    strbuf = string.Format("[Port No.{0}]", pos);
                    sw.WriteLine(strbuf);
                    if (m_arrPortBattDat[i].bUsePort)
                        sw.WriteLine("1");
                    else
                        sw.WriteLine("0");
                    sw.WriteLine(m_arrPortBattDat[i].strPortNo);
                    sw.WriteLine(m_arrPortBattDat[i].strPortLabel);
                    if (m_arrPortBattDat[i].bSniff)
                        sw.WriteLine("1");
                    else
                        sw.WriteLine("0");
                    sw.WriteLine(m_arrPortBattDat[i].strCsvFileName);
                    if (m_arrPortBattDat[i].bOverWrite)
                        sw.WriteLine("1");
                    else
                        sw.WriteLine("0");
                    i = pos;
                }

                sw.WriteLine(m_strFolderName);
                if (m_bWriteTimeFormat)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgMemModeUse)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgMemMode)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgMemAndBtSend)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                sw.WriteLine(m_strBatteryHigh);
                sw.WriteLine(m_strBatteryMid);
                sw.WriteLine(m_strBatteryLow);
                if (m_bBatteryCheck)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispAccel)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispAX)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispAY)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispAZ)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispGyro)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispGX)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispGY)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispGZ)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispAD)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispAD1)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                if (m_flgDispAD2)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
                sw.WriteLine(m_iTimeWidth.ToString());
                sw.WriteLine(m_iMAXMG.ToString());
                sw.WriteLine(m_iMAXDPS.ToString());
                sw.WriteLine(m_iMAXAD.ToString());
                // Colors are written as signed ARGB integers, matching the Int32 parse on read.
                sw.WriteLine(m_iColorAX.ToString());
                sw.WriteLine(m_iColorAY.ToString());
                sw.WriteLine(m_iColorAZ.ToString());
                sw.WriteLine(m_iColorGX.ToString());
                sw.WriteLine(m_iColorGY.ToString());
                sw.WriteLine(m_iColorGZ.ToString());
                sw.WriteLine(m_iColorAD1.ToString());
                sw.WriteLine(m_iColorAD2.ToString());
                sw.WriteLine(m_strMemCmdPort);
                sw.WriteLine(m_strMemCmdLabel);
                sw.WriteLine(m_strMemCmdCsvFileName);
                if (m_flgMemCmdOverWrite)
                    sw.WriteLine("1");
                else
                    sw.WriteLine("0");
            }
            // [Sampling] and [ACCEPT] are written even when the port section is left out.
            sw.WriteLine("[Sampling]");
            sw.WriteLine(m_Sampling.iSamplingMode.ToString());
            sw.WriteLine(m_Sampling.iSamplingTime.ToString());
            sw.WriteLine(m_Sampling.iAverageCount.ToString());
            sw.WriteLine(m_Sampling.iCommandMode.ToString());
            sw.WriteLine(m_Sampling.iSamplingCount.ToString());
            sw.WriteLine(m_Sampling.iSetCount.ToString());
            sw.WriteLine(m_Sampling.iRepeatCount.ToString());
            sw.WriteLine(m_Sampling.iDrawInterval.ToString());
            sw.WriteLine(m_Sampling.iStartTimeMargin.ToString());
            sw.WriteLine("[ACCEPT]");
            sw.WriteLine(m_strPasswordInfo);
            sw.Close();
        }
        catch (Exception ed)
        {
            // Only the message text is shown; the method then returns normally, so callers cannot
            // tell that the save failed.
            MessageBox.Show(ed.Message);
        }
    }

    /// <summary>
    /// Compares ordinally and case-sensitively with a fixed literal. On a match it records "ACCEPT"
    /// and saves at once, so the acceptance survives a restart through the [ACCEPT] line. A null or
    /// different string returns false and changes nothing.
    /// </summary>
    public bool checkPassword( String strPw )
    {
        if (true == string.Equals("<ACCEPT_PASSWORD>", strPw))
        {
            m_strPasswordInfo = "ACCEPT";
            writeAllSettingData();
            return (true);
        }
        else
        {
            return (false);
        }
    }
    /// <summary>
    /// Removes the settings file so the next readAllSettingData falls back to defaults and
    /// recreates it.
    /// </summary>
    public bool DeleteSettingDataFile()
    {
        try
        {
            // File.Delete does not throw when the file is already gone, so that case returns true;
            // failures such as denied access are logged to debug output and return false.
            File.Delete(m_strSettingFilePath);
        }
        catch (Exception ed)
        {
            Debug.WriteLine("delete file failed: " + ed);
            return (false);
        }
        return (true);
    }
    
    /// <summary>
    /// A subclass can override this to release its own resources; this class holds none between
    /// calls.
    /// </summary>
    protected virtual void Dispose(bool bDisposing )
    {
    }
    /// <summary>
    /// Runs the overridable cleanup and suppresses finalization for this object.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
