namespace App.Charting
{
    /// <summary>
    /// The highest index a limited characteristic shows; a null Value means no limit.
    /// </summary>
    public sealed class ParameterLimit
    {
        public object Value { get; set; }
    }
}
