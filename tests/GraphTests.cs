/*
 * Fills the data lists for each graph type and checks the point arrays that SetData builds and
 * counts. Each x is the sample's millisecond offset from the time base passed as a DateTime, each
 * y is the axis value, and a sample older than the base is placed at x = 0. A last test checks
 * that pen widths set by SetThickness survive SetColor.
 */
using System;
using System.Drawing;
using AccelViewer;
using Xunit;

// グラフ：基準時刻からの相対位置、基準より古いサンプルはx=0
public class GraphTests
{
    static readonly DateTime BASE = new DateTime(2026, 12, 10, 12, 0, 0);
    /// <summary>
    /// Milliseconds of the day at 12:00, matching the time of day of BASE.
    /// </summary>
    const int BASE_MS = 12 * 3600 * 1000;

    [Fact]
    public void Ageb_SetData()
    {
        dataReceiveAgebCmd data = new dataReceiveAgebCmd();
        data.init();
        data.addData(BASE_MS - 50, 1, 2, 3, 4, 5, 6, 7, 8);
        data.addData(BASE_MS + 1500, 11, 12, 13, 14, 15, 16, 17, 18);
        MyGraphControlAgeb graph = new MyGraphControlAgeb();
        // A sample 1500 ms after the base gets x = 1500.
        Assert.Equal(2, graph.SetData(5000, BASE, ref data));
        Assert.Equal(1500, graph.arrPointGX[1].X);
        Assert.Equal(18, graph.arrPointAD2[1].Y);
        // A sample 50 ms before the base is placed at x = 0.
        Assert.Equal(0, graph.arrPointX[0].X);
        // Ageb's X trace takes the fourth value.
        Assert.Equal(4, graph.arrPointX[0].Y);
    }

    [Fact]
    public void Agb_SetData()
    {
        dataReceiveAgbCmd data = new dataReceiveAgbCmd();
        data.init();
        data.addData(BASE_MS - 50, 1, 2, 3, 4, 5, 6);
        // An offset of 61500 ms is kept as it is, even though it is larger than the 5000 passed
        // in.
        data.addData(BASE_MS + 61500, 11, 12, 13, 14, 15, 16);
        MyGraphControlAgb graph = new MyGraphControlAgb();
        Assert.Equal(2, graph.SetData(5000, BASE, ref data));
        Assert.Equal(61500, graph.arrPointGZ[1].X);
        Assert.Equal(16, graph.arrPointGZ[1].Y);
        Assert.Equal(0, graph.arrPointX[0].X);
        // For agb, X takes the first value.
        Assert.Equal(1, graph.arrPointX[0].Y);
    }

    [Fact]
    public void Gyb_SetData()
    {
        dataReceiveGybCmd data = new dataReceiveGybCmd();
        data.init();
        data.addData(BASE_MS - 50, 1, 2, 3);
        data.addData(BASE_MS + 1500, 11, 12, 13);
        MyGraphControlGyb graph = new MyGraphControlGyb();
        Assert.Equal(2, graph.SetData(5000, BASE, ref data));
        Assert.Equal(1500, graph.arrPointZ[1].X);
        Assert.Equal(13, graph.arrPointZ[1].Y);
        Assert.Equal(0, graph.arrPointX[0].X);
        Assert.Equal(1, graph.arrPointX[0].Y);
    }

    [Fact]
    public void Senb_SetData()
    {
        dataReceiveSenbCmd data = new dataReceiveSenbCmd();
        data.init();
        // The senb lists are filled directly instead of through addData.
        data.time.AddRange(new[] { BASE_MS - 50, BASE_MS + 1500 });
        data.X.AddRange(new[] { 1, 11 });
        data.Y.AddRange(new[] { 2, 12 });
        data.Z.AddRange(new[] { 3, 13 });
        MyGraphControl graph = new MyGraphControl();
        Assert.Equal(2, graph.SetData(5000, BASE, ref data));
        Assert.Equal(1500, graph.arrPointY[1].X);
        Assert.Equal(12, graph.arrPointY[1].Y);
        Assert.Equal(0, graph.arrPointX[0].X);
        Assert.Equal(1, graph.arrPointX[0].Y);

        // 一つの軸だけ数が足りない（受信の途中）：点の配列は前のまま
        data.time.Add(BASE_MS + 1600);
        data.Y.Add(22);
        data.Z.Add(23);
        graph.SetData(5000, BASE, ref data);
        Assert.Equal(2, graph.arrPointY.Length);
        Assert.Equal(12, graph.arrPointY[1].Y);
    }

    // 線の太さはペンに入り、色を変えても残る
    [Fact]
    public void SetThickness_WidensPensAlsoAfterSetColor()
    {
        MyGraphControl graph = new MyGraphControl();
        graph.SetThickness(3);
        Assert.Equal(3, graph.m_PenX.Width);
        graph.SetColor(Color.Black, Color.Black, Color.Black);
        // SetColor builds its pens with the stored width, not the default one.
        Assert.Equal(3, graph.m_PenZ.Width);
        MyGraphControlAgb graphAgb = new MyGraphControlAgb();
        graphAgb.SetThickness(2);
        Assert.Equal(2, graphAgb.m_PenGZ.Width);
        graphAgb.SetColor(Color.Black, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black);
        Assert.Equal(2, graphAgb.m_PenX.Width);
    }
}
