/*
 * Shows a two-dimensional map as a WPF 3-D surface inside a world box of 1000 by 1000 by 800
 * units. Around it sit projected overlays: a coloured texture, grid lines, axis labels, a hover
 * readout, a crosshair and selected-cell markers. ComputeSurface loads the map from the tune, the
 * comparison tune or their difference, then UpdateSurfaceMesh lays out vertices and texture. Grid
 * lines, axes, the crosshair and markers are then projected onto surfaceCanvas through the cached
 * worldToScreen matrix. Camera angles and position live in fields that are written back to
 * chartItem, and UpdateCamera must run after any change so every overlay is projected again. Left
 * drag selects cells, right drag rotates, middle drag pans and the wheel zooms; the selection is
 * reported through SelectionChanged only on mouse-up.
 */
#pragma warning disable CS8669

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;

namespace App.Charting;

/// <summary>
/// SurfaceView.xaml 的互動邏輯
/// </summary>
public sealed partial class SurfaceView : UserControl, IChartHost
{
    /// <summary>
    /// Backing delegate of SelectionChanged. It is invoked only in OnMouseUp, with a copy of
    /// selectedCells, so SetSelection and drag updates through SelectRange never raise it by
    /// themselves.
    /// </summary>
    private Action<IReadOnlyCollection<(int Row, int Column)>>? selectionChanged;
    public double GetHorizontalAngle()
    {
        return horizontalAngle;
    }

    /// <summary>
    /// Writes the angle through to chartItem so the entry reopens with the same view; UpdateCamera
    /// reads the field back through GetHorizontalAngle.
    /// </summary>
    private void SetHorizontalAngle(double angle)
    {
        horizontalAngle = angle;
        if (chartItem != null)
        {
            chartItem.GraphViewerHorizontalAngle = horizontalAngle;
        }
    }

    // In front of the box, on the line through its centre (500, 500, 400) along the look
    // direction: 1200 away, the whole box (about 812 from its centre) fits the 90 degree field of
    // view at any angle, and Y stays in the wheel zoom's range -5000..-330.
    private readonly Point3D defaultCameraPosition = new(500, -700, 400);
    /// <summary>
    /// Overlay shapes drawn for the current selection; UpdateSelectionMarkers removes and rebuilds
    /// all of them on every call.
    /// </summary>
    private readonly List<Line> selectionLines = [];
    /// <summary>
    /// Selected cells as (row, column) indices. The set holds a cell repeated by SetSelection or an
    /// overlapping range only once, and it may keep cells outside the current map, which marker
    /// drawing skips.
    /// </summary>
    private readonly HashSet<(int Row, int Column)> selectedCells = [];
    private readonly List<Ellipse> selectionMarkers = [];
    private string caption = "";
    private double horizontalAngle;
    private double verticalAngle;
    public double GetVerticalAngle()
    {
        return verticalAngle;
    }

    /// <summary>
    /// Same write-through as SetHorizontalAngle, for the elevation that OnMouseMove keeps between
    /// 0.5 and 89.5 degrees.
    /// </summary>
    private void SetVerticalAngle(double angle)
    {
        verticalAngle = angle;
        if (chartItem != null)
        {
            chartItem.GraphViewerVerticalAngle = verticalAngle;
        }
    }

    /// <summary>
    /// The constructor always replaces this with the saved position or defaultCameraPosition.
    /// </summary>
    private Point3D cameraPosition = new(500, -50, 0);
    public Point3D GetCameraPosition()
    {
        return cameraPosition;
    }

    /// <summary>
    /// Stores the position and saves it on chartItem. OnMouseWheel edits the field first and then
    /// passes it here, so the saved value follows the zoom.
    /// </summary>
    private void SetCameraPosition(Point3D position)
    {
        cameraPosition = position;
        if (chartItem != null)
        {
            chartItem.GraphViewerCameraPosition = cameraPosition;
        }
    }

    /// <summary>
    /// Explicit accessors over selectionChanged; subscribers receive a new list each time, not the
    /// live set.
    /// </summary>
    public event Action<IReadOnlyCollection<(int Row, int Column)>>? SelectionChanged
    {
        add => selectionChanged += value;
        remove => selectionChanged -= value;
    }

    private string characteristicName = "X";
    private string valueFormat = "F3";
    private string primaryAxisFormat = "F3";
    private string secondaryAxisFormat = "F3";
    private UnitDefinition valueSource;
    private UnitDefinition primaryAxisSource;
    private UnitDefinition secondaryAxisSource;
    private string primaryAxisTitle = "";
    private string secondaryAxisTitle = "";
    private double[] primaryAxisValues = [0.0];
    private double[] secondaryAxisValues = [0.0];
    /// <summary>
    /// Set by UpdateCamera from the horizontal angle and read by ValueAxis to choose which box edge
    /// carries labels and which walls carry the value-axis grid lines.
    /// </summary>
    private bool facingLeft;
    private bool facingRight;
    private bool facingBack;
    private bool facingFront;
    /// <summary>
    /// Red circle that UpdateHoverMarker moves onto the nearest vertex; hoverRow and hoverColumn
    /// stay -1 while no vertex is within 10 pixels.
    /// </summary>
    private Shape hoverMarker;
    private int hoverRow = -1;
    private int hoverColumn = -1;
    /// <summary>
    /// Last world-to-screen matrix, cached by UpdateGridLines and UpdateCrosshair and reused by
    /// UpdateHoverMarker and UpdateSelectionMarkers; while it is still the default value, no
    /// selection markers are drawn.
    /// </summary>
    private Matrix3D worldToScreen;
    private Point lastMousePosition;
    /// <summary>
    /// Distance from the box centre, floored at 100 by UpdateCamera.
    /// </summary>
    private double cameraDistance;
    private Vector3D viewDirection;
    private bool isRotating;
    private bool isSelecting;
    private bool isPanning;
    /// <summary>
    /// Screen point where the left button went down; a drag selection starts only after the pointer
    /// has moved 4 pixels away from it.
    /// </summary>
    private Point selectionStart;
    /// <summary>
    /// Start of a Shift-click range, set by a plain click or by the start cell of a finished drag.
    /// </summary>
    private (int Row, int Column)? anchorCell;
    private bool isDragSelecting;
    private (int Row, int Column)? dragStartCell;
    /// <summary>
    /// Range of values found by ComputeSurface; UpdateSurfaceMesh and UpdateCrosshair each work out
    /// their own range again.
    /// </summary>
    private double maximumValue;
    private double minimumValue;
    private double[,] values;
    /// <summary>
    /// The base map, used to colour cells whose value differs from it.
    /// </summary>
    private double[,] baseValues;
    private Model3DGroup modelGroup;
    private MeshGeometry3D surfaceMesh;
    private MeshGeometry3D boxMesh;
    private ImageBrush surfaceBrush;
    private ImageBrush boxBrush;
    /// <summary>
    /// One polyline per row index and one per column index; UpdateGridLines fills them with the
    /// projected vertices.
    /// </summary>
    private Polyline[] rowLines;
    private Polyline[] columnLines;
    private ValueAxis secondaryAxis;
    private ValueAxis primaryAxis;
    private ValueAxis valueAxis;
    private int rowCount;
    private int columnCount;
    /// <summary>
    /// 181 brushes: indices 0 to 89 run below the mean value, 90 to 180 above it.
    /// </summary>
    private Brush[] colorScale;
    private double differenceLow;
    private double differenceHigh;
    private ChartItem chartItem;
    /// <summary>
    /// Crosshair position in axis units, kept between calls so UpdateCrosshair(null, null) redraws
    /// it at the same place.
    /// </summary>
    private double? crosshairX;
    private double? crosshairY;
    private Polyline rowCrosshair;
    private Polyline columnCrosshair;
    /// <summary>
    /// At most one is true, as each compares the same SelectedTuneViewMode against a different
    /// mode; both are refreshed by RefreshTuneMode.
    /// </summary>
    private bool comparisonMode;
    private bool differenceMode;

