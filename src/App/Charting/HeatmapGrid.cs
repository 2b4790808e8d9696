/*
 * A WPF control that lays out a two-dimensional ValueCell array on a scrollable canvas, with
 * optional label strips along the top and left, grid lines, and two axis panels that act as scroll
 * sliders. Column widths and row heights pass through setters that clamp them, then RefreshLayout
 * recomputes every Canvas position, shifted by the scroll ratio the axis panels report. UpdateAxes
 * also shows or collapses those panels depending on whether the content overflows. Mouse and
 * keyboard handlers maintain selectedCells, activeCell and rangeEndCell and raise
 * SelectionChanged, while drags on the label strips either resize a row or column or select a
 * range, and the end of a resize raises LayoutChanged. Most members return early until SetCells
 * has supplied the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace App.Charting;

public sealed partial class HeatmapGrid : UserControl
{
	/// <summary>
	/// Subscribers receive the live selectedCells list itself, so they see later changes to it
	/// unless they copy it.
	/// </summary>
	public delegate void SelectionChangedHandler(List<ValueCell> cells);

	/// <summary>
	/// Raised when a resize drag ends, with the live columnWidths and rowHeights arrays rather than
	/// copies.
	/// </summary>
	public delegate void LayoutChangedHandler(double[] columnWidths, double[] rowHeights);

	/// <summary>
	/// Height of the top label strip and of each label cell in it. The data rows take their heights
	/// from rowHeights instead.
	/// </summary>
	private double rowHeight = 20.0;

	private bool isDraggingRow;

	private bool isDraggingColumn;

	private bool autoSizeRows;

	private bool allowColumnResize;

	/// <summary>
	/// Column whose right edge lies within HitTolerance of the pointer during the hover scan, or -1
	/// when none. A mouse-down while it is set starts a resize instead of a selection.
	/// </summary>
	private int resizeColumnIndex = -1;

	/// <summary>
	/// Column pressed in the top label strip to start a drag selection, or -1 when no such drag is
	/// active.
	/// </summary>
	private int dragColumnIndex = -1;

	private double dragStartX;

	private double dragStartY;

	private int dragRowIndex = -1;

	/// <summary>
	/// Selection captured when a label drag began. Each range step restores it first, so a drag
	/// adds to what was already selected.
	/// </summary>
	private List<ValueCell> selectionAtDragStart = new List<ValueCell>();

	/// <summary>
	/// Also guards FitWidthToCells against re-entering itself while it applies widths to every
	/// column.
	/// </summary>
	private bool isResizingColumn;

	private bool hasColumnLabels;

	/// <summary>
	/// Width of the left label strip and of each label cell in it, separate from the per-column
	/// widths in columnWidths.
	/// </summary>
	private double columnWidth = 40.0;

	private int resizeRowIndex = -1;

	private string[] columnLabelTexts;

	/// <summary>
	/// One axis value per column, used by the hover marker and FindIndicesForValues. The segment
	/// search reads the values as ascending.
	/// </summary>
	private double[] columnAxisValues;

	private ValueCell[] columnLabelCells;

	/// <summary>
	/// When true, RefreshLayout places the horizontal axis panel 10 units higher.
	/// </summary>
	public bool LabelOffsetEnabled;

	private bool allowRowResize;

	private bool isResizingRow;

	private bool hasRowLabels;

	private bool showRowAxis = true;

	private bool showColumnAxis = true;

	private bool allowRowSelect = true;

	private bool allowColumnSelect = true;

	private string[] rowLabelTexts;

	private double[] rowAxisValues;

	private ValueCell[] rowLabelCells;

	private CharacteristicWindow mouseRelay;

	/// <summary>
	/// Distance either side of a row or column boundary within which the pointer arms a resize.
	/// </summary>
	public int HitTolerance = 2;

	/// <summary>
	/// The minimum values are enforced in SetColumnWidths and SetRowHeights. The maximum values are
	/// applied only while a boundary is being dragged.
	/// </summary>
	public int MinColumnWidth = 40;

	public int MinRowHeight = 20;

	public int MaxColumnWidth = 1000;

	public int MaxRowHeight = 100;

	private bool autoFitCells;

	private ValueCell activeCell;

	private bool isSelecting;

	private List<ValueCell> selectedCells = new List<ValueCell>();

	/// <summary>
	/// Far corner of a shift-click or drag range, opposite the active cell. Arrow keys move from it
	/// while it is set.
	/// </summary>
	private ValueCell rangeEndCell;

	/// <summary>
	/// Indexed [row, column]. SetCells and PlaceCell store each cell's row in RangeStart and its
	/// column in RangeEnd, and selection and export read them back from there.
	/// </summary>
	public ValueCell[,] Cells;

	private double[] columnWidths;

	private double[] rowHeights;

	/// <summary>
	/// Column count given to SetGridSize. When it is nonzero and differs from the grid's column
	/// count, horizontal grid lines span only that many columns.
	/// </summary>
	private int gridColumnCount;

	private Line[] columnLines;

	private Line[] rowLines;

	/// <summary>
	/// A second click within 500 ms of this time on the active cell counts as a tap.
	/// </summary>
	private DateTime lastClickTime = DateTime.Now;

	/// <summary>
	/// Sums of rowHeights and columnWidths, recomputed in RefreshLayout. The axis panels and the
	/// hover marker read them.
	/// </summary>
	private double contentHeight;

	private double contentWidth;

	/// <summary>
	/// Zero or negative shifts that RefreshLayout applies to all cells. Hit tests subtract them to
	/// turn canvas points back into content points.
	/// </summary>
	private double scrollOffsetX;

	private double scrollOffsetY;

	/// <summary>
	/// SetCells resets this to zero and FitWidthToCells stores the fitted width in it. The
	/// AutoFitCells setter reapplies it only when both dimensions are positive.
	/// </summary>
	private Size autoFitSize;

	/// <summary>
	/// True from a left press on a cell until the button is released. While set, pointer moves
	/// extend a range from the active cell.
	/// </summary>
	private bool isCellDragging;

	/// <summary>
	/// Pointer position at the previous resize step. Each move adds only the delta since then and
	/// then updates this.
	/// </summary>
	private Point resizeStartPoint;

	private HoverMarker hoverMarker;

	/// <summary>
	/// Last hover values requested, so RefreshHoverMarker can place the marker again after
	/// scrolling or resizing.
	/// </summary>
	private double? hoverX;

	private double? hoverY;

	/// <summary>
	/// Results of FindIndicesForValues.
	/// </summary>
	private int anchorRow;

	private int anchorColumn;

	public LayoutChangedHandler LayoutChanged;

	public SelectionChangedHandler SelectionChanged;

	public bool GetIsDraggingRow()
	{
		return isDraggingRow;
	}

	public void SetIsDraggingRow(bool value)
	{
		isDraggingRow = value;
	}

	public bool GetIsDraggingColumn()
	{
		return isDraggingColumn;
	}

	public void SetIsDraggingColumn(bool value)
	{
		isDraggingColumn = value;
	}

	public bool AutoSizeRows
	{
		get
		{
			return autoSizeRows;
		}
		set
		{
			autoSizeRows = value;
		}
	}

	public double GetRowHeight()
	{
		return rowHeight;
	}

	/// <summary>
	/// Resizes the top label strip and lays out again.
	/// </summary>
	public void SetRowHeight(double rowHeight)
	{
		this.rowHeight = rowHeight;
		RefreshLayout();
	}

	public bool AllowColumnResize
	{
		get
		{
			return allowColumnResize;
		}
		set
		{
			allowColumnResize = value;
		}
	}

	public double GetColumnWidth()
	{
		return columnWidth;
	}

	/// <summary>
	/// Resizes the left label strip and lays out again.
	/// </summary>
	public void SetColumnWidth(double columnWidth)
	{
		this.columnWidth = columnWidth;
		RefreshLayout();
	}

	public bool AllowRowResize
	{
		get
		{
			return allowRowResize;
		}
		set
		{
			allowRowResize = value;
		}
	}

	public bool AutoFitCells
	{
		get
		{
			return autoFitCells;
		}
		set
		{
			autoFitCells = value;
			// Reapplies the fitted size only when a grid exists and a positive size has been
			// recorded in both dimensions.
			if (Cells != null && autoFitSize.Width > 0.0 && autoFitSize.Height > 0.0)
			{
				SetAllColumnWidths(autoFitSize.Width);
				SetAllRowHeights(autoFitSize.Height);
			}
		}
	}

	public bool ShowRowAxis
	{
		get
		{
			return showRowAxis;
		}
		set
		{
			showRowAxis = value;
		}
	}

	public bool ShowColumnAxis
	{
		get
		{
			return showColumnAxis;
		}
		set
		{
			showColumnAxis = value;
		}
	}

	public bool AllowRowSelect
	{
		get
		{
			return allowRowSelect;
		}
		set
		{
			allowRowSelect = value;
		}
	}

	public bool AllowColumnSelect
	{
		get
		{
			return allowColumnSelect;
		}
		set
		{
			allowColumnSelect = value;
		}
	}

	public List<ValueCell> GetSelectedCells()
	{
		return selectedCells;
	}

	public ValueCell GetActiveCell()
	{
		return activeCell;
	}

	private void SetActiveCell(ValueCell value)
	{
		activeCell = value;
	}

	public bool GetIsSelecting()
	{
		return isSelecting;
	}

	private void SetIsSelecting(bool value)
	{
		isSelecting = value;
	}

	public int GetAnchorRow()
	{
		return anchorRow;
	}

	private void SetAnchorRow(int value)
	{
		anchorRow = value;
	}

	public int GetAnchorColumn()
	{
		return anchorColumn;
	}

	private void SetAnchorColumn(int value)
	{
		anchorColumn = value;
	}

	public HeatmapGrid()
	{
		// The handler is attached before InitializeComponent, so the first axis setup runs once
		// the control is loaded and the named parts exist.
		base.Loaded += OnLoaded;
		InitializeComponent();
	}

	private void OnLoaded(object sender, EventArgs e)
	{
		UpdateAxes();
	}

	/// <summary>
	/// Forces a layout pass so ActualWidth is current, then adds up every cell in every row. A 3×4
	/// grid of 50-wide cells gives 600, not the width of one row.
	/// </summary>
	public double MeasureCellWidthSum()
	{
		((UIElement)this).UpdateLayout();
		if (Cells == null)
		{
			return 0.0;
		}
		double num = 0.0;
		ValueCell[,] array = Cells;
		foreach (ValueCell cell in array)
		{
			num += ((FrameworkElement)cell).ActualWidth;
		}
		return num;
	}

	public void ShowHoverMarker()
	{
		// Each call creates a new marker, added as a child of CellCanvas. It stays invisible until
		// PositionHoverMarker receives a value.
		hoverMarker = new HoverMarker();
		((UIElement)hoverMarker.GetElement()).Opacity = 0.0;
		((Panel)CellCanvas).Children.Add((UIElement)hoverMarker.GetElement());
		SetIsSelecting(value: true);
	}

	/// <summary>
	/// For each axis the result is the first index whose value is greater than or equal to the
	/// given value, and stays 0 when none is. With columnAxisValues {10, 20, 30} and 15, anchorRow
	/// becomes 1. The column value sets anchorRow and the row value sets anchorColumn.
	/// </summary>
	public void FindIndicesForValues(double? columnValue, double? rowValue)
	{
		SetAnchorRow(0);
		SetAnchorColumn(0);
		if (columnValue.HasValue && columnAxisValues != null)
		{
			for (int i = 0; i < columnAxisValues.Length; i++)
			{
				double? num = columnValue;
				double num2 = columnAxisValues[i];
				if (num.GetValueOrDefault() <= num2 && num.HasValue)
				{
					SetAnchorRow(i);
					break;
				}
			}
		}
		if (!rowValue.HasValue || rowAxisValues == null)
		{
			return;
		}
		for (int i = 0; i < rowAxisValues.Length; i++)
		{
			double? num = rowValue;
			double num2 = rowAxisValues[i];
			if (num.GetValueOrDefault() <= num2 && num.HasValue)
			{
				SetAnchorColumn(i);
				break;
			}
		}
	}

	public void PositionHoverMarker(double? hoverX, double? hoverY)
	{
		this.hoverX = hoverX;
		this.hoverY = hoverY;
		if (hoverMarker?.GetElement() == null)
		{
			return;
		}
		// With neither value set the marker is hidden but kept, so a later call can show it again.
		if (!hoverX.HasValue && !hoverY.HasValue)
		{
			((UIElement)hoverMarker.GetElement()).Opacity = 0.0;
			return;
		}
		((UIElement)hoverMarker.GetElement()).Opacity = 1.0;
		if (hoverX.HasValue)
		{
			// The marker is centred on the interpolated position, then shifted left by the same
			// scroll amount RefreshLayout applies to the cells.
			int num2 = FindSegmentIndex(hoverX.Value, columnAxisValues);
			double num = InterpolatePosition(columnAxisValues, columnWidths, hoverX.Value, num2);
			num -= hoverMarker.GetSize() / 2.0;
			// Scroll amount is overflow times slider ratio. With contentWidth 600, a canvas 400
			// wide and ratio 0.5, the marker moves 100 left.
			double num4 = (contentWidth - (double)((FrameworkElement)CellCanvas).ActualWidth) * ColumnAxisPanel.GetRatio();
			Canvas.SetLeft((UIElement)hoverMarker.GetElement(), num - num4);
		}
		// Without a row value the marker sits vertically centred in row 0. With a row height of 20
		// and a marker size of 10, its top is 5 before scrolling.
		if (!hoverY.HasValue)
		{
			double num6 = (rowHeights[0] - hoverMarker.GetSize()) / 2.0;
			double num7 = (contentHeight - (double)((FrameworkElement)CellCanvas).ActualHeight) * RowAxisPanel.GetRatio();
			Canvas.SetTop((UIElement)hoverMarker.GetElement(), num6 - num7);
		}
		else
		{
			int num2 = FindSegmentIndex(hoverY.Value, rowAxisValues);
			double num5 = InterpolatePosition(rowAxisValues, rowHeights, hoverY.Value, num2);
			num5 -= hoverMarker.GetSize() / 2.0;
			double num8 = (contentHeight - (double)((FrameworkElement)CellCanvas).ActualHeight) * RowAxisPanel.GetRatio();
			Canvas.SetTop((UIElement)hoverMarker.GetElement(), num5 - num8);
		}
	}

	private void RefreshHoverMarker()
	{
		PositionHoverMarker(hoverX, hoverY);
	}

	/// <summary>
	/// Returns the index i whose segment from arr[i] up to arr[i+1] contains por. An exact match
	/// returns its own index, a value below the first returns 0, and a value past the last returns
	/// the last index. With {0, 10, 20}, 5 gives 0, 10 gives 1 and 25 gives 2. An empty array gives
	/// -1.
	/// </summary>
	private int FindSegmentIndex(double por, double[] arr)
	{
		int result = -1;
		for (int i = 0; i < arr.Length; i++)
		{
			if (por == arr[i])
			{
				result = i;
				break;
			}
			if (por < arr[i] && i == 0)
			{
				result = i;
				break;
			}
			if (i < arr.Length - 1 && por > arr[i] && por < arr[i + 1])
			{
				result = i;
				break;
			}
			if (por > arr[i] && i >= arr.Length - 1)
			{
				result = i;
				break;
			}
		}
		if (result == -1)
		{
			result = arr.Length - 1;
		}
		return result;
	}

	/// <summary>
	/// Maps an axis value to a pixel offset, treating each axis value as sitting at the centre of
	/// its cell and interpolating linearly between neighbouring centres.
	/// </summary>
	private double InterpolatePosition(double[] axisValues, double[] sizes, double value, int index)
	{
		// Below the first axis value the result is 0, the leading edge.
		if (index <= 0 && value < axisValues[0])
		{
			return sizes[0] / 2.0 - sizes[0] / 2.0;
		}
		// At or past the last axis index, including an exact match on the last value, the result
		// is the sum of all sizes, the trailing edge.
		if (index >= axisValues.Length - 1)
		{
			double num = 0.0;
			double[] array = sizes;
			foreach (double num2 in array)
			{
				num += num2;
			}
			return num - sizes[sizes.Length - 1] / 2.0 + sizes[sizes.Length - 1] / 2.0;
		}
		if (value == axisValues[index])
		{
			double num3 = 0.0;
			for (int j = 0; j < index; j++)
			{
				num3 += sizes[j];
			}
			return num3 + sizes[index] / 2.0;
		}
		// Between centres. With sizes {50, 50, 50}, axis {0, 10, 20}, value 5 and index 0, the
		// centres are 25 and 75, the fraction is 0.5 and the result is 50.
		double num4 = axisValues[index];
		double num5 = axisValues[index + 1];
		double num6 = (value - num4) / (num5 - num4);
		double num7 = 0.0;
		for (int j = 0; j < index; j++)
		{
			num7 += sizes[j];
		}
		num7 += sizes[index] / 2.0;
		double num8 = num7 + sizes[index] / 2.0 + sizes[index + 1] / 2.0;
		return num7 + (num8 - num7) * num6;
	}

	public void HideHoverMarker()
	{
		// Removes the marker from the canvas and clears isSelecting. Does nothing if no marker
		// exists.
		if (hoverMarker != null)
		{
			((Panel)CellCanvas).Children.Remove((UIElement)hoverMarker.GetElement());
			hoverMarker = null;
			SetIsSelecting(value: false);
		}
	}

	public void SetRowAxisData(TuneComparisonWindow target)
	{
		// Both axis panels receive the same mouse target.
		RowAxisPanel.SetMouseTarget(target);
		ColumnAxisPanel.SetMouseTarget(target);
	}

	/// <summary>The compare window that gets the grid's scroll sliders' mouse input.</summary>
	public void SetOwner(TuneComparisonWindow owner)
	{
		SetRowAxisData(owner);
	}

	/// <summary>Lays out cells, labels, grid lines and sliders again at the current sizes.</summary>
	public void Redraw()
	{
		UpdateAxes();
	}

	/// <summary>Sizes every column to the widest cell.</summary>
	public void AutoSizeColumns()
	{
		// FitWidthToCells changes sizes only while AutoFitCells is on. Otherwise it only refreshes
		// the axes.
		FitWidthToCells();
	}

	/// <summary>The width the grid needs to show every column and its row labels unscrolled.</summary>
	public double GetContentWidth()
	{
		RefreshLayout();
		// RowLabelCanvas.Width is NaN until it has been sized, and that counts as zero here.
		double labelWidth = double.IsNaN(RowLabelCanvas.Width) ? 0.0 : RowLabelCanvas.Width;
		return contentWidth + labelWidth;
	}

	/// <summary>
	/// Once a relay is set, cell drags subscribe to its move and up events instead of the main
	/// window's handlers.
	/// </summary>
	public void SetMouseRelay(CharacteristicWindow relay)
	{
		ColumnAxisPanel.SetSecondaryTarget(relay);
		mouseRelay = relay;
	}

	public void SetColumnAxisData(HeatMapControl target)
	{
		ColumnAxisPanel.SetTertiaryTarget(target);
		RowAxisPanel.SetTertiaryTarget(target);
	}

	/// <summary>
	/// Rents count cells from the ValueCell pool and adds them to the canvas. DetachRowLabels and
	/// DetachColumnLabels hand them back for ReturnRange.
	/// </summary>
	private ValueCell[] CreateLabelCells(Canvas canvas, int count)
	{
		ValueCell[] array = ValueCell.RentRange(count);
		for (int i = 0; i < count; i++)
		{
			((Panel)canvas).Children.Add(array[i]);
		}
		return array;
	}

	/// <summary>
	/// Creates a zero-length line on CellCanvas. RefreshLayout later gives it its length and
	/// position.
	/// </summary>
	private Line CreateLine(Brush b)
	{
		Line line = new Line();
		line.X1 = 0.0;
		line.Y1 = 0.0;
		line.X2 = 0.0;
		line.Y2 = 0.0;
		((Shape)line).Stroke = b;
		((Shape)line).StrokeThickness = 1.0;
		((Panel)CellCanvas).Children.Add(line);
		return line;
	}

	/// <summary>
	/// Empties the left strip and returns its label cells for the caller to return to the pool. It
	/// also clears hasRowLabels so layout stops reserving the strip.
	/// </summary>
	private List<ValueCell> DetachRowLabels()
	{
		((Panel)RowLabelCanvas).Children.Clear();
		List<ValueCell> list = new List<ValueCell>();
		if (rowLabelCells != null)
		{
			for (int i = 0; i < rowLabelCells.Length; i++)
			{
				list.Add(rowLabelCells[i]);
			}
		}
		rowLabelCells = null;
		hasRowLabels = false;
		return list;
	}

	/// <summary>
	/// Same as DetachRowLabels for the top strip and hasColumnLabels.
	/// </summary>
	private List<ValueCell> DetachColumnLabels()
	{
		((Panel)ColumnLabelCanvas).Children.Clear();
		List<ValueCell> list = new List<ValueCell>();
		if (columnLabelCells != null)
		{
			for (int i = 0; i < columnLabelCells.Length; i++)
			{
				list.Add(columnLabelCells[i]);
			}
		}
		columnLabelCells = null;
		hasColumnLabels = false;
		return list;
	}

	/// <summary>
	/// Clearing CellCanvas removes the grid lines and any hover marker as well as the cells, since
	/// they are children of that canvas too. All cells and both label sets go back to the pool.
	/// Nothing happens while Cells is null.
	/// </summary>
	private void ClearCells()
	{
		if (Cells != null)
		{
			((Panel)CellCanvas).Children.Clear();
			List<ValueCell> list = new List<ValueCell>();
			for (int i = 0; i < Cells.GetLength(0); i++)
			{
				for (int j = 0; j < Cells.GetLength(1); j++)
				{
					list.Add(Cells[i, j]);
				}
			}
			Cells = null;
			ValueCell.ReturnRange(list);
			ValueCell.ReturnRange(DetachRowLabels());
			ValueCell.ReturnRange(DetachColumnLabels());
		}
	}

	public void ApplyCanvasSize(Size size)
	{
	}

	/// <summary>
	/// Sizes every column to the widest ActualWidth found across all cells, with MinColumnWidth as
	/// a floor, and resets every row to MinRowHeight. The sizing happens only while AutoFitCells is
	/// on. With a widest cell of 35 and a minimum of 40, every column becomes 40.
	/// </summary>
	public void FitWidthToCells()
	{
		if (Cells == null)
		{
			return;
		}
		((UIElement)this).UpdateLayout();
		List<ValueCell> list = new List<ValueCell>();
		ValueCell[,] array = Cells;
		foreach (ValueCell item in array)
		{
			list.Add(item);
		}
		// A grid with no cells leaves this sequence empty, and Max throws on an empty sequence.
		double num = list.Max((ValueCell m) => m.ActualWidth);
		if (AutoFitCells && Cells != null && !isResizingColumn)
		{
			if (num < (double)MinColumnWidth)
			{
				num = MinColumnWidth;
			}
			autoFitSize.Width = num;
			isResizingColumn = true;
			SetAllColumnWidths(num);
			isResizingColumn = false;
		}
		if (AutoFitCells && Cells != null && !isResizingRow)
		{
			isResizingRow = true;
			SetAllRowHeights(MinRowHeight);
			isResizingRow = false;
		}
		UpdateAxes();
	}

	/// <summary>
	/// Defaults the axis values to null.
	/// </summary>
	public void SetRowLabels(bool show, string[] p0, Brush p1, Brush p2, FontFamily p3, double p4, HorizontalAlignment p5)
	{
		SetRowLabels(show, p0, p1, p2, p3, p4, p5, null);
	}

	/// <summary>
	/// Fills the top label strip, one text per column, and stores p6 as the column axis values. A
	/// null or wrongly sized text array is ignored. Existing label cells are reused when their
	/// count matches, and otherwise they are returned to the pool and new ones are rented.
	/// </summary>
	public void SetRowLabels(bool show, string[] p0, Brush p1, Brush p2, FontFamily p3, double p4, HorizontalAlignment p5, double[] p6)
	{
		if (Cells == null)
		{
			return;
		}
		if (show)
		{
			if (p0 == null || Cells.GetLength(1) != p0.Length)
			{
				return;
			}
			columnAxisValues = p6;
			columnLabelTexts = p0;
			if (columnLabelCells == null || columnLabelCells.Length != p0.Length)
			{
				ValueCell.ReturnRange(DetachColumnLabels());
				columnLabelCells = CreateLabelCells(ColumnLabelCanvas, p0.Length);
			}
			hasColumnLabels = true;
			for (int i = 0; i < columnLabelTexts.Length; i++)
			{
				columnLabelCells[i].ApplyStyle(p1, p2, p3, p4, p5, false);
				columnLabelCells[i].SetEmpty();
				columnLabelCells[i].ApplyValue(p0[i]);
			}
		}
		else
		{
			ValueCell.ReturnRange(DetachColumnLabels());
		}
		RefreshLayout();
	}

	/// <summary>
	/// Fills the left label strip, one text per row, and stores p6 as the row axis values. It
	/// follows the same length check and reuse rules as the top strip.
	/// </summary>
	public void SetColumnLabels(bool show, string[] p0, Brush p1, Brush p2, FontFamily p3, double p4, HorizontalAlignment p5, double[] p6)
	{
		if (Cells == null)
		{
			return;
		}
		if (show)
		{
			if (p0 == null || Cells.GetLength(0) != p0.Length)
			{
				return;
			}
			rowAxisValues = p6;
			rowLabelTexts = p0;
			if (rowLabelCells == null || rowLabelCells.Length != p0.Length)
			{
				ValueCell.ReturnRange(DetachRowLabels());
				rowLabelCells = CreateLabelCells(RowLabelCanvas, p0.Length);
			}
			hasRowLabels = true;
			for (int i = 0; i < rowLabelTexts.Length; i++)
			{
				rowLabelCells[i].ApplyStyle(p1, p2, p3, p4, p5, false);
				rowLabelCells[i].SetEmpty();
				rowLabelCells[i].ApplyValue(p0[i]);
			}
		}
		else
		{
			ValueCell.ReturnRange(DetachRowLabels());
		}
		RefreshLayout();
	}

	/// <summary>
	/// Lays out, sizes both axis panels to the canvas, decides their visibility, then repeats all
	/// of it. Showing or collapsing a panel changes the space left for CellCanvas, so the ranges
	/// from the first pass would be stale.
	/// </summary>
	private void UpdateAxes()
	{
		RefreshLayout();
		((FrameworkElement)RowAxisPanel).Height = ((FrameworkElement)CellCanvas).Height - 1.0;
		RowAxisPanel.SetRange(((FrameworkElement)CellCanvas).Height, contentHeight);
		((FrameworkElement)ColumnAxisPanel).Height = ((FrameworkElement)CellCanvas).Width - 1.0;
		ColumnAxisPanel.SetRange(((FrameworkElement)CellCanvas).Width, contentWidth);
		if (ShowRowAxis)
		{
			// A panel is shown when the content exceeds the canvas and collapsed only when the
			// content is strictly smaller, so an exact fit keeps the current state.
			if (RowAxisPanel.Visibility != Visibility.Visible && contentHeight > (double)((FrameworkElement)CellCanvas).Height)
			{
				RowAxisPanel.Visibility = Visibility.Visible;
			}
			if (RowAxisPanel.Visibility == Visibility.Visible && contentHeight < (double)((FrameworkElement)CellCanvas).Height)
			{
				RowAxisPanel.Visibility = Visibility.Collapsed;
			}
		}
		else
		{
			RowAxisPanel.Visibility = Visibility.Collapsed;
		}
		if (ShowColumnAxis)
		{
			if (ColumnAxisPanel.Visibility != Visibility.Visible && contentWidth > (double)((FrameworkElement)CellCanvas).Width)
			{
				ColumnAxisPanel.Visibility = Visibility.Visible;
			}
			if (ColumnAxisPanel.Visibility == Visibility.Visible && contentWidth < (double)((FrameworkElement)CellCanvas).Width)
			{
				ColumnAxisPanel.Visibility = Visibility.Collapsed;
			}
		}
		else
		{
			ColumnAxisPanel.Visibility = Visibility.Collapsed;
		}
		RefreshLayout();
		((FrameworkElement)RowAxisPanel).Height = ((FrameworkElement)CellCanvas).Height - 1.0;
		RowAxisPanel.SetRange(((FrameworkElement)CellCanvas).Height, contentHeight);
		((FrameworkElement)ColumnAxisPanel).Height = ((FrameworkElement)CellCanvas).Width - 1.0;
		ColumnAxisPanel.SetRange(((FrameworkElement)CellCanvas).Width, contentWidth);
	}

	/// <summary>
	/// Positions every label, cell and grid line from the size arrays and the scroll ratios. It
	/// does nothing until Cells and both size arrays exist and the control has an explicit Height
	/// (NaN means none was set). Any exception is caught here, which can leave positions partly
	/// updated.
	/// </summary>
	public void RefreshLayout()
	{
		try
		{
			if (Cells == null || rowHeights == null || columnWidths == null || double.IsNaN(((FrameworkElement)this).Height))
			{
				return;
			}
			if (columnLabelCells != null)
			{
				for (int i = 0; i < ((IEnumerable<ValueCell>)columnLabelCells).Count(); i++)
				{
					((FrameworkElement)columnLabelCells[i]).Height = rowHeight;
				}
			}
			if (rowLabelCells != null)
			{
				for (int i = 0; i < ((IEnumerable<ValueCell>)rowLabelCells).Count(); i++)
				{
					((FrameworkElement)rowLabelCells[i]).Width = columnWidth;
				}
			}
			int num = Cells.GetLength(0);
			int num2 = Cells.GetLength(1);
			// Left inset equals the left label strip width when row labels are shown, and top
			// inset equals the top strip height when column labels are shown.
			double num3 = 0.0;
			if (hasRowLabels)
			{
				num3 += GetColumnWidth();
			}
			double num4 = 0.0;
			if (hasColumnLabels)
			{
				num4 += GetRowHeight();
			}
			double num5 = 0.0;
			if (((UIElement)ColumnAxisPanel).Visibility == Visibility.Visible)
			{
				num5 = ((FrameworkElement)ColumnAxisPanel).Width;
			}
			// The horizontal axis panel sits at the bottom and is moved up by half its Width, plus
			// 10 more when LabelOffsetEnabled is set.
			Canvas.SetTop((UIElement)ColumnAxisPanel, ((FrameworkElement)this).Height - ((FrameworkElement)ColumnAxisPanel).Width / 2.0 - (double)(LabelOffsetEnabled ? 10 : 0));
			Canvas.SetLeft((UIElement)ColumnAxisPanel, num3 - ((FrameworkElement)ColumnAxisPanel).Width / 2.0);
			Canvas.SetLeft((UIElement)CellCanvas, num3);
			Canvas.SetTop((UIElement)CellCanvas, num4);
			Canvas.SetLeft((UIElement)ColumnLabelCanvas, num3);
			Canvas.SetTop((UIElement)RowLabelCanvas, num4);
			if (((UIElement)RowAxisPanel).Visibility == Visibility.Visible)
			{
				((FrameworkElement)CellCanvas).Width = Math.Max(((FrameworkElement)this).Width - num3 - ((FrameworkElement)RowAxisPanel).Width, 10.0);
			}
			else
			{
				((FrameworkElement)CellCanvas).Width = Math.Max(((FrameworkElement)this).Width - num3, 10.0);
			}
			((FrameworkElement)CellCanvas).Height = Math.Max(((FrameworkElement)this).Height - num4 - num5, 10.0);
			Canvas.SetTop((UIElement)RowAxisPanel, num4);
			Canvas.SetLeft((UIElement)RowAxisPanel, num3 + ((FrameworkElement)CellCanvas).Width);
			double num6 = 0.0;
			double num7 = 0.0;
			if (((UIElement)ColumnAxisPanel).Visibility == Visibility.Visible)
			{
				// contentWidth and contentHeight still hold the totals from the previous call
				// here, since they are recomputed below. With contentWidth 600, a canvas 400 wide
				// and ratio 0.25, the offset is -50.
				num7 = 0.0 - (contentWidth - ((FrameworkElement)CellCanvas).Width) * ColumnAxisPanel.GetRatio();
			}
			scrollOffsetX = num7;
			if (((UIElement)RowAxisPanel).Visibility == Visibility.Visible)
			{
				num6 = 0.0 - (contentHeight - ((FrameworkElement)CellCanvas).Height) * RowAxisPanel.GetRatio();
			}
			scrollOffsetY = num6;
			if (hasColumnLabels)
			{
				((FrameworkElement)ColumnLabelCanvas).Width = ((FrameworkElement)CellCanvas).Width;
				((FrameworkElement)ColumnLabelCanvas).Height = GetRowHeight();
				// Top label cells start at the same scroll offset as the columns, so they scroll
				// together.
				for (int j = 0; j < num2; j++)
				{
					Canvas.SetTop((UIElement)columnLabelCells[j], 0.0);
					Canvas.SetLeft((UIElement)columnLabelCells[j], num7);
					num7 += columnWidths[j];
				}
			}
			else
			{
				((FrameworkElement)ColumnLabelCanvas).Height = 0.0;
			}
			if (hasRowLabels)
			{
				((FrameworkElement)RowLabelCanvas).Width = GetColumnWidth();
				((FrameworkElement)RowLabelCanvas).Height = ((FrameworkElement)CellCanvas).Height;
			}
			else
			{
				((FrameworkElement)RowLabelCanvas).Width = 0.0;
			}
			// Totals are rebuilt while placing cells. The width is summed on row 0 only, so it
			// counts each column once.
			contentHeight = 0.0;
			contentWidth = 0.0;
			num6 = scrollOffsetY;
			for (int k = 0; k < num; k++)
			{
				num7 = scrollOffsetX;
				if (hasRowLabels)
				{
					Canvas.SetTop((UIElement)rowLabelCells[k], num6);
					Canvas.SetLeft((UIElement)rowLabelCells[k], num3 - GetColumnWidth());
				}
				for (int l = 0; l < num2; l++)
				{
					Canvas.SetTop((UIElement)Cells[k, l], num6);
					Canvas.SetLeft((UIElement)Cells[k, l], num7);
					num7 += columnWidths[l];
					if (k == 0)
					{
						contentWidth += columnWidths[l];
					}
				}
				num6 += rowHeights[k];
				contentHeight += rowHeights[k];
			}
			num6 = scrollOffsetY;
			// There is one more horizontal line than there are rows. The m < num check stops
			// adding heights after the last row, so the final line sits on the bottom edge.
			for (int m = 0; m <= rowLines.Length - 1; m++)
			{
				if (gridColumnCount != 0 && gridColumnCount != num2)
				{
					double num8 = columnWidths.Take(gridColumnCount).Sum();
					rowLines[m].X2 = num8;
					Canvas.SetLeft((UIElement)rowLines[m], scrollOffsetX);
					Canvas.SetTop((UIElement)rowLines[m], num6);
					if (m < num)
					{
						num6 += rowHeights[m];
					}
				}
				else
				{
					rowLines[m].X2 = contentWidth;
					Canvas.SetLeft((UIElement)rowLines[m], scrollOffsetX);
					Canvas.SetTop((UIElement)rowLines[m], num6);
					if (m < num)
					{
						num6 += rowHeights[m];
					}
				}
			}
			num7 = scrollOffsetX;
			// Vertical lines run the full content height. The n < num2 check leaves the last line
			// on the right edge.
			for (int n = 0; n <= columnLines.Length - 1; n++)
			{
				columnLines[n].Y2 = contentHeight;
				Canvas.SetLeft((UIElement)columnLines[n], num7);
				Canvas.SetTop((UIElement)columnLines[n], scrollOffsetY);
				if (n < num2)
				{
					num7 += columnWidths[n];
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Adopts the given array as the grid, returning the previous cells and labels to the pool
	/// first. Each cell is tagged with its row and column, row+1 and column+1 grid lines are
	/// created, all rows are set to 20 and all columns to 50 before clamping, and the selection is
	/// cleared and announced. Lines are added after the cells, so they are drawn over them.
	/// </summary>
	public void SetCells(ValueCell[,] cells)
	{
		if (cells == null)
		{
			return;
		}
		autoFitSize = new Size(0.0, 0.0);
		hasRowLabels = false;
		hasColumnLabels = false;
		ClearCells();
		for (int i = 0; i < cells.GetLength(0); i++)
		{
			for (int j = 0; j < cells.GetLength(1); j++)
			{
				((Panel)CellCanvas).Children.Add(cells[i, j]);
				cells[i, j].RangeStart = i;
				cells[i, j].RangeEnd = j;
			}
		}
		columnLines = new Line[cells.GetLength(1) + 1];
		for (int k = 0; k < columnLines.Length; k++)
		{
			// The stroke colour is text from Localizer parsed by ColorConverter, which throws if
			// the text is not a colour.
			columnLines[k] = CreateLine(BrushFactory.FromColor((Color)ColorConverter.ConvertFromString(Localizer.GetString(2071437409))));
		}
		rowLines = new Line[cells.GetLength(0) + 1];
		for (int l = 0; l < rowLines.Length; l++)
		{
			rowLines[l] = CreateLine(BrushFactory.FromColor((Color)ColorConverter.ConvertFromString(Localizer.GetString(2071437409))));
		}
		Cells = cells;
		SetAllRowHeights(20.0);
		SetAllColumnWidths(50.0);
		SetActiveCell(null);
		GetSelectedCells().Clear();
		RefreshLayout();
		SelectionChanged?.Invoke(GetSelectedCells());
	}

	/// <summary>
	/// Replaces the grid lines with row+1 horizontal and col+1 vertical ones and records col for
	/// RefreshLayout. The new lines stay zero length until the next layout. It needs existing line
	/// arrays, so it must follow SetCells.
	/// </summary>
	public void SetGridSize(int row, int col)
	{
		Line[] array = columnLines;
		foreach (Line element in array)
		{
			((Panel)CellCanvas).Children.Remove(element);
		}
		array = rowLines;
		foreach (Line element2 in array)
		{
			((Panel)CellCanvas).Children.Remove(element2);
		}
		gridColumnCount = col;
		columnLines = new Line[col + 1];
		for (int i = 0; i < columnLines.Length; i++)
		{
			columnLines[i] = CreateLine(BrushFactory.FromColor((Color)ColorConverter.ConvertFromString(Localizer.GetString(2071437409))));
		}
		rowLines = new Line[row + 1];
		for (int j = 0; j < rowLines.Length; j++)
		{
			rowLines[j] = CreateLine(BrushFactory.FromColor((Color)ColorConverter.ConvertFromString(Localizer.GetString(2071437409))));
		}
	}

	/// <summary>
	/// Builds a new array filled with p0 and passes it through SetRowHeights, where the minimum
	/// applies.
	/// </summary>
	public void SetAllRowHeights(double p0)
	{
		if (Cells == null)
		{
			return;
		}
		rowHeights = new double[Cells.GetLength(0)];
		for (int i = 0; i < rowHeights.Length; i++)
		{
			rowHeights[i] = p0;
		}
		SetRowHeights(rowHeights);
	}

	/// <summary>
	/// Keeps a reference to the caller's array and clamps it in place, so the caller sees the
	/// changes. With MinRowHeight 20, {10, 30} becomes {20, 30}. An array whose length differs from
	/// the row count is ignored, and a null one throws once a grid exists.
	/// </summary>
	public void SetRowHeights(double[] p0)
	{
		if (Cells == null || Cells.GetLength(0) != p0.Length)
		{
			return;
		}
		rowHeights = p0;
		for (int i = 0; i < rowHeights.Length; i++)
		{
			if (rowHeights[i] < (double)MinRowHeight)
			{
				rowHeights[i] = MinRowHeight;
			}
		}
		for (int i = 0; i < Cells.GetLength(0); i++)
		{
			for (int j = 0; j < Cells.GetLength(1); j++)
			{
				((FrameworkElement)Cells[i, j]).Height = rowHeights[i];
			}
		}
		if (hasRowLabels)
		{
			for (int i = 0; i < Cells.GetLength(0); i++)
			{
				((FrameworkElement)rowLabelCells[i]).Height = rowHeights[i];
			}
		}
		RefreshLayout();
	}

	/// <summary>
	/// Builds a new array, so SetColumnWidths treats it as new.
	/// </summary>
	public void SetAllColumnWidths(double p0)
	{
		if (Cells == null)
		{
			return;
		}
		double[] array = new double[Cells.GetLength(1)];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = p0;
		}
		SetColumnWidths(array);
	}

	public double[] GetColumnWidths()
	{
		return columnWidths;
	}

	public double[] GetRowHeights()
	{
		return rowHeights;
	}

	public void SetColumnWidths(double[] p0)
	{
		// Like SetRowHeights, this keeps and clamps the caller's array in place. With widths {50,
		// 50, 50}, a slider 15 wide and MinColumnWidth 40, the last width becomes 35 and then 40.
		if (Cells == null || Cells.GetLength(1) != p0.Length)
		{
			return;
		}
		// While the vertical slider is visible and AutoSizeRows is off, the last column of a new
		// array is shortened by the slider width. The stored array already carries that change.
		// If that drops it under the minimum, the clamp below restores it.
		if (RowAxisPanel.Visibility == Visibility.Visible && !AutoSizeRows && p0 != null && p0 != columnWidths && p0.LastOrDefault() != 0.0)
		{
			p0[p0.Length - 1] = p0.LastOrDefault() - (double)((FrameworkElement)RowAxisPanel).Width;
		}
		columnWidths = p0;
		for (int i = 0; i < columnWidths.Length; i++)
		{
			if (columnWidths[i] < (double)MinColumnWidth)
			{
				columnWidths[i] = MinColumnWidth;
			}
		}
		for (int i = 0; i < Cells.GetLength(0); i++)
		{
			for (int j = 0; j < Cells.GetLength(1); j++)
			{
				((FrameworkElement)Cells[i, j]).Width = columnWidths[j];
			}
		}
		if (hasColumnLabels)
		{
			for (int i = 0; i < Cells.GetLength(1); i++)
			{
				((FrameworkElement)columnLabelCells[i]).Width = columnWidths[i];
			}
		}
		RefreshLayout();
	}

	/// <summary>
	/// Puts a new cell at the old cell's canvas position and child index, so drawing order is kept.
	/// Out-of-range indices return false with no change. The new cell keeps its own size until the
	/// next width or height update, and the replaced cell is only removed from the canvas, not
	/// passed to ReturnRange. The selection is cleared and announced.
	/// </summary>
	public bool PlaceCell(ValueCell cell, int row, int col)
	{
		if (Cells == null || row < 0 || row >= Cells.GetLength(0) || col < 0 || col >= Cells.GetLength(1))
		{
			return false;
		}
		Canvas.SetLeft((UIElement)cell, Canvas.GetLeft((UIElement)Cells[row, col]));
		Canvas.SetTop((UIElement)cell, Canvas.GetTop((UIElement)Cells[row, col]));
		int index = ((Panel)CellCanvas).Children.IndexOf(Cells[row, col]);
		((Panel)CellCanvas).Children.Remove(Cells[row, col]);
		((Panel)CellCanvas).Children.Insert(Math.Max(index, 0), cell);
		Cells[row, col] = cell;
		Cells[row, col].RangeStart = row;
		Cells[row, col].RangeEnd = col;
		SetActiveCell(null);
		GetSelectedCells().Clear();
		SelectionChanged?.Invoke(GetSelectedCells());
		return true;
	}

	public void ClearSelection(bool notify)
	{
		// Unhighlights before emptying the list. Drag steps pass false so they can announce once
		// after rebuilding the selection.
		foreach (ValueCell cell in GetSelectedCells())
		{
			cell.Unhighlight();
		}
		GetSelectedCells().Clear();
		if (notify)
		{
			SelectionChanged?.Invoke(GetSelectedCells());
		}
	}

	public bool HasSelection()
	{
		return GetSelectedCells().Any();
	}

	/// <summary>
	/// Builds separator-delimited text over the bounding box of the selected cells. Unselected
	/// cells inside the box become empty fields. With ',' and only (0,0)="a" and (1,2)="f"
	/// selected, the result is "a,,\n,,f". Rows are joined by '\n' with no trailing newline.
	/// </summary>
	public string ExportSelectionText(bool includeHeaders, bool selectionOnly, char separator)
	{
		// An empty selection falls back to exporting the whole grid.
		if ((GetSelectedCells() == null || GetSelectedCells().Count == 0) && selectionOnly)
		{
			selectionOnly = false;
		}
		if (Cells == null)
		{
			return string.Empty;
		}
		StringBuilder stringBuilder = new StringBuilder();
		bool[,] array = new bool[Cells.GetLength(0), Cells.GetLength(1)];
		int num = int.MaxValue;
		int num2 = int.MaxValue;
		int num3 = 0;
		int num4 = 0;
		int num5;
		int num6;
		int num7;
		if (selectionOnly)
		{
			foreach (ValueCell selectedCell in GetSelectedCells())
			{
				ValueCell cell = selectedCell;
				// Cells lacking a row or column index are skipped. If none qualify, the bounds
				// stay inverted and no data rows are written.
				if (!cell.RangeStart.HasValue)
				{
					continue;
				}
				if (cell.RangeEnd.HasValue)
				{
					num5 = cell.RangeStart.Value;
					num6 = cell.RangeEnd.Value;
					array[num5, num6] = true;
					if (num5 > num3)
					{
						num3 = num5;
					}
					if (num5 < num)
					{
						num = num5;
					}
					if (num6 > num4)
					{
						num4 = num6;
					}
					if (num6 < num2)
					{
						num2 = num6;
					}
				}
			}
		}
		else
		{
			num = 0;
			num2 = 0;
			num3 = array.GetLength(0) - 1;
			num4 = array.GetLength(1) - 1;
			for (int i = 0; i < array.GetLength(0); i++)
			{
				for (int j = 0; j < array.GetLength(1); j++)
				{
					array[i, j] = true;
				}
			}
		}
		// The header row starts with a separator when row labels exist, to sit above the label
		// column. Each header text is followed by a separator, including the last.
		if (includeHeaders)
		{
			if (rowLabelCells != null)
			{
				stringBuilder.Append(separator);
			}
			if (columnLabelCells != null)
			{
				for (num7 = num2; num7 <= num4; num7++)
				{
					stringBuilder.Append(string.Concat(columnLabelCells[num7].GetDisplayText(), separator));
				}
			}
			if (rowLabelCells != null || columnLabelCells != null)
			{
				stringBuilder.Append('\n');
			}
		}
		for (num5 = num; num5 <= num3; num5++)
		{
			if (includeHeaders && rowLabelCells != null)
			{
				stringBuilder.Append(string.Concat(rowLabelCells[num5].GetDisplayText(), separator));
			}
			for (num6 = num2; num6 <= num4; num6++)
			{
				if (array[num5, num6])
				{
					stringBuilder.Append(Cells[num5, num6].GetDisplayText());
				}
				if (num6 != num4)
				{
					stringBuilder.Append(separator);
				}
			}
			if (num5 != num3)
			{
				stringBuilder.Append('\n');
			}
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Highlights or unhighlights one cell and announces only when membership actually changes. A
	/// newly added cell becomes active, and removing the active cell leaves none active.
	/// </summary>
	public void SetCellSelected(ValueCell cell, bool selected)
	{
		if (selected)
		{
			if (!GetSelectedCells().Contains(cell))
			{
				cell.Highlight();
				GetSelectedCells().Add(cell);
				SetActiveCell(cell);
				SelectionChanged?.Invoke(GetSelectedCells());
			}
		}
		else if (GetSelectedCells().Contains(cell))
		{
			cell.Unhighlight();
			GetSelectedCells().Remove(cell);
			if (cell == GetActiveCell())
			{
				SetActiveCell(null);
			}
			SelectionChanged?.Invoke(GetSelectedCells());
		}
	}

	/// <summary>
	/// Moves one cell from rangeEndCell when it is set, otherwise from the active cell, clamped to
	/// the grid edges. A key that cannot move, or a key other than the four arrows, does nothing.
	/// </summary>
	public void HandleKeyNavigation(Key key)
	{
		if (GetActiveCell() == null || !GetActiveCell().RangeStart.HasValue || !GetActiveCell().RangeEnd.HasValue)
		{
			return;
		}
		int num;
		int num2;
		if (rangeEndCell != null && rangeEndCell.RangeStart.HasValue && rangeEndCell.RangeEnd.HasValue)
		{
			num = rangeEndCell.RangeStart.Value;
			num2 = rangeEndCell.RangeEnd.Value;
		}
		else
		{
			num = GetActiveCell().RangeStart.Value;
			num2 = GetActiveCell().RangeEnd.Value;
		}
		int num3 = num;
		int num4 = num2;
		switch (key)
		{
		case Key.Up:
			num3 = GraphLayoutHelper.Clamp(num - 1, 0, Cells.GetLength(0) - 1);
			break;
		case Key.Down:
			num3 = GraphLayoutHelper.Clamp(num + 1, 0, Cells.GetLength(0) - 1);
			break;
		case Key.Left:
			num4 = GraphLayoutHelper.Clamp(num2 - 1, 0, Cells.GetLength(1) - 1);
			break;
		case Key.Right:
			num4 = GraphLayoutHelper.Clamp(num2 + 1, 0, Cells.GetLength(1) - 1);
			break;
		}
		if (num3 != num || num4 != num2)
		{
			// A button-mode target is selected directly, so it is not activated. Subscribers get
			// an empty selection first, then the new one.
			if (Cells[num3, num4].GetMode() == ValueCell.DisplayMode.Button)
			{
				ClearSelection(notify: true);
				GetSelectedCells().Add(Cells[num3, num4]);
				Cells[num3, num4].Highlight();
				SetActiveCell(Cells[num3, num4]);
				rangeEndCell = null;
				SelectionChanged?.Invoke(GetSelectedCells());
			}
			else
			{
				// Other targets go through the normal click path, so Shift or Ctrl held with an
				// arrow key extends or toggles the selection as a click would.
				HandleCellClick(Cells[num3, num4], MouseButton.Left);
			}
		}
	}

	/// <summary>
	/// Selects the rectangle between the active cell and the given cell, inclusive. The active cell
	/// stays the anchor and the given cell becomes rangeEndCell. With active (1,3) and target
	/// (4,0), rows 1 to 4 and columns 0 to 3 give 16 cells. Repeating the same target returns
	/// early.
	/// </summary>
	private void SelectRangeTo(ValueCell cell)
	{
		if (GetActiveCell() == null || cell == null || rangeEndCell == cell)
		{
			return;
		}
		ClearSelection(notify: true);
		rangeEndCell = cell;
		ScrollIntoView(cell);
		int num2;
		int num3;
		if (GetActiveCell().RangeEnd.Value > cell.RangeEnd.Value)
		{
			num2 = cell.RangeEnd.Value;
			num3 = GetActiveCell().RangeEnd.Value;
		}
		else
		{
			num2 = GetActiveCell().RangeEnd.Value;
			num3 = cell.RangeEnd.Value;
		}
		int num4;
		int num5;
		if (GetActiveCell().RangeStart.Value > cell.RangeStart.Value)
		{
			num4 = cell.RangeStart.Value;
			num5 = GetActiveCell().RangeStart.Value;
		}
		else
		{
			num4 = GetActiveCell().RangeStart.Value;
			num5 = cell.RangeStart.Value;
		}
		for (int i = num2; i <= num3; i++)
		{
			for (int j = num4; j <= num5; j++)
			{
				GetSelectedCells().Add(Cells[j, i]);
				Cells[j, i].Highlight();
			}
		}
		SelectionChanged?.Invoke(GetSelectedCells());
	}

	/// <summary>
	/// Adds up the sizes before the cell to get its span in content units, then asks each visible
	/// panel to keep that span in view.
	/// </summary>
	private void ScrollIntoView(ValueCell cell)
	{
		if (!cell.RangeStart.HasValue || !cell.RangeEnd.HasValue)
		{
			return;
		}
		if (RowAxisPanel.Visibility == Visibility.Visible)
		{
			double num = 0.0;
			for (int i = 0; i < cell.RangeStart.Value; i++)
			{
				num += rowHeights[i];
			}
			RowAxisPanel.KeepWithinView(num, num + rowHeights[cell.RangeStart.Value]);
		}
		if (ColumnAxisPanel.Visibility == Visibility.Visible)
		{
			double num2 = 0.0;
			for (int j = 0; j < cell.RangeEnd.Value; j++)
			{
				num2 += columnWidths[j];
			}
			ColumnAxisPanel.KeepWithinView(num2, num2 + columnWidths[cell.RangeEnd.Value]);
		}
	}

	/// <summary>
	/// Left and right clicks share this path. A right click on an already selected cell leaves the
	/// selection as it is, and clicks are ignored while a cell editor is open. Shift ranges from
	/// the active cell. Ctrl toggles the clicked cell and makes it active even when it was removed.
	/// A second click within 500 ms on the active cell calls HandleTap, and a button-mode cell is
	/// activated without being selected.
	/// </summary>
	private void HandleCellClick(ValueCell cell, MouseButton button)
	{
		switch (button)
		{
		case MouseButton.Left:
		case MouseButton.Right:
			if (button == MouseButton.Right && GetSelectedCells().Contains(cell) || CellEditorControl.IsEditing || !cell.RangeEnd.HasValue || !cell.RangeStart.HasValue)
			{
				break;
			}
			ScrollIntoView(cell);
			if (GetActiveCell() != null)
			{
				if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
				{
					SelectRangeTo(cell);
					break;
				}
			}
			if (GetActiveCell() != null)
			{
				if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
				{
					if (GetSelectedCells().Contains(cell))
					{
						cell.Unhighlight();
						GetSelectedCells().Remove(cell);
					}
					else
					{
						cell.Highlight();
						GetSelectedCells().Add(cell);
					}
					SetActiveCell(cell);
					rangeEndCell = null;
					SelectionChanged?.Invoke(GetSelectedCells());
					break;
				}
			}
			if (DateTime.Now.Subtract(lastClickTime).TotalMilliseconds < 500.0 && cell == GetActiveCell() && cell != null)
			{
				isCellDragging = false;
				cell.HandleTap();
			}
			else if (cell.GetMode() == ValueCell.DisplayMode.Button)
			{
				isCellDragging = false;
				cell.Activate();
			}
			else
			{
				ClearSelection(notify: true);
				GetSelectedCells().Add(cell);
				cell.Highlight();
				SetActiveCell(cell);
				rangeEndCell = null;
				SelectionChanged?.Invoke(GetSelectedCells());
			}
			// The Shift and Ctrl branches leave before this point, so they do not restart the tap
			// timer.
			lastClickTime = DateTime.Now;
			break;
		}
	}

	/// <summary>
	/// Finds the cell under a point in canvas coordinates, using half-open ranges along each axis.
	/// When check is true, points past the far edge map to the last index and other misses map to
	/// 0. With widths {50, 50}, X 120 gives column 1 and X -5 gives column 0. When check is false,
	/// a miss on either axis returns null.
	/// </summary>
	private ValueCell HitTestCell(Point p, bool check)
	{
		if (Cells == null)
		{
			return null;
		}
		Point point = new Point(p.X - scrollOffsetX, p.Y - scrollOffsetY);
		int num2 = -1;
		double num3 = 0.0;
		for (int i = 0; i < columnWidths.Length; i++)
		{
			if (point.X >= num3 && point.X < num3 + columnWidths[i])
			{
				num2 = i;
				break;
			}
			num3 += columnWidths[i];
		}
		if (check)
		{
			if (num2 == -1 && point.X > num3)
			{
				num2 = columnWidths.Length - 1;
			}
			if (num2 == -1)
			{
				num2 = 0;
			}
		}
		int num4 = -1;
		double num5 = 0.0;
		for (int i = 0; i < rowHeights.Length; i++)
		{
			if (point.Y >= num5 && point.Y < num5 + rowHeights[i])
			{
				num4 = i;
				break;
			}
			num5 += rowHeights[i];
		}
		if (check)
		{
			if (num4 == -1 && point.Y > num5)
			{
				num4 = rowHeights.Length - 1;
			}
			if (num4 == -1)
			{
				num4 = 0;
			}
		}
		if (num4 >= 0 && num2 >= 0)
		{
			return Cells[num4, num2];
		}
		return null;
	}

	private void OnCellDragMove(object sender, MouseEventArgs e)
	{
		if (e.LeftButton == MouseButtonState.Pressed && GetActiveCell() != null && isCellDragging)
		{
			// Uses clamped hit testing, so dragging outside the grid keeps extending toward the
			// nearest edge cell.
			ValueCell cell = HitTestCell(e.MouseDevice.GetPosition(CellCanvas), check: true);
			if (cell != null && cell != GetActiveCell())
			{
				SelectRangeTo(cell);
				return;
			}
		}
	}

	/// <summary>
	/// A press while a boundary is armed starts a resize. Both paths install move and up handlers
	/// through the main window, so the drag keeps working once the pointer leaves the strip.
	/// </summary>
	private void ColumnLabelCanvas_MouseDown(object sender, MouseButtonEventArgs e)
	{
		dragColumnIndex = -1;
		if (resizeColumnIndex >= 0)
		{
			isResizingColumn = true;
			resizeStartPoint = e.MouseDevice.GetPosition(ColumnLabelCanvas);
			MainWindow2.GetInstance().SetSplitterHandlers(ColumnLabelCanvas_MouseMove, OnColumnResizeMouseUp);
			return;
		}
		if (!AllowColumnSelect)
		{
			return;
		}
		Point point = e.MouseDevice.GetPosition(ColumnLabelCanvas);
		MainWindow2.GetInstance().SetSplitterHandlers(ColumnLabelCanvas_MouseMove, OnColumnResizeMouseUp);
		double num = scrollOffsetX;
		int num2 = -1;
		// Both ends are inclusive and the loop does not stop, so a point exactly on a boundary
		// picks the later column.
		for (int i = 0; i < columnWidths.Length; i++)
		{
			double num3 = num;
			num += columnWidths[i];
			if (point.X >= num3 && point.X <= num)
			{
				num2 = i;
			}
		}
		if (num2 != -1)
		{
			bool flag = ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control);
			bool flag2 = ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift);
			SelectColumn(num2, flag, flag2);
			dragColumnIndex = num2;
			dragStartX = point.X;
			selectionAtDragStart = GetSelectedCells().ToList();
		}
	}

	/// <summary>
	/// Ctrl toggles and Shift extends. In toggle mode, if every cell in the column is a placeholder
	/// those cells are removed, and otherwise every cell in the column is highlighted and added.
	/// Extend mode selects every column between the active cell's column and this one without
	/// changing the active cell. A plain click selects the column and makes its top cell active.
	/// </summary>
	private void SelectColumn(int column, bool toggle, bool extend)
	{
		if (toggle)
		{
			bool flag = true;
			for (int i = 0; i < Cells.GetLength(0); i++)
			{
				if (!Cells[i, column].GetIsPlaceholder())
				{
					flag = false;
					break;
				}
			}
			for (int j = 0; j < Cells.GetLength(0); j++)
			{
				if (flag && Cells[j, column].GetIsPlaceholder())
				{
					Cells[j, column].Unhighlight();
					GetSelectedCells().Remove(Cells[j, column]);
				}
				else
				{
					Cells[j, column].Highlight();
					GetSelectedCells().Add(Cells[j, column]);
				}
			}
		}
		else if (extend)
		{
			if (GetActiveCell() == null)
			{
				ClearSelection(notify: true);
				for (int k = 0; k < Cells.GetLength(0); k++)
				{
					Cells[k, column].Highlight();
					GetSelectedCells().Add(Cells[k, column]);
				}
				SetActiveCell(GetSelectedCells().First());
			}
			else
			{
				// An active cell without a column index ends the call here, before
				// SelectionChanged is raised.
				int? num = GetActiveCell().RangeEnd;
				if (!num.HasValue)
				{
					return;
				}
				int? num2 = num;
				int num3 = column;
				if (num2.GetValueOrDefault() == num3 && num2.HasValue)
				{
					ClearSelection(notify: true);
					for (int l = 0; l < Cells.GetLength(0); l++)
					{
						Cells[l, column].Highlight();
						GetSelectedCells().Add(Cells[l, column]);
					}
				}
				else
				{
					int num4 = Math.Min(num.Value, column);
					int num5 = Math.Max(num.Value, column);
					ClearSelection(notify: true);
					for (int m = 0; m < Cells.GetLength(0); m++)
					{
						for (int n = num4; n <= num5; n++)
						{
							Cells[m, n].Highlight();
							GetSelectedCells().Add(Cells[m, n]);
						}
					}
				}
			}
		}
		else
		{
			ClearSelection(notify: true);
			for (int num6 = 0; num6 < Cells.GetLength(0); num6++)
			{
				Cells[num6, column].Highlight();
				GetSelectedCells().Add(Cells[num6, column]);
			}
			SetActiveCell(GetSelectedCells().First());
		}
		SelectionChanged?.Invoke(GetSelectedCells());
	}

	/// <summary>
	/// Mirror of the column strip handler for the left strip, working on rows.
	/// </summary>
	private void RowLabelCanvas_MouseDown(object sender, MouseButtonEventArgs e)
	{
		dragRowIndex = -1;
		if (resizeRowIndex >= 0)
		{
			isResizingRow = true;
			resizeStartPoint = e.MouseDevice.GetPosition(RowLabelCanvas);
			MainWindow2.GetInstance().SetSplitterHandlers(RowLabelCanvas_MouseMove, OnRowResizeMouseUp);
			return;
		}
		if (!AllowRowSelect)
		{
			return;
		}
		Point point = e.MouseDevice.GetPosition(RowLabelCanvas);
		MainWindow2.GetInstance().SetSplitterHandlers(RowLabelCanvas_MouseMove, OnRowResizeMouseUp);
		double num = scrollOffsetY;
		int num2 = -1;
		for (int i = 0; i < rowHeights.Length; i++)
		{
			double num3 = num;
			num += rowHeights[i];
			if (point.Y >= num3 && point.Y <= num)
			{
				num2 = i;
			}
		}
		if (num2 != -1)
		{
			bool flag = ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control);
			bool flag2 = ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift);
			SelectRow(num2, flag, flag2);
			dragRowIndex = num2;
			dragStartY = point.Y;
			selectionAtDragStart = GetSelectedCells().ToList();
		}
	}

	/// <summary>
	/// Row version of SelectColumn. p1 toggles, p2 extends from the active cell's row, and a plain
	/// click selects the row and makes its first cell active.
	/// </summary>
	private void SelectRow(int p0, bool p1, bool p2)
	{
		if (p1)
		{
			bool flag = true;
			for (int i = 0; i < Cells.GetLength(1); i++)
			{
				if (!Cells[p0, i].GetIsPlaceholder())
				{
					flag = false;
					break;
				}
			}
			for (int j = 0; j < Cells.GetLength(1); j++)
			{
				if (flag && Cells[p0, j].GetIsPlaceholder())
				{
					Cells[p0, j].Unhighlight();
					GetSelectedCells().Remove(Cells[p0, j]);
				}
				else
				{
					Cells[p0, j].Highlight();
					GetSelectedCells().Add(Cells[p0, j]);
				}
			}
		}
		else if (p2)
		{
			if (GetActiveCell() == null)
			{
				ClearSelection(notify: true);
				for (int k = 0; k < Cells.GetLength(1); k++)
				{
					Cells[p0, k].Highlight();
					GetSelectedCells().Add(Cells[p0, k]);
				}
				SetActiveCell(GetSelectedCells().First());
			}
			else
			{
				int? num = GetActiveCell().RangeStart;
				if (!num.HasValue)
				{
					return;
				}
				int? num2 = num;
				int num3 = p0;
				if (num2.GetValueOrDefault() == num3 && num2.HasValue)
				{
					ClearSelection(notify: true);
					for (int l = 0; l < Cells.GetLength(1); l++)
					{
						Cells[p0, l].Highlight();
						GetSelectedCells().Add(Cells[p0, l]);
					}
				}
				else
				{
					int num4 = Math.Min(num.Value, p0);
					int num5 = Math.Max(num.Value, p0);
					ClearSelection(notify: true);
					for (int m = 0; m < Cells.GetLength(1); m++)
					{
						for (int n = num4; n <= num5; n++)
						{
							Cells[n, m].Highlight();
							GetSelectedCells().Add(Cells[n, m]);
						}
					}
				}
			}
		}
		else
		{
			ClearSelection(notify: true);
			for (int num6 = 0; num6 < Cells.GetLength(1); num6++)
			{
				Cells[p0, num6].Highlight();
				GetSelectedCells().Add(Cells[p0, num6]);
			}
			SetActiveCell(GetSelectedCells().First());
		}
		SelectionChanged?.Invoke(GetSelectedCells());
	}

	/// <summary>
	/// Handles three cases. While resizing, the drag delta is added and clamped. While dragging a
	/// selection, the row range is extended. Otherwise a scan arms a resize. With a row of 98, a
	/// move of +5 and MaxRowHeight 100, the row becomes 100. The mouse-up handler calls this with
	/// null arguments, which works because the position comes from Mouse rather than the event
	/// args.
	/// </summary>
	private void RowLabelCanvas_MouseMove(object p0, MouseEventArgs p1)
	{
		Point position = Mouse.GetPosition(RowLabelCanvas);
		if (isResizingRow && resizeRowIndex >= 0 && AllowRowResize && hasRowLabels)
		{
			rowHeights[resizeRowIndex] = GraphLayoutHelper.Clamp(rowHeights[resizeRowIndex] + position.Y - resizeStartPoint.Y, MinRowHeight, MaxRowHeight);
			SetRowHeights(rowHeights);
			resizeStartPoint = position;
			RefreshHoverMarker();
		}
		else if (dragRowIndex >= 0)
		{
			SelectRowRange(dragStartY, position.Y);
		}
		else
		{
			// Arms the row whose bottom edge is within HitTolerance of the pointer. Where two
			// qualify, the later row wins.
			double num = scrollOffsetY;
			resizeRowIndex = -1;
			for (int i = 0; i < rowHeights.Length; i++)
			{
				num += rowHeights[i];
				if (position.Y >= num - (double)HitTolerance && position.Y <= num + (double)HitTolerance)
				{
					resizeRowIndex = i;
				}
			}
		}
	}

	/// <summary>
	/// Column version of RowLabelCanvas_MouseMove, using widths, X positions and the column limits.
	/// </summary>
	private void ColumnLabelCanvas_MouseMove(object p0, MouseEventArgs p1)
	{
		Point position = Mouse.GetPosition(ColumnLabelCanvas);
		if (isResizingColumn && resizeColumnIndex >= 0 && AllowColumnResize && hasColumnLabels)
		{
			columnWidths[resizeColumnIndex] = GraphLayoutHelper.Clamp(columnWidths[resizeColumnIndex] + position.X - resizeStartPoint.X, MinColumnWidth, MaxColumnWidth);
			SetColumnWidths(columnWidths);
			resizeStartPoint = position;
			RefreshHoverMarker();
		}
		else if (dragColumnIndex >= 0)
		{
			SelectColumnRange(dragStartX, position.X);
		}
		else
		{
			double num = scrollOffsetX;
			resizeColumnIndex = -1;
			for (int i = 0; i < columnWidths.Length; i++)
			{
				num += columnWidths[i];
				if (position.X >= num - (double)HitTolerance && position.X <= num + (double)HitTolerance)
				{
					resizeColumnIndex = i;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the selection on every move from the drag-start snapshot plus all rows between the
	/// start and current positions. If either point falls outside the rows, it stops after
	/// restoring the snapshot and does not notify.
	/// </summary>
	private void SelectRowRange(double startY, double curY)
	{
		if (dragRowIndex < 0)
		{
			return;
		}
		ClearSelection(notify: false);
		foreach (ValueCell item in selectionAtDragStart)
		{
			if (!item.RangeStart.HasValue)
			{
				continue;
			}
			if (item.RangeEnd.HasValue)
			{
				Cells[item.RangeStart.Value, item.RangeEnd.Value].Highlight();
				GetSelectedCells().Add(Cells[item.RangeStart.Value, item.RangeEnd.Value]);
			}
		}
		double num = scrollOffsetY;
		int num2 = -1;
		int num3 = -1;
		for (int i = 0; i < rowHeights.Length; i++)
		{
			double num4 = num;
			num += rowHeights[i];
			if (startY >= num4 && startY <= num)
			{
				num2 = i;
			}
		}
		num = scrollOffsetY;
		for (int j = 0; j < rowHeights.Length; j++)
		{
			double num5 = num;
			num += rowHeights[j];
			if (curY >= num5 && curY <= num)
			{
				num3 = j;
			}
		}
		if (num2 < 0 || num3 < 0)
		{
			return;
		}
		int num6 = Math.Min(num2, num3);
		int num7 = Math.Max(num2, num3);
		for (int k = 0; k < Cells.GetLength(1); k++)
		{
			for (int l = num6; l <= num7; l++)
			{
				Cells[l, k].Highlight();
				GetSelectedCells().Add(Cells[l, k]);
			}
		}
		SelectionChanged?.Invoke(GetSelectedCells());
	}

	/// <summary>
	/// Column version of SelectRowRange.
	/// </summary>
	private void SelectColumnRange(double p0, double curX)
	{
		if (dragColumnIndex < 0)
		{
			return;
		}
		ClearSelection(notify: false);
		foreach (ValueCell item in selectionAtDragStart)
		{
			if (!item.RangeStart.HasValue)
			{
				continue;
			}
			if (item.RangeEnd.HasValue)
			{
				Cells[item.RangeStart.Value, item.RangeEnd.Value].Highlight();
				GetSelectedCells().Add(Cells[item.RangeStart.Value, item.RangeEnd.Value]);
			}
		}
		double num = scrollOffsetX;
		int num2 = -1;
		int num3 = -1;
		for (int i = 0; i < columnWidths.Length; i++)
		{
			double num4 = num;
			num += columnWidths[i];
			if (p0 >= num4 && p0 <= num)
			{
				num2 = i;
			}
		}
		num = scrollOffsetX;
		for (int j = 0; j < columnWidths.Length; j++)
		{
			double num5 = num;
			num += columnWidths[j];
			if (curX >= num5 && curX <= num)
			{
				num3 = j;
			}
		}
		if (num2 < 0 || num3 < 0)
		{
			return;
		}
		int num6 = Math.Min(num2, num3);
		int num7 = Math.Max(num2, num3);
		for (int k = 0; k < Cells.GetLength(0); k++)
		{
			for (int l = num6; l <= num7; l++)
			{
				Cells[k, l].Highlight();
				GetSelectedCells().Add(Cells[k, l]);
			}
		}
		SelectionChanged?.Invoke(GetSelectedCells());
	}

	/// <summary>
	/// Ends any column drag. After a resize it refreshes the axes, reruns the hover scan so the
	/// armed index matches the pointer, and raises LayoutChanged.
	/// </summary>
	private void OnColumnResizeMouseUp(object sender, MouseButtonEventArgs e)
	{
		dragColumnIndex = -1;
		dragStartX = 0.0;
		selectionAtDragStart = new List<ValueCell>();
		if (isResizingColumn)
		{
			isResizingColumn = false;
			UpdateAxes();
			ColumnLabelCanvas_MouseMove(null, null);
			LayoutChanged?.Invoke(columnWidths, rowHeights);
		}
	}

	/// <summary>
	/// Row version of OnColumnResizeMouseUp.
	/// </summary>
	private void OnRowResizeMouseUp(object sender, MouseButtonEventArgs e)
	{
		dragRowIndex = -1;
		dragStartY = 0.0;
		selectionAtDragStart = new List<ValueCell>();
		if (isResizingRow)
		{
			isResizingRow = false;
			UpdateAxes();
			RowLabelCanvas_MouseMove(null, null);
			LayoutChanged?.Invoke(columnWidths, rowHeights);
		}
	}

	private void RowLabelCanvas_MouseLeave(object sender, MouseEventArgs e)
	{
		// During a resize the pointer may leave the strip, so the armed index is kept.
		if (!isResizingRow)
		{
			resizeRowIndex = -1;
		}
	}

	private void ColumnLabelCanvas_MouseLeave(object sender, MouseEventArgs e)
	{
		if (!isResizingColumn)
		{
			resizeColumnIndex = -1;
		}
	}

	private void CellCanvas_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
	{
		// Uses unclamped hit testing, so right clicks outside the cells do nothing.
		ValueCell cell = HitTestCell(e.MouseDevice.GetPosition(CellCanvas), check: false);
		if (cell != null)
		{
			HandleCellClick(cell, MouseButton.Right);
		}
	}

	private void CellCanvas_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
	{
		ValueCell cell = HitTestCell(e.MouseDevice.GetPosition(CellCanvas), check: false);
		if (cell != null)
		{
			// Setting the drag flag before the click handler lets later moves extend a range from
			// the cell made active here. Focusing the cell gives it keyboard input for arrow
			// navigation.
			isCellDragging = true;
			HandleCellClick(cell, MouseButton.Left);
			cell.Focus();
			if (mouseRelay != null)
			{
				mouseRelay.RelayMouseMove += OnCellDragMove;
				mouseRelay.RelayMouseUp += OnCellDragMouseUp;
			}
			else
			{
				MainWindow2.GetInstance().SetSplitterHandlers(OnCellDragMove, OnCellDragMouseUp);
			}
		}
	}

	private void RootCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
	{
		UpdateAxes();
		RefreshHoverMarker();
	}

	/// <summary>
	/// Returns all cells and labels to the pool and unsubscribes the drag handlers from the relay
	/// when one was set.
	/// </summary>
	public void DetachMouseHandlers()
	{
		ClearCells();
		if (mouseRelay != null)
		{
			mouseRelay.RelayMouseMove -= OnCellDragMove;
			mouseRelay.RelayMouseUp -= OnCellDragMouseUp;
		}
		MainWindow2.GetInstance().SetSplitterHandlers(OnCellDragMove, OnCellDragMouseUp);
	}

	private void RootCanvas_MouseWheel(object sender, MouseWheelEventArgs e)
	{
		// Only the vertical slider moves. One wheel notch of 120 steps it by -24.
		RowAxisPanel.StepBy(-e.Delta / 5);
		RefreshHoverMarker();
	}

	private void OnCellDragMouseUp(object sender, MouseButtonEventArgs e)
	{
		isCellDragging = false;
	}

	public HitTester.LayoutMode GetHitTarget()
	{
		// An armed row resize takes precedence over an armed column resize.
		if (resizeRowIndex >= 0)
		{
			return HitTester.LayoutMode.ResizeRow;
		}
		if (resizeColumnIndex >= 0)
		{
			return HitTester.LayoutMode.ResizeColumn;
		}
		return HitTester.LayoutMode.Default;
	}

	private void RowAxisPanel_ValueChanged(double value)
	{
		RefreshLayout();
		RefreshHoverMarker();
	}

	private void ColumnAxisPanel_ValueChanged(double value)
	{
		RefreshLayout();
		RefreshHoverMarker();
	}

	/// <summary>
	/// Selects every cell column by column and announces once. The list is emptied without
	/// unhighlighting, since every cell is highlighted again. The active cell is unchanged.
	/// </summary>
	public void SelectAllCells()
	{
		GetSelectedCells().Clear();
		for (int i = 0; i < Cells.GetLength(1); i++)
		{
			for (int j = 0; j < Cells.GetLength(0); j++)
			{
				Cells[j, i].Highlight();
				GetSelectedCells().Add(Cells[j, i]);
			}
		}
		SelectionChanged?.Invoke(GetSelectedCells());
	}

	/// <summary>
	/// Takes the column first and the row second. It neither raises SelectionChanged nor changes
	/// the active cell.
	/// </summary>
	public void SelectCell(int column, int row)
	{
		Cells[row, column].Highlight();
		GetSelectedCells().Add(Cells[row, column]);
	}

	/// <summary>
	/// Makes the top-left cell active without highlighting or selecting it, so a following
	/// Shift-click ranges from there.
	/// </summary>
	public void SelectFirstCell()
	{
		SetActiveCell(Cells[0, 0]);
	}
}
