namespace App.Charting
{
    /// <summary>
    /// The measurement behind a table axis with the unit its values come in and the unit the
    /// table shows them in.
    /// </summary>
    public sealed class Calculator
    {
        private readonly MeasurementInfo measurement;
        private readonly UnitDefinition sourceUnit;
        private readonly UnitDefinition targetUnit;

        public Calculator(MeasurementInfo measurement, UnitDefinition sourceUnit, UnitDefinition targetUnit)
        {
            this.measurement = measurement;
            this.sourceUnit = sourceUnit;
            this.targetUnit = targetUnit;
        }

        public MeasurementInfo GetMeasurement() => measurement;

        public UnitDefinition GetSourceUnit() => sourceUnit;

        public UnitDefinition GetTargetUnit() => targetUnit;
    }
}
