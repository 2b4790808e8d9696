/*
 * Records timed samples from a connected device and shows them on a chart. A start click asks the
 * device to prepare and waits for an OK result off the UI thread. A 10 ms timer then polls the
 * device and queues each OK payload into a chunk decoder, whose callback adds the decoded samples
 * to the capture buffer and the chart. A stop can come from the button, the 30 s limit, an error
 * code, a disconnect or an exception; it halts the decoder and timer, fills missing aux levels and
 * marks the data unsaved. Samples can be saved to, and loaded from, a four-column CSV file, and
 * closing the window offers to save unsaved data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace App.Charting;

public sealed partial class RecorderWindow : Window, INotifyPropertyChanged
{
    private Tune device;

    /// <summary>
    /// Created lazily by StartTimer, then disposed and set to null by StopTimer, so each new
    /// recording gets a fresh timer.
    /// </summary>
    private Timer? pollTimer;

    /// <summary>
    /// Guards OnTimerTick, because threading-timer callbacks run on pool threads and can overlap.
    /// </summary>
    private readonly object tickLock = new();

    /// <summary>
    /// Set by StopRecording and cleared by StartTimer. The tick, DecodePacket and OnSamplesDecoded
    /// all check it, so work already in flight is dropped after a stop.
    /// </summary>
    private bool isStopped = false;


    /// <summary>
    /// Latches on the first disconnected or faulted state so the stop and warning run once; nothing
    /// in this class resets it.
    /// </summary>
    private bool disconnectHandled = false;

    private bool isRecordingEnabled;


    private bool isStopEnabled;


    private bool isOpenLogEnabled;


    private bool isRecording;

    /// <summary>
    /// Grows by 10 per tick to match the timer period, so it counts ticks rather than measured
    /// time.
    /// </summary>
    private int elapsedMs;

    /// <summary>
    /// Last level seen for each aux line, carried into later samples by DecodePacket. It stays null
    /// until that line first reports and is reset by BeginRecording.
    /// </summary>
    private int? aux2Level = null;
    private int? aux1Level = null;

    // 记录
    private CaptureBuffer captureBuffer = new();
    private DateTime recordStartTime;
    /// <summary>
    /// Running timestamp: DecodePacket adds each record's delta, in microseconds, starting from the
    /// start-click time.
    /// </summary>
    private DateTime sampleTime;

    /// <summary>
    /// Uses DecodePacket as the converter and OnSamplesDecoded as the consumer; the tick queues
    /// payloads and FlushDecoder starts processing.
    /// </summary>
    private readonly ChunkDecoder<byte[], List<Sample>> packetDecoder;

    /// <summary>
    /// Set by StopRecording and cleared after a successful save; OnWindowClosing prompts only while
    /// it is set.
    /// </summary>
    private bool hasUnsavedRecording = false;

    public RecorderWindow(Tune device, bool enabled)
    {
        InitializeComponent();
        DataContext = this;
        this.device = device;
        IsRecording = false;
        // Setting IsRecording to false just above has enabled the start button, so a false
        // argument must come after it to disable the button again.
        if (!enabled)
        {
            IsRecordingEnabled = false;
        }

        IsOpenLogEnabled = true;

        packetDecoder = new ChunkDecoder<byte[], List<Sample>>(DecodePacket, OnSamplesDecoded);
    }

    /// <summary>
    /// 波形记录按钮状态,bool类型
    /// </summary>
    public bool IsRecordingEnabled
    {
        get => isRecordingEnabled;
        set
        {
            isRecordingEnabled = value;
            OnPropertyChanged(nameof(IsRecordingEnabled));
        }
    }

    public bool IsStopEnabled
    {
        get => isStopEnabled;
        set
        {
            isStopEnabled = value;
            OnPropertyChanged(nameof(IsStopEnabled));
        }
    }

    public bool IsOpenLogEnabled
    {
        get => isOpenLogEnabled;
        set
        {
            isOpenLogEnabled = value;
            OnPropertyChanged(nameof(IsOpenLogEnabled));
        }
    }


    /// <summary>
    /// Computed, so it raises no change event of its own; IsRecording and LoadLog raise it
    /// explicitly.
    /// </summary>
    public bool IsSaveLogEnabled =>
        !isRecording && captureBuffer is not null && captureBuffer.GetSamples().Count != 0;


    /// <summary>
    /// Flips the buttons together: true enables only stop, while false enables start and open and
    /// disables stop.
    /// </summary>
    public bool IsRecording
    {
        get => isRecording;
        set
        {
            isRecording = value;
            IsStopEnabled = isRecording;
            IsRecordingEnabled = !isRecording;
            IsOpenLogEnabled = !isRecording;
            OnPropertyChanged(nameof(IsSaveLogEnabled));
            OnPropertyChanged(nameof(IsRecording));
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    private async void OnStartRecordingClick(object sender, RoutedEventArgs e)
    {
        ErrorLog.ErrorLogger.Info("记录刺激时间戳");
        if (!IsDeviceReady())
        {
            MessageBox.Show("待记录设备不是ZH8设备，无法记录波形", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }

        IsRecording = true;
        recordStartTime = DateTime.Now;
        sampleTime = DateTime.Now;
        captureBuffer.SetSamples(new());
        // Any exception while preparing or reading leaves this default in place, so exceptions and
        // non-OK codes take the same failure path.
        var result = ResultCode.ERR_CMD_UNKNOWN;
        try
        {
            device.PrepareRecording();
            // ReadResult runs on a pool thread so the window stays responsive while waiting for
            // the device's answer.
            result = await Task.Run(() => device.ReadResult().GetCode());
        }
        catch (Exception exception)
        {
            ErrorLog.ErrorLogger.Error(exception, "开始记录失败");
        }

        // Only ERR_GENERIC gets its own message; every other non-OK code, including the
        // ERR_CMD_UNKNOWN default, is reported as unknown.
        if (result != ResultCode.OK)
        {
            var name = "未知错误";
            if (result == ResultCode.ERR_GENERIC)
            {
                name = "一般错误";
            }

            ErrorLog.ErrorLogger.Error($"{name}, 代码: {result.ToString()}");
            MessageBox.Show(name, "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
            IsRecording = false;
            StopRecording();
            return;
        }

        BeginRecording();
    }


    /// <summary>
    /// 关闭串口，初始化状态，清除队列
    /// </summary>
    private void StopRecording()
    {
        // Timer ticks call this on pool threads as well as the UI thread, which is why the chart
        // clear goes through Dispatcher.Invoke. isStopped is set first so that ticks and decoder
        // callbacks arriving meanwhile do nothing.
        ErrorLog.ErrorLogger.Info("记录过程中断开蓝牙连接");
        isStopped = true;
        packetDecoder.Stop();
        StopTimer();
        FillMissingLevels();
        Dispatcher.Invoke(ClearTimeline);

        // A failure while stopping capture is logged and swallowed, so the state below still
        // resets.
        try
        {
            if (IsDeviceReady())
            {
                device.StopCapture();
            }
        }
        catch
        {
            ErrorLog.ErrorLogger.Error("关闭设备失败");
        }

        IsRecording = false;
        hasUnsavedRecording = true;
        device.RestoreIdleMode();
    }


    private void OnStopRecordingClick(object sender, RoutedEventArgs e)
    {
        StopRecording();
    }

    /// <summary>
    /// 芯棒8是否正常响应 可控方法
    /// </summary>
    /// <returns></returns>
    private bool IsDeviceReady()
    {
        // Checks run in order (null, not connected, unsupported), and any one of them makes the
        // device not ready.
        if (device == null)
        {
            return false;
        }

        if (!device.IsConnected())
        {
            return false;
        }

        if (device.IsUnsupportedDevice())
        {
            return false;
        }

        return true;
    }

    private void BeginRecording()
    {
        // Resets the chart, the elapsed counter and the carried levels before the timer starts, so
        // the first tick sees a clean state.
        logView.ResetToDate(recordStartTime);
        elapsedMs = 0;
        aux2Level = null;
        aux1Level = null;

        // 开启计时
        StartTimer();
        // 开始发送点击命令 开启异步包
        FlushDecoder();
    }


    private void FillMissingLevels()
    {
        var profile = captureBuffer.GetSamples();
        // Works only when some sample lacks an aux value. A missing aux1 becomes 1 when the first
        // known aux1 is not 1, so a first known 0 gives 1 and a first known 1 gives 0; aux2 is
        // handled the same way. If neither line has a known value, nothing is filled. If only one
        // line is known, the other line's nulls become 0.
        if (!profile.Any(item => item.GetAux1() is null || item.GetAux2() is null))
        {
            return;
        }

        var first = captureBuffer.GetSamples().FirstOrDefault(item => item.GetAux1() is not null);
        var last = captureBuffer.GetSamples().FirstOrDefault(item => item.GetAux2() is not null);

        var left = first is not null && first.GetAux1() != 1;
        var right = last is not null && last.GetAux2() != 1;

        if (first is null && last is null)
        {
            return;
        }

        foreach (var item in captureBuffer.GetSamples())
        {
            if (item.GetAux1() is null)
            {
                item.SetAux1(left ? 1 : 0);
            }

            if (item.GetAux2() is null)
            {
                item.SetAux2(right ? 1 : 0);
            }
        }
    }

    /// <summary>
    /// 计时器，改善DecodePacket(byte[] data)过慢的问题
    /// </summary>
    private void StartTimer()
    {
        isStopped = false;

        // A due time of 0 starts ticking immediately with a 10 ms period; the ??= operator keeps
        // an existing timer instead of creating a second one.
        pollTimer ??= new Timer(OnTimerTickExclusive, null, 0, 10);
    }

    public void FlushDecoder()
    {
        packetDecoder.Start();
    }


    private void StopTimer()
    {
        if (pollTimer != null)
        {
            // Disarms the timer before disposing it so no further callbacks are scheduled; a tick
            // that is already running can still finish.
            pollTimer.Change(Timeout.Infinite, Timeout.Infinite);
            pollTimer.Dispose();
        }

        pollTimer = null;
    }

    private void OnTimerTickExclusive(object? state)
    {
        // A tick that arrives while the previous one is still running is skipped.
        if (!Monitor.TryEnter(tickLock))
        {
            return;
        }

        try
        {
            OnTimerTick(state);
        }
        finally
        {
            Monitor.Exit(tickLock);
        }
    }

    private void OnTimerTick(object? state)
    {
        if (isStopped)
        {
            return;
        }

        // 30s
        // 写在里面方便分离，让前后控件展示正常内容
        if (elapsedMs > 30000)
        {
            StopRecording();
            return;
        }

        // The counter is checked before it grows, so it reaches 30010 after 3001 ticks and the
        // following tick stops the recording.
        elapsedMs += 10;
        try
        {
            // The result is read before the state check, so on a disconnect it is discarded.
            var result = device.ReadResult();
            if (device.State == Tune.ConnectionState.Disconnected || device.State == Tune.ConnectionState.Faulted)
            {
                if (disconnectHandled)
                {
                    return;
                }

                // 保证只会执行一次
                disconnectHandled = true;
                StopRecording();

                // StopRecording re-enabled the start button through IsRecording, so it is disabled
                // again here after a disconnect.
                IsRecordingEnabled = false;
                MessageBox.Show("刺激器已与闭环和记录界面断开，请检查霍尔板断线或者重insert1/2/3， 并关闭本页面然后重连重试", "警告",
                    MessageBoxButton.OK, MessageBoxImage.Warning);

                return;
            }

            // Only OK payloads reach the decoder. ERR_CMD_BUSY and any unlisted code are ignored,
            // and the next tick polls again.
            switch (result.GetCode())
            {
                case ResultCode.OK:
                    packetDecoder.Enqueue(result.GetPayload());
                    break;
                case ResultCode.ERR_OUT_OF_RANGE:
                    StopRecording();
                    ErrorLog.ErrorLogger.Error("相位序列数据包括了0-3之外的相位");
                    MessageBox.Show("相位序列数据包括了0-3之外的相位", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
                case ResultCode.ERR_SEQUENCE:
                    StopRecording();
                    ErrorLog.ErrorLogger.Error("相位序列长度超过限制");
                    MessageBox.Show("相位序列长度超过限制", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
                case ResultCode.ERR_CMD_BUSY:
                    break;
            }
        }
        catch (Exception exception)
        {
            ErrorLog.ErrorLogger.Error(exception, "刺激发送失败");
            StopRecording();
        }
    }

    /// <summary>
    /// 接收数据，取决于acm的包异步状态
    /// </summary>
    /// <param name="datas"></param>
    private void OnSamplesDecoded(List<Sample>? datas)
    {
        // 数据修正后再读取添加
        if (isStopped)
        {
            return;
        }

        // Null or empty batches are dropped; otherwise the same list is appended to both the
        // buffer and the chart.
        if (datas is null || !datas.Any())
        {
            return;
        }

        captureBuffer.GetSamples().AddRange(datas);
        logView.AppendSamples(datas);
    }


    /// <summary>
    /// 包解析，硬件经过FPGA过滤后的数据组成
    /// </summary>
    /// <param name="data">输入数据</param>
    /// <returns></returns>
    private List<Sample> DecodePacket(byte[] data)
    {
        var list = new List<Sample>();
        if (isStopped)
        {
            return list;
        }

        // Each record is 5 bytes: a header byte followed by a 4-byte time delta.
        var split = 5;
        if (data.Length == 0 || data.Length % split != 0)
        {
            // A length that is zero or not a multiple of 5 triggers a chart reload. The loop below
            // still drops any trailing partial record.
            Dispatcher.Invoke(() => logView.ReloadRange());
        }

        while (data.Length >= split)
        {
            var datai = data.Skip(0).Take(split).ToArray();
            // Bytes 1 to 4 are reversed before ToUInt32, so the delta is read big-endian on a
            // little-endian machine; for example, 00 00 01 F4 becomes 500 microseconds.
            var timedata = datai.Skip(1).Take(4).Reverse().Take(4).ToArray();
            var head = Codec.DecodeHeader(datai[0]);
            // Bit 0 of the decoded header selects the record kind: 0 is an aux level change and 1
            // is a feature.
            var before = head & 1;
            var timeStamp = BitConverter.ToUInt32(timedata, 0);
            sampleTime = sampleTime.AddMicroseconds(timeStamp);
            if (before == 0)
            {
                // Bit 6 picks aux1 (0) or aux2 (1), bit 7 is the new level, and the other line
                // keeps its carried level. For example, a header of 0x80 has bit 0 at 0, bit 6 at
                // 0 and bit 7 at 1, so aux1 becomes 1.
                var num_1_7 = head >> 6 & 1;
                var val = head >> 7 & 1;
                if (num_1_7 == 0)
                {
                    aux1Level = val;
                    list.Add(new Sample(sampleTime, val, aux2Level, 0));
                }
                else
                {
                    aux2Level = val;
                    list.Add(new Sample(sampleTime, aux1Level, val, 0));
                }
            }

            if (before == 1)
            {
                // Bits 1 to 3 are taken and bit-reversed, then 1 is added, so features range from
                // 1 to 8. For example, bits 001 reverse to 100, which is 4, giving feature 5.
                var valus = head >> 1 & 7;
                var feature = (valus & 1) << 2 | valus & 2 | (valus & 4) >> 2;
                list.Add(new Sample(sampleTime, aux1Level, aux2Level, feature + 1));
            }

            data = data.Skip(split).ToArray();
        }

        return list;
    }

    private void OnZoomInClick(object sender, RoutedEventArgs e)
    {
        logView.ZoomIn();
    }

    private void OnZoomOutClick(object sender, RoutedEventArgs e)
    {
        logView.ZoomOut();
    }


    private async Task LoadLog(string path)
    {
        await Task.Run(() =>
        {
            var datas = new List<Sample>();
            var start = DateTime.Now;
            // Skips the header row and any row with fewer than four cells or an unparsable number.
            // The column order is feature, aux1, aux2, milliseconds, the same order SaveLog
            // writes.
            foreach (var line in File.ReadAllLines(path).Skip(1))
            {
                var cells = line.Split(',');
                if (cells.Length < 4
                    || !int.TryParse(cells[0], out var feature)
                    || !int.TryParse(cells[1], out var aux1)
                    || !int.TryParse(cells[2], out var aux2)
                    || !long.TryParse(cells[3], out var stamp))
                {
                    continue;
                }

                datas.Add(new Sample(start.AddMilliseconds(stamp), aux1, aux2, feature));
            }

            // Using the same base time as the rebuilt samples means a later save writes the loaded
            // stamps back unchanged.
            recordStartTime = start;
            captureBuffer.SetSamples(datas);
        });
        // After the await, execution is back on the caller's context, so when called from a click
        // the chart and property updates run on the UI thread.
        logView.LoadSamples(captureBuffer.GetSamples());
        OnPropertyChanged(nameof(IsSaveLogEnabled));
    }

    private async Task SaveLog()
    {
        try
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "csv文件|*.csv";
            if (dialog.ShowDialog() == true)
            {
                await Task.Run(() =>
                {
                    var datas = captureBuffer.GetSamples();
                    // Rows end with a carriage return only. Each row holds the feature, aux1, aux2
                    // and whole milliseconds since recordStartTime, so a sample 1.5 s after the
                    // start gets a stamp of 1500; rows with a null aux are skipped.
                    string text = "dt_1,aux1,aux2,stamp_ms\r";
                    foreach (var data in datas)
                    {
                        if (data.GetAux1() is null || data.GetAux2() is null)
                        {
                            continue;
                        }

                        var stamp = (data.GetTime().Ticks - recordStartTime.Ticks) / TimeSpan.TicksPerMillisecond;
                        text += $"{data.GetFeature()},{data.GetAux1() ?? 1},{data.GetAux2() ?? 1},{stamp}\r";
                    }

                    // Forces a .csv extension, and deletes any existing file with that name before
                    // writing.
                    var file = Path.ChangeExtension(dialog.FileName, ".csv");
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }

                    File.WriteAllText(file, text);
                    return true;
                });
                // Reached only after the write succeeds; an exception skips this line and shows
                // the error message instead.
                hasUnsavedRecording = false;
            }
        }
        catch (Exception)
        {
            Dispatcher.Invoke(() => { MessageBox.Show("导出失败", "错误", MessageBoxButton.OK); });
        }
    }

    private async void OnSaveLogClick(object sender, RoutedEventArgs e)
    {
        await SaveLog();
    }

    private void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
    {
        logView.ReloadRange();
        e.Handled = true;
    }

    private async void OnWindowClosing(object? sender, CancelEventArgs e)
    {
        // A running recording cancels the close, but the save prompt below can still appear. With
        // no samples the handler returns early; Cancel keeps the window open.
        if (isRecording)
        {
            e.Cancel = true;
        }

        if (captureBuffer is null || captureBuffer.GetSamples().Count == 0)
        {
            return;
        }

        if (hasUnsavedRecording)
        {
            var result = MessageBox.Show("本次记录还未保存，是否确认导出为csv文件？", "警告", MessageBoxButton.YesNoCancel,
                MessageBoxImage.Information);
            if (result == MessageBoxResult.Yes)
            {
                await SaveLog();
            }
            else if (result == MessageBoxResult.Cancel)
            {
                e.Cancel = true;
            }
        }
    }


    private async void OnOpenLogClick(object sender, RoutedEventArgs e)
    {
        try
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "csv文件|*.csv";
            if (dialog.ShowDialog() == true)
            {
                await LoadLog(dialog.FileName);
            }
        }
        catch (IOException)
        {
            // An IOException, such as a file held open elsewhere, gets its own message; any other
            // failure gets the generic one.
            Dispatcher.Invoke(() => { MessageBox.Show("打开失败，文件被占用", "错误", MessageBoxButton.OK); });
        }
        catch (Exception)
        {
            Dispatcher.Invoke(() => { MessageBox.Show("打开失败", "错误", MessageBoxButton.OK); });
        }
    }

    private void OnWindowKeyUp(object? sender, KeyEventArgs e)
    {
        // Keys are swallowed while recording; otherwise Escape closes the window, which goes
        // through OnWindowClosing.
        if (isRecording)
        {
            e.Handled = true;
            return;
        }

        if (e.Key == Key.Escape)
        {
            UiHelper.Log(LogLevel.Information, "按下回车键关闭波形录制");
            Close();
        }
    }

    private void ClearTimeline()
    {
        // StopRecording calls this through Dispatcher.Invoke, so it runs on the UI thread even
        // when the stop comes from a timer tick.
        logView.StopAndClear();
    }
}
