/*
 * Buffer of gyro samples kept as four parallel lists, time and GX/GY/GZ, that stay the same
 * length. Each method that touches them locks this instance. init must run before the others
 * because the fields start null.
 */
using System;
using System.Collections.Generic;

//==================================================================================
/// <summary>
///  受信した角速度データ
/// </summary>
/// 
public class dataReceiveGybCmd
{
    public List<int> time = null;
    public List<short> GX = null;
    public List<short> GY = null;
    public List<short> GZ = null;
    public dataReceiveGybCmd()
    {
    }

    public void init()
    {
        lock (this)
        {
            // New lists are created instead of cleared, so references handed out earlier keep the
            // old samples.
            this.time = new List<int>();
            this.GX = new List<short>();
            this.GY = new List<short>();
            this.GZ = new List<short>();
        }
    }

    //***********************************************
    /// <summary>
    /// リスト削除
    /// </summary>
    /// <param name="iSize">削除サイズ</param>
    /// 
    public void delList(int iSize)
    {
        lock (this)
        {
            // Removes the oldest iSize samples; if iSize exceeds the count, this first RemoveRange
            // throws and no list is changed.
            time.RemoveRange(0, iSize);
            GX.RemoveRange(0, iSize);
            GY.RemoveRange(0, iSize);
            GZ.RemoveRange(0, iSize);
        }
    }
    //***********************************************
    /// <summary>
    /// リストクリア
    /// </summary>
    /// 
    public void clrList()
    {
        lock (this)
        {
            time.Clear();
            GX.Clear();
            GY.Clear();
            GZ.Clear();
        }
    }
    //***********************************************
    /// <summary>
    /// データ追加
    /// </summary>
    /// <param name="iTime">時刻</param>
    /// <param name="iGX">X軸方向反応量</param>
    /// <param name="iGY">Y軸方向反応量</param>
    /// <param name="iGZ">Z軸方向反応量</param>
    /// 
    public void addData(UInt32 iTime, short iGX, short iGY, short iGZ)
    {
        lock (this)
        {
            // In the default unchecked context, an iTime above int.MaxValue wraps to a negative
            // value.
            time.Add((int)iTime);
            GX.Add((short)iGX);
            GY.Add((short)iGY);
            GZ.Add((short)iGZ);
        }
    }
    //*********************************************************
    /// <summary>
    /// リストの参照クラスを返す
    /// </summary>
    /// <returns>リスト参照クラス</returns>
    /// 
    public dataReceiveGybCmd getData()
    {
        // Returns this same instance, not a copy, so later addData or delList calls change what
        // the caller holds.
        return this;
    }
}
