/*
 * Shows a scrollable, zoomable timeline for three chart series: two level series and one marker
 * series, with a dashed time grid, mouse panning and a right-button time cursor. All positions are
 * kept in microseconds from startTime; the scroll bar's Value is the offset of the left edge and
 * zoomLevels[zoomIndex] is the visible width. Data comes from LoadSamples or AppendSamples, or
 * from a 10 ms live timer that makes up samples. Every change of scroll or zoom goes through
 * RefreshCharts, which asks each series for the visible window and redraws the grid. While isLive
 * is set, all mouse and zoom input is ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace App.Charting;

public sealed partial class TimelineView : UserControl, INotifyPropertyChanged
{
	/// <summary>
	/// Index into zoomLevels. It starts at 3, a span of 100000, and ZoomInAt and ZoomOutAt keep it
	/// inside the array.
	/// </summary>
	private int zoomIndex;
	/// <summary>
	/// Milliseconds of live run so far. Each timer tick adds 10, and StopLive sets it back to zero.
	/// </summary>
	private int liveElapsed;
	/// <summary>
	/// Marker value for the next live sample. It goes 1 through 8 and then wraps to 0.
	/// </summary>
	private int markerCounter;
	private int tickCounter;
	private readonly double[] zoomLevels;
	/// <summary>
	/// Last mouse position seen while panning. It is updated on every move, so each move scrolls
	/// only by the newest step.
	/// </summary>
	private Point panStart;
	private bool isPanning;
	private bool isMeasuring;
	/// <summary>
	/// Set during live or reset mode. Every mouse and zoom handler returns early while it is true.
	/// </summary>
	private bool isLive;
	private DateTime? startTime;
	private DateTime? endTime;
	private Timer liveTimer;
	private string zoomLevelText;

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>The visible spans, in microseconds, that the grid labels and zoom text know.</summary>
	public TimelineView()
	{
		zoomLevels = new double[] { 100.0, 1000.0, 10000.0, 100000.0, 300000.0, 1000000.0, 3000000.0, 10000000.0 };
		zoomIndex = 3;
		InitializeComponent();
		UpdateZoomLevelText();
	}

	private double GetVisibleSpan()
	{
		return zoomLevels[zoomIndex];
	}

	protected void OnPropertyChanged(string propertyName)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public string ZoomLevelText
	{
		get { return zoomLevelText; }
		// Raises PropertyChanged so that bound UI picks up the new zoom caption.
		set { zoomLevelText = value; OnPropertyChanged("ZoomLevelText"); }
	}

	public void LoadSamples(List<Sample> samples)
	{
		// With an empty list the current data and time range stay as they were.
		if (!samples.Any())
			return;
		primarySeries.ClearSamples();
		secondarySeries.ClearSamples();
		markerSeries.ResetSamples();
		// The first sample fixes the origin that all scroll offsets are measured from.
		startTime = samples.First().GetTimestamp();
		foreach (var item in samples)
		{
			primarySeries.AddSample(item.GetTimestamp(), item.GetPrimaryLevel());
			secondarySeries.AddSample(item.GetTimestamp(), item.GetSecondaryLevel());
			// A marker of zero means no marker, so no point is added.
			if (item.GetMarker() != 0)
				markerSeries.AddSample(item.GetTimestamp(), item.GetMarker());
			endTime = item.GetTimestamp();
		}
		UpdateScrollRange();
		// Setting Value to 0 raises no ValueChanged event if it was already 0, so the series are
		// refreshed explicitly below.
		timelineScrollBar.Value = 0.0;
		primarySeries.RefreshSamplesAsync(startTime.Value, GetVisibleSpan());
		secondarySeries.RefreshSamplesAsync(startTime.Value, GetVisibleSpan());
		markerSeries.AddSampleAsync(startTime.Value, GetVisibleSpan());
	}

	public void AppendSamples(List<Sample> samples)
	{
		if (!samples.Any())
			return;
		foreach (var item in samples)
		{
			primarySeries.AddSample(item.GetTimestamp(), item.GetPrimaryLevel());
			secondarySeries.AddSample(item.GetTimestamp(), item.GetSecondaryLevel());
			if (item.GetMarker() != 0)
				markerSeries.AddSample(item.GetTimestamp(), item.GetMarker());
			endTime = item.GetTimestamp();
		}
		UpdateScrollRange();
		// Puts the left edge 0.9 span before the end, so the newest sample sits 90% of the way
		// across. Example: span 100000 and Maximum 500000 give a Value of 410000.
		timelineScrollBar.Value = timelineScrollBar.Maximum - (GetVisibleSpan() - GetVisibleSpan() / 10.0);
	}

	public void ResetToDate(DateTime date)
	{
		zoomIndex = 3;
		UpdateZoomLevelText();
		startTime = date;
		endTime = date;
		primarySeries.ClearSamples();
		secondarySeries.ClearSamples();
		markerSeries.ResetSamples();
		// Turns on live mode without starting the timer, which blocks mouse and zoom input.
		isLive = true;
	}

	public void StopAndClear()
	{
		isLive = false;
		// Only isLive is changed, so the series data stays in place.
		primarySeries.FillMissingValues();
		secondarySeries.FillMissingValues();
		RefreshCharts(null);
	}

	public void ReloadRange()
	{
		if (primarySeries == null || secondarySeries == null)
			return;
		RefreshCharts(null);
	}

	private void RefreshCharts(DateTime? from)
	{
		// With no explicit start, the left edge is worked out from the scroll offset.
		var dateTime = from ?? GetVisibleStart();
		primarySeries?.RefreshSamplesAsync(dateTime, GetVisibleSpan());
		secondarySeries?.RefreshSamplesAsync(dateTime, GetVisibleSpan());
		markerSeries?.AddSampleAsync(dateTime, GetVisibleSpan());
		DrawGrid();
	}

	private double? GetTimeAt(double x)
	{
		if (!startTime.HasValue)
			return null;
		// Microseconds per pixel. With a span of 100000 and a width of 1000 px, the scale is 100,
		// so x = 250 at Value 0 gives 25000 µs, which returns 0.025.
		double scale = GetVisibleSpan() / timelineCanvas.ActualWidth;
		return (timelineScrollBar.Value + x * scale) / 1000000.0;
	}

	private string FormatTime(double seconds)
	{
		long whole = (long)seconds;
		// The fraction is taken to nine digits. For example, 1.5 gives whole 1 and fraction
		// 500000000.
		long fraction = (long)((seconds - (double)whole) * 1000000000.0);
		string separator = "\u00a0";
		// D9 keeps leading zeros, and the digits are grouped in threes with non-breaking spaces.
		// For example, 1.5 becomes "1, 500 000 000".
		string digits = string.Join(separator, from chnk in fraction.ToString("D9").Chunk(3) select new string(chnk));
		return $"{whole},\u00a0{digits}";
	}

	private void OnCanvasMouseRightButtonDown(object sender, MouseButtonEventArgs e)
	{
		if (isLive)
			return;
		// Measuring is not started while a left-button pan is in progress.
		if (isPanning)
			return;
		Point position = e.GetPosition(timelineCanvas);
		ShowCursorAt(position);
		e.Handled = true;
	}

	private void OnCanvasMouseRightButtonUp(object sender, MouseButtonEventArgs e)
	{
		if (isLive)
			return;
		// Only a release after ShowCursorAt has set isMeasuring hides the cursor.
		if (!isMeasuring)
			return;
		isMeasuring = false;
		timelineCanvas.Cursor = Cursors.Arrow;
		e.Handled = true;
		cursorLine.Visibility = Visibility.Hidden;
		tooltipBorder.Visibility = Visibility.Hidden;
	}

	private void OnCanvasMouseMove(object sender, MouseEventArgs e)
	{
		if (isLive)
			return;
		if (isMeasuring)
		{
			Point position = e.GetPosition(timelineCanvas);
			ShowCursorAt(position);
		}
		else if (isPanning)
		{
			timelineCanvas.Cursor = Cursors.ScrollWE;
			Point current = e.GetPosition(timelineCanvas);
			// Pixel movement is turned into microseconds. Dragging to the right gives a negative
			// delta and moves the view toward earlier times.
			double delta = (panStart.X - current.X) * (GetVisibleSpan() / timelineCanvas.ActualWidth);
			// Clamped to the scroll range so that panning can't go before startTime or past
			// Maximum.
			timelineScrollBar.Value = Math.Max(0.0, Math.Min(timelineScrollBar.Maximum, timelineScrollBar.Value + delta));
			panStart = current;
		}
		e.Handled = true;
	}

	private void OnCanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
	{
		if (isLive)
			return;
		// Panning is not started while the right-button cursor is shown.
		if (isMeasuring)
			return;
		panStart = e.GetPosition(timelineCanvas);
		timelineCanvas.Cursor = Cursors.ScrollWE;
		isPanning = true;
		e.Handled = true;
	}

	private void OnCanvasMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
	{
		if (isLive)
			return;
		if (isPanning)
		{
			isPanning = false;
			timelineCanvas.Cursor = Cursors.Arrow;
		}
		e.Handled = true;
	}

	private void ShowCursorAt(Point point)
	{
		// Needs a loaded range; otherwise nothing is shown and isMeasuring stays false.
		if (GetTimeAt(point.X) is not double item || !endTime.HasValue || !startTime.HasValue)
			return;
		// The items are removed first because DrawGrid may have cleared the canvas, or they may
		// still be children. Adding an element that already has a parent would throw.
		timelineCanvas.Children.Remove(cursorLine);
		timelineCanvas.Children.Remove(tooltipBorder);
		timelineCanvas.Cursor = Cursors.Hand;
		isMeasuring = true;
		cursorLine.X1 = point.X;
		cursorLine.Y1 = 0.0;
		cursorLine.X2 = point.X;
		cursorLine.Y2 = timelineCanvas.ActualHeight;
		string time = FormatTime(item);
		tooltipText.Text = $"{time}\u00a0{"с"}";
		timelineCanvas.Children.Add(tooltipBorder);
		timelineCanvas.Children.Add(cursorLine);
		Canvas.SetTop(tooltipBorder, 22.0);
		// The tooltip sits 5 px right of the line unless it would pass the right edge; then it
		// flips to the left side.
		if (tooltipBorder.ActualWidth + point.X < timelineCanvas.ActualWidth - 5.0)
			Canvas.SetLeft(tooltipBorder, point.X + 5.0);
		else
			Canvas.SetLeft(tooltipBorder, point.X - 5.0 - tooltipBorder.ActualWidth);
		tooltipBorder.Visibility = Visibility.Visible;
		cursorLine.Visibility = Visibility.Visible;
	}

	private void OnCanvasMouseWheel(object sender, MouseWheelEventArgs e)
	{
		if (isLive)
			return;
		Point position = e.GetPosition(timelineCanvas);
		int delta = e.Delta;
		// A Delta of zero zooms neither way. A positive Delta zooms in and a negative one zooms
		// out.
		if (delta <= 0)
		{
			if (delta < 0)
				ZoomOutAt(position);
		}
		else
		{
			ZoomInAt(position);
		}
		e.Handled = true;
	}

	private void OnScrollBarPreviewMouseDown(object sender, MouseButtonEventArgs e)
	{
		if (isLive)
			return;
		ScrollBar scrollBar = sender as ScrollBar;
		if (scrollBar == null)
			return;
		// Thumb drags are left to the ScrollBar. Only clicks on the track are handled here.
		if (scrollBar.Track.Thumb.IsMouseOver)
			return;
		Point position = e.GetPosition(scrollBar);
		double ratio = position.X / scrollBar.ActualWidth;
		// A track click jumps straight to the matching position rather than paging. For example, a
		// click at 25% of the width over a range of 0 to 800000 sets Value to 200000.
		double value = scrollBar.Minimum + ratio * (scrollBar.Maximum - scrollBar.Minimum);
		scrollBar.Value = value;
		e.Handled = true;
	}

	private void DrawGrid()
	{
		if (timelineCanvas == null || GetVisibleSpan() <= 0.0)
			return;
		// Removes every child, the cursor line and tooltip included. ShowCursorAt adds them back.
		timelineCanvas.Children.Clear();
		double scale = GetVisibleSpan() / timelineCanvas.ActualWidth;
		double start = timelineScrollBar.Value;
		double end = start + GetVisibleSpan();
		double step = GetVisibleSpan() / 10.0;
		// Ticks fall on multiples of span/10. For example, with a span of 100000 and a start of
		// 25000, the step is 10000. The first tick, 20000, lies off-canvas and is skipped, and
		// 30000 is drawn at x = 50 px on a 1000 px canvas.
		for (double tick = Math.Floor(start / step) * step; tick <= end; tick += step)
		{
			double x = (tick - start) / scale;
			TextBlock textBlock = new TextBlock
			{
				Text = FormatGridLabel(tick),
				Foreground = Brushes.DarkGray,
				FontSize = 12.0,
				Margin = new Thickness(3.0, 0.0, 0.0, 0.0)
			};
			Line line = new Line
			{
				X1 = x,
				Y1 = 0.0,
				X2 = x,
				Y2 = timelineCanvas.ActualHeight,
				Stroke = Brushes.DarkGray,
				StrokeThickness = 1.0,
				Opacity = 0.5,
				StrokeDashArray = new DoubleCollection
				{
					4.0,
					4.0
				}
			};
			textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
			if (!(x < 0.0) && !(x > timelineCanvas.ActualWidth))
				if (x + textBlock.DesiredSize.Width > timelineCanvas.ActualWidth)
					timelineCanvas.Children.Add(line);
				else
				{
					timelineCanvas.Children.Add(line);
					Canvas.SetLeft(textBlock, x);
					Canvas.SetTop(textBlock, 0.0);
					timelineCanvas.Children.Add(textBlock);
				}
		}
	}

	private string FormatGridLabel(double value)
	{
		// The switch matches the span exactly against each entry in zoomLevels, so a label is
		// formatted only for those eight values.
		switch (GetVisibleSpan())
		{
			case 100.0:
			{
				const double step = 0.01;
				const string unit = "отс";
				// The tick is divided by 1000 and rounded to the step. At 1000 or more, it is
				// shown divided by 1000 with up to two decimals.
				double rounded = Math.Round(value / 1000.0 / step) * step;
				if (rounded >= 1000.0)
					return $"{rounded / 1000.0:0.##}\u00a0{"с"}";
				return $"{rounded}\u00a0{unit}";
			}
			case 1000.0:
			{
				const double step = 0.1;
				const string unit = "отс";
				double rounded = Math.Round(value / 1000.0 / step) * step;
				if (rounded >= 1000.0)
					return $"{rounded / 1000.0:0.##}\u00a0{"с"}";
				return $"{rounded}\u00a0{unit}";
			}
			case 10000.0:
			{
				const double step = 1.0;
				const string unit = "отс";
				double rounded = Math.Round(value / 1000.0 / step) * step;
				if (rounded >= 1000.0)
					return $"{rounded / 1000.0:0.##}\u00a0{"с"}";
				return $"{rounded}\u00a0{unit}";
			}
			case 100000.0:
			{
				const double step = 10.0;
				const string unit = "отс";
				double rounded = Math.Round(value / 1000.0 / step) * step;
				if (rounded >= 1000.0)
					return $"{rounded / 1000.0:0.##}\u00a0{"с"}";
				return $"{rounded}\u00a0{unit}";
			}
			case 300000.0:
			{
				const double divisions = 3.0;
				const string unit = "отс";
				// Rounds to thirds, matching the 30000 grid step of this span.
				double rounded = Math.Round(value / 1000.0 * divisions) / divisions;
				if (rounded >= 1000.0)
					return $"{rounded / 1000.0:0.##}\u00a0{"с"}";
				return $"{rounded}\u00a0{unit}";
			}
			case 1000000.0:
			{
				const double step = 100.0;
				const string unit = "отс";
				double rounded = Math.Round(value / 1000.0 / step) * step;
				if (rounded >= 1000.0)
					return $"{rounded / 1000.0:0.##}\u00a0{"с"}";
				return $"{rounded}\u00a0{unit}";
			}
			case 3000000.0:
			{
				const double divisions = 3.0;
				const string unit = "мс";
				// These two wide spans divide by 1000000 instead and skip the 1000 cut-over.
				return $"{Math.Round(value / 1000000.0 * divisions) / divisions:0.##}\u00a0{unit}";
			}
			case 10000000.0:
			{
				const double step = 1.0;
				const string unit = "мс";
				return $"{Math.Round(value / 1000000.0 / step) * step:0.##}\u00a0{unit}";
			}
			default:
				return string.Empty;
		}
	}

	private void OnLoaded(object sender, RoutedEventArgs e)
	{
		UpdateScrollRange();
		UpdateZoomLevelText();
	}

	private void OnScrollBarValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
	{
		if (!startTime.HasValue || !endTime.HasValue)
			return;
		RefreshCharts(null);
	}

	private DateTime GetVisibleStart()
	{
		if (!startTime.HasValue || !endTime.HasValue)
			return DateTime.MinValue;
		double offset = timelineScrollBar.Value;
		// A Maximum of zero means the whole range fits, so the view starts at startTime.
		return ((!(timelineScrollBar.Maximum != 0.0)) ? startTime.Value : startTime.Value.AddMicroseconds(offset));
	}

	private void UpdateScrollRange()
	{
		if (!startTime.HasValue || !endTime.HasValue)
		{
			timelineScrollBar.Minimum = 0.0;
			timelineScrollBar.Maximum = 0.0;
			timelineScrollBar.ViewportSize = 0.0;
			return;
		}
		// Total loaded duration in microseconds.
		double totalMicroseconds = (endTime.Value - startTime.Value).TotalMicroseconds;
		// When everything fits in one view, Maximum 0 disables scrolling, and the ScrollBar pulls
		// Value back to 0.
		if (GetVisibleSpan() >= totalMicroseconds)
		{
			timelineScrollBar.Minimum = 0.0;
			timelineScrollBar.Maximum = 0.0;
			timelineScrollBar.ViewportSize = totalMicroseconds;
		}
		else
		{
			timelineScrollBar.Minimum = 0.0;
			// Maximum is the full duration, so the left edge may be scrolled up to endTime.
			timelineScrollBar.Maximum = totalMicroseconds;
			timelineScrollBar.ViewportSize = GetVisibleSpan();
		}
		DrawGrid();
	}

	public void ZoomIn()
	{
		// Zooms around the left edge, so the left edge stays fixed.
		ZoomInAt(new Point(0.0, 0.0));
	}

	public void ZoomOut()
	{
		ZoomOutAt(new Point(0.0, 0.0));
	}

	private void ZoomInAt(Point point)
	{
		if (isLive)
			return;
		// Index 0 is the narrowest span, so there is nothing further to zoom in to.
		if (zoomIndex <= 0)
			return;
		ApplyZoom(point, true);
		RefreshIfLoaded();
		UpdateZoomLevelText();
	}

	private void ZoomOutAt(Point point)
	{
		if (isLive)
			return;
		if (zoomIndex >= zoomLevels.Length - 1)
			return;
		ApplyZoom(point, false);
		RefreshIfLoaded();
		UpdateZoomLevelText();
	}

	private void UpdateZoomLevelText()
	{
		string value;
		switch (GetVisibleSpan())
		{
			case 100.0:
				value = "отс (100 отс)";
				break;
			case 1000.0:
				value = "отс (1 мкс)";
				break;
			case 10000.0:
				value = "отс (10 мкс)";
				break;
			case 100000.0:
				value = "отс (100 мкс)";
				break;
			case 300000.0:
				value = "отс (300 мкс)";
				break;
			case 1000000.0:
				value = "отс (1 мс)";
				break;
			case 3000000.0:
				value = "отс (3 мс)";
				break;
			case 10000000.0:
				value = "отс (10 мс)";
				break;
			default:
				value = "отс";
				break;
		}
		ZoomLevelText = value;
	}

	private void ApplyZoom(Point point, bool zoomIn)
	{
		// The time under the pointer is taken before the span changes, so it can be kept under the
		// same pixel afterwards. For example, with width 1000, span 100000, Value 50000 and x 500,
		// the anchor is 100000. After zooming in, the span is 10000 and Value becomes 95000.
		double scale = GetVisibleSpan() / timelineCanvas.ActualWidth;
		double anchor = timelineScrollBar.Value + point.X * scale;
		zoomIndex += ((!zoomIn) ? 1 : (-1));
		// The range is updated before Value is set, so the new Value is clamped to the new
		// Maximum.
		UpdateScrollRange();
		double newScale = GetVisibleSpan() / timelineCanvas.ActualWidth;
		double offset = point.X * newScale;
		timelineScrollBar.Value = anchor - offset;
	}

	private void RefreshIfLoaded()
	{
		if (!startTime.HasValue || !endTime.HasValue)
			return;
		RefreshCharts(null);
	}

	public void StartLive()
	{
		startTime = DateTime.Now;
		endTime = DateTime.Now;
		primarySeries.ClearSamples();
		secondarySeries.ClearSamples();
		isLive = true;
		// A running timer is reused rather than doubled. It fires every 10 ms on a thread-pool
		// thread.
		if (liveTimer == null)
			liveTimer = new Timer(OnLiveTimerTick, null, 0, 10);
	}

	public void StopLive()
	{
		isLive = false;
		liveElapsed = 0;
		if (liveTimer != null)
		{
			// Infinite due time and period stop further callbacks before disposal.
			liveTimer.Change(-1, -1);
			liveTimer.Dispose();
		}
		liveTimer = null;
	}

	private void OnLiveTimerTick(object state)
	{
		// Work is moved to the UI thread, because the series, scroll bar and canvas belong to it.
		Dispatcher.Invoke(AdvanceLive);
	}

	private void AdvanceLive()
	{
		liveElapsed += 10;
		// The run ends after 14000 ms of ticks.
		if (liveElapsed >= 14000)
		{
			StopLive();
		}
		else if (liveElapsed >= 9000 && liveElapsed <= 12000)
		{
			endTime = endTime.Value.AddMicroseconds(10000.0);
			RefreshCharts(endTime.Value);
			UpdateScrollRange();
			timelineScrollBar.Value = timelineScrollBar.Maximum - GetVisibleSpan() / 2.0;
		}
		else if (liveElapsed >= 2000 && liveElapsed <= 3000)
		{
			endTime = endTime.Value.AddMicroseconds(10000.0);
			RefreshCharts(endTime.Value);
			UpdateScrollRange();
			timelineScrollBar.Value = timelineScrollBar.Maximum - GetVisibleSpan() / 2.0;
		}
		else
		{
			// flag and flag2 are always opposite: 1 and 0 on odd ticks, 0 and 1 on even ticks.
			int flag = tickCounter % 2 != 0 ? 1 : 0;
			int flag2 = (tickCounter & 1) == 0 ? 1 : 0;
			if (markerCounter == 8)
				markerCounter = 0;
			else
				markerCounter++;
			tickCounter++;
			// Each tick adds three points at +1500, +5000 and +10000 µs, with the two series
			// swapping values in the middle. The marker is placed 3 µs after the first point.
			endTime = endTime.Value.AddMicroseconds(1500.0);
			primarySeries.AddSample(endTime.Value, flag);
			secondarySeries.AddSample(endTime.Value, flag2);
			markerSeries.AddSample(endTime.Value.AddMicroseconds(3.0), markerCounter);
			endTime = endTime.Value.AddMicroseconds(3500.0);
			primarySeries.AddSample(endTime.Value, flag2);
			secondarySeries.AddSample(endTime.Value, flag);
			endTime = endTime.Value.AddMicroseconds(5000.0);
			primarySeries.AddSample(endTime.Value, flag);
			secondarySeries.AddSample(endTime.Value, flag2);
			UpdateScrollRange();
			// Keeps the newest point centred in the view.
			timelineScrollBar.Value = timelineScrollBar.Maximum - GetVisibleSpan() / 2.0;
		}
	}
}
