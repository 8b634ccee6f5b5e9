/// <summary>
/// Plain holder of five public integer fields with no behavior.
/// </summary>
class _Accell_Data
{
    public int iPortNo, iTime, iX, iY, iZ;

    public _Accell_Data()
    {
    }
}