    /// <summary>
    /// The 3-D surface of a characteristic editor's map entry, in the entry's units and decimals,
    /// seen from the entry's saved camera (or the default view).
    /// </summary>
    public SurfaceView(ChartItem item)
    {
        chartItem = item;
        characteristicName = item.characteristicName;
        caption = item.characteristicName;
        valueSource = UnitConverter.FindUnit(item.targetUnitStr, true);
        primaryAxisSource = UnitConverter.FindUnit(item.primaryAxisUnitStr, true);
        secondaryAxisSource = UnitConverter.FindUnit(item.secondaryAxisUnitStr, true);
        valueFormat = DecimalFormatter.GetFormatString(item.decimals);
        primaryAxisFormat = DecimalFormatter.GetFormatString(item.primaryAxisDecimals);
        secondaryAxisFormat = DecimalFormatter.GetFormatString(item.secondaryAxisDecimals);
        // Both mode flags are read from the main window here and again in RefreshTuneMode.
        comparisonMode = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Comparison;
        differenceMode = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Difference;
        Characteristic2 definition = MainWindow2.GetTune().FindCharacteristic(characteristicName);
        // Axis titles need a definition with at least two axes; each prefers DisplayName over Name
        // and otherwise stays empty.
        if (definition != null && definition.Axes.Count > 1)
        {
            primaryAxisTitle = string.IsNullOrEmpty(definition.Axes[0].DisplayName) ? definition.Axes[0].Name : definition.Axes[0].DisplayName;
            secondaryAxisTitle = string.IsNullOrEmpty(definition.Axes[1].DisplayName) ? definition.Axes[1].Name : definition.Axes[1].DisplayName;
        }
        // The mesh is sized by the map before it is built.
        if (ChartHelper.TryLoadMap(characteristicName, valueSource, primaryAxisSource, secondaryAxisSource, out var map, out _, MainWindow2.GetTune()))
        {
            rowCount = map.GetLength(0);
            columnCount = map.GetLength(1);
        }
        // Without a saved view the camera looks from 45 degrees around and 30 degrees up, the same
        // values OnResetViewClick restores.
        horizontalAngle = item.GraphViewerHorizontalAngle ?? 45.0;
        verticalAngle = item.GraphViewerVerticalAngle ?? 30.0;
        cameraPosition = item.GraphViewerCameraPosition ?? defaultCameraPosition;
        // The crosshair polylines must exist before InitializeSurface, whose ComputeSurface
        // reaches UpdateCrosshair. ShowCrosshairs must follow InitializeSurface, because
        // surfaceCanvas exists only after InitializeComponent. UpdateCamera then sets the camera
        // and projects every overlay.
        CreateCrosshairLines();
        InitializeSurface();
        ShowCrosshairs();
        UpdateCamera();
    }

    /// <summary>
    /// Rereads the view mode and rebuilds the surface, so switching to difference mode recolours
    /// and reshapes the mesh.
    /// </summary>
    public void RefreshTuneMode()
    {
        comparisonMode = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Comparison;
        differenceMode = MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Difference;
        RecomputeSurface();
    }

    public double GetMinimumWidth() => 100;

    public double GetMinimumHeight() => 100;

    public string GetCaption()
    {
        return caption;
    }

    public void SetCaption(string text) { }

    public string[]? GetRowLabels() => null;

    /// <summary>
    /// The view draws one characteristic, so the array always has one name.
    /// </summary>
    public string[]? GetCharacteristicNames() => [characteristicName];

    public void RecomputeSurface()
    {
        ComputeSurface(null);
    }

