namespace App.Charting
{
    /// <summary>What the parameter browser and the selection dialogs list and let the user pick.</summary>
    public enum DialogMode
    {
        All,
        Normal,
        Layout,
        Characteristics,
        TuneCharacteristics,
        CharacteristicSelection,
        CurvesAndMaps,
        Values,
        Measurements,
        Measurement,
        MeasurementsAndVirtual,
        VirtualMeasurement,
        HistogramMeasurements,
        Recorder,
        Compare,
        StructureGroups,
        FunctionGroups,
        SingleSelection,
        MultiSelect,
        AnyParameter,
        NumericParameter,
        CanMeasurements,
        CanLambdaInputs,
        CanOutputMeasurements,
        wordEquationsIA,
        bmdr
    }
}
