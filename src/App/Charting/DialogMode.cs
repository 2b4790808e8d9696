namespace App.Charting
{
    /// <summary>What the parameter browser and the selection dialogs list and let the user pick. The
    /// pickers' names stand for the browser's own modes: measurement pickers for Measurements, the
    /// logging channel picker for Recorder, the parameter grid's for Values, the side panel's for
    /// Layout.</summary>
    public enum DialogMode
    {
        All,
        Layout,
        Characteristics,
        TuneCharacteristics,
        CurvesAndMaps,
        Values,
        Measurements,
        MeasurementsAndVirtual,
        Recorder,
        Compare,
        StructureGroups,
        FunctionGroups,
        Normal = Layout,
        CharacteristicSelection = Values,
        Measurement = Measurements,
        VirtualMeasurement = Measurements,
        HistogramMeasurements = Measurements,
        SingleSelection = Measurements,
        MultiSelect = Recorder,
        AnyParameter = Measurements,
        NumericParameter = Measurements,
        CanMeasurements = Measurements,
        CanLambdaInputs = Measurements,
        CanOutputMeasurements = Measurements,
        wordEquationsIA = Measurements,
        bmdr = Measurements
    }
}
