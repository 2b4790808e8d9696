public sealed class SignalData
{
    public double bbec;
    public int count;
    public double[] bbee;
    public bool[] bbef;
    public double[] bbeg;
}
