/*
 * Holds four integer lists named time, X, Y and Z; they stay null until init replaces them with
 * empty lists.
 */
using System.Collections.Generic;

public class dataReceiveSenbCmd
{
    public List<int> time;

    public List<int> X;

    public List<int> Y;

    public List<int> Z;

    public void init()
    {
        this.time = new List<int>();
        this.X = new List<int>();
        this.Y = new List<int>();
        this.Z = new List<int>();
    }
}
