/*
 * Orders strings by the integer after their first three characters, so "COM3" precedes "COM10".
 */
using System;
using System.Collections.Generic;

public class NumComparer : IComparer<String>
{
    public virtual int Compare( String x, String y )
    {
        int iX = Convert.ToInt32(x.Substring(3));
        int iY = Convert.ToInt32(y.Substring(3));
        return iX.CompareTo(iY);
    }
}