    /// <summary>
    /// Loads the values for the current mode, finds their range, then rebuilds mesh, grid lines,
    /// axes, crosshair and markers, in that order.
    /// </summary>
    public void ComputeSurface(object parameter)
    {
        // The base map is loaded on every call so UpdateSurfaceMesh can mark cells that differ
        // from it; its axes are discarded.
        ChartHelper.LoadBaseMap(characteristicName, valueSource, primaryAxisSource, secondaryAxisSource, out baseValues, out _, null);
        bool found;
        double[][] axes;
        if (differenceMode)
        {
            // The single & runs both loads before the result is checked, and both must succeed.
            var tuneFound = ChartHelper.TryLoadMap(characteristicName, valueSource, primaryAxisSource, secondaryAxisSource, out var tuneValues, out axes, MainWindow2.GetTune());
            var comparisonFound = ChartHelper.TryLoadMap(characteristicName, valueSource, primaryAxisSource, secondaryAxisSource, out var comparisonValues, out _, MainWindow2.GetComparisonTune());
            found = tuneFound & comparisonFound;
            if (!found)
            {
                return;
            }

            // The tune minus the comparison tune, cell by cell, sized by the tune's map; a cell of
            // 12 against 10 gives 2, and against 15 gives -3.
            var rows = tuneValues.GetLength(0);
            var columns = tuneValues.GetLength(1);
            var difference = new double[rows, columns];
            for (var row = 0; row < rows; row++)
            {
                for (var column = 0; column < columns; column++)
                {
                    difference[row, column] = tuneValues[row, column] - comparisonValues[row, column];
                }
            }
            values = difference;
        }
        else
        {
            var tune = MainWindow2.GetTune();
            // Comparison mode shows the comparison tune only while one is loaded; otherwise the
            // main tune is shown.
            if (MainWindow2.GetInstance().SelectedTuneViewMode == TuneViewMode.Comparison && MainWindow2.GetComparisonTune() != null)
            {
                tune = MainWindow2.GetComparisonTune();
            }

            found = ChartHelper.TryLoadMap(characteristicName, valueSource, primaryAxisSource, secondaryAxisSource, out values, out axes, tune);
        }

        // When the map is missing, values, mesh and overlays keep what the previous call left.
        if (!found)
        {
            return;
        }

        // Any exception thrown below is caught and dropped, and the steps after it don't run.
        try
        {
            minimumValue = double.MaxValue;
            maximumValue = double.MinValue;
            for (var i = 0; i < values.GetLength(0); i++)
            {
                for (var j = 0; j < values.GetLength(1); j++)
                {
                    if (values[i, j] > maximumValue)
                    {
                        maximumValue = values[i, j];
                    }

                    if (values[i, j] < minimumValue)
                    {
                        minimumValue = values[i, j];
                    }
                }
            }

            // axes[0] holds the row breakpoints along world X, axes[1] the column breakpoints
            // along world Y.
            primaryAxisValues = axes[0];
            secondaryAxisValues = axes[1];
            // UpdateSurfaceMesh must run first, because grid lines, crosshair and markers read
            // surfaceMesh.Positions. BuildBoundingBox creates primaryAxis and secondaryAxis on its
            // first run, before SetValues is called on them.
            UpdateSurfaceMesh();
            UpdateGridLines();
            BuildBoundingBox();
            primaryAxis.SetValues(primaryAxisValues);
            secondaryAxis.SetValues(secondaryAxisValues);
            UpdateCrosshair(null, null);
            UpdateSelectionMarkers();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Sizes the control and viewport and clips every grid line to the new area so lines through
    /// points off-screen stay inside the view.
    /// </summary>
    public void ResizeViewport(double left, double top, double width, double height)
    {
        try
        {
            Width = width;
            Height = height;
            viewport.Width = width;
            viewport.Height = height;
            if (rowLines != null && columnLines != null)
            {
                for (var i = 0; i < rowLines.Length; i++)
                {
                    rowLines[i].Clip = new RectangleGeometry(new Rect(0.0, 0.0, base.Width, base.Height));
                }

                for (var i = 0; i < columnLines.Length; i++)
                {
                    columnLines[i].Clip = new RectangleGeometry(new Rect(0.0, 0.0, base.Width, base.Height));
                }
            }
        }
        catch
        {
        }
    }

    public string GetStatusText() => string.Empty;

    /// <summary>
    /// Redraws the three axes; Redraw returns early while no projection exists, so OnLoaded calls
    /// this again once the control is loaded.
    /// </summary>
    public void DetachAxes()
    {
        primaryAxis?.Redraw();
        secondaryAxis?.Redraw();
        valueAxis?.Redraw();
    }

    /// <summary>
    /// Rereads the decimal counts from chartItem. Each SetFormat redraws its axis, so labels change
    /// at once.
    /// </summary>
    public void UpdateDecimalFormats()
    {
        valueFormat = DecimalFormatter.GetFormatString(chartItem.decimals);
        primaryAxisFormat = DecimalFormatter.GetFormatString(chartItem.primaryAxisDecimals);
        secondaryAxisFormat = DecimalFormatter.GetFormatString(chartItem.secondaryAxisDecimals);
        primaryAxis.SetFormat(primaryAxisFormat);
        secondaryAxis.SetFormat(secondaryAxisFormat);
        valueAxis.SetFormat(valueFormat);
    }

    #region IChartHost
    /// <summary>
    /// Maps the host interface onto this view's own members; SetTitle reaches SetCaption, which
    /// ignores the text, and Serialize returns the empty status text.
    /// </summary>
    public string GetTitle() => GetCaption();
    public void SetTitle(string title) => SetCaption(title);
    public void SetBounds(double left, double top, double width, double height) => ResizeViewport(left, top, width, height);
    public void SetChildValue(object value) => ComputeSurface(value);
    public string Serialize() => GetStatusText();
    public string[] GetChildUnitNames() => GetCharacteristicNames();
    public string[] GetLabelKeys() => GetRowLabels();
    public LayoutKind GetLayoutKind() => GetDisplayMode();
    public void ForwardKeyDown(object sender, System.Windows.Input.KeyEventArgs e) => HandleKeyDown(sender, e);
    public void ForwardTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) => HandleTextInput(sender, e);
    public void ForwardGesture(GraphLayoutHelper.PointerArgs args, double value) => HandleDragDelta((MathHelper.AdjustAction)args, value);
    public void Detach() => Release();
    public void SetSelectedIndex(int index) => ApplyIndex(index);
    public void SetSelected(bool selected) => SetInteractive(selected);
    public HitTester.LayoutMode GetViewMode() => GetLayoutMode();
    public void Reload(string first, string second) => SetLabelTexts(first, second);
    #endregion

    public LayoutKind GetDisplayMode() => LayoutKind.Surface;

    public void HandleKeyDown(object sender, KeyEventArgs e)
    {
    }

    public void HandleTextInput(object sender, TextCompositionEventArgs e)
    {
    }

    public void HandleDragDelta(MathHelper.AdjustAction action, double delta)
    {
    }

    /// <summary>
    /// Clears the canvas and the 3-D model, drops the load and size handlers and passes nulls to
    /// the main window's mouse handlers, so it no longer calls OnMouseMove or OnMouseUp.
    /// </summary>
    public void Release()
    {
        surfaceCanvas.Children.Clear();
        modelGroup.Children.Clear();
        base.Loaded -= OnLoaded;
        surfaceCanvas.SizeChanged -= OnCanvasSizeChanged;
        MainWindow2.GetInstance().SetSplitterHandlers(null, null);
        base.DataContext = null;
    }

    public void ApplyIndex(int index)
    {
    }

    public void SetInteractive(bool interactive)
    {
    }

    public HitTester.LayoutMode GetLayoutMode() => HitTester.LayoutMode.Default;

    public void SetLabelTexts(string? text = null, string? secondaryText = null)
    {
    }

    public void RefreshView()
    {
        ComputeSurface(null);
    }

    /// <summary>
    /// Draws a red polyline along the surface for a row position and another for a column position,
    /// both at the given axis coordinates. Null arguments keep the last coordinates.
    /// </summary>
    public void UpdateCrosshair(double? x, double? y)
    {
        if (values == null)
        {
            return;
        }

        // Only the null argument falls back, so (null, 3) keeps the stored X and takes the new Y.
        var crossX = x ?? crosshairX;
        var crossY = y ?? crosshairY;
        crosshairX = crossX;
        crosshairY = crossY;
        // While either coordinate is still unknown, the lines are hidden and the readouts show
        // dashes.
        if (!crossX.HasValue || !crossY.HasValue)
        {
            if (rowCrosshair != null)
            {
                rowCrosshair.Opacity = 0.0;
            }

            if (columnCrosshair != null)
            {
                columnCrosshair.Opacity = 0.0;
            }

            SetCrosshairReadouts(null, null, null);
            return;
        }

        rowCrosshair.Opacity = 1.0;
        columnCrosshair.Opacity = 1.0;
        // This call's own value range; each crosshair height is scaled by it.
        var num4 = double.MaxValue;
        var num5 = double.MinValue;
        for (var i = 0; i < rowCount; i++)
        {
            for (var j = 0; j < columnCount; j++)
            {
                if (values[i, j] < num4)
                {
                    num4 = values[i, j];
                }

                if (values[i, j] > num5)
                {
                    num5 = values[i, j];
                }
            }
        }

        // A flat map would make the range zero and the height divide by zero; the extra 0.01 puts
        // every point at height 0.
        if (num4 == num5)
        {
            num5 += 0.01;
        }

        rowCrosshair?.Points?.Clear();
        columnCrosshair?.Points?.Clear();
        // Without a projection the cleared lines stay empty.
        worldToScreen = ProjectionHelper.GetWorldToScreenTransform(modelVisual, out _, out var flag);
        if (!flag)
        {
            return;
        }

        // Rows and columns use a real interval search, so the crosshair follows uneven axis
        // spacing exactly.
        FindInterval(primaryAxisValues, crossX.Value, out var num9, out var num10, out var num11);
        // The nearest breakpoint picks the cell for the readout: on axis [0, 10, 20] the value 14
        // gives rows 1 and 2 with fraction 0.4, so row 1 is read.
        var num6 = num11 < 0.5 ? num9 : num10;
        num6 = Math.Clamp(num6, 0, rowCount - 1);
        FindInterval(secondaryAxisValues, crossY.Value, out var lower, out var upper, out var num7);
        var nearest = num7 < 0.5 ? lower : upper;
        nearest = Math.Clamp(nearest, 0, columnCount - 1);
        // The value readout shows the nearest cell's value, while both axis readouts show the
        // crosshair coordinates themselves, formatted with the axis decimals.
        var num8 = values[num6, nearest];
        var valueText = num8.ToString(valueFormat);
        num8 = crossX.Value;
        var primaryText = num8.ToString(primaryAxisFormat);
        num8 = crossY.Value;
        SetCrosshairReadouts(valueText, primaryText, num8.ToString(secondaryAxisFormat));
        // num11, the fraction between the lower and upper rows, interpolates both position and
        // height of each row crosshair point.
        for (var i = 0; i < columnCount; i++)
        {
            // World X is interpolated between the two bracketing rows. World Y comes from the
            // lower row alone, since the mesh places Y by column only.
            var p = surfaceMesh.Positions[num9 * columnCount + i];
            var startX = p.X;
            p = surfaceMesh.Positions[num10 * columnCount + i];
            var num12 = p.X;
            var pointX = startX + (num12 - startX) * num11;
            p = surfaceMesh.Positions[num9 * columnCount + i];
            var pointY = p.Y;
            var num13 = values[num9, i];
            var num14 = values[num10, i];
            // Height is the interpolated value mapped onto 0 to 800 world units; unlike the mesh
            // it gets no 0.01 lift.
            var num15 = (num13 + (num14 - num13) * num11 - num4) / (num5 - num4) * 800.0;
            var worldPosition = Point3D.Multiply(new Point3D(pointX, pointY, num15), worldToScreen);
            rowCrosshair.Points.Add(new Point(worldPosition.X, worldPosition.Y));
        }

        // Column crosshair: Y is interpolated between the bracketing columns with fraction num7,
        // while X comes from row i.
        for (var i = 0; i < rowCount; i++)
        {
            var p = surfaceMesh.Positions[i * columnCount + lower];
            var p2 = surfaceMesh.Positions[i * columnCount + upper];
            var x3 = p.X;
            var num16 = p.Y + (p2.Y - p.Y) * num7;
            var num17 = values[i, lower];
            var num18 = values[i, upper];
            var num19 = (num17 + (num18 - num17) * num7 - num4) / (num5 - num4) * 800.0;
            var worldPosition2 = Point3D.Multiply(new Point3D(x3, num16, num19), worldToScreen);
            columnCrosshair.Points.Add(new Point(worldPosition2.X, worldPosition2.Y));
        }
    }

    /// <summary>
    /// Replaces the selection with the given cells, or clears it on null, and redraws the markers.
    /// It raises no SelectionChanged and leaves anchorCell unchanged.
    /// </summary>
    public void SetSelection(IEnumerable<(int Row, int Column)> cells)
    {
        selectedCells.Clear();
        if (cells != null)
        {
            foreach (var cell in cells)
            {
                selectedCells.Add(cell);
            }
        }

        UpdateSelectionMarkers();
    }

    /// <summary>
    /// Adds both crosshair lines hidden; UpdateCrosshair shows them once it has both coordinates.
    /// </summary>
    public void ShowCrosshairs()
    {
        rowCrosshair.Opacity = 0.0;
        columnCrosshair.Opacity = 0.0;
        surfaceCanvas.Children.Add(rowCrosshair);
        surfaceCanvas.Children.Add(columnCrosshair);
    }

    public void HideCrosshairs()
    {
        if (surfaceCanvas.Children.Contains(rowCrosshair))
        {
            surfaceCanvas.Children.Remove(rowCrosshair);
        }

        if (surfaceCanvas.Children.Contains(columnCrosshair))
        {
            surfaceCanvas.Children.Remove(columnCrosshair);
        }
    }

    /// <summary>
    /// Builds the XAML tree, the mesh sized rowCount by columnCount, the colour scale, the grid
    /// polylines and the 3-D model, then computes the surface and sets up the camera.
    /// </summary>
    private void InitializeSurface()
    {
        InitializeComponent();
        base.Loaded += OnLoaded;
        surfaceBrush = new ImageBrush();
        boxBrush = new ImageBrush();
        surfaceMesh = new MeshGeometry3D();
        boxMesh = new MeshGeometry3D();
        // Placeholder vertices and texture coordinates; UpdateSurfaceMesh overwrites them by
        // index, so their count must equal rowCount * columnCount.
        for (var i = 0; i < rowCount * columnCount; i++)
        {
            surfaceMesh.Positions.Add(default);
            surfaceMesh.TextureCoordinates.Add(default);
        }

        if (colorScale == null)
        {
            // Green rises in red from 0 to nearly 255 over the first 90 entries; the next 90 keep
            // red at 255 and lower green step by step.
            colorScale = new Brush[181];
            for (var i = 0; i < 90; i++)
            {
                colorScale[i] = BrushFactory.CreateBrush(Color.FromRgb((byte)(i * 255 / 90), 255, 0));
                colorScale[90 + i] = BrushFactory.CreateBrush(Color.FromRgb(255, (byte)(255 - i * 90 / 90), 0));
            }

            // Entry 180 is reached when a value equals the maximum, since (1 - mean) * 90 / (1 -
            // mean) gives 90 and then 90 + 90.
            colorScale[180] = colorScale[179];
        }

        // Each grid quad becomes two triangles, each added in both windings so the surface shows
        // from above and below. With 3 columns, quad (0,0) uses vertices 0, 1, 3 and 3, 1, 4.
        surfaceMesh.TriangleIndices.Clear();
        for (var j = 0; j < rowCount - 1; j++)
        {
            for (var k = 0; k < columnCount - 1; k++)
            {
                int v = j * columnCount + k, v2 = j * columnCount + k + 1, v3 = (j + 1) * columnCount + k;
                MeshHelper.AddTriangle(surfaceMesh, v, v2, v3);
                MeshHelper.AddTriangle(surfaceMesh, v, v3, v2);
                MeshHelper.AddTriangle(surfaceMesh, v3, v2, v3 + 1);
                MeshHelper.AddTriangle(surfaceMesh, v3, v3 + 1, v2);
            }
        }

        // Lines from an earlier call are taken off the canvas before the arrays are replaced.
        if (rowLines != null)
        {
            foreach (var line in rowLines)
            {
                surfaceCanvas.Children.Remove(line);
            }
        }

        if (columnLines != null)
        {
            foreach (var line in columnLines)
            {
                surfaceCanvas.Children.Remove(line);
            }
        }

        rowLines = new Polyline[rowCount];
        columnLines = new Polyline[columnCount];
        for (var l = 0; l < rowCount; l++)
        {
            rowLines[l] = new Polyline
            {
                IsHitTestVisible = false,
                Stroke = Brushes.Gray,
                StrokeThickness = 1.0,
                Clip = new RectangleGeometry(new Rect(0.0, 0.0, base.Width, base.Height))
            };
            // Inserting at the end draws each line above the earlier children.
            surfaceCanvas.Children.Insert(surfaceCanvas.Children.Count, rowLines[l]);
        }

        for (var l = 0; l < columnCount; l++)
        {
            columnLines[l] = new Polyline
            {
                IsHitTestVisible = false,
                Stroke = Brushes.Gray,
                StrokeThickness = 1.0,
                Clip = new RectangleGeometry(new Rect(0.0, 0.0, base.Width, base.Height))
            };
            surfaceCanvas.Children.Insert(surfaceCanvas.Children.Count, columnLines[l]);
        }

        // The surface and the box each get their own image brush, and a white ambient light shows
        // the texture colours without shading.
        var material = new DiffuseMaterial(surfaceBrush);
        var material2 = new DiffuseMaterial(boxBrush);
        modelGroup = new Model3DGroup();
        modelGroup.Children.Add(new GeometryModel3D(surfaceMesh, material));
        modelGroup.Children.Add(new GeometryModel3D(boxMesh, material2));
        modelGroup.Children.Add(new AmbientLight(Colors.White));
        modelVisual.Content = modelGroup;
        surfaceCanvas.SizeChanged += OnCanvasSizeChanged;
        // ComputeSurface runs before the camera is set up. The BuildBoundingBox after it still
        // creates the axes when ComputeSurface returned early because no map was found.
        ComputeSurface(null);
        camera.FieldOfView = 90.0;
        camera.LookDirection = new Vector3D(0.0, 1.0, 0.0);
        // Rotation turns about the box centre (500, 500, 400), the same point UpdateCamera
        // measures the camera distance from.
        rotationTransform.CenterX = 500.0;
        rotationTransform.CenterY = 500.0;
        rotationTransform.CenterZ = 400.0;
        BuildBoundingBox();
        // The hover marker sits above all other overlays because of its high z-index.
        hoverMarker = UiHelper.CreateMarker(UiHelper.ShapeKind.Circle, BrushFactory.CreateBrush(Colors.Red), 10);
        hoverMarker.Visibility = Visibility.Hidden;
        surfaceCanvas.Children.Add(hoverMarker);
        Panel.SetZIndex(hoverMarker, 1000);
    }

    /// <summary>
    /// Two red, non-hit-testable polylines for the crosshair; UpdateCrosshair refills their points.
    /// </summary>
    private void CreateCrosshairLines()
    {
        rowCrosshair = new Polyline
        {
            Stroke = Brushes.Red,
            StrokeThickness = 3.0,
            SnapsToDevicePixels = true,
            IsHitTestVisible = false
        };
        columnCrosshair = new Polyline
        {
            Stroke = Brushes.Red,
            StrokeThickness = 3.0,
            SnapsToDevicePixels = true,
            IsHitTestVisible = false
        };
    }

    /// <summary>
    /// A 10-pixel blue dot; UpdateSelectionMarkers centres it on the projected vertex by
    /// subtracting half its size.
    /// </summary>
    private Ellipse CreateSelectionMarker()
    {
        return new Ellipse
        {
            Width = 10.0,
            Height = 10.0,
            Fill = Brushes.DodgerBlue,
            Stroke = Brushes.White,
            StrokeThickness = 1.0,
            IsHitTestVisible = true
        };
    }

    /// <summary>
    /// Builds the box once: after its triangles exist, later calls return before the axes are
    /// touched, so the axes made here are then updated only through SetValues and SetFormat.
    /// </summary>
    private void BuildBoundingBox()
    {
        if (boxMesh.TriangleIndices.Count != 0)
        {
            return;
        }

        // The eight corners of the box, 1000 by 1000 wide and 800 high. Floor corners take texture
        // u 1.0 and top corners 0.125, so the walls fade along the brush's alpha ramp.
        boxMesh.Positions.Add(new Point3D(0.0, 0.0, 0.0));
        boxMesh.TextureCoordinates.Add(new Point(1.0, 0.0));
        boxMesh.Positions.Add(new Point3D(0.0, 1000.0, 0.0));
        boxMesh.TextureCoordinates.Add(new Point(1.0, 0.1));
        boxMesh.Positions.Add(new Point3D(1000.0, 0.0, 0.0));
        boxMesh.TextureCoordinates.Add(new Point(1.0, 0.2));
        boxMesh.Positions.Add(new Point3D(1000.0, 1000.0, 0.0));
        boxMesh.TextureCoordinates.Add(new Point(1.0, 0.3));
        boxMesh.Positions.Add(new Point3D(0.0, 0.0, 800.0));
        boxMesh.TextureCoordinates.Add(new Point(0.125, 0.4));
        boxMesh.Positions.Add(new Point3D(0.0, 1000.0, 800.0));
        boxMesh.TextureCoordinates.Add(new Point(0.125, 0.5));
        boxMesh.Positions.Add(new Point3D(1000.0, 0.0, 800.0));
        boxMesh.TextureCoordinates.Add(new Point(0.125, 0.6));
        boxMesh.Positions.Add(new Point3D(1000.0, 1000.0, 800.0));
        boxMesh.TextureCoordinates.Add(new Point(0.125, 0.7));
        // A ninth vertex repeats the origin with texture coordinate (0, 0); no triangle uses it.
        boxMesh.Positions.Add(new Point3D(0.0, 0.0, 0.0));
        boxMesh.TextureCoordinates.Add(new Point(0.0, 0.0));
        // Ten triangles form the floor and the four walls (x = 0, x = 1000, y = 0, y = 1000); the
        // top stays open.
        MeshHelper.AddTriangle(boxMesh, 2, 1, 0);
        MeshHelper.AddTriangle(boxMesh, 3, 1, 2);
        MeshHelper.AddTriangle(boxMesh, 0, 1, 4);
        MeshHelper.AddTriangle(boxMesh, 4, 1, 5);
        MeshHelper.AddTriangle(boxMesh, 3, 2, 6);
        MeshHelper.AddTriangle(boxMesh, 3, 6, 7);
        MeshHelper.AddTriangle(boxMesh, 1, 3, 5);
        MeshHelper.AddTriangle(boxMesh, 5, 3, 7);
        MeshHelper.AddTriangle(boxMesh, 2, 0, 4);
        MeshHelper.AddTriangle(boxMesh, 2, 4, 6);

        // A 4-by-1 BGRA texture in the highlight colour with alpha 0, 32, 64 and 96 across its
        // width.
        var color = ThemeBrushes.HighlightBrush.Color;
        var array = new byte[16];
        for (var i = 0; i < 4; i++)
        {
            array[i * 4] = color.B;
            array[i * 4 + 1] = color.G;
            array[i * 4 + 2] = color.R;
            array[i * 4 + 3] = (byte)(i * 32);
        }

        boxBrush.ImageSource = BitmapSource.Create(4, 1, 96.0, 96.0, PixelFormats.Bgra32, null, array, 16);
        // The old axes' labels and grid lines leave the canvas before new axes are made from the
        // current titles, formats and breakpoints.
        secondaryAxis?.Remove();
        primaryAxis?.Remove();
        primaryAxis = new ValueAxis(primaryAxisTitle, primaryAxisFormat, primaryAxisValues, AxisKind.X, this);
        secondaryAxis = new ValueAxis(secondaryAxisTitle, secondaryAxisFormat, secondaryAxisValues, AxisKind.Y, this);
    }

    /// <summary>
    /// Maps values into the box, paints one texture pixel per cell, and rebuilds the value axis
    /// when the range changes.
    /// </summary>
    private void UpdateSurfaceMesh()
    {
        var num = double.MaxValue;
        var num2 = double.MinValue;
        var num3 = 0.0;
        for (var i = 0; i < rowCount; i++)
        {
            for (var j = 0; j < columnCount; j++)
            {
                var num8 = values[i, j];
                if (num8 < num)
                {
                    num = num8;
                }

                if (num8 > num2)
                {
                    num2 = num8;
                }

                num3 += num8;
            }
        }

        // A flat map would divide by zero below; widening the range by 0.01 gives every cell a
        // fraction of 0.
        if (num == num2)
        {
            num2 += 0.01;
        }

        // num9 is the mean's place within the range: values 0, 4 and 8 give mean 4 and range 0 to
        // 8, so 0.5.
        var num9 = (num3 / (rowCount * columnCount) - num) / (num2 - num);
        // The axis spans come from the first and last breakpoints; the mesh is only in order when
        // both axes ascend.
        var primaryStart = primaryAxisValues[0];
        var num10 = primaryAxisValues[^1] - primaryStart;
        var secondaryStart = secondaryAxisValues[0];
        var num11 = secondaryAxisValues[^1] - secondaryStart;
        for (var i = 0; i < rowCount; i++)
        {
            for (var j = 0; j < columnCount; j++)
            {
                // X runs from 0 at the first row breakpoint to 1000 at the last. Y runs from 1000
                // at the first column breakpoint down to 0. Height is 0 to 800, plus 0.01 so the
                // surface sits just above the box floor.
                surfaceMesh.Positions[i * columnCount + j] = new Point3D((primaryAxisValues[i] - primaryStart) / num10 * 1000.0, 1000.0 - (secondaryAxisValues[j] - secondaryStart) / num11 * 1000.0, (values[i, j] - num) / (num2 - num) * 800.0 + 0.01);
                // Row index maps to texture u and column index to v, both over 0 to 1, so each
                // vertex lands on its cell's pixel.
                surfaceMesh.TextureCoordinates[i * columnCount + j] = new Point(i / (double)(rowCount - 1), j / (double)(columnCount - 1));
            }
        }

        var width = rowCount;
        var height = columnCount;
        // The bitmap is rowCount pixels wide and columnCount high, three bytes per pixel in RGB
        // order.
        var array2 = new byte[width * height * 3];
        for (var k = 0; k < width; k++)
        {
            for (var l = 0; l < height; l++)
            {
                var num12 = values[k, l];
                var num13 = (num12 - num) / (num2 - num);
                Color color;
                // Cells that differ from the base map take a difference colour instead of the
                // value scale, so edited cells stand out outside difference mode.
                if (!differenceMode && baseValues != null && baseValues[k, l] != num12)
                {
                    color = BrushFactory.GetDifferenceColor(baseValues[k, l], num12, differenceLow, differenceHigh);
                }
                else if (num13 < num9)
                {
                    // Below the mean the fraction spreads over entries 0 to 89: with mean fraction
                    // 0.4, a fraction of 0.2 takes entry 45.
                    color = BrushFactory.GetColor(colorScale[(int)(num13 * 90.0 / num9)]);
                }
                else
                {
                    // At or above the mean, the rest of the range spreads over entries 90 to 180:
                    // with mean fraction 0.4, a fraction of 0.7 takes 90 + 45 = 135.
                    color = BrushFactory.GetColor(colorScale[90 + (int)((num13 - num9) * 90.0 / (1.0 - num9))]);
                }

                // Pixel (k, l) is at column k, row l of the bitmap, matching the texture
                // coordinates set above.
                var num14 = (l * width + k) * 3;
                array2[num14] = color.R;
                array2[num14 + 1] = color.G;
                array2[num14 + 2] = color.B;
            }
        }

        surfaceBrush.ImageSource = BitmapSource.Create(width, height, 96.0, 96.0, PixelFormats.Rgb24, null, array2, width * 3);
        // The value axis is rebuilt only when it doesn't exist yet or its range no longer matches,
        // so an unchanged range keeps its labels.
        if (valueAxis == null || num != valueAxis.GetMinimum() || num2 != valueAxis.GetMaximum())
        {
            valueAxis?.Remove();
            valueAxis = new ValueAxis(StringTable.Get(2071176140) + valueSource.GetName() + StringTable.Get(2071176132), valueFormat, num, num2, AxisKind.Z, this);
            valueAxis.Redraw();
        }
    }

    /// <summary>
    /// Projects every vertex in front of the camera into its row polyline and its column polyline,
    /// so the lines follow the surface.
    /// </summary>
    private void UpdateGridLines()
    {
        if (rowLines == null || columnLines == null)
        {
            return;
        }

        worldToScreen = ProjectionHelper.GetWorldToScreenTransform(modelVisual, out _, out var flag);
        if (!flag)
        {
            return;
        }

        foreach (var line in rowLines)
        {
            line.Points.Clear();
        }

        foreach (var line in columnLines)
        {
            line.Points.Clear();
        }

        for (var i = 0; i < rowCount; i++)
        {
            for (var j = 0; j < columnCount; j++)
            {
                var offset = surfaceMesh.Positions[i * columnCount + j] - camera.Position;
                // A vertex more than 90 degrees off viewDirection, as seen from the camera, is
                // left out of both lines.
                if (!(ProjectionHelper.AngleBetween(offset, viewDirection) > Math.PI / 2.0))
                {
                    var point2 = Point3D.Multiply(surfaceMesh.Positions[i * columnCount + j], worldToScreen);
                    rowLines[i].Points.Add(new Point(point2.X, point2.Y));
                    columnLines[j].Points.Add(new Point(point2.X, point2.Y));
                }
            }
        }
    }

    /// <summary>
    /// The axes are drawn again once the control is loaded and a projection can exist.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        DetachAxes();
    }

