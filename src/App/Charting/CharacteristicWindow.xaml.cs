/*
 * Edits one characteristic with a HeatmapView table and a SpectrumPlot curve over the same values
 * and keeps the two in step. Table edits reach the curve through OnTableValuesChanged, and a mouse
 * release on the curve reaches the table through OnCurveEdited. Both paths compare the new values
 * with currentValues and push an undo entry only when something really changed. savedValues and
 * savedFormat hold the last saved state, which drives the save button, the close prompt and undo
 * once the stack is empty. That snapshot is taken when the layout grid loads, after construction,
 * and Save commits only values that pass the range and ordering check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charting;

public sealed partial class CharacteristicWindow : Window, INotifyPropertyChanged
{
    /// <summary>
    /// Absolute tolerance per element when value arrays are compared: 1.0000005 and 1.0 count as
    /// equal, but 1.00001 and 1.0 do not.
    /// </summary>
    private const double ValueTolerance = 1e-06;

    /// <summary>
    /// The window forwards its own pointer moves and releases to these delegates, so a drag that
    /// leaves the table is still reported.
    /// </summary>
    public MouseEventHandler MouseMoved;
    public MouseButtonEventHandler MouseReleased;

    /// <summary>The table grid follows a drag through the window's pointer moves and release.</summary>
    public MouseEventHandler RelayMouseMove { get => MouseMoved; set => MouseMoved = value; }
    public MouseButtonEventHandler RelayMouseUp { get => MouseReleased; set => MouseReleased = value; }

    private HeatmapView characteristicTable;
    private SpectrumPlot characteristicCurve;
    /// <summary>
    /// Range limits are already converted into the display unit, so ValuesAreValid can compare them
    /// directly with table values.
    /// </summary>
    private double maximumValue;
    private double minimumValue;
    private readonly HeatmapView parentView;
    private string savedFormat = string.Empty;
    private string currentFormat = string.Empty;
    /// <summary>
    /// Snapshot of the last saved state, compared with the table to enable saving and restored by
    /// Undo once the stack is empty.
    /// </summary>
    private double[] savedValues = Array.Empty<double>();
    /// <summary>
    /// Last state recorded for undo; a new edit gets an undo entry only when it differs from this.
    /// </summary>
    private double[] currentValues = Array.Empty<double>();
    /// <summary>
    /// Each entry holds a copy of the previous values or format, plus a setter that writes back
    /// into currentValues or currentFormat.
    /// </summary>
    private readonly Stack<ICommand> undoStack = new Stack<ICommand>();

    public event PropertyChangedEventHandler PropertyChanged;

    public CharacteristicWindow(HeatmapView parentView, CharacteristicData data, string unit, bool readOnly)
    {
        InitializeComponent();
        // The window is its own DataContext, so XAML bindings can reach the table, the curve and
        // the button-state properties.
        DataContext = this;
        this.parentView = parentView;
        CharacteristicTable = new HeatmapView(parentView, data, string.Empty, unit, readOnly);
        CharacteristicCurve = new SpectrumPlot(data, string.Empty, unit);
        UnitConverter.Convert(data.Unit, false);
        // Minimum and maximum are converted from the data's own unit into the unit the editor
        // displays.
        double minimum = UnitConverter.Convert(((MeasurementDetail)data).Minimum, data.Unit, unit);
        double maximum = UnitConverter.Convert(((MeasurementDetail)data).Maximum, data.Unit, unit);
        minimumValue = minimum;
        maximumValue = maximum;
        CharacteristicTable.SetGridSelection(this);
        CharacteristicCurve.SetOwner(this);
        // The table is inserted at index 0 so it comes before the other children, and the two row
        // assignments place it above the curve.
        LayoutGrid.Children.Insert(0, CharacteristicTable);
        LayoutGrid.Children.Add(CharacteristicCurve);
        Grid.SetRow(CharacteristicTable, 1);
        Grid.SetRow(CharacteristicCurve, 2);
        // Handlers are attached before the window loads, so the grid's Loaded event can take the
        // saved snapshot and the first size change can lay out the children.
        AttachEvents();
        SetUpWindow();
        Loaded += OnLoaded;
    }

    public HeatmapView CharacteristicTable
    {
        get { return characteristicTable; }
        set
        {
            characteristicTable = value;
            OnPropertyChanged(Localizer.GetString(2071437146));
        }
    }

    public SpectrumPlot CharacteristicCurve
    {
        get { return characteristicCurve; }
        set
        {
            characteristicCurve = value;
            OnPropertyChanged(Localizer.GetString(2071437120));
        }
    }

    public bool IsSaveButtonEnabled
    {
        get
        {
            // The button is enabled when any table value differs from the saved snapshot by more
            // than the tolerance; with matching values, a changed number format alone also enables
            // it.
            if (CharacteristicTable != null && !AreEqual(CharacteristicTable.rowValues, savedValues, ValueTolerance))
            {
                return true;
            }
            if (CharacteristicTable != null)
            {
                return savedFormat != CharacteristicTable.GetFormat();
            }
            return false;
        }
    }

    public bool IsUndoButtonEnabled
    {
        get { return undoStack != null && undoStack.Any(); }
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Width is set before centring because CenterOnScreen uses the window's actual size.
        AdjustWidth();
        CenterOnScreen();
    }

    private void AdjustWidth()
    {
        // The width is the content width of the auto-sized columns plus 70, clamped between
        // MinWidth and the work area. For example, content 400 with MinWidth 600 gives 600. A
        // window already as wide as the work area is left alone.
        CharacteristicTable.ValueGrid.AutoSizeColumns();
        double width = CharacteristicTable.ValueGrid.GetContentWidth();
        width += 70d;
        if (width < MinWidth)
        {
            width = MinWidth;
        }
        if (width > SystemParameters.WorkArea.Width)
        {
            width = SystemParameters.WorkArea.Width;
        }
        if (Width == SystemParameters.WorkArea.Width)
        {
            return;
        }
        Width = width;
    }

    /// <summary>
    /// The window is titled with the axis it edits, its name and unit as the table's title shows
    /// them.
    /// </summary>
    private void SetUpWindow()
    {
        Title = CharacteristicTable.TitleBlock.Text;
    }

    private void CenterOnScreen()
    {
        Rect workArea = SystemParameters.WorkArea;
        // The offsets add the work area's left and top, so the window is centred inside the work
        // area rather than from the screen origin.
        Left = (workArea.Width - ActualWidth) / 2d + workArea.Left;
        Top = (workArea.Height - ActualHeight) / 2d + workArea.Top;
    }

    private void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void AttachEvents()
    {
        LayoutGrid.Loaded += OnGridLoaded;
        LayoutGrid.SizeChanged += OnGridSizeChanged;
        CharacteristicTable.ValuesChanged += OnTableValuesChanged;
        CharacteristicCurve.MouseUp += OnCurveMouseUp;
    }

    /// <summary>
    /// Runs when the layout grid has loaded, so row heights are measured and the table already
    /// holds its values. Those values become both the saved and the current state, which clears the
    /// save button.
    /// </summary>
    private void InitializeState()
    {
        LayoutChildren();
        CharacteristicCurve.CaptionText.Visibility = Visibility.Collapsed;
        savedValues = CopyArray(CharacteristicTable.rowValues);
        currentValues = CopyArray(savedValues);
        savedFormat = CharacteristicTable.GetFormat();
        currentFormat = CharacteristicTable.GetFormat();
        OnPropertyChanged(Localizer.GetString(2071437166));
        OnPropertyChanged(Localizer.GetString(2071437076));
    }

    private void OnCurveEdited()
    {
        // Returns early when nothing is unsaved and the curve still matches currentValues. If only
        // the save state differs, the table is still refreshed from the curve, but no undo entry
        // is added.
        double[] curveValues = CopyArray(CharacteristicCurve.Baseline);
        if (AreEqual(savedValues, currentValues, ValueTolerance) && AreEqual(currentValues, curveValues, ValueTolerance))
        {
            return;
        }
        if (!AreEqual(curveValues, currentValues, ValueTolerance))
        {
            double[] previousValues = CopyArray(currentValues);
            undoStack.Push(new ValuesUndoAction(previousValues, values => currentValues = values));
            currentValues = curveValues;
        }
        CharacteristicTable.SetRowValues(curveValues, true);
        OnPropertyChanged(Localizer.GetString(2071437166));
        OnPropertyChanged(Localizer.GetString(2071437076));
    }

    private void OnTableValuesChanged(string name)
    {
        // A change in values takes precedence over a change in format, so one call pushes at most
        // one undo entry. The curve is updated from the table in every case.
        double[] tableValues = CopyArray(CharacteristicTable.rowValues);
        if (!AreEqual(tableValues, currentValues, ValueTolerance))
        {
            double[] previousValues = CopyArray(currentValues);
            undoStack.Push(new ValuesUndoAction(previousValues, values => currentValues = values));
            currentValues = tableValues;
        }
        else if (CharacteristicTable.GetFormat() != currentFormat)
        {
            string previousFormat = currentFormat;
            undoStack.Push(new TextUndoAction(previousFormat, format => currentFormat = format));
            currentFormat = CharacteristicTable.GetFormat();
        }
        CharacteristicCurve.SetData(tableValues, true);
        if (CharacteristicTable?.ValueGrid != null)
        {
            CharacteristicTable.ValueGrid.AutoSizeColumns();
        }
        OnPropertyChanged(Localizer.GetString(2071437166));
        OnPropertyChanged(Localizer.GetString(2071437076));
    }

    /// <summary>
    /// The copy stops later edits to the table's or curve's arrays from changing a stored snapshot;
    /// a null source throws.
    /// </summary>
    private double[] CopyArray(double[] source)
    {
        double[] copy = new double[source.Length];
        Array.Copy(source, copy, source.Length);
        return copy;
    }

    private bool AreEqual(double[] first, double[] second, double tolerance)
    {
        // Arrays of different length are never equal, whatever the tolerance.
        if (first.Length != second.Length)
        {
            return false;
        }
        for (int i = 0; i < first.Length; i++)
        {
            if (Math.Abs(first[i] - second[i]) > tolerance)
            {
                return false;
            }
        }
        return true;
    }

    private void LayoutChildren()
    {
        // Uses measured row heights, so it only gives sensible sizes after layout; the table is
        // drawn 20 narrower than the grid, the curve 40 narrower, and both 30 shorter than their
        // rows.
        double tableHeight = LayoutGrid.RowDefinitions[1].ActualHeight;
        double curveHeight = LayoutGrid.RowDefinitions[2].ActualHeight;
        CharacteristicTable.ArrangeLayout(0d, 0d, LayoutGrid.ActualWidth - 20d, tableHeight - 30d);
        CharacteristicCurve.ResizeLayout(0d, 0d, LayoutGrid.ActualWidth - 40d, curveHeight - 30d);
        CharacteristicCurve.Margin = new Thickness(10d, 20d, 0d, 15d);
    }

    private bool ValuesAreValid(double[] values)
    {
        // Null or fewer than two entries count as valid with no check at all. Otherwise every
        // value must lie within the limits and be strictly greater than the one before, so [1, 2,
        // 2] fails on the repeated 2.
        if (values == null || values.Length < 2)
        {
            return true;
        }
        for (int i = 0; i <= values.Length - 1; i++)
        {
            if (values[i] > maximumValue || values[i] < minimumValue)
            {
                return false;
            }
            if (i < values.Length - 1 && values[i] >= values[i + 1])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The table's own values are validated, but the snapshot is taken from currentValues; the
    /// parent view is refreshed so it shows the committed data. If validation fails, a warning is
    /// shown and nothing is committed.
    /// </summary>
    private void Save()
    {
        if (ValuesAreValid(CharacteristicTable.rowValues))
        {
            CharacteristicTable.CommitAndNotify();
            savedValues = CopyArray(currentValues);
            savedFormat = currentFormat;
            CharacteristicTable.Reset();
            if (parentView != null)
            {
                parentView.RefreshView(false);
            }
        }
        else
        {
            MessageBox.Show(Localizer.GetString(2071437106), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
        }
        OnPropertyChanged(Localizer.GetString(2071437166));
        OnPropertyChanged(Localizer.GetString(2071437076));
    }

    private void Undo()
    {
        if (undoStack.Any())
        {
            // The popped action writes the earlier state back into currentValues or currentFormat,
            // and table and curve are then reset from those fields. With an empty stack, both
            // return to the saved snapshot instead.
            undoStack.Pop().Undo();
            CharacteristicTable.SetFormat(currentFormat, true);
            CharacteristicTable.SetRowValues(CopyArray(currentValues), true);
            CharacteristicCurve.SetData(CopyArray(currentValues), true);
        }
        else
        {
            CharacteristicTable.SetFormat(savedFormat, true);
            CharacteristicTable.SetRowValues(CopyArray(savedValues), true);
            CharacteristicCurve.SetData(CopyArray(savedValues), true);
        }
        OnPropertyChanged(Localizer.GetString(2071437166));
        OnPropertyChanged(Localizer.GetString(2071437076));
    }

    private void OnUndoClick(object sender, RoutedEventArgs e)
    {
        Undo();
    }

    private void OnCopyClick(object sender, RoutedEventArgs e)
    {
        CharacteristicTable.CopyCells(false);
    }

    private void OnPasteClick(object sender, RoutedEventArgs e)
    {
        CharacteristicTable.ApplyEdit(CellOperation.Paste, null, null, null);
    }

    private void OnDecreaseDecimalsClick(object sender, RoutedEventArgs e)
    {
        // Changing the number of decimals alters column widths, so the window width is
        // recalculated afterwards.
        CharacteristicTable.ApplyOperation(GraphLayoutHelper.PointerArgs.DecreaseDecimals, 0d);
        AdjustWidth();
    }

    private void OnIncreaseDecimalsClick(object sender, RoutedEventArgs e)
    {
        CharacteristicTable.ApplyOperation(GraphLayoutHelper.PointerArgs.IncreaseDecimals, 0d);
        AdjustWidth();
    }

    private void OnSmoothClick(object sender, RoutedEventArgs e)
    {
        CharacteristicTable.ApplyOperation(GraphLayoutHelper.PointerArgs.Smooth, 0d);
        // The operation changes the table values directly, so the change handler is called by hand
        // to record undo and update the curve.
        OnTableValuesChanged(string.Empty);
    }

    private void OnInterpolateClick(object sender, RoutedEventArgs e)
    {
        CharacteristicTable.ApplyOperation(GraphLayoutHelper.PointerArgs.Interpolate, 0d);
        OnTableValuesChanged(string.Empty);
    }

    private void OnSetValueClick(object sender, RoutedEventArgs e)
    {
        double operand;
        // Nothing happens unless the operand box parses as a number; the same guard protects Add
        // and Multiply.
        if (!string.IsNullOrWhiteSpace(OperandTextBox.Text) && double.TryParse(OperandTextBox.Text, out operand))
        {
            CharacteristicTable.ApplyOperation(GraphLayoutHelper.PointerArgs.SetValue, operand);
            OnTableValuesChanged(string.Empty);
        }
    }

    private void OnAddClick(object sender, RoutedEventArgs e)
    {
        double operand;
        if (!string.IsNullOrWhiteSpace(OperandTextBox.Text) && double.TryParse(OperandTextBox.Text, out operand))
        {
            CharacteristicTable.ApplyOperation(GraphLayoutHelper.PointerArgs.Add, operand);
            OnTableValuesChanged(string.Empty);
        }
    }

    private void OnMultiplyClick(object sender, RoutedEventArgs e)
    {
        double operand;
        if (!string.IsNullOrWhiteSpace(OperandTextBox.Text) && double.TryParse(OperandTextBox.Text, out operand))
        {
            CharacteristicTable.ApplyOperation(GraphLayoutHelper.PointerArgs.Multiply, operand);
            OnTableValuesChanged(string.Empty);
        }
    }

    private void OnWindowTextInput(object sender, TextCompositionEventArgs e)
    {
        // Empty input and input whose lower-case form matches one localized string are dropped;
        // everything else goes to the table's text input.
        if (string.IsNullOrEmpty(e.Text) || e.Text.ToLower() == Localizer.GetString(2071052631))
        {
            return;
        }
        CharacteristicTable.OnTextInput(sender, e);
    }

    private void OnWindowMouseMove(object sender, MouseEventArgs e)
    {
        MouseMoved?.Invoke(sender, e);
    }

    private void OnWindowMouseUp(object sender, MouseButtonEventArgs e)
    {
        MouseReleased?.Invoke(sender, e);
    }

    private void OnOperandTextChanged(object sender, TextChangedEventArgs e)
    {
        DecimalFormatter.FilterInput((TextBox)sender, e);
    }

    private void OnWindowKeyUp(object sender, KeyEventArgs e)
    {
        // Only Ctrl+Z with no other modifier triggers undo, and that key is then not passed on;
        // other keys go to the table's key handler.
        if (e.Key == Key.Z && Keyboard.Modifiers == ModifierKeys.Control)
        {
            Undo();
            return;
        }
        CharacteristicTable.OnPreviewKeyDown(sender, e);
    }

    private void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // If there are no unsaved changes, the window closes without a prompt. Yes saves valid
        // values and closes; with invalid values, a second Yes/No warning decides whether the
        // window closes anyway without saving. No closes without saving, and Cancel keeps the
        // window open.
        OnPropertyChanged(Localizer.GetString(2071437076));
        if (!IsSaveButtonEnabled)
        {
            return;
        }
        MessageBoxResult result = MessageBox.Show(Localizer.GetString(2071436471), Localizer.GetString(2070954301), MessageBoxButton.YesNoCancel, MessageBoxImage.Information);
        if (result == MessageBoxResult.Yes)
        {
            if (ValuesAreValid(CharacteristicTable.rowValues))
            {
                Save();
                e.Cancel = false;
                return;
            }
            string message = Localizer.GetString(2071437106) + Environment.NewLine + Localizer.GetString(2071436366) + Environment.NewLine + Environment.NewLine + Localizer.GetString(2071436315) + Environment.NewLine + Localizer.GetString(2071436340);
            if (MessageBox.Show(message, Localizer.GetString(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                e.Cancel = false;
                return;
            }
            e.Cancel = true;
            return;
        }
        if (result == MessageBoxResult.Cancel)
        {
            e.Cancel = true;
            return;
        }
        e.Cancel = false;
    }

    private void OnSaveClick(object sender, RoutedEventArgs e)
    {
        Save();
    }

    private void OnGridLoaded(object sender, RoutedEventArgs e)
    {
        InitializeState();
    }

    private void OnGridSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Resizing the grid changes the row heights, so table and curve are sized again.
        LayoutChildren();
    }

    private void OnCurveMouseUp(object sender, MouseButtonEventArgs e)
    {
        OnCurveEdited();
    }
}
