namespace App.Charting
{
    /// <summary>The kind of an entry in the characteristic and measurement trees.</summary>
    public enum NodeKind
    {
        Group,
        Value,
        Curve,
        Map,
        Measurement
    }
}