    private void OnCanvasSizeChanged(object sender, SizeChangedEventArgs e)
    {
        UpdateCamera();
    }

    /// <summary>
    /// Applies the stored position and angles to the camera, sets the facing flags, then reprojects
    /// all overlays.
    /// </summary>
    private void UpdateCamera()
    {
        camera.Position = GetCameraPosition();
        var num = (GetCameraPosition() - new Point3D(500.0, 500.0, 400.0)).Length;
        cameraDistance = MathHelper.Clamp(num, 100.0, double.MaxValue);
        // The elevation quaternion is applied after the one around the vertical Z axis.
        orientation.Quaternion = new Quaternion(new Vector3D(1.0, 0.0, 0.0), GetVerticalAngle()) * new Quaternion(new Vector3D(0.0, 0.0, 1.0), GetHorizontalAngle());
        // Front is a horizontal angle below 90 or above 270, and right is above 0 and below 180.
        // The default 45 gives front and right; 200 gives back and left.
        if (GetHorizontalAngle() < 90.0 || GetHorizontalAngle() > 270.0)
        {
            facingFront = true;
            facingBack = false;
        }
        else
        {
            facingFront = false;
            facingBack = true;
        }

        if (GetHorizontalAngle() > 0.0 && GetHorizontalAngle() < 180.0)
        {
            facingRight = true;
            facingLeft = false;
        }
        else
        {
            facingRight = false;
            facingLeft = true;
        }

        // UpdateGridLines refreshes worldToScreen, which UpdateSelectionMarkers then reuses; the
        // axes and the crosshair compute their own projection.
        UpdateGridLines();
        secondaryAxis?.Redraw();
        primaryAxis?.Redraw();
        valueAxis?.Redraw();
        UpdateCrosshair(null, null);
        UpdateSelectionMarkers();
    }

