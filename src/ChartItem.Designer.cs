#pragma warning disable 618

public sealed partial class ChartItem : System.ComponentModel.INotifyPropertyChanged
{
    private string _itemName;
    public string itemName {
        get {
            return _itemName;
        }
        set {
            _itemName = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991957));
        }
    }

    private string _histogramItemName;
    public string HistogramItemName {
        get {
            return _histogramItemName;
        }
        set {
            _histogramItemName = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991940));
        }
    }

    private string _histogramMeasurementName;
    public string HistogramMeasurementName {
        get {
            return _histogramMeasurementName;
        }
        set {
            _histogramMeasurementName = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991980));
        }
    }

    private string _histogramTargetUnitStr;
    public string HistogramTargetUnitStr {
        get {
            return _histogramTargetUnitStr;
        }
        set {
            _histogramTargetUnitStr = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991887));
        }
    }

    private int _histogramDecimals;
    public int HistogramDecimals {
        get {
            return _histogramDecimals;
        }
        set {
            _histogramDecimals = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991912));
        }
    }

    private HistogramOperation _histogramOperationType;
    public HistogramOperation HistogramOperationType {
        get {
            return _histogramOperationType;
        }
        set {
            _histogramOperationType = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992336));
        }
    }

    private bool _showZoomDataOnly;
    public bool ShowZoomDataOnly {
        get {
            return _showZoomDataOnly;
        }
        set {
            _showZoomDataOnly = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992381));
        }
    }

    private bool _isSelected = false;
    [System.Text.Json.Serialization.JsonIgnore]
    public bool IsSelected {
        get {
            return _isSelected;
        }
        set {
            _isSelected = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992356));
        }
    }

    private bool _isAllowedToHaveHistogram;
    [System.Text.Json.Serialization.JsonIgnore]
    public bool IsAllowedToHaveHistogram {
        get {
            return _isAllowedToHaveHistogram;
        }
        set {
            _isAllowedToHaveHistogram = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992277));
        }
    }

    private string _characteristicName;
    public string characteristicName {
        get {
            return _characteristicName;
        }
        set {
            _characteristicName = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992308));
        }
    }
    private string _targetUnitStr;
    public string targetUnitStr {
        get {
            return _targetUnitStr;
        }
        set {
            _targetUnitStr = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992221));
        }
    }
    private int _decimals = 0;
    public int decimals {
        get {
            return _decimals;
        }
        set {
            _decimals = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992193));
        }
    }

    private System.Collections.Generic.List<string> _possibleUnits = null;
    [System.Text.Json.Serialization.JsonIgnore]
    public System.Collections.Generic.List<string> possibleUnits {
        get {
            return _possibleUnits;
        }
        set {
            _possibleUnits = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992240));
        }
    }

    private string _primaryAxisUnitStr;
    public string primaryAxisUnitStr {
        get {
            return _primaryAxisUnitStr;
        }
        set {
            _primaryAxisUnitStr = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992228));
        }
    }
    private int _primaryAxisDecimals;
    public int primaryAxisDecimals {
        get {
            return _primaryAxisDecimals;
        }
        set {
            _primaryAxisDecimals = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992141));
        }
    }
    
    private string _secondaryAxisUnitStr;
    public string secondaryAxisUnitStr {
        get {
            return _secondaryAxisUnitStr;
        }
        set {
            _secondaryAxisUnitStr = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070992171));
        }
    }

    private int _secondaryAxisDecimals;
    public int secondaryAxisDecimals {
        get {
            return _secondaryAxisDecimals;
        }
        set {
            _secondaryAxisDecimals = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991574));
        }
    }

    private bool _histogramShowZoomedDataOnly;
    public bool HistogramShowZoomedDataOnly {
        get {
            return _histogramShowZoomedDataOnly;
        }
        set {
            _histogramShowZoomedDataOnly = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991602));
        }
    }

    private double _horizontalSplitPosition = 0.5;
    public double HorizontalSplitPosition {
        get {
            return _horizontalSplitPosition;
        }
        set {
            _horizontalSplitPosition = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991504));
        }
    }
    private double _verticalSplitPosition = 0.5;
    public double VerticalSplitPosition {
        get {
            return _verticalSplitPosition;
        }
        set {
            _verticalSplitPosition = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991538));
        }
    }

    private ChartDisplayStyle _displayMode;
    public ChartDisplayStyle DisplayMode {
        get {
            return _displayMode;
        }
        set {
            _displayMode = value;
            this.NotifyOfPropertyChange(StringTable.vqk(2070991454));
        }
    }

    private System.Nullable<double> _graphViewerHorizontalAngle;
    public System.Nullable<double> GraphViewerHorizontalAngle {
        get {
            return _graphViewerHorizontalAngle;
        }
        set {
            _graphViewerHorizontalAngle = value;
        }
    }
    
    private System.Nullable<double> _graphViewerVerticalAngle;
    public System.Nullable<double> GraphViewerVerticalAngle {
        get {
            return _graphViewerVerticalAngle;
        }
        set {
            _graphViewerVerticalAngle = value;
        }
    }
    
    private System.Nullable<System.Windows.Media.Media3D.Point3D> _graphViewerCameraPosition;
    public System.Nullable<System.Windows.Media.Media3D.Point3D> GraphViewerCameraPosition {
        get {
            return _graphViewerCameraPosition;
        }
        set {
            _graphViewerCameraPosition = value;
        }
    }
    
    public ChartItem(string name)
        : this()
    {
        this.itemName = name;
    }
    
    public ChartItem(ChartItem other)
        : this()
    {
        this.itemName = other.itemName;
        this.characteristicName = other.characteristicName;
        this.targetUnitStr = other.targetUnitStr;
        this.decimals = other.decimals;
        this.primaryAxisUnitStr = other.primaryAxisUnitStr;
        this.primaryAxisDecimals = other.primaryAxisDecimals;
        this.secondaryAxisUnitStr = other.secondaryAxisUnitStr;
        this.secondaryAxisDecimals = other.secondaryAxisDecimals;
        this.possibleUnits = other.possibleUnits;
        this.HistogramItemName = other.HistogramItemName;
        this.HistogramMeasurementName = other.HistogramMeasurementName;
        this.HistogramTargetUnitStr = other.HistogramTargetUnitStr;
        this.HistogramDecimals = other.HistogramDecimals;
        this.HistogramOperationType = other.HistogramOperationType;
        this.ShowZoomDataOnly = other.ShowZoomDataOnly;
        this.DisplayMode = other.DisplayMode;
        this.HistogramShowZoomedDataOnly = other.HistogramShowZoomedDataOnly;
        this.HorizontalSplitPosition = other.HorizontalSplitPosition;
        this.VerticalSplitPosition = other.VerticalSplitPosition;
        this.GraphViewerHorizontalAngle = other.GraphViewerHorizontalAngle;
        this.GraphViewerVerticalAngle = other.GraphViewerVerticalAngle;
        this.GraphViewerCameraPosition = other.GraphViewerCameraPosition;
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    public ChartItem() { }

    private void NotifyOfPropertyChange(string propertyName)
    {
        this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
}

#pragma warning restore 618
