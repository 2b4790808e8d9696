namespace App.Charting
{
    /// <summary>
    /// The kind of a widget on a page, written into the layout file with the widget. The views
    /// name several kinds twice (a gauge reports None, a digital gauge Square_1); such names
    /// share one value, so a widget reads back as the kind it was saved under.
    /// </summary>
    public enum LayoutKind
    {
        Gauge = 0,
        None = Gauge,
        SegmentGauge = 1,
        Square_1 = SegmentGauge,
        Numeric = SegmentGauge,
        Digital = SegmentGauge,
        Parameter = 2,
        LiveVar = Parameter,
        Label = Parameter,
        CharacteristicEditor = 3,
        Characteristic = CharacteristicEditor,
        TableEditor = CharacteristicEditor,
        ParameterGrid = 4,
        ValueEditor = ParameterGrid,
        Measurement = 5,
        Table = Measurement,
        Subwindow = 6,
        ParameterBrowser = 7,
        ChartGroup = 8,
        Chart = ChartGroup,
        Graph = ChartGroup,
        Wizard = 9,
        WizardKeyboard = Wizard,

        /// <summary>Views inside other widgets.</summary>
        CONTEXT_ONTRACK = 20,
        Trace = 21,
        Bar = 22,
        Heatmap = 23,
        Surface = 24,

        /// <summary>The built-in views of the View menu.</summary>
        gCANin = 40,
        gCANOut = 41,
        activityMonitor = 42,
        injectorBalance = 43,
        tccPerformance = 44,
        diagnosticCodes = 45,
        gearTrace = 46,
        pidControl = 47
    }
}