    /// <summary>
    /// Left drag selects a rectangle of cells, right drag rotates and middle drag pans; any other
    /// movement only updates the hover marker.
    /// </summary>
    private void OnMouseMove(object sender, MouseEventArgs e)
    {
        var point = e.GetPosition(this);
        if (isSelecting)
        {
            var num = point.X - selectionStart.X;
            var num2 = point.Y - selectionStart.Y;
            if (!isDragSelecting)
            {
                // A drag starts only at 4 pixels from the press: a move of (3, 3) is 4.24 pixels
                // and starts it, (2, 2) is 2.83 and doesn't.
                if (Math.Sqrt(num * num + num2 * num2) < 4.0)
                {
                    TrackMouse(point);
                    return;
                }

                // The start cell is the one hovered when the drag begins; with nothing hovered the
                // drag doesn't start and the check repeats on the next move.
                if (!TryGetHoveredCell(selectionStart, out var startCell))
                {
                    TrackMouse(point);
                    return;
                }

                isDragSelecting = true;
                dragStartCell = startCell;
                // Starting a drag drops the earlier selection, even with Ctrl held.
                selectedCells.Clear();
            }

            // Each move replaces the selection with the rectangle from the start cell to the cell
            // now hovered.
            if (dragStartCell.HasValue && TryGetHoveredCell(point, out var cell))
            {
                SelectRange(dragStartCell.Value, cell);
            }

            TrackMouse(point);
        }
        else if (isRotating)
        {
            var vector = point - lastMousePosition;
            // Half a degree per pixel, wrapped into 0 to 360: at 10 degrees a 40-pixel move left
            // gives (10 - 20 + 360) % 360 = 350.
            SetHorizontalAngle((GetHorizontalAngle() + vector.X * 0.5 + 360.0) % 360.0);
            SetVerticalAngle(MathHelper.Clamp(GetVerticalAngle() + vector.Y * 0.5, 0.5, 89.5));
            UpdateCamera();
            TrackMouse(point);
        }
        else if (isPanning)
        {
            var vector2 = point - lastMousePosition;
            // Moves the camera 5 world units per pixel: horizontal drag shifts X the opposite way
            // and vertical drag moves Z down the screen's direction; Y, the wheel's zoom, stays.
            SetCameraPosition(GetCameraPosition() + new Vector3D(0.0 - vector2.X, 0.0, vector2.Y) * 5.0);
            UpdateCamera();
            TrackMouse(point);
        }
        else
        {
            TrackMouse(point);
        }
    }

