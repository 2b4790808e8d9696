/*
 * Keeps a time-ordered list of optionally-valued samples and draws a polyline around a requested
 * time. Callers append samples with AddSample and can close gaps with FillMissingValues.
 * RefreshSamplesAsync picks the samples within ten seconds of a time, plus one valued neighbour on
 * each side, and passes them to BuildPolyLineAsync. That method computes line segments on a
 * background thread from a snapshot of the history. It then hands them to the canvas-hosted
 * RenderState on the UI thread. OnApplyTemplate must run before any refresh, because it creates
 * the pen and the RenderState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

namespace App.Charting;

/// <summary>
/// 历史数据图表
/// </summary>
public sealed partial class PolyLineChartControl : UserControl, INotifyPropertyChanged
{
    #region SubGraphColor - 子图折线颜色

    /// <summary>
    /// 子图折线颜色 DependencyProperties
    /// </summary>
    public static readonly DependencyProperty PolyLineColorProperty =
        DependencyProperty.Register(Localizer.vqk(2071443751), typeof(Brush), typeof(PolyLineChartControl), new PropertyMetadata(Brushes.Black));

    /// <summary>
    /// 子图折线颜色
    /// </summary>
    public Brush PolyLineColor
    {
        get { return (Brush)GetValue(PolyLineColorProperty); }
        set { SetValue(PolyLineColorProperty, value); }
    }
    #endregion

    #region 子图名称

    /// <summary>
    /// 子图名称
    /// </summary>
    public static readonly DependencyProperty SubGraphNameProperty =
        DependencyProperty.Register(Localizer.vqk(2071430859), typeof(string), typeof(PolyLineChartControl), new PropertyMetadata(string.Empty));

    /// <summary>
    /// 子图名称
    /// </summary>
    public string SubGraphName
    {
        get { return (string)GetValue(SubGraphNameProperty); }
        set { SetValue(SubGraphNameProperty, value); }
    }

    /// <summary>
    /// 子图名称字体
    /// </summary>
    public FontFamily SubGraphNameFontFamily
    {
        get
        {
            // A new FontFamily is requested from the helper on every get rather than cached.
            return FontHelper.lzv(Localizer.vqk(2071437826));
        }
    }
    #endregion

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// 构造
    /// </summary>
    public PolyLineChartControl()
    {
        InitializeComponent();
        // Bindings in the control's markup that have no explicit source resolve against the
        // control's own properties.
        DataContext = this;
    }

    private DateTime lastSampleTime;
    private DrawingVisual drawingVisual;
    private Pen linePen;
    private RenderState renderState;
    /// <summary>
    /// Replaced by the val argument of every refresh that is not skipped.
    /// </summary>
    private double currentRange = 100000;

    /// <summary>
    /// Kept in append order with no sorting; a null value marks a gap, and the first entry's time
    /// is the X origin for drawing.
    /// </summary>
    private List<KeyValuePair<DateTime, int?>> sampleHistory = new();

    // 上次绘制图形的时间
    private DateTime lastDrawTime = DateTime.MinValue;

    // 定义绘制的时间间隔阈值
    private readonly TimeSpan drawInterval = TimeSpan.FromMilliseconds(10);

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // This is a process-wide setting, not one for this control only.
        RenderOptions.ProcessRenderMode = RenderMode.Default;

        // The pen takes the brush value at template time, so later PolyLineColor changes do not
        // reach it; freezing makes it unmodifiable.
        linePen = new Pen(PolyLineColor, 1);
        linePen.Freeze();
        renderState = new RenderState();
        plotCanvas.Children.Add(renderState);
    }

    /// <summary>
    /// 图表数据清空
    /// </summary>
    public void ClearSamples()
    {
        sampleHistory.Clear();
        // Swapping in a fresh RenderState removes whatever the old one had drawn.
        plotCanvas.Children.Remove(renderState);
        renderState = new RenderState();
        plotCanvas.Children.Add(renderState);
    }

    /// <summary>
    /// 添加点
    /// </summary>
    public void AddSample(DateTime time, int? val)
    {
        sampleHistory.Add(new(time, val));
    }

    /// <summary>
    /// 带入k线信息
    /// </summary>
    public async Task RefreshSamplesAsync(DateTime time, double val)
    {

        //// 检查是否自上次绘制以来已经过了足够的时间
        if ((DateTime.Now - lastDrawTime < drawInterval) && (val > 1000000))
        {
            // A refresh is skipped only when it is both within 10 ms of the last draw and val
            // exceeds 1,000,000, so small ranges are always redrawn; the MinValue start means the
            // first call is never skipped.
            return;  // 如果时间间隔小于阈值且历史区间极大，直接返回
        }

        lastSampleTime = time;
        // Throttling uses the wall clock, not the sample time passed in.
        lastDrawTime = DateTime.Now;
        currentRange = val;
        // 添加过滤数据
        List<KeyValuePair<DateTime, int?>> nearSamples = sampleHistory.Where(x =>
            {
                // The window is open at both ends: with samples at 0 s, 5 s and 30 s and time 20
                // s, nothing falls in (10, 30), so the fallback below picks 5 s and 30 s.
                if (time.AddSeconds(-10) < x.Key && x.Key < time.AddSeconds(10))
                {
                    return true;
                }
                return false;
            }).ToList();

        if (nearSamples.Count == 0)  // 如果没有附近的数据，取前后最近的点
        {

            // 找到索引韦time的两个点，即-10秒之后，10秒之内的点，如果不能-10，也能查到其他点


            var earliest = null as DateTime?;
            var latest = null as DateTime?;

            foreach (var item in sampleHistory.Where(x => x.Value.HasValue).Select(x => x.Key))
            {
                if (item < time)
                {
                    if (!earliest.HasValue || item > earliest)
                        earliest = item;
                }
                else if (item > time)
                {
                    if (!latest.HasValue || item < latest)
                        latest = item;
                }
            }

            // When no neighbour exists, the null key matches nothing and a default pair with a
            // null value is added, which the filter below drops.
            nearSamples.Add(sampleHistory.FirstOrDefault(x => x.Key == earliest));
            nearSamples.Add(sampleHistory.FirstOrDefault(x => x.Key == latest));

        }
        else
        {

            // 找到第一个和最后一个点
            var firstDate = nearSamples.First().Key;
            // First and last are taken in list order, so these are the earliest and latest times
            // only if samples were appended in time order.
            var secondDate = nearSamples.Last().Key;

            // 找到最近的点
            var closestDatePoint = sampleHistory.Where(x => x.Key < firstDate && x.Value.HasValue).OrderByDescending(x => x.Key).FirstOrDefault();
            var farthestDatePoint = sampleHistory.Where(x => x.Key > secondDate && x.Value.HasValue).OrderBy(x => x.Key).FirstOrDefault();


            // A default key means no valued sample lay beyond the window on that side.
            if (closestDatePoint.Key != default)
                nearSamples.Insert(0, closestDatePoint);
            if (farthestDatePoint.Key != default)
                nearSamples.Add(farthestDatePoint);

        }


        // Only valued samples survive here, so the int cast cannot fail.
        var datas = nearSamples.Where(x => x.Value.HasValue).Select(x => new KeyValuePair<DateTime, int>(x.Key, (int)x.Value)).ToList();

        await BuildPolyLineAsync(datas);
    }

    /// <summary>
    /// 重新生成点位
    /// </summary>
    private async Task BuildPolyLineAsync(List<KeyValuePair<DateTime, int>> samples)
    {
        // A line needs two points; fewer means nothing is redrawn and the previous drawing stays.
        if (plotCanvas == null || samples.Count < 2)
            return;
        
        // 创建副本以避免多线程问题
        var data = sampleHistory.ToList();
        // Truncated to whole pixels, and zero before layout, which puts every Y at zero.
        int height = (int)plotCanvas.ActualHeight;

        // 使用 Task.Run 在后台线程计算线段坐标
        var lineSegments = await Task.Run(() =>
        {
            var segments = new List<Tuple<Point, Point>>();
            
            // 计算基础点位
            var basePoints = data
                .Where(x => x.Value.HasValue)
                .Select(point => new Point(
                    (point.Key - data.First().Key).TotalSeconds,
                    ((int)point.Value - renderState.bdkz) * height / renderState.bdkz.bdky()))
                .OrderBy(p => p.X)
                .ToList();
        
            // 计算线段坐标
            var firstLinePointDate = samples.First().Key;
            // Matches on exact X, in seconds from the first history entry; it stays null when the
            // first sample has no matching base point.
            var firstbasePoint = basePoints.Select(p => (Point?)p).FirstOrDefault(candidate => candidate.Value.X == (firstLinePointDate - data.First().Key).TotalSeconds);
            
            for (int i = 0; i < samples.Count - 1; i++)
            {
                var point1 = samples[i];
                var point2 = samples[i + 1];
                
                // 计算线段端点
                var start = new Point(
                    (point1.Key - data.First().Key).TotalSeconds,
                    ((int)point1.Value - renderState.bdkz) * height / renderState.bdkz.bdky());
                    
                var end = new Point(
                    (point2.Key - data.First().Key).TotalSeconds,
                    ((int)point2.Value - renderState.bdkz) * height / renderState.bdkz.bdky());
                
                // 调整边缘端点到图表边界
                if (i != samples.Count - 2)
                {
                    // Only the upper bound is clamped, and never on the last pair: with height
                    // 200, a computed Y of 250 becomes 200, while -30 stays.
                    end = new Point(end.X, Math.Min(end.Y, height));
                }
                
                if (i == 0)
                {
                    // The first segment is always added, even when its ends coincide.
                    start = new Point(firstbasePoint?.X ?? start.X, start.Y);
                    segments.Add(new Tuple<Point, Point>(start, end));
                    continue;
                }
                
                // 调整中间点
                if (i != samples.Count - 2)
                {
                    // Interior start points get the same cap as interior end points.
                    start = new Point(start.X, Math.Min(start.Y, height));
                }
                
                // 只添加有效的线段
                if (start != end && !Point.Equals(start, end))
                {
                    // From the second pair on, zero-length segments are dropped.
                    segments.Add(new Tuple<Point, Point>(start, end));
                }
            }
            
            return segments;
        });
        
        // 在 UI 线程更新显示
        await  Application.Current.Dispatcher.InvokeAsync(() =>
        {
            // RenderState is updated only through the dispatcher, after the background computation
            // has finished.
            renderState.bdis(lineSegments);
            drawingVisual = renderState.njhgvfr(linePen);
        });
    }

    /// <summary>
    /// 填充缺失点位
    /// </summary>
    public void FillMissingValues()
    {
        // 获取有数据才进行渲染
        if (sampleHistory.All(p => p.Value == null))
            return;

        // 设置已知点位
        var known = sampleHistory.Where(p => p.Value == -1).FirstOrDefault().Value;
        // If a -1 entry exists, known is -1 and the fill is 1; if none exists, known is null and
        // the fill is also 1.
        var fillValue = known == 1 ? 0 : 1;

        // 填充未知点位
        for (int i = 0; i < sampleHistory.Count; i++)
        {
            var p = sampleHistory[i];
            // Each gap is replaced in place, keeping its timestamp.
            if (p.Value == null)
                sampleHistory[i] = new KeyValuePair<DateTime, int?>(p.Key, fillValue);
        }
    }
}
