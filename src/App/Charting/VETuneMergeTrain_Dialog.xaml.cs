/*
 * Hosts a WPF dialog that turns up to 10 loaded log files into a trained model, and from that
 * model proposes new VE and MAF tables for the open tune. Logs are read on a worker task. The
 * window then rebuilds its TuningModel from every loaded log and the chosen fuel mixture sensor,
 * and redraws sample density on three heat maps. Each of the three training buttons builds a
 * TrainingJob, trains it off the UI thread, and rejects a null result or one whose error exceeds
 * 8. The table generators then query the trained ScoreNetwork cell by cell, and the apply buttons
 * write the proposal into the tune. Bound flags, raised through PropertyChanged, decide which
 * buttons and previews are enabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using TorchSharp;

namespace App.Charting
{
    /// <summary>
    /// Interaction logic for VETuneMergeTrain_Dialog.xaml
    /// </summary>
    public sealed partial class TuningWindow : Window, INotifyPropertyChanged
    {
        // WPF ambient properties.
        public ObservableCollection<KeyValuePair<int, string>> ReferencedO2SensorTypes { get => getReferencedO2SensorTypes(); }

        /// <summary>
        /// Every Add or Remove on this collection raises CollectionChanged, which the constructor
        /// routes to UpdateButtonStates, so the generate and train buttons follow whether any log
        /// is loaded.
        /// </summary>
        public ObservableCollection<LogTable> LoadedLogFiles { get; set; }

        /// <summary>
        /// Holds an integer key from ReferencedO2SensorTypes; CreateTuningModel casts it back to
        /// TuningModel.FuelMixture, so it is meant to hold one of that enum's values.
        /// </summary>
        public int ReferencedO2SensorType
        {
            get => mReferencedO2SensorType;
            set
            {
                mReferencedO2SensorType = value;

                OnPropertyChanged(nameof(ReferencedO2SensorType));
            }
        }

        /// <summary>
        /// When true, UpdateButtonStates keeps Train and Apply disabled even with logs loaded; the
        /// generate buttons are not affected by it.
        /// </summary>
        public bool IsOldVersionOfTune { get => mIsOldVersionOfTune; set { mIsOldVersionOfTune = value; OnPropertyChanged(nameof(IsOldVersionOfTune)); } }

        /// <summary>
        /// Opens the dialog on a tune: the VE grid and the MAF axis give the coverage maps, the VE
        /// table is the model's base, the flashed tables are the old values, and no log is loaded
        /// yet. The heat maps exist before the view, whose bindings may already check a radio
        /// button (which shows its table) while it loads.
        /// </summary>
        public TuningWindow(Tune tune)
        {
            // The tune is kept for later reads and writes: the generators re-read characteristics
            // from it and the apply buttons write back into it.
            mTune = tune;
            LoadedLogFiles = new ObservableCollection<LogTable>();
            // Hooked before anything is loaded so that every later add or remove re-evaluates the
            // button flags.
            LoadedLogFiles.CollectionChanged += LoadedLogFiles_CollectionChanged;
            // Both characteristics are looked up by name through StringTable; the VE table has two
            // axes (rows, columns) and the MAF table has one.
            CharacteristicBase veCharacteristic = tune.GetCharacteristic(StringTable.Get(2071431379));
            CharacteristicBase mafCharacteristic = tune.GetCharacteristic(StringTable.Get(2071432011));
            double[][] veAxes = veCharacteristic.GetAxes();
            mVERowAxis = veAxes[0];
            mVEColumnAxis = veAxes[1];
            mMAFAxis = mafCharacteristic.GetAxes()[0];
            mBaseCharacteristic = veCharacteristic;
            // Clone gives the dialog its own copies of the flashed values, so they stay as the old
            // values shown by the radio buttons even after the tune's tables change; apply
            // refreshes them explicitly.
            mFlashedVETable = (double[,])((double[,])veCharacteristic.Value).Clone();
            mFlashedMAFTable = (double[])((double[])mafCharacteristic.Value).Clone();
            // The VE and preview heat maps start on the same flashed table and axes; the MAF heat
            // map gets the one-dimensional table reshaped into a single column, with no column
            // axis.
            mVE_HeatMap = new HeatMapControl(tune, StringTable.Get(2071431379), mFlashedVETable, mVERowAxis, veCharacteristic.GetAxisNames()[0], mVEColumnAxis, veCharacteristic.GetAxisNames()[1]);
            mVE_Diff_HeatMap = new HeatMapControl(tune, StringTable.Get(2071431379), mFlashedVETable, mVERowAxis, veCharacteristic.GetAxisNames()[0], mVEColumnAxis, veCharacteristic.GetAxisNames()[1]);
            mMAF_HeatMap = new HeatMapControl(tune, StringTable.Get(2071432011), ToColumnMatrix(mFlashedMAFTable), mMAFAxis, mafCharacteristic.GetAxisNames()[0], null, null);
            InitializeComponent();
            veGrid.Children.Add(mVE_HeatMap);
            mafGrid.Children.Add(mMAF_HeatMap);
            previewGrid.Children.Add(mVE_Diff_HeatMap);
            // Each heat map is laid out by hand to fill its grid whenever that grid is resized.
            veGrid.SizeChanged += (sender, e) => mVE_HeatMap.ArrangeLayout(0, 0, e.NewSize.Width, e.NewSize.Height);
            mafGrid.SizeChanged += (sender, e) => mMAF_HeatMap.ArrangeLayout(0, 0, e.NewSize.Width, e.NewSize.Height);
            previewGrid.SizeChanged += (sender, e) => mVE_Diff_HeatMap.ArrangeLayout(0, 0, e.NewSize.Width, e.NewSize.Height);
            // Bindings in the view resolve against this window's own properties.
            DataContext = this;
            // With the collection still empty, this leaves every generate, apply, train and
            // preview flag off and selects the data quality views.
            UpdateButtonStates();
        }

        /// <summary>
        /// The seven Is...Enabled flags are bound to buttons and preview panels;
        /// UpdateButtonStates, the generators and the apply handlers set them, and each setter
        /// raises PropertyChanged for its own name.
        /// </summary>
        public bool IsTrainAndApplyEnabled { get => mIsTrainAndApplyEnabled; set { mIsTrainAndApplyEnabled = value; OnPropertyChanged(nameof(IsTrainAndApplyEnabled)); } }

        public bool IsGenerateVETableEnabled { get => mIsGenerateVETableEnabled; set { mIsGenerateVETableEnabled = value; OnPropertyChanged(nameof(IsGenerateVETableEnabled)); } }

        public bool IsApplyVETableEnabled { get => mIsApplyVETableEnabled; set { mIsApplyVETableEnabled = value; OnPropertyChanged(nameof(IsApplyVETableEnabled)); } }

        public bool IsGenerateMAFTableEnabled { get => mIsGenerateMAFTableEnabled; set { mIsGenerateMAFTableEnabled = value; OnPropertyChanged(nameof(IsGenerateMAFTableEnabled)); } }

        public bool IsApplyMAFTableEnabled { get => mIsApplyMAFTableEnabled; set { mIsApplyMAFTableEnabled = value; OnPropertyChanged(nameof(IsApplyMAFTableEnabled)); } }

        public bool IsVEPreviewEnabled { get => mIsVEPreviewEnabled; set { mIsVEPreviewEnabled = value; OnPropertyChanged(nameof(IsVEPreviewEnabled)); } }

        public bool IsMAFPreviewEnabled { get => mIsMAFPreviewEnabled; set { mIsMAFPreviewEnabled = value; OnPropertyChanged(nameof(IsMAFPreviewEnabled)); } }

        /// <summary>
        /// The six Is...Checked flags are raised for the view's radio buttons; UpdateButtonStates
        /// sets both Data Quality flags, and each generator sets its New Values flag after a
        /// proposal.
        /// </summary>
        public bool IsVEDataQualityButtonChecked { get => mIsVEDataQualityButtonChecked; set { mIsVEDataQualityButtonChecked = value; OnPropertyChanged(nameof(IsVEDataQualityButtonChecked)); } }

        public bool IsVEOldValuesButtonChecked { get => mIsVEOldValuesButtonChecked; set { mIsVEOldValuesButtonChecked = value; OnPropertyChanged(nameof(IsVEOldValuesButtonChecked)); } }

        public bool IsVENewValuesButtonChecked { get => mIsVENewValuesButtonChecked; set { mIsVENewValuesButtonChecked = value; OnPropertyChanged(nameof(IsVENewValuesButtonChecked)); } }

        public bool IsMAFDataQualityButtonChecked { get => mIsMAFDataQualityButtonChecked; set { mIsMAFDataQualityButtonChecked = value; OnPropertyChanged(nameof(IsMAFDataQualityButtonChecked)); } }

        public bool IsMAFOldValuesButtonChecked { get => mIsMAFOldValuesButtonChecked; set { mIsMAFOldValuesButtonChecked = value; OnPropertyChanged(nameof(IsMAFOldValuesButtonChecked)); } }

        public bool IsMAFNewValuesButtonChecked { get => mIsMAFNewValuesButtonChecked; set { mIsMAFNewValuesButtonChecked = value; OnPropertyChanged(nameof(IsMAFNewValuesButtonChecked)); } }

        /// <summary>
        /// Besides its own name, it raises IsDeleteButtonEnabled, which is derived from this
        /// property and has no setter of its own to notify.
        /// </summary>
        public LogTable SelectedLightLogFile { get => mSelectedLightLogFile; set { mSelectedLightLogFile = value; OnPropertyChanged(nameof(SelectedLightLogFile)); OnPropertyChanged(nameof(IsDeleteButtonEnabled)); } }

        /// <summary>
        /// True when no collection exists yet or fewer than 10 logs are loaded, the same limit
        /// buttonLoadLogs_Click enforces; for example, 9 loaded gives true and 10 gives false.
        /// </summary>
        public bool IsAddButtonEnabled => LoadedLogFiles == null ? true : LoadedLogFiles.Count < 10;

        public bool IsDeleteButtonEnabled => SelectedLightLogFile != null;

        // My Stuff.
        private HeatMapControl mVE_HeatMap, mVE_Diff_HeatMap, mMAF_HeatMap;

        /// <summary>
        /// Axes captured once in the constructor; RefreshDataQuality and the Train and Apply
        /// density check bin samples on these, while the generators re-read the axes from the tune.
        /// </summary>
        private double[] mVERowAxis, mVEColumnAxis, mMAFAxis;

        private Tune mTune;

        /// <summary>
        /// The VE characteristic as found at construction; every TuningModel is built on it.
        /// </summary>
        private CharacteristicBase mBaseCharacteristic;

        /// <summary>
        /// Null until logs are loaded, and null again after a failed load or whenever
        /// CreateTuningModel throws during a rebuild; the generators test for null before using it.
        /// </summary>
        private TuningModel mTuningModel;

        private int mReferencedO2SensorType;

        private bool mIsOldVersionOfTune;

        private bool mIsTrainAndApplyEnabled, mIsGenerateVETableEnabled, mIsApplyVETableEnabled, mIsGenerateMAFTableEnabled, mIsApplyMAFTableEnabled;

        private bool mIsVEPreviewEnabled, mIsMAFPreviewEnabled;

        private bool mIsVEDataQualityButtonChecked, mIsVEOldValuesButtonChecked, mIsVENewValuesButtonChecked;

        private bool mIsMAFDataQualityButtonChecked, mIsMAFOldValuesButtonChecked, mIsMAFNewValuesButtonChecked;

        /// <summary>
        /// True from the start of buttonTrainAndApply_Click until its finally block; while it is
        /// set, Escape does not close the window.
        /// </summary>
        private bool mIsTraining;

        /// <summary>
        /// Flashed tables are the tune's values as last read; new tables hold the latest proposal,
        /// set by a generator and reset to a copy of the flashed table after apply.
        /// </summary>
        private double[,] mFlashedVETable, mNewVETable;

        /// <summary>
        /// Axes saved by the VE generator alongside mNewVETable and passed to SetCharacteristic
        /// when it is applied; mFlashedMAFHeader plays the same part for the MAF table.
        /// </summary>
        private double[][] mFlashedVEHeader;

        private double[] mFlashedMAFTable, mNewMAFTable;

        private double[][] mFlashedMAFHeader;

        /// <summary>
        /// Sample density per cell from RefreshDataQuality, shown again by the data quality radio
        /// buttons; the MAF one is a single column.
        /// </summary>
        private double[,] mVEDataQuality, mMAFDataQuality;

        private LogTable mSelectedLightLogFile;

        /// <summary>
        /// Builds a fresh collection on every read of ReferencedO2SensorTypes, pairing each of five
        /// FuelMixture values, converted to a number, with its display label.
        /// </summary>
        private ObservableCollection<KeyValuePair<int, string>> getReferencedO2SensorTypes()
        {
            return new ObservableCollection<KeyValuePair<int, string>>()
            {
                new KeyValuePair<int, string>(Convert.ToInt16(TuningModel.FuelMixture.Lambda1), "Lambda Pre Catalyst Sensor"),
                new KeyValuePair<int, string>(Convert.ToInt16(TuningModel.FuelMixture.Lambda2), "Lambda Post Catalyst Sensor"),
                new KeyValuePair<int, string>(Convert.ToInt16(TuningModel.FuelMixture.Leanest), "Exhaust/Catalyst Stock Sensor"),
                new KeyValuePair<int, string>(Convert.ToInt16(TuningModel.FuelMixture.Average), "Exhaust/Catalyst Stock Sensors (Averaged)"),
                new KeyValuePair<int, string>(Convert.ToInt16(TuningModel.FuelMixture.Richest), "Lambda Post Catalyst Sensor (Richest Area)"),
            };
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property; with no subscribers, the null-conditional
        /// call does nothing.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadedLogFiles_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateButtonStates();
        }

        /// <summary>
        /// Resets both heat maps to their data quality view and withdraws every preview and apply
        /// option, so a proposal made from earlier data can no longer be applied. Then enables
        /// generating only if at least one log is loaded. Train and Apply additionally requires
        /// IsOldVersionOfTune to be false. This runs on every collection change and sensor change,
        /// so any change of inputs disables a pending apply.
        /// </summary>
        private void UpdateButtonStates()
        {
            IsVEDataQualityButtonChecked = true;

            IsMAFDataQualityButtonChecked = true;

            IsVEPreviewEnabled = false;
            IsMAFPreviewEnabled = false;

            IsApplyVETableEnabled = false;
            IsApplyMAFTableEnabled = false;

            if (LoadedLogFiles != null && LoadedLogFiles.Any())
            {
                IsGenerateVETableEnabled = true;
                IsGenerateMAFTableEnabled = true;

                IsTrainAndApplyEnabled = !IsOldVersionOfTune;
            }
            else
            {
                IsGenerateVETableEnabled = false;
                IsGenerateMAFTableEnabled = false;

                IsTrainAndApplyEnabled = false;
            }

            OnPropertyChanged(nameof(IsGenerateVETableEnabled));

            OnPropertyChanged(nameof(IsGenerateMAFTableEnabled));
        }

        /// <summary>
        /// Asks the current model for sample density binned on the constructor's axes. Shows the VE
        /// grid on both VE heat maps and the MAF vector as an n-by-1 column. Results are kept so
        /// the data quality radio buttons can show them again later. Needs mTuningModel set, so
        /// callers run RebuildTuningModel first.
        /// </summary>
        private void RefreshDataQuality()
        {
            double[,] veDensity = mTuningModel.GetSampleDensity(mVERowAxis, mVEColumnAxis);
            double[] mafDensity = mTuningModel.GetSampleDensity(mMAFAxis);
            double[,] mafMatrix = ToColumnMatrix(mafDensity);

            mVEDataQuality = veDensity;
            mMAFDataQuality = mafMatrix;

            mVE_HeatMap.SetData(veDensity, StringTable.Get(2071179138), null, null, null, null);
            mVE_Diff_HeatMap.SetData(veDensity, StringTable.Get(2071179138), null, null, null, null);
            mMAF_HeatMap.SetData(mafMatrix, StringTable.Get(2071179138), null, null, null, null);
        }

        /// <summary>
        /// Builds the model from a snapshot list of every loaded log, the VE characteristic
        /// captured at construction, and the selected sensor key cast to FuelMixture.
        /// </summary>
        private TuningModel CreateTuningModel()
        {
            List<LogTable> logs = LoadedLogFiles.ToList();

            return new TuningModel(logs, mBaseCharacteristic, (TuningModel.FuelMixture)ReferencedO2SensorType);
        }

        /// <summary>
        /// Clearing the field first means that if construction throws, no earlier model is left
        /// behind: mTuningModel stays null and the generators' null checks stop them.
        /// </summary>
        private void RebuildTuningModel()
        {
            mTuningModel = null;
            mTuningModel = CreateTuningModel();
        }

        /// <summary>
        /// Lets the user pick log files and caps the total at 10. Loads the files on a worker task,
        /// appends them, then rebuilds the model and the data quality view. A load failure clears
        /// every loaded log, not just the new ones. Afterwards, if any LogTable was built, it
        /// reports the training columns the logs lacked, or a plain message if none were absent.
        /// </summary>
        private async void buttonLoadLogs_Click(object sender, RoutedEventArgs e)
        {
            // Already at the limit, so nothing can be added and the file dialog is not shown.
            if (LoadedLogFiles != null && LoadedLogFiles.Count >= 10)
            {
                Dispatcher.Invoke(() => ReportActions.Instance.ShowLimitReached());
                return;
            }

            if (LoadedLogFiles == null)
            {
                LoadedLogFiles = new ObservableCollection<LogTable>();
            }

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = StringTable.Get(2071431781);
            dialog.Multiselect = true;

            // Cancelling or closing the file dialog leaves everything unchanged.
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            LogLoadRequest request = new LogLoadRequest();
            request.owner = this;
            request.files = dialog.FileNames;

            // Trims the selection to fit: with 7 logs loaded and 5 files chosen, remaining is 3
            // and only the first 3 chosen files are kept.
            if (LoadedLogFiles != null && LoadedLogFiles.Count + request.files.Length > 10)
            {
                if (LoadedLogFiles.Count < 10)
                {
                    Dispatcher.Invoke(() => ReportActions.Instance.ShowLimitExceeded());
                }

                int remaining = 10 - LoadedLogFiles.Count;
                request.files = request.files.Take(remaining).ToArray();
            }

            // Reset before the worker runs; LoadFiles sets hasChanges and fills messages from the
            // worker thread.
            request.hasChanges = false;
            request.messages = new List<string>();

            try
            {
                LogLoadResult result = new LogLoadResult();
                result.request = request;

                // Progress is shown before the await and closed by BeginFinish after the try, on
                // both success and failure.
                ProgressWindow.Instance.SetStatusText(StringTable.Get(2071431689));
                ProgressWindow.ScheduleAction();

                result.logs = new List<LogTable>();

                // File reading runs off the UI thread; the await resumes on the UI thread, so the
                // bound collection below is changed on the dispatcher.
                await Task.Run(() => result.LoadFiles());

                // Each Add raises CollectionChanged and so runs UpdateButtonStates again.
                foreach (LogTable log in result.logs)
                {
                    LoadedLogFiles.Add(log);
                }

                // The model is rebuilt from all logs, old and new, before the heat maps are
                // redrawn from it.
                RebuildTuningModel();
                RefreshDataQuality();
            }
            catch (IOException)
            {
                // A read error empties the whole list and drops the model, then shows the
                // I/O-specific error; any other exception below does the same with a general
                // message.
                LoadedLogFiles.Clear();
                mTuningModel = null;
                Dispatcher.Invoke(() => ReportActions.Instance.ShowLoadFailedIo());
            }
            catch (Exception)
            {
                LoadedLogFiles.Clear();
                mTuningModel = null;
                Dispatcher.Invoke(() => ReportActions.Instance.ShowLoadFailed());
            }

            ProgressWindow.Instance.BeginFinish();

            // Measurement metadata lets the report show a display name instead of a raw column
            // name wherever the tune knows that name.
            Dictionary<string, MeasurementInfo> measurements = mTune.GetMeasurements();

            // hasChanges is set as soon as a LogTable is built, so this report can follow even a
            // load that later threw and was cleared.
            if (request.hasChanges)
            {
                if (request.messages.Count > 0)
                {
                    LogLoadReport report = new LogLoadReport();
                    report.request = request;
                    report.report = new StringBuilder(StringTable.Get(2071431732));

                    foreach (string name in report.request.messages)
                    {
                        // Column names the tune has no measurement for are listed as they are.
                        string displayName = measurements.ContainsKey(name) ? measurements[name].DisplayName : name;

                        report.report.AppendLine($"{StringTable.Get(2071432018)}{displayName}");
                    }

                    Dispatcher.Invoke(() => report.Show());
                }
                else
                {
                    Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071435087)));
                }
            }
        }

        /// <summary>
        /// Removes every selected log, not only the focused one. The selection is copied into a
        /// list before removal, so the loop does not enumerate a collection the removals can
        /// change. Then rebuilds the model and the density maps from the logs that remain.
        /// </summary>
        private void buttonDeleteLog_Click(object sender, RoutedEventArgs e)
        {
            if (logListView.SelectedItem == null)
            {
                return;
            }

            foreach (LogTable log in logListView.SelectedItems.Cast<LogTable>().ToList())
            {
                LoadedLogFiles.Remove(log);
            }

            RebuildTuningModel();
            RefreshDataQuality();
        }

        /// <summary>
        /// A new sensor choice changes what the model learns from, so the buttons are reset and the
        /// model and density maps are rebuilt from the same logs.
        /// </summary>
        private void comboBoxReferencedO2Sensor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateButtonStates();
            RebuildTuningModel();
            RefreshDataQuality();
        }

        /// <summary>
        /// Trains the combined model on the current logs. If its error is at most 8, stores the
        /// trained network state into a tune characteristic through SaveSetting. Gates run in
        /// order: target characteristic present, at least 100 samples, VE density total of at least
        /// 500. mIsTraining blocks Escape for the whole run, and the finally block clears it on
        /// every path, including early returns.
        /// </summary>
        private async void buttonTrainAndApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    TrainAndApplyState state = new TrainAndApplyState();
                    state.owner = this;

                    mIsTraining = true;

                    // Always rebuilds first, so training uses the current logs and sensor choice
                    // even if nothing changed since the last rebuild.
                    RebuildTuningModel();

                    // An absent target characteristic stops the run before any training;
                    // SaveSetting writes to that same name at the end.
                    if (mTune.GetCharacteristic(StringTable.Get(2071431306)) == null)
                    {
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434441)));
                        return;
                    }

                    if (mTuningModel == null || mTuningModel.GetSampleCount() < 100)
                    {
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434377)));
                        return;
                    }

                    double[,] samples = mTuningModel.GetSampleDensity(mVERowAxis, mVEColumnAxis);

                    // Sums the density over all VE cells; for example, 40 cells averaging 10 give
                    // 400, which is below 500 and stops here.
                    double total = 0;
                    for (int row = 0; row < samples.GetLength(0); row++)
                    {
                        for (int column = 0; column < samples.GetLength(1); column++)
                        {
                            total += samples[row, column];
                        }
                    }

                    if (total < 500)
                    {
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434347)));
                        return;
                    }

                    ProgressWindow.Instance.SetStatusText(StringTable.Get(2071432036));
                    ProgressWindow.ScheduleAction();

                    state.model = new TrainingJob(mTuningModel, TrainingMode.Combined);
                    state.data = null;

                    // Training runs on a worker task and sets state.data; the await returns to the
                    // UI thread for the checks below.
                    await Task.Run(() => state.Train());

                    ProgressWindow.Instance.BeginFinish();

                    // A null result or an error above 8 counts as failed and nothing is saved; an
                    // error of exactly 8 is accepted, 8.1 is not.
                    if (state.data == null || state.data.GetError() > 8f)
                    {
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434701)));
                        return;
                    }

                    Dispatcher.Invoke(() => state.ShowResult());

                    // Only the network state is stored; this button does not change the VE or MAF
                    // tables.
                    SaveSetting(StringTable.Get(2071431306), state.data.GetState());
                }
                catch (Exception ex)
                {
                    // Any exception in the steps above closes progress and shows its message in an
                    // error box; the finally block still resets mIsTraining.
                    TrainAndApplyError error = new TrainAndApplyError();
                    error.owner = this;
                    error.error = ex;

                    ProgressWindow.Instance.BeginFinish();

                    Dispatcher.Invoke(() => error.Show());
                }
            }
            finally
            {
                mIsTraining = false;
                ProgressWindow.Instance.BeginFinish();
            }
        }

        /// <summary>
        /// Proposes a new VE table from a model trained only for volumetric efficiency, using
        /// mTuningModel as it stands without rebuilding it. Needs at least 100 samples, a VE table
        /// whose two axes carry the expected names, and a density total of at least 200. Only cells
        /// with at least 10 samples are recomputed, and the rest keep their current value. The
        /// proposal goes to mNewVETable and enables Apply and the preview, without touching the
        /// tune.
        /// </summary>
        private async void buttonGenerateVETable_Click(object sender, RoutedEventArgs e)
        {
            if (mTuningModel == null || mTuningModel.GetSampleCount() < 100)
            {
                Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434377)));
                return;
            }

            try
            {
                try
                {
                    VeTrainingState state = new VeTrainingState();
                    state.owner = this;

                    CharacteristicBase veCharacteristic = mTune.GetCharacteristic(StringTable.Get(2071431379));

                    // Guards the input layout below: the network is fed row and column axis values
                    // in fixed slots, so a VE table with other axes is refused.
                    if (veCharacteristic.GetAxisNames().Length != 2
                        || veCharacteristic.GetAxisNames()[0] != StringTable.Get(2070991640)
                        || veCharacteristic.GetAxisNames()[1] != StringTable.Get(2071431415))
                    {
                        ProgressWindow.Instance.BeginFinish();
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071432506)));
                        return;
                    }

                    double[,] samples = mTuningModel.GetSampleDensity(mVERowAxis, mVEColumnAxis);

                    double total = 0;
                    for (int row = 0; row < samples.GetLength(0); row++)
                    {
                        for (int column = 0; column < samples.GetLength(1); column++)
                        {
                            total += samples[row, column];
                        }
                    }

                    // A lower threshold than the 500 used by Train and Apply; for example, a total
                    // of 150 stops here and 250 continues.
                    if (total < 200)
                    {
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434347)));
                        return;
                    }

                    ProgressWindow.Instance.SetStatusText(StringTable.Get(2071432036));
                    ProgressWindow.ScheduleAction();

                    state.model = new TrainingJob(mTuningModel, TrainingMode.VolumetricEfficiency);
                    state.data = null;

                    await Task.Run(() => state.Train());

                    ProgressWindow.Instance.BeginFinish();

                    if (state.data == null || state.data.GetError() > 8f)
                    {
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434701)));
                        return;
                    }

                    Dispatcher.Invoke(() => state.ShowResult());

                    ScoreNetwork network = new ScoreNetwork();
                    // Starts from a copy of the tune's current VE values, so unsampled cells keep
                    // them.
                    double[,] table = (double[,])((double[,])veCharacteristic.Value).Clone();
                    // Loads the trained weights into a fresh ScoreNetwork used for inference
                    // below.
                    TrainingSet.LoadState(network, state.data.GetState());

                    double[][] axes = veCharacteristic.GetAxes();

                    for (int row = 0; row < axes[0].Length; row++)
                    {
                        for (int column = 0; column < axes[1].Length; column++)
                        {
                            // Cells with fewer than 10 samples are skipped and keep their current
                            // value.
                            if (samples[row, column] < 10)
                            {
                                continue;
                            }

                            float[] scales = mTuningModel.GetScales();
                            // The network takes four normalised inputs. Here slot 0 gets the row
                            // axis value divided by scales[0], slot 3 gets the column axis value
                            // divided by scales[3], and the other two slots are zero. Its first
                            // output times scales[4] is taken as airflow.
                            torch.Tensor input = torch.from_array(new float[] { (float)axes[0][row] / scales[0], 0f, 0f, (float)axes[1][column] / scales[3] }, null);
                            float airflow = network.forward(input).ReadCpuSingle(0L) * scales[4];
                            double displacement = (double)mTune.GetCharacteristic(StringTable.Get(2071431983)).Value;
                            // ratio is the value of one scalar characteristic divided by the
                            // displacement characteristic, both read from the tune.
                            double ratio = (double)mTune.GetCharacteristic(StringTable.Get(2071431405)).Value / displacement;

                            // Worked example: airflow 1, column axis value 100 and ratio 1 give 1
                            // × 8.3144738 × 298.1 / 100 / 28.97 / 1 × 100, about 85.6. The column
                            // axis value divides, so a larger value yields a smaller cell for the
                            // same airflow.
                            table[row, column] = airflow * 8.3144738 * 298.1 / axes[1][column] / 28.97 / ratio * 100;

                            // Negative network output is clamped to 0.
                            if (table[row, column] < 0)
                            {
                                table[row, column] = 0;
                            }
                        }
                    }

                    // Keeping the axes with the table lets apply write them back unchanged.
                    mNewVETable = table;
                    mFlashedVEHeader = axes;

                    // Apply becomes available and Generate is disabled until UpdateButtonStates
                    // runs again, for example after a log or sensor change; the heat map switches
                    // to the new values.
                    IsApplyVETableEnabled = true;
                    IsGenerateVETableEnabled = false;
                    IsVEPreviewEnabled = true;
                    IsVENewValuesButtonChecked = true;
                }
                catch (Exception ex)
                {
                    VeTrainingError error = new VeTrainingError();
                    error.owner = this;
                    error.error = ex;

                    ProgressWindow.Instance.BeginFinish();

                    Dispatcher.Invoke(() => error.Show());
                }
            }
            finally
            {
                ProgressWindow.Instance.BeginFinish();
            }
        }

        /// <summary>
        /// Same flow as the VE generator, for the one-dimensional MAF table. Needs at least 100
        /// samples, a single axis with the expected name, and a density total of at least 200 on
        /// that axis. Trains in mass airflow mode, then recomputes each entry with at least 10
        /// samples, leaving the others at their current value.
        /// </summary>
        private async void buttonGenerateMAFTable_Click(object sender, RoutedEventArgs e)
        {
            if (mTuningModel == null || mTuningModel.GetSampleCount() < 100)
            {
                Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434377)));
                return;
            }

            try
            {
                try
                {
                    MafTrainingState state = new MafTrainingState();
                    state.owner = this;

                    CharacteristicBase mafCharacteristic = mTune.GetCharacteristic(StringTable.Get(2071432011));

                    // Refuses a MAF table whose single axis is not the expected one, since that
                    // axis value goes into input slot 2.
                    if (mafCharacteristic.GetAxisNames().Length != 1
                        || mafCharacteristic.GetAxisNames()[0] != StringTable.Get(2071432047))
                    {
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071431829)));
                        return;
                    }

                    // Density is binned on the tune's current MAF axis rather than on mMAFAxis.
                    double[] samples = mTuningModel.GetSampleDensity(mafCharacteristic.GetAxes()[0]);

                    double total = 0;
                    for (int index = 0; index < samples.Length; index++)
                    {
                        total += samples[index];
                    }

                    // For example, 20 entries averaging 5 give 100, which is below 200 and stops
                    // here.
                    if (total < 200)
                    {
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434563)));
                        return;
                    }

                    ProgressWindow.Instance.SetStatusText(StringTable.Get(2071432036));
                    ProgressWindow.ScheduleAction();

                    state.model = new TrainingJob(mTuningModel, TrainingMode.MassAirflow);
                    state.data = null;

                    await Task.Run(() => state.Train());

                    ProgressWindow.Instance.BeginFinish();

                    if (state.data == null || state.data.GetError() > 8f)
                    {
                        Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071434701)));
                        return;
                    }

                    Dispatcher.Invoke(() => state.ShowResult());

                    ScoreNetwork network = new ScoreNetwork();
                    double[] table = (double[])((double[])mafCharacteristic.Value).Clone();
                    TrainingSet.LoadState(network, state.data.GetState());

                    double[][] axes = mafCharacteristic.GetAxes();

                    for (int index = 0; index < axes[0].Length; index++)
                    {
                        if (samples[index] < 10)
                        {
                            continue;
                        }

                        float[] scales = mTuningModel.GetScales();
                        // Only slot 2 is used here, carrying the axis value divided by scales[2];
                        // the output is scaled back by scales[4] and scales[0].
                        torch.Tensor input = torch.from_array(new float[] { 0f, 0f, (float)axes[0][index] / scales[2], 0f }, null);
                        float airflow = network.forward(input).ReadCpuSingle(0L) * scales[4] * scales[0];
                        double displacement = (double)mTune.GetCharacteristic(StringTable.Get(2071431983)).Value;

                        // Worked example: airflow 600 with displacement 2 gives 600 × 2 / 120 =
                        // 10; negative results are clamped to 0 below.
                        table[index] = airflow * displacement / 120;

                        if (table[index] < 0)
                        {
                            table[index] = 0;
                        }
                    }

                    // The axes are kept so that apply writes the table back on the same axis.
                    mNewMAFTable = table;
                    mFlashedMAFHeader = axes;

                    IsApplyMAFTableEnabled = true;
                    IsGenerateMAFTableEnabled = false;
                    IsMAFPreviewEnabled = true;
                    IsMAFNewValuesButtonChecked = true;
                }
                catch (Exception ex)
                {
                    MafTrainingError error = new MafTrainingError();
                    error.owner = this;
                    error.error = ex;

                    ProgressWindow.Instance.BeginFinish();

                    Dispatcher.Invoke(() => error.Show());
                }
            }
            finally
            {
                ProgressWindow.Instance.BeginFinish();
            }
        }

        /// <summary>
        /// Writes a value into a characteristic while keeping its current axes; the named
        /// characteristic is expected to exist, since its axes are read from it.
        /// </summary>
        public void SaveSetting(string name, object value)
        {
            CharacteristicBase characteristic = mTune.GetCharacteristic(name);

            mTune.SetCharacteristic(name, value, characteristic.GetAxes(), true, true, false);
        }

        /// <summary>
        /// Refreshes all three heat maps when the dialog closes.
        /// </summary>
        private void CalGen_VE_TuneMerge_Dialog_Closed(object sender, EventArgs e)
        {
            mVE_HeatMap.RefreshGrid();
            mVE_Diff_HeatMap.RefreshGrid();
            mMAF_HeatMap.RefreshGrid();
        }

        /// <summary>
        /// Writes a copy of the proposed VE table, with its saved axes, into the tune and asks the
        /// main editor to reload that table. Then re-reads the tune's value as the new flashed
        /// baseline, and mNewVETable becomes a copy of it. Apply and Generate stay disabled until
        /// UpdateButtonStates runs again. Reached only after a generator has filled mNewVETable and
        /// mFlashedVEHeader.
        /// </summary>
        private void buttonApplyVETable_Click(object sender, RoutedEventArgs e)
        {
            double[,] table = (double[,])mNewVETable.Clone();

            mTune.SetCharacteristic(StringTable.Get(2071431379), table, mFlashedVEHeader, true, true, false);

            MainWindow2.GetLayout().GetEditor().ReloadCharacteristic(StringTable.Get(2071431379), false);

            Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071433972)));

            // Reading back from the tune rather than reusing table makes the baseline whatever the
            // tune actually stored.
            mFlashedVETable = (double[,])((double[,])mTune.GetCharacteristic(StringTable.Get(2071431379)).Value).Clone();
            mNewVETable = (double[,])mFlashedVETable.Clone();

            // The VE heat map is set to the applied values directly, whichever radio button is
            // checked.
            mVE_HeatMap.SetData(mFlashedVETable, StringTable.Get(2071179138), null, null, null, null);
            mVE_HeatMap.BuildPalette(true);

            IsApplyVETableEnabled = false;
            IsGenerateVETableEnabled = false;
            IsVEPreviewEnabled = true;
        }

        /// <summary>
        /// MAF counterpart of buttonApplyVETable_Click: the same write, editor reload, read-back
        /// and button reset for the one-dimensional table, shown as a single column.
        /// </summary>
        private void buttonApplyMAFTable_Click(object sender, RoutedEventArgs e)
        {
            double[] table = (double[])mNewMAFTable.Clone();

            mTune.SetCharacteristic(StringTable.Get(2071432011), table, mFlashedMAFHeader, true, true, false);

            MainWindow2.GetLayout().GetEditor().ReloadCharacteristic(StringTable.Get(2071432011), false);

            Dispatcher.Invoke(() => UiHelper.ShowMessage(this, StringTable.Get(2071433844)));

            mFlashedMAFTable = (double[])((double[])mTune.GetCharacteristic(StringTable.Get(2071432011)).Value).Clone();
            mNewMAFTable = (double[])mFlashedMAFTable.Clone();

            double[,] matrix = ToColumnMatrix(mFlashedMAFTable);
            mMAF_HeatMap.SetData(matrix, StringTable.Get(2071179138), null, null, null, null);
            mMAF_HeatMap.BuildPalette(true);

            IsApplyMAFTableEnabled = false;
            IsGenerateMAFTableEnabled = false;
            IsMAFPreviewEnabled = true;
        }

        /// <summary>
        /// Shows sample density with an orange-yellow-green gradient palette rather than the value
        /// palette used for old and new tables.
        /// </summary>
        private void radioButtonVEDataQuality_Checked(object sender, RoutedEventArgs e)
        {
            mVE_HeatMap.SetData(mVEDataQuality, StringTable.Get(2071179138), null, null, null, null);
            mVE_HeatMap.BuildGradientPalette(Color.FromRgb(255, 128, 0), Color.FromRgb(255, 255, 0), Color.FromRgb(0, 255, 0));
        }

        /// <summary>
        /// Shows the flashed VE values with the value palette.
        /// </summary>
        private void radioButtonVEOldValues_Checked(object sender, RoutedEventArgs e)
        {
            mVE_HeatMap.SetData(mFlashedVETable, StringTable.Get(2071179138), null, null, null, null);
            mVE_HeatMap.BuildPalette(true);
        }

        /// <summary>
        /// Shows the last proposal, or the applied table once apply has reset mNewVETable.
        /// </summary>
        private void radioButtonVENewValues_Checked(object sender, RoutedEventArgs e)
        {
            mVE_HeatMap.SetData(mNewVETable, StringTable.Get(2071179138), null, null, null, null);
            mVE_HeatMap.BuildPalette(true);
        }

        /// <summary>
        /// MAF density view, using the same gradient palette as the VE one.
        /// </summary>
        private void radioButtonMAFDataQuality_Checked(object sender, RoutedEventArgs e)
        {
            mMAF_HeatMap.SetData(mMAFDataQuality, StringTable.Get(2071179138), null, null, null, null);
            mMAF_HeatMap.BuildGradientPalette(Color.FromRgb(255, 128, 0), Color.FromRgb(255, 255, 0), Color.FromRgb(0, 255, 0));
        }

        /// <summary>
        /// The MAF vectors are reshaped into a column before display here and in the next handler.
        /// </summary>
        private void radioButtonMAFOldValues_Checked(object sender, RoutedEventArgs e)
        {
            double[,] matrix = ToColumnMatrix(mFlashedMAFTable);
            mMAF_HeatMap.SetData(matrix, StringTable.Get(2071179138), null, null, null, null);
            mMAF_HeatMap.BuildPalette(true);
        }

        private void radioButtonMAFNewValues_Checked(object sender, RoutedEventArgs e)
        {
            double[,] matrix = ToColumnMatrix(mNewMAFTable);
            mMAF_HeatMap.SetData(matrix, StringTable.Get(2071179138), null, null, null, null);
            mMAF_HeatMap.BuildPalette(true);
        }

        /// <summary>
        /// Reshapes a vector into an n-by-1 matrix so one-dimensional MAF data can go to the
        /// two-dimensional heat map; for example, [3, 5] becomes rows {3} and {5}, and an empty
        /// array gives a 0-by-1 matrix.
        /// </summary>
        private double[,] ToColumnMatrix(double[] values)
        {
            double[,] matrix = new double[values.Length, 1];

            for (int index = 0; index < values.Length; index++)
            {
                matrix[index, 0] = values[index];
            }

            return matrix;
        }

        /// <summary>
        /// Escape closes the dialog and logs it, except while mIsTraining is set; other keys are
        /// ignored.
        /// </summary>
        private void CalGen_VE_TuneMerge_Dialog_KeyUp(object sender, KeyEventArgs e)
        {
            if (mIsTraining)
            {
                return;
            }

            if (e.Key == Key.Escape)
            {
                UiHelper.Log(LogLevel.Information, StringTable.Get(2071435224));
                Close();
            }
        }

        private sealed partial class ReportActions
        {
            /// <summary>
            /// A single shared instance holds the fixed messages for the 10-log limit and for load
            /// failures; these boxes are shown with no owner window.
            /// </summary>
            public static readonly ReportActions Instance = new ReportActions();

            public void ShowLimitReached()
            {
                UiHelper.ShowMessage(null, "No more than 10 logs can be loaded.");
            }

            public void ShowLimitExceeded()
            {
                UiHelper.ShowMessage(null, "Only the first logs up to 10 in all are loaded.");
            }

            public void ShowLoadFailedIo()
            {
                UiHelper.ShowError(null, "A log file could not be read.");
            }

            public void ShowLoadFailed()
            {
                UiHelper.ShowError(null, "A log file could not be loaded.");
            }
        }

        private sealed partial class LogLoadRequest
        {
            /// <summary>
            /// Carries one load between the UI thread and the worker: the chosen files, whether any
            /// LogTable was built, the absent column names without duplicates, and the dialog that
            /// owns the report.
            /// </summary>
            public string[] files;
            public bool hasChanges;
            public List<string> messages;
            public TuningWindow owner;
        }

        private sealed partial class LogLoadResult
        {
            /// <summary>
            /// Worker side of the log load: LoadFiles runs inside Task.Run and appends to logs,
            /// which the caller creates before the await.
            /// </summary>
            public List<LogTable> logs;
            public LogLoadRequest request;

            public void LoadFiles()
            {
                // Each file becomes a LogTable; an exception from one file ends the loop, leaving
                // earlier logs in the list and hasChanges already set.
                foreach (string file in this.request.files)
                {
                    LogTable log = new LogTable(file);
                    this.logs.Add(log);
                    this.request.hasChanges = true;
                    // The columns training needs that this log lacks are reported after loading.
                    foreach (string name in TuningModel.ColumnNames)
                    {
                        if (!log.ColumnIndex.ContainsKey(name) && !this.request.messages.Contains(name))
                        {
                            this.request.messages.Add(name);
                        }
                    }
                }
            }
        }

        private sealed partial class LogLoadReport
        {
            /// <summary>
            /// Holds the assembled column report and shows it over the owning dialog.
            /// </summary>
            public StringBuilder report;
            public LogLoadRequest request;

            public void Show()
            {
                UiHelper.ShowMessage(this.request.owner, this.report.ToString());
            }
        }

        private sealed partial class MafTrainingState
        {
            /// <summary>
            /// State for the MAF training run: Train runs on the worker and stores the trained set
            /// in data; ShowResult then shows its error rounded to one decimal with a percent sign,
            /// so 3.46 shows as 3.5 %.
            /// </summary>
            public TrainingSet data;
            public TrainingJob model;
            public TuningWindow owner;

            public void Train()
            {
                this.data = this.model.Train();
            }

            public void ShowResult()
            {
                UiHelper.ShowMessage(this.owner, this.data.GetError().ToString("F1") + " %");
            }
        }

        private sealed partial class MafTrainingError
        {
            /// <summary>
            /// Shows a caught exception's message in an error box over the dialog.
            /// </summary>
            public Exception error;
            public TuningWindow owner;

            public void Show()
            {
                UiHelper.ShowError(this.owner, this.error.Message);
            }
        }

        private sealed partial class VeTrainingState
        {
            /// <summary>
            /// Same shape as MafTrainingState, used by the VE generator.
            /// </summary>
            public TrainingSet data;
            public TrainingJob model;
            public TuningWindow owner;

            public void Train()
            {
                this.data = this.model.Train();
            }

            public void ShowResult()
            {
                UiHelper.ShowMessage(this.owner, this.data.GetError().ToString("F1") + " %");
            }
        }

        private sealed partial class VeTrainingError
        {
            /// <summary>
            /// Error box for a failed VE generation.
            /// </summary>
            public Exception error;
            public TuningWindow owner;

            public void Show()
            {
                UiHelper.ShowError(this.owner, this.error.Message);
            }
        }

        private sealed partial class TrainAndApplyState
        {
            /// <summary>
            /// Same shape again, used by Train and Apply, whose data is also passed on to
            /// SaveSetting.
            /// </summary>
            public TrainingSet data;
            public TrainingJob model;
            public TuningWindow owner;

            public void Train()
            {
                this.data = this.model.Train();
            }

            public void ShowResult()
            {
                UiHelper.ShowMessage(this.owner, this.data.GetError().ToString("F1") + " %");
            }
        }

        private sealed partial class TrainAndApplyError
        {
            /// <summary>
            /// Error box for a failed Train and Apply run.
            /// </summary>
            public Exception error;
            public TuningWindow owner;

            public void Show()
            {
                UiHelper.ShowError(this.owner, this.error.Message);
            }
        }
    }
}