    /// <summary>
    /// Records the point as the base of the next rotate or pan step after updating the hover state.
    /// </summary>
    private void TrackMouse(Point point)
    {
        UpdateHoverMarker(point);
        lastMousePosition = point;
    }

    /// <summary>
    /// Selects the inclusive rectangle between two cells in either order: (2, 5) to (4, 3) gives
    /// rows 2 to 4 and columns 3 to 5, nine cells.
    /// </summary>
    private void SelectRange((int Row, int Column) start, (int Row, int Column) end)
    {
        selectedCells.Clear();
        var num = Math.Min(start.Row, end.Row);
        var num2 = Math.Max(start.Row, end.Row);
        var num3 = Math.Min(start.Column, end.Column);
        var num4 = Math.Max(start.Column, end.Column);
        for (var i = num; i <= num2; i++)
        {
            for (var j = num3; j <= num4; j++)
            {
                selectedCells.Add(new(i, j));
            }
        }

        UpdateSelectionMarkers();
    }

    /// <summary>
    /// Finds the projected vertex nearest the point among those in front of the camera, and shows
    /// its values when it is within 10 pixels.
    /// </summary>
    private void UpdateHoverMarker(Point point)
    {
        var num = double.MaxValue;
        hoverRow = -1;
        hoverColumn = -1;
        for (var i = 0; i < rowCount; i++)
        {
            for (var j = 0; j < columnCount; j++)
            {
                var offset = surfaceMesh.Positions[i * columnCount + j] - camera.Position;
                if (!(ProjectionHelper.AngleBetween(offset, viewDirection) > Math.PI / 2.0))
                {
                    var point2 = Point3D.Multiply(surfaceMesh.Positions[i * columnCount + j], worldToScreen);
                    var point3 = new Point(point2.X, point2.Y);
                    var length = Point.Subtract(point, point3).Length;
                    if (length < num)
                    {
                        num = length;
                        hoverRow = i;
                        hoverColumn = j;
                    }
                }
            }
        }

        // With no vertex in front of the camera num stays at double.MaxValue and the hover is
        // cleared.
        if (num < 10.0)
        {
            var worldPosition = Point3D.Multiply(surfaceMesh.Positions[hoverRow * columnCount + hoverColumn], worldToScreen);
            // The 10-pixel marker is offset by 5 so it centres on the vertex.
            Canvas.SetLeft(hoverMarker, worldPosition.X - 5.0);
            Canvas.SetTop(hoverMarker, worldPosition.Y - 5.0);
            hoverMarker.Visibility = Visibility.Visible;
            var num2 = primaryAxisValues[hoverRow];
            var num3 = secondaryAxisValues[hoverColumn];
            var num4 = values[hoverRow, hoverColumn];
            SetReadouts(num4.ToString(valueFormat), num2.ToString(primaryAxisFormat), num3.ToString(secondaryAxisFormat));
        }
        else
        {
            hoverRow = -1;
            hoverColumn = -1;
            hoverMarker.Visibility = Visibility.Hidden;
            SetReadouts(null, null, null);
        }
    }

    /// <summary>
    /// Zooms by moving the camera 30 units along Y per wheel notch, only while Y stays within -5000
    /// to -330: from -340 one notch forward would give -310 and is refused.
    /// </summary>
    private void OnMouseWheel(object sender, MouseWheelEventArgs e)
    {
        var num = Math.Sign(e.Delta) * 30f;
        var num2 = cameraPosition.Y + num;
        if (-330.0 < num2 || -5000.0 > num2)
        {
            return;
        }

        cameraPosition.Y += num;
        SetCameraPosition(cameraPosition);
        UpdateCamera();
    }

    /// <summary>
    /// Right button starts rotation and hands OnMouseMove and OnMouseUp to the main window so the
    /// drag keeps updating this view.
    /// </summary>
    private void OnRightButtonDown(object sender, MouseButtonEventArgs e)
    {
        UiHelper.ClearFocus(UiHelper.GetParentControl(this));
        lastMousePosition = e.GetPosition(this);
        if (e.RightButton == MouseButtonState.Pressed)
        {
            isRotating = true;
            MainWindow2.GetInstance().SetSplitterHandlers(OnMouseMove, OnMouseUp);
        }
    }

