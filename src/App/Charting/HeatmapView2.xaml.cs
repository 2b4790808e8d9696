/*
 * Shows a characteristic's table as a heatmap whose cells collect statistics from logged samples.
 * The constructor reads the chart item's settings and calls LoadData, which sizes the cell grid to
 * the characteristic's axes, labels it and starts RefreshAsync; when the size changes it first
 * goes through BuildCells, which calls LoadData back. In online mode ReloadAsync fetches samples
 * and runs ProcessItems on a worker thread, where NearestIndex picks each sample's cell and
 * Accumulate updates that cell's statistics. ShowValues then writes the chosen statistic and
 * UpdateColors colours every cell from the shared palette. The statistic arrays are indexed [x,
 * y], while the cell grid is indexed [y, x].
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Charting;

public sealed partial class HeatmapView2 : UserControl, IChartHost
{
    /// <summary>
    /// Raised with this view when the canvas gets a mouse press; Activated reads and writes this
    /// same delegate.
    /// </summary>
    public SelectionHandler Selected;
    public SelectionHandler Activated { get => Selected; set => Selected = value; }
    public HeatmapGrid ValueGrid => heatmapGrid;
    /// <summary>
    /// Returned by GetLegend and shown in captionText; the constructor sets it to the histogram
    /// measurement name, or empty when there is none.
    /// </summary>
    private string caption="";
    /// <summary>
    /// Units that the x axis, the y axis and the histogram values are converted into; the
    /// constructor fills the first three from the chart item's unit strings.
    /// </summary>
    private UnitDefinition xSelector;
    private UnitDefinition ySelector;
    private UnitDefinition valueSelector;
    private UnitDefinition sizeSelector;
    public string Caption()
    {
        return caption;
    }
    public void Caption(string caption)
    {
        this.caption = caption;
    }
    
    public UnitDefinition XSelector()
    {
        return xSelector;
    }
    private void SetXSelector(UnitDefinition xSelector)
    {
        this.xSelector = xSelector;
    }
    
    public UnitDefinition YSelector()
    {
        return ySelector;
    }
    private void SetYSelector(UnitDefinition ySelector)
    {
        this.ySelector = ySelector;
    }
    
    public UnitDefinition ValueSelector()
    {
        return valueSelector;
    }
    private void SetValueSelector(UnitDefinition valueSelector)
    {
        this.valueSelector = valueSelector;
    }
    
    public UnitDefinition SizeSelector()
    {
        return sizeSelector;
    }
    private void SetSizeSelector(UnitDefinition sizeSelector)
    {
        this.sizeSelector = sizeSelector;
        
    }
    /// <summary>
    /// When true, ReloadAsync takes only the stored items within the logger's time range and filter
    /// state; otherwise it takes all stored items. It is set from ShowZoomDataOnly.
    /// </summary>
    private bool useAverage;
    public bool UseAverage()
    {
        return useAverage;
    }

    public void UseAverage(bool useAverage)
    {
        this.useAverage = useAverage;
    }
    
    /// <summary>
    /// Selects which statistic Accumulate copies into cellValues; any value other than Min, Max,
    /// Average or Count leaves the cell value untouched.
    /// </summary>
    private HistogramOperation aggregate;

    public HistogramOperation Aggregate()
    {
        return aggregate;
    }

    public void Aggregate(HistogramOperation aggregate)
    {
        this.aggregate = aggregate;
    }

    #region IChartHost Members

    #region IChartHost
    /// <summary>
    /// Maps the IChartHost entry points onto this class's own methods; the title setter, text
    /// input, scale, index and notify targets do nothing.
    /// </summary>
    public double GetMinimumHeight() => MinHeight();
    public double GetMinimumWidth() => MinWidth();
    public string GetTitle() => Title();
    public void SetTitle(string title) => Title(title);
    public void SetBounds(double left, double top, double width, double height) => ArrangeContent(left, top, width, height);
    public void SetChildValue(object value) => OnDataChanged(value);
    /// <summary>
    /// Serialize gives GetTooltip's result, which is an empty string.
    /// </summary>
    public string Serialize() => GetTooltip();
    public string[] GetChildUnitNames() => GetUnits();
    public string[] GetLabelKeys() => GetLegend();
    public LayoutKind GetLayoutKind() => GetLayout();
    public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => OnKeyDown(sender, e);
    public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => OnTextInput(sender, e);
    public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => SetScale(args, value);
    public void SetSelectedIndex(int index) => SetIndex(index);
    public void SetSelected(bool selected) => OnActivated(selected);
    public void Reload(string first, string second) => Notify(first, second);
    #endregion

    public LayoutKind GetLayout()
    {
        return LayoutKind.Heatmap;
    }

    /// <summary>
    /// These methods hide the element's MinHeight and MinWidth properties; the constants 30 and 100
    /// are the same floors that ArrangeContent clamps to.
    /// </summary>
    public new double MinHeight()
    {
        return 30;
    }

    public new double MinWidth()
    {
        return 100;
    }

    public string Title()
    {
        return title;
    }

    public void Title(string title)
    {
    }

    public string[] GetUnits()
    {
        return null;
    }

    public string[] GetLegend()
    {
        //title
        return [Caption()];
        
    }
   
    /// <summary>
    /// Ignores its argument and re-reads everything from the characteristic, so Reset's null acts
    /// as a full reload.
    /// </summary>
    public void OnDataChanged(object data)
    {  
        LoadData();
    }
    public string GetTooltip()
    {
        return string.Empty;
    }
    
    
    /// <summary>
    /// Releases the grid's mouse handlers and the data context when the view is taken down.
    /// </summary>
    public void Detach()
    {
        this.heatmapGrid.DetachMouseHandlers();
        base.DataContext = null;
    }
    
    #endregion     
    /// <summary>
    /// Arrow keys move within the grid. Ctrl+A and Ctrl+C act only when Control is the sole
    /// modifier, because Modifiers is compared for equality, so Ctrl+Shift+C does nothing.
    /// </summary>
    public void OnKeyDown(object sender, KeyEventArgs e)
    {
        switch (e.Key)
        {
            case Key.Up:
            case Key.Down:
            case Key.Left:
            case Key.Right:
                this.heatmapGrid.HandleKeyNavigation(e.Key);
                break;
            case Key.A:
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    this.heatmapGrid.SelectAllCells();
                }
                break;
            case Key.C:
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    CopyToClipboard();
                }
                break;
        }
    }
    /// <summary>
    /// Copies the selection as tab-separated text. A null export means nothing was exported, and
    /// the method returns false. CopyValues differs only in the second argument it passes to
    /// ExportSelectionText.
    /// </summary>
    public bool CopyToClipboard()
    {
        string copiedString = this.heatmapGrid.ExportSelectionText(false, true, '\t');
        if (copiedString != null)
        {
            ClipboardHelper.SetText(copiedString);
            return true;
        }
        return false;
    }

    public bool CopyValues()
    {
        string copiedString = this.heatmapGrid.ExportSelectionText(false, false, '\t');
        if (copiedString != null)
        {
            ClipboardHelper.SetText(copiedString);
            return true;
        }
        return false;
    }
    
    public bool HasSelection()
    {
        return this.heatmapGrid.HasSelection();
    }
    
    /// <summary>
    /// Keeps the smallest RangeStart and the smallest RangeEnd over the selected cells that have
    /// both, and returns them with the RangeEnd minimum first. For example, ranges (3,5) and (2,7)
    /// give (5,2). With no such cells, both parts stay int.MaxValue.
    /// </summary>
    public KeyValuePair<int, int> GetMinimumIndex()
    {
        int checkedcol = int.MaxValue;
        int checkedrow = int.MaxValue;
        
        foreach (ValueCell cell in this.heatmapGrid.GetSelectedCells())
        {
            if (cell.RangeStart != null && cell.RangeEnd != null)
            {
                if (cell.RangeStart.Value<checkedcol) checkedcol=cell.RangeStart.Value;
                if (cell.RangeEnd.Value<checkedrow) checkedrow=cell.RangeEnd.Value;
            }
            
        }
        return new KeyValuePair<int, int>(checkedrow,checkedcol);
    }
    
    public void OnTextInput(object sender, TextCompositionEventArgs e)
    {
        
    }
    

    public void SetScale(GraphLayoutHelper.PointerArgs args, double scale)
    {
    }

    public void SetIndex(int index)
    {
    }

    /// <summary>
    /// Losing activation clears the grid's selection; gaining it changes nothing.
    /// </summary>
    public void OnActivated(bool isActive)
    {
        if (!isActive)
        {
            this.heatmapGrid.ClearSelection(true);
        }
    }

    public void Notify(string message=null, string detail=null)
    {
    }

    public HitTester.LayoutMode GetViewMode()
    {
        return this.heatmapGrid.GetHitTarget();
    }
    
    

    /// <summary>
    /// Clamps the size to the 100×30 minimum and pins the caption at x=20. It centres each axis
    /// label when the label fits between caption-sized margins, and otherwise places it just past
    /// the caption. Any exception during layout is swallowed, and the earlier positions remain.
    /// </summary>
    public void ArrangeContent(double left, double top, double width, double height)
    {
        //minimal size of each subwindow
        try
        {
            //adjusting figure labels size/location accordingly
            if (width < 100) width = 100;
            if (height < 30) height = 30;
            double newWidth = width;
            Width = newWidth;
            Height = height;
            //left column
            Canvas.SetLeft(captionText, 20);
            
            // For example, with width 400, a caption 60 wide and an x label 100 wide: 400 − (100 +
            // 2·85) = 130 > 0, so the label starts at (400 − 100)/2 = 150.
            if (width - (xAxisText.ActualWidth + 2 * (captionText.ActualWidth + 25)) > 0)
            {
                //in one line
                Canvas.SetLeft(xAxisText, (width - xAxisText.ActualWidth) / 2);
            }
            else
            { 
                Canvas.SetLeft(xAxisText, captionText.ActualWidth + 25);
            }
            // The y label's ActualWidth serves as its vertical extent, both in the fit test and in
            // the offsets.
            if (height - (yAxisText.ActualWidth + 2 * (captionText.ActualHeight + 10)) > 0)
            {
                Canvas.SetTop(yAxisText, (height + yAxisText.ActualWidth) / 2);
            }
            else
            {
                Canvas.SetTop(yAxisText, captionText.ActualHeight + 10 + yAxisText.ActualWidth);
            }
            
            // The grid takes the remaining space after subtracting the y label's Height from the
            // height and the x label's Height from the width.
            heatmapGrid.Height = height - yAxisText.Height;
            heatmapGrid.Width = width - xAxisText.Height;
            
            UpdateLayout();
        }
        catch
        {

            // ignored
        }
    }

    public void Reset()
    {
        OnDataChanged((object)null);
    }
    

    private string title;
    /// <summary>
    /// Cell grid indexed [y index, x index], filled from ValueCell's rented pool in BuildCells.
    /// </summary>
    private ValueCell[,] cells;
    /// <summary>
    /// Holds 181 brushes built once: indexes 0–89 run from green to yellow, 90–179 from yellow to
    /// red, and 180 repeats 179, so a normalized value of exactly 1 still finds a brush.
    /// </summary>
    private Brush[] palette;
    private FontFamily cellFont;
    private FontFamily labelFont;
    private Characteristic2 characteristic;
    private MeasurementInfo measurement;
    private VirtualMeasurement virtualMeasurement;
    private string numberFormat;
    private string xAxisTitle;
    
    private string yAxisTitle = null;
    private UnitDefinition displayUnit;
    private UnitDefinition sourceUnit;
    private double[] xValues;
    private double[] yValues;
    private ChartItem chartItem;
    private int selectedIndex;
    /// <summary>
    /// Statistic shown per [x, y] cell; null means no sample landed there, or the aggregate matched
    /// no case.
    /// </summary>
    private Nullable<double>[,] cellValues;
    /// <summary>
    /// Running per-cell statistics. ResetStatistics seeds minimums with MaxValue and maximums with
    /// MinValue, so the first sample replaces both.
    /// </summary>
    private double[,] sums;
    private double[,] counts;
    private double[,] minimums;
    private double[,] maximums;
    private double[,] averages;
    private readonly Tune tune;
    /// <summary>
    /// Skips the call while a reload is running, and reloads only when a logger exists and is in
    /// Online mode. Errors are ignored. The flag is set inside ReloadAsync, and the finally block
    /// clears it even after an early return.
    /// </summary>
    public async Task RefreshAsync()
    {
        if (isRefreshing)
        {
            return;
        }

        try
        {
            if (MainWindow2.GetDataLogger() != null && MainWindow2.GetDataLogger().GetMode() == AppMode.Online)
            {
                await ReloadAsync();
            }
        }
        catch
        {
            // Ignore
        }
        finally
        {
            isRefreshing = false;
        }
    }
    /// <summary>
    /// True when the histogram measurement exists only among the catalog's virtual measurements;
    /// Accumulate then reads it through VirtualIndex from bbeg.
    /// </summary>
    private bool useVirtual = false;
    private bool isRefreshing;
    private async Task ReloadAsync()
    {
            // The labels belong to the UI thread, so they are set through the dispatcher.
            Dispatcher.Invoke(() =>
            {
            statusText.Text = "Done";
            hintText.Text = Localizer.GetString(2071441849);
            
            });
            isRefreshing = true;
            
            var dataItems = this.characteristic?.Items;

            // Nothing is loaded when the characteristic is missing or has no items.
            if (dataItems == null || this.characteristic.Items.Count == 0)
            {
                    return;
            }

            // A real or virtual histogram measurement and a data store are both required.
            if ((this.measurement == null && this.virtualMeasurement == null) || MainWindow2.GetDataLogger().GetDataStore() == null)
            {
                    return;
            }

            var reportDataItemsList = UseAverage()
                ? MainWindow2.GetDataLogger().GetDataStore().GetItems(MainWindow2.GetDataLogger().GetTimeRange(), MainWindow2.GetDataLogger().IsFilterActive())
                : MainWindow2.GetDataLogger().GetDataStore().GetAllItems();
            
           // Sorting runs on the thread pool. ProcessItems dispatches its own ShowValues, so the
           // cells are filled before the status text changes below.
           await Task.Run(() =>
            {
                ProcessItems(reportDataItemsList);
                
            });
            
            Dispatcher.Invoke(() =>
            {
                statusText.Text = Localizer.GetString(2071441843);
                hintText.Text = "";
            });
            return;
        
    }

    /// <summary>
    /// Fills the grid from one rented block in row-major order: with 3 rows × 4 columns, cell [1,2]
    /// takes pool[1·4+2] = pool[6]. Each cell gets a transparent background, black right-aligned
    /// text and the number format. It then calls LoadData, which now finds the size matching.
    /// </summary>
    private void BuildCells(double width, double height)
    {
        int row, column, index;
        ValueCell[] pool = ValueCell.RentRange(cells.GetLength(0) * cells.GetLength(1));
        for (row = 0; row < cells.GetLength(0); row++)
        {
            for (column = 0; column < cells.GetLength(1); column++)
            {
                cells[row, column] = pool[row * cells.GetLength(1) + column];
                cells[row, column].ApplyStyle(ThemeBrushes.GetTransparentBrush(), Brushes.Black, cellFont, 10, HorizontalAlignment.Right, false);
                cells[row, column].SetFormattedNumber(numberFormat, null, null);
            }
        }
        heatmapGrid.SetCells(cells);
        if (palette == null)
        {
            palette = new Brush[181];
            for (index = 0; index < 90; index++)
            {
                // For example, index 45 gives red 45·255/90 = 127 with green 255, and palette[135]
                // gives red 255 with green 255 − 127 = 128.
                palette[index] = BrushFactory.Create(Color.FromRgb((byte)(index * 255 / 90), 255, 0));
                palette[90 + index] = BrushFactory.Create(Color.FromRgb(255, (byte)(255 - index * 255 / 90), 0));
            }
            palette[180] = palette[179];
        }
        LoadData();
    }

    /// <summary>
    /// ProcessItems passes the x-axis index as row and the y index as column, which matches the [x,
    /// y] layout of the statistic arrays. A sample without a value is skipped.
    /// </summary>
    private void Accumulate(int row, int column, SignalData item, bool redraw)
    {
        if (measurement == null && virtualMeasurement == null)
            return;

        Nullable<double> value = useVirtual ? GetVirtualValue(chartItem.HistogramMeasurementName, item.bbeg, sourceUnit, displayUnit) : GetValue(chartItem.HistogramMeasurementName, item.bbee, sourceUnit, displayUnit);
            if (!value.HasValue)
                return;

            this.sums[row, column] += value.Value;
            this.counts[row, column] += 1;
            this.minimums[row, column]
                = value.Value < this.minimums[row, column] ? value.Value : this.minimums[row, column];
            this.maximums[row, column]
                = value.Value > this.maximums[row, column] ? value.Value : this.maximums[row, column];
            // The average is recomputed on every sample: samples 2 and 4 give sum 6, count 2, min
            // 2, max 4 and average 3.
            this.averages[row, column] = this.sums[row, column] / this.counts[row, column];

        switch (this.Aggregate())
        {
            case HistogramOperation.Min:
                this.cellValues[row, column] = this.minimums[row, column];
                break;
            case HistogramOperation.Max:
                this.cellValues[row, column] = this.maximums[row, column];
                break;
            case HistogramOperation.Average:
                this.cellValues[row, column] = this.averages[row, column];
                break;
            case HistogramOperation.Count:
                this.cellValues[row, column] = this.counts[row, column];
                break;
        }

        // ProcessItems passes false, so colouring happens once in ShowValues instead of once per
        // sample.
        if (redraw)
            this.UpdateColors();
    }
    /// <summary>
    /// Finds the range of the filled cells and a mean normalized into that range. Values below the
    /// mean map onto brushes 0–89, scaled by the mean, and the rest onto 90–180. Example: with min
    /// 0, max 10 and a normalized mean of 0.5, the value 2.5 gives 0.25 and brush 45, while the
    /// value 10 gives 1 and brush 90 + 90 = 180.
    /// </summary>
    private void UpdateColors()
    {
        int row, column;
        var min = double.MaxValue;
        var max = double.MinValue;
        double average = 0;
        for (row = 0; row < cellValues.GetLength(0); row++)
            for (column = 0; column < cellValues.GetLength(1); column++)
            {
               if (cellValues[row, column].HasValue)
               {
                   average += cellValues[row, column].Value;
                    if (cellValues[row, column] > max)
                    {
                        max = cellValues[row, column].Value;
                    }

                    if (cellValues[row, column] < min)
                    {
                        min = cellValues[row, column].Value;
                    }
               }
            }

        // Widens a flat range so that the divisor below is never zero: a single value of 5 gives
        // the range 5 to 5.01.
        if (min == max)
        {
                max += 0.01;
        }
        // The sum is divided by the count of all cells, filled or empty, before being normalized.
        average = ((average/(cellValues.GetLength(0) * cellValues.GetLength(1))) - min) / (max - min);
        
        for (var x = 0; x < cellValues.GetLength(0); x++)
        {
            for (var y = 0; y < cellValues.GetLength(1); y++)
            {
                if (cellValues[x, y].HasValue)
                {
                    try
                    {
                        Nullable<double> normalized = (cellValues[x, y] - min) / (max - min);
                        // if value is lower than the average, it's colored with the gradient of the first half of the pattern
                        if (normalized < average)
                        {
                            cells[y, x].SetBackground(palette[(int)(normalized * 90 / average)]);
                        }
                        // but for value above the second half gradient is used
                        else
                        {
                            cells[y, x].SetBackground(palette[90 + (int)((normalized-average) * 90 / (1 - average))]);
                        }
                    }
                    catch
                    {
                        // Any failure while picking a brush, such as an index outside the palette,
                        // leaves the cell black.
                        cells[y, x].SetBackground(Brushes.Black);
                    }
                }
                else
                {
                    // Cells without a value are shown black.
                    cells[y, x].SetBackground(Brushes.Black);
                }
            }
        }
    }
        

    /// <summary>
    /// Looks up the channel's position by name in the data store's ChannelIndex and converts the
    /// value found there between the units; an unknown name gives null. GetVirtualValue does the
    /// same through VirtualIndex.
    /// </summary>
    private Nullable<double> GetValue(string name, double[] values, UnitDefinition fromUnit, UnitDefinition toUnit)
    {
        if (!MainWindow2.GetDataLogger().GetDataStore().ChannelIndex.ContainsKey(name))
            return null;

        return UnitConverter.Convert(values[MainWindow2.GetDataLogger().GetDataStore().ChannelIndex[name]], fromUnit, toUnit);
    }

    
    private Nullable<double> GetVirtualValue(string name, double[] values, UnitDefinition fromUnit, UnitDefinition toUnit)
    {
        if (!MainWindow2.GetDataLogger().GetDataStore().VirtualIndex.ContainsKey(name))
            return null;

        return UnitConverter.Convert(values[MainWindow2.GetDataLogger().GetDataStore().VirtualIndex[name]], fromUnit, toUnit);
    }

    private void OnCanvasPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
        // Activates the hosting element through FontHelper before raising Selected.
        FontHelper.Activate(FontHelper.GetHost(this));  
        Selected?.Invoke(this);
    }


    private void OnSelectAllClick(object sender, RoutedEventArgs e)
    {
        this.heatmapGrid.SelectAllCells();
    }

    private void OnCopyClick(object sender, RoutedEventArgs e)
    {
        bool copied = CopyToClipboard();
    }

    /// <summary>The logged measurements whose values pick a sample's column and row.</summary>
    private string xMeasurementName;
    /// <summary>
    /// A null yMeasurementName marks a curve, which has a single row.
    /// </summary>
    private string yMeasurementName;
    /// <summary>
    /// Units the axis measurements are logged in, parsed in LoadData.
    /// </summary>
    private UnitDefinition xSourceUnit;
    private UnitDefinition ySourceUnit;

    /// <summary>
    /// The histogram of a characteristic editor's entry: the logged samples are sorted into the
    /// cells of the characteristic's table by the values of its axis measurements, and each cell
    /// shows the count, minimum, maximum or average of the entry's histogram measurement there.
    /// </summary>
    public HeatmapView2(ChartItem item, Tune tune)
    {
        InitializeComponent();
        this.tune = tune;
        chartItem = item;
        // A characteristic that is not found leaves this null, and LoadData then returns at once.
        characteristic = tune.FindCharacteristic(item.characteristicName);
        title = item.characteristicName;
        Caption(item.HistogramMeasurementName ?? string.Empty);
        numberFormat = DecimalFormatter.ToFormatString(item.HistogramDecimals);
        UseAverage(item.ShowZoomDataOnly);
        Aggregate(item.HistogramOperationType);
        SetXSelector(UnitConverter.FindUnit(item.primaryAxisUnitStr, true));
        SetYSelector(UnitConverter.FindUnit(item.secondaryAxisUnitStr, true));
        SetValueSelector(UnitConverter.FindUnit(item.HistogramTargetUnitStr, true));
        measurement = tune.FindMeasurement(item.HistogramMeasurementName);
        // Falls back to the catalog's virtual measurements only when the tune has no measurement
        // of that name.
        if (measurement == null && item.HistogramMeasurementName != null && MainWindow2.GetCatalog() != null)
        {
            MainWindow2.GetCatalog().GetVirtualMeasurements().TryGetValue(item.HistogramMeasurementName, out virtualMeasurement);
        }
        useVirtual = measurement == null && virtualMeasurement != null;
        // Virtual measurements come without a unit.
        sourceUnit = measurement != null ? UnitConverter.Parse(measurement.Unit, false) : UnitConverter.NoUnit;
        displayUnit = ValueSelector();
        cellFont = FontHelper.GetFont(Localizer.GetString(2071437879));
        labelFont = FontHelper.GetFont(Localizer.GetString(2071437826));
        captionText.Text = Caption();
        LoadData();
    }

    /// <summary>
    /// Reads the characteristic's axes (in the chosen axis units) as the columns and rows, sizes
    /// the grid and the statistics to them, and fills them from the log. The grid is rebuilt
    /// only when its size changed; BuildCells calls back here.
    /// </summary>
    private void LoadData()
    {
        if (characteristic == null || characteristic.Axes == null || characteristic.Axes.Count == 0)
        {
            return;
        }
        CharacteristicData xAxis = characteristic.Axes[0];
        // When no axis values are found, an all-zero array of PointCount length still gives one
        // column per point.
        xValues = ChartHelper.GetAxisValues(xAxis.Name, XSelector(), tune) ?? new double[xAxis.PointCount];
        xMeasurementName = xAxis.MeasurementName;
        xSourceUnit = UnitConverter.Parse(tune.FindMeasurement(xAxis.MeasurementName)?.Unit, false);
        xAxisTitle = string.IsNullOrEmpty(xAxis.DisplayName) ? xAxis.Name : xAxis.DisplayName;
        xAxisText.Text = xAxisTitle;
        if (characteristic.Axes.Count > 1)
        {
            CharacteristicData yAxis = characteristic.Axes[1];
            yValues = ChartHelper.GetAxisValues(yAxis.Name, YSelector(), tune) ?? new double[yAxis.PointCount];
            yMeasurementName = yAxis.MeasurementName;
            ySourceUnit = UnitConverter.Parse(tune.FindMeasurement(yAxis.MeasurementName)?.Unit, false);
            yAxisTitle = string.IsNullOrEmpty(yAxis.DisplayName) ? yAxis.Name : yAxis.DisplayName;
            yAxisText.Text = yAxisTitle;
        }
        else
        {
            // A curve has a single row.
            yValues = new double[1];
            yMeasurementName = null;
        }
        // On a size change the grid is rebuilt and this call ends; BuildCells calls LoadData
        // again, which then passes this check.
        if (cells == null || cells.GetLength(0) != yValues.Length || cells.GetLength(1) != xValues.Length)
        {
            cells = new ValueCell[yValues.Length, xValues.Length];
            BuildCells(ActualWidth, ActualHeight);
            return;
        }
        // xValues label the rows using primaryAxisDecimals; column labels are set only when a
        // second axis exists.
        heatmapGrid.SetRowLabels(true, Array.ConvertAll(xValues, v => v.ToString(DecimalFormatter.ToFormatString(chartItem.primaryAxisDecimals))), ThemeBrushes.GetTransparentBrush(), ThemeBrushes.HighlightBrush, labelFont, 10, HorizontalAlignment.Center, xValues);
        if (yMeasurementName != null)
        {
            heatmapGrid.SetColumnLabels(true, Array.ConvertAll(yValues, v => v.ToString(DecimalFormatter.ToFormatString(chartItem.secondaryAxisDecimals))), ThemeBrushes.GetTransparentBrush(), ThemeBrushes.HighlightBrush, labelFont, 10, HorizontalAlignment.Right, yValues);
        }
        // Clears the statistics, shows the empty grid, then starts the refresh without awaiting
        // it.
        ResetStatistics();
        ShowValues();
        _ = RefreshAsync();
    }

    /// <summary>Empties every cell's statistics.</summary>
    private void ResetStatistics()
    {
        int columns = xValues.Length;
        int rows = yValues.Length;
        // Sized [columns, rows], that is [x, y], unlike the cells array.
        cellValues = new Nullable<double>[columns, rows];
        sums = new double[columns, rows];
        counts = new double[columns, rows];
        minimums = new double[columns, rows];
        maximums = new double[columns, rows];
        averages = new double[columns, rows];
        for (int x = 0; x < columns; x++)
        {
            for (int y = 0; y < rows; y++)
            {
                minimums[x, y] = double.MaxValue;
                maximums[x, y] = double.MinValue;
            }
        }
    }

    /// <summary>
    /// Sorts the samples into cells: the sample's axis measurement values pick the nearest
    /// breakpoints. Samples that lack an axis value are left out. Runs off the UI thread; the
    /// cells are shown through the dispatcher at the end.
    /// </summary>
    private void ProcessItems(List<SignalData> items)
    {
        // A null here means LoadData has not yet sized the statistics.
        if (cellValues == null)
        {
            return;
        }
        ResetStatistics();
        foreach (SignalData item in items)
        {
            // A sample without an x value is skipped, so it never counts in any cell.
            double? x = GetValue(xMeasurementName, item.bbee, xSourceUnit, XSelector());
            if (!x.HasValue)
            {
                continue;
            }
            int row = 0;
            if (yMeasurementName != null)
            {
                double? y = GetValue(yMeasurementName, item.bbee, ySourceUnit, YSelector());
                if (!y.HasValue)
                {
                    continue;
                }
                row = NearestIndex(yValues, y.Value);
            }
            Accumulate(NearestIndex(xValues, x.Value), row, item, false);
        }
        // The cells belong to the UI thread, so they are filled through the dispatcher.
        Dispatcher.Invoke(ShowValues);
    }

    /// <summary>
    /// Linear scan for the closest breakpoint, where ties keep the earlier one: for breakpoints
    /// [0,10,20] and the value 15, both distances are 5, so the result is 1. An empty or
    /// one-element array gives 0.
    /// </summary>
    private static int NearestIndex(double[] breakpoints, double value)
    {
        int nearest = 0;
        for (int i = 1; i < breakpoints.Length; i++)
        {
            if (Math.Abs(breakpoints[i] - value) < Math.Abs(breakpoints[nearest] - value))
            {
                nearest = i;
            }
        }
        return nearest;
    }

    /// <summary>Writes the chosen statistic into the cells and colours them.</summary>
    private void ShowValues()
    {
        if (cells == null || cellValues == null)
        {
            return;
        }
        for (int x = 0; x < cellValues.GetLength(0); x++)
        {
            for (int y = 0; y < cellValues.GetLength(1); y++)
            {
                // The statistic arrays are [x, y] and the cells are [y, x], hence the swapped
                // indices.
                cells[y, x].ApplyValue(cellValues[x, y]);
            }
        }
        UpdateColors();
    }

    /// <summary>
    /// Drops the collected statistics (samples gathered so far), and with redraw empties the
    /// cells at once.
    /// </summary>
    public void ClearErrors(bool redraw)
    {
        // Does nothing until LoadData has read the axes.
        if (xValues == null || yValues == null)
        {
            return;
        }
        ResetStatistics();
        if (redraw)
        {
            ShowValues();
        }
    }

    /// <summary>
    /// Signature of Selected and Activated, which receive the view that was pressed.
    /// </summary>
    public delegate void SelectionHandler(HeatmapView2 view);
}