    /// <summary>
    /// Every left press starts a possible selection; whether it becomes a click or a drag is
    /// settled in OnMouseMove and OnMouseUp.
    /// </summary>
    private void OnLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        UiHelper.ClearFocus(UiHelper.GetParentControl(this));
        lastMousePosition = e.GetPosition(this);
        selectionStart = lastMousePosition;
        isDragSelecting = false;
        dragStartCell = null;
        isSelecting = true;
        MainWindow2.GetInstance().SetSplitterHandlers(OnMouseMove, OnMouseUp);
    }

    /// <summary>
    /// Middle button starts panning, through the same main-window handlers as rotation.
    /// </summary>
    private void OnMouseDown(object sender, MouseButtonEventArgs e)
    {
        UiHelper.ClearFocus(UiHelper.GetParentControl(this));
        lastMousePosition = e.GetPosition(this);
        if (e.MiddleButton == MouseButtonState.Pressed)
        {
            isPanning = true;
            MainWindow2.GetInstance().SetSplitterHandlers(OnMouseMove, OnMouseUp);
        }
    }

    /// <summary>
    /// Ends the current gesture. A left click applies Ctrl, Shift or plain selection to the hovered
    /// cell, and the left button then reports the selection.
    /// </summary>
    private void OnMouseUp(object sender, MouseButtonEventArgs e)
    {
        // Any other button ends all modes and returns without raising SelectionChanged.
        if (e.ChangedButton != MouseButton.Left)
        {
            isSelecting = false;
            isPanning = false;
            isRotating = false;
            isDragSelecting = false;
            dragStartCell = null;
            e.Handled = true;
            return;
        }

        var control = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
        var shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
        if (!isDragSelecting)
        {
            if (TryGetHoveredCell(lastMousePosition, out var cell))
            {
                if (control)
                {
                    // Ctrl toggles the cell: Remove returns false when it wasn't selected, and it
                    // is added instead.
                    if (!selectedCells.Remove(cell))
                    {
                        selectedCells.Add(cell);
                    }
                }
                else if (shift && anchorCell.HasValue)
                {
                    // Shift selects the rectangle from the anchor without moving the anchor, so a
                    // second Shift-click grows from the same corner.
                    SelectRange(anchorCell.Value, cell);
                }
                else
                {
                    selectedCells.Clear();
                    selectedCells.Add(cell);
                    anchorCell = cell;
                }

                UpdateSelectionMarkers();
            }
        }
        else if (dragStartCell.HasValue)
        {
            // After a drag the start cell becomes the anchor for a later Shift-click.
            anchorCell = dragStartCell;
        }

        isDragSelecting = false;
        isSelecting = false;
        dragStartCell = null;
        // Subscribers get a new list, so later changes to selectedCells don't show through it.
        selectionChanged?.Invoke(selectedCells.ToList());
        e.Handled = true;
    }

    /// <summary>
    /// Hover readouts; a null or blank part shows dashes instead.
    /// </summary>
    private void SetReadouts(string? value, string? primary, string? secondary)
    {
        readoutValue.Text = "Value: " + ((!string.IsNullOrWhiteSpace(value)) ? value : "-----");
        readoutX.Text = primaryAxisTitle + ": " + (string.IsNullOrWhiteSpace(primary) ? "-----" : primary);
        readoutY.Text = secondaryAxisTitle + ": " + (string.IsNullOrWhiteSpace(secondary) ? "-----" : secondary);
    }

    /// <summary>
    /// Crosshair readouts, a separate set of text blocks from the hover readouts.
    /// </summary>
    private void SetCrosshairReadouts(string? value, string? primary, string? secondary)
    {
        secondaryReadoutTitle.Text = "Value: " + ((!string.IsNullOrWhiteSpace(value)) ? value : "-----");
        secondaryReadoutX.Text = primaryAxisTitle + ": " + (string.IsNullOrWhiteSpace(primary) ? "-----" : primary);
        secondaryReadoutY.Text = secondaryAxisTitle + ": " + (string.IsNullOrWhiteSpace(secondary) ? "-----" : secondary);
    }

    /// <summary>
    /// Restores the angles and camera used when the item has no saved view.
    /// </summary>
    private void OnResetViewClick(object sender, RoutedEventArgs e)
    {
        SetHorizontalAngle(45.0);
        SetVerticalAngle(30.0);
        cameraPosition = defaultCameraPosition;
        UpdateCamera();
    }

    /// <summary>
    /// The result comes from hoverRow and hoverColumn as UpdateHoverMarker last set them; -1 in
    /// either means no cell.
    /// </summary>
    private bool TryGetHoveredCell(Point point, out (int Row, int Column) cell)
    {
        if (hoverRow >= 0 && hoverColumn >= 0)
        {
            cell = new(hoverRow, hoverColumn);
            return true;
        }

        cell = default((int, int));
        return false;
    }

    /// <summary>
    /// Finds the breakpoints that bracket value and its fraction between them: on [0, 10, 20] the
    /// value 5 gives 0, 1 and 0.5. Values at or beyond an end clamp to that end with fraction 0.
    /// </summary>
    private static void FindInterval(double[] axis, double value, out int lower, out int upper, out double fraction)
    {
        if (value <= axis[0])
        {
            upper = 0;
            lower = 0;
            fraction = 0.0;
        }
        else
        {
            if (value >= axis[^1])
            {
                upper = axis.Length - 1;
                lower = axis.Length - 1;
                fraction = 0.0;
            }
            else
            {
                // The first pair with axis[i] <= value <= axis[i + 1] wins, so a value equal to an
                // inner breakpoint returns the pair below it with fraction 1.
                for (var i = 0; i < axis.Length - 1; i++)
                {
                    if (axis[i] <= value && value <= axis[i + 1])
                    {
                        lower = i;
                        upper = i + 1;
                        fraction = (value - axis[i]) / (axis[i + 1] - axis[i]);
                        return;
                    }
                }

                // When no pair brackets the value, as with NaN, the result falls back to row 0.
                upper = 0;
                lower = 0;
                fraction = 0.0;
            }
        }
    }

    /// <summary>
    /// Removes all old markers and links, then draws a dot on each selected vertex in front of the
    /// camera and links neighbours.
    /// </summary>
    private void UpdateSelectionMarkers()
    {
        foreach (var marker in selectionMarkers)
        {
            surfaceCanvas.Children.Remove(marker);
        }

        foreach (var line in selectionLines)
        {
            surfaceCanvas.Children.Remove(line);
        }

        selectionMarkers.Clear();
        selectionLines.Clear();
        // Nothing is drawn before the first projection has filled worldToScreen.
        if (selectedCells.Count == 0 || worldToScreen == default(Matrix3D))
        {
            return;
        }

        var list = new List<GridCell>();
        foreach (var cell in selectedCells)
        {
            var (num, num2) = cell;
            // Cells outside the current map, for example kept from a larger map, are skipped.
            if (num >= 0 && num2 >= 0 && num < rowCount && num2 < columnCount)
            {
                var point = surfaceMesh.Positions[num * columnCount + num2];
                if (!(ProjectionHelper.AngleBetween(point - camera.Position, viewDirection) > Math.PI / 2.0))
                {
                    var point2 = Point3D.Multiply(point, worldToScreen);
                    var ellipse = CreateSelectionMarker();
                    Canvas.SetLeft(ellipse, point2.X - ellipse.Width / 2.0);
                    Canvas.SetTop(ellipse, point2.Y - ellipse.Height / 2.0);
                    selectionMarkers.Add(ellipse);
                    surfaceCanvas.Children.Add(ellipse);
                    list.Add(new GridCell { row = num, column = num2, position = new Point(point2.X, point2.Y) });
                }
            }
        }

        DrawSelectionLinks(list);
    }

    /// <summary>
    /// Joins every pair of drawn cells that differ by one in exactly one index: (2, 3) and (2, 4)
    /// are linked, (2, 3) and (3, 4) are not. Each pair is checked once.
    /// </summary>
    private void DrawSelectionLinks(List<GridCell> cells)
    {
        for (var i = 0; i < cells.Count; i++)
        {
            for (var j = i + 1; j < cells.Count; j++)
            {
                var item = cells[i];
                var item2 = cells[j];
                var num = Math.Abs(item.row - item2.row);
                var num2 = Math.Abs(item.column - item2.column);
                if (num == 1 && num2 == 0 || (num == 0 && num2 == 1))
                {
                    var item3 = new Line
                    {
                        X1 = item.position.X,
                        Y1 = item.position.Y,
                        X2 = item2.position.X,
                        Y2 = item2.position.Y,
                        Stroke = Brushes.DodgerBlue,
                        StrokeThickness = 1.5,
                        IsHitTestVisible = false
                    };
                    selectionLines.Add(item3);
                    surfaceCanvas.Children.Add(item3);
                }
            }
        }
    }

    /// <summary>
    /// One axis of the surface's box (world 0..1000 along X and Y, 0..800 along Z): its tick labels
    /// on the two edges it runs along, its title, and a grid line at each tick. Only the edge on
    /// the side the viewer faces shows its labels.
    /// </summary>
    private sealed partial class ValueAxis
    {
        /// <summary>
        /// Range of the current ticks, taken from the first and last tick, which UpdateSurfaceMesh
        /// compares to decide on a rebuild.
        /// </summary>
        private double minimum;
        private double maximum;
        private SurfaceView owner;
        private double[] values;
        /// <summary>
        /// Label sets for the title, the start edge and the end edge; Redraw fills one edge and
        /// hides the other.
        /// </summary>
        private TickSet titleTicks;
        private TickSet startTicks;
        private TickSet endTicks;
        private TickSet[] titleTickRows;
        private TickSet[] startTickRows;
        private TickSet[] endTickRows;
        private Polyline[] gridLines;
        private double[] tickValues;
        private int tickCount;
        private AxisKind kind;
        private string title;
        private string format;

        /// <summary>
        /// An axis whose ticks are the table's breakpoints.
        /// </summary>
        public ValueAxis(string title, string format, double[] values, AxisKind kind, SurfaceView owner)
        {
            Initialize(title, format, values, kind, owner);
        }

        /// <summary>
        /// An axis whose ticks are spread evenly over a range, used for the value axis.
        /// </summary>
        public ValueAxis(string title, string format, double minimum, double maximum, AxisKind kind, SurfaceView owner)
        {
            Initialize(title, format, minimum, maximum, kind, owner);
        }

        /// <summary>The count of ticks of an axis given by its range only.</summary>
        private const int RangeTickCount = 6;

        private void Initialize(string title, string format, double[] values, AxisKind kind, SurfaceView owner)
        {
            this.title = title;
            this.format = format;
            this.kind = kind;
            this.owner = owner;
            SetTicks(values);
        }

        /// <summary>
        /// Six evenly spaced ticks: range 0 to 10 gives 0, 2, 4, 6, 8 and 10.
        /// </summary>
        private void Initialize(string title, string format, double minimum, double maximum, AxisKind kind, SurfaceView owner)
        {
            this.title = title;
            this.format = format;
            this.kind = kind;
            this.owner = owner;
            double[] ticks = new double[RangeTickCount];
            for (int i = 0; i < RangeTickCount; i++)
            {
                ticks[i] = minimum + (maximum - minimum) * i / (RangeTickCount - 1);
            }
            SetTicks(ticks);
        }

        public double GetMinimum() => minimum;

        public double GetMaximum() => maximum;

        /// <summary>Takes new breakpoints (a table axis) and draws them.</summary>
        public void SetValues(double[] values)
        {
            // Redraws at once, since SetTicks only rebuilds the shapes.
            SetTicks(values);
            Redraw();
        }

        public void SetFormat(string format)
        {
            this.format = format;
            Redraw();
        }

        /// <summary>Takes the axis's labels and grid lines off the view.</summary>
        public void Remove()
        {
            // Setting titleTicks to null makes Redraw return until SetTicks builds new sets.
            titleTicks?.Remove();
            startTicks?.Remove();
            endTicks?.Remove();
            titleTicks = null;
            startTicks = null;
            endTicks = null;
            if (gridLines != null)
            {
                foreach (Polyline line in gridLines)
                {
                    owner.surfaceCanvas.Children.Remove(line);
                }
                gridLines = null;
            }
        }

        /// <summary>
        /// Replaces all labels and grid lines with a set sized to the new tick count.
        /// </summary>
        private void SetTicks(double[] ticks)
        {
            Remove();
            values = ticks;
            tickValues = ticks;
            tickCount = ticks.Length;
            // First and last tick set the range, so ToWorld places ticks as the mesh does only for
            // ascending breakpoints.
            minimum = ticks[0];
            maximum = ticks[^1];
            titleTicks = new TickSet(owner.surfaceCanvas, 1);
            startTicks = new TickSet(owner.surfaceCanvas, tickCount);
            endTicks = new TickSet(owner.surfaceCanvas, tickCount);
            gridLines = new Polyline[tickCount];
            for (int i = 0; i < tickCount; i++)
            {
                gridLines[i] = new Polyline
                {
                    IsHitTestVisible = false,
                    Stroke = Brushes.LightGray,
                    StrokeThickness = 0.5
                };
                owner.surfaceCanvas.Children.Add(gridLines[i]);
            }
        }

        /// <summary>
        /// Where tick value lies along the axis in world units: the table axes as the mesh lays
        /// them out (the secondary axis runs from 1000 down to 0), the value axis over 0..800.
        /// </summary>
        private double ToWorld(double value)
        {
            double span = maximum - minimum;
            // A zero span places every tick at the start. For X over 1000 to 5000, the tick 2000
            // lands at 250, and on Y at 750.
            double fraction = span == 0.0 ? 0.0 : (value - minimum) / span;
            switch (kind)
            {
                case AxisKind.X:
                    return fraction * 1000.0;
                case AxisKind.Y:
                    return 1000.0 - fraction * 1000.0;
                default:
                    return fraction * 800.0;
            }
        }

        /// <summary>
        /// The world point of a tick on the start edge (first) or the end edge (second), pushed
        /// outward from the box by offset.
        /// </summary>
        private Point3D EdgePoint(double position, bool start, double offset)
        {
            switch (kind)
            {
                case AxisKind.X:
                    // X labels run along the y = -offset edge at the front or y = 1000 + offset at
                    // the back; Y labels along x = -offset or x = 1000 + offset; Z labels up a
                    // vertical corner.
                    return new Point3D(position, start ? -offset : 1000.0 + offset, 0.0);
                case AxisKind.Y:
                    return new Point3D(start ? -offset : 1000.0 + offset, position, 0.0);
                default:
                    return start ? new Point3D(-offset, -offset, position) : new Point3D(1000.0 + offset, 1000.0 + offset, position);
            }
        }

        /// <summary>Whether the start edge faces the viewer (the front for X and Z, the left for Y).</summary>
        private bool StartEdgeVisible()
        {
            // The same facing flags UpdateCamera sets choose the edge.
            switch (kind)
            {
                case AxisKind.X:
                    return owner.facingFront;
                case AxisKind.Y:
                    return !owner.facingRight;
                default:
                    return owner.facingFront;
            }
        }

        /// <summary>
        /// Projects the labels and grid lines with the view's current camera; nothing is drawn while
        /// the view has no projection yet.
        /// </summary>
        public void Redraw()
        {
            // Places each label on the visible edge and redraws each grid line, all projected with
            // the current camera.
            if (owner == null || titleTicks == null)
            {
                return;
            }
            Matrix3D transform = ProjectionHelper.GetWorldToScreenTransform(owner.modelVisual, out _, out bool success);
            if (!success)
            {
                return;
            }
            bool start = StartEdgeVisible();
            TickSet shown = start ? startTicks : endTicks;
            TickSet hidden = start ? endTicks : startTicks;
            // Only the edge facing away is hidden here; Place on the shown set draws its labels.
            hidden.SetVisible(false);
            for (int i = 0; i < tickCount; i++)
            {
                double position = ToWorld(tickValues[i]);
                // Labels sit 60 world units outside the box edge.
                shown.Place(i, tickValues[i].ToString(format), Project(EdgePoint(position, start, 60.0), transform));
                PointCollection points = gridLines[i].Points;
                points.Clear();
                if (kind == AxisKind.Z)
                {
                    // Around the two back walls at the tick's height.
                    double backX = owner.facingRight ? 0.0 : 1000.0;
                    // Facing front and right gives backX 0 and backY 1000, so the line runs from
                    // (1000, 1000) to (0, 1000) to (0, 0), along the walls y = 1000 and x = 0.
                    double backY = owner.facingFront ? 1000.0 : 0.0;
                    points.Add(Project(new Point3D(1000.0 - backX, backY, position), transform));
                    points.Add(Project(new Point3D(backX, backY, position), transform));
                    points.Add(Project(new Point3D(backX, 1000.0 - backY, position), transform));
                }
                else
                {
                    // Across the floor of the box.
                    points.Add(Project(EdgePoint(position, true, 0.0), transform));
                    points.Add(Project(EdgePoint(position, false, 0.0), transform));
                }
            }
            // The title sits at the middle of the axis, 160 units outside the box, beyond the tick
            // labels.
            double middle = kind == AxisKind.Z ? 400.0 : 500.0;
            titleTicks.Place(0, title, Project(EdgePoint(middle, start, 160.0), transform));
        }

        /// <summary>
        /// Drops the projected depth and keeps the screen X and Y.
        /// </summary>
        private static Point Project(Point3D world, Matrix3D transform)
        {
            Point3D screen = Point3D.Multiply(world, transform);
            return new Point(screen.X, screen.Y);
        }

        internal static class CharPredicates
        {
            public static Func<char, bool> charFilter;
        }
    }

    /// <summary>
    /// A selected cell that has been drawn, with its indices and screen position, for linking
    /// neighbouring cells.
    /// </summary>
    private sealed class GridCell
    {
        public int row;
        public int column;
        public Point position;
    }
}
