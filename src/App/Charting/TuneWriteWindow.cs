/*
 * Shows a WPF window where the user picks one ECU memory operation and watches its progress: a
 * whole write when constructed for writing, otherwise a tune read or a calibration read. The
 * constructor makes the window its own DataContext, fills in the text, the option list and the
 * default config checkbox states, then subscribes to two app-wide notifications: progress reports
 * from ScaleSettings.instance and a running-state event from MainWindow2. Those handlers drive the
 * progress bar and IsOperationRunning, which disables the operate button and blocks closing. The
 * operate handler branches on SelectedOption into MainWindow2 calls, and the closing handler
 * unsubscribes both notifications once closing is allowed.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace App.Charting
{
    public sealed partial class TuneWriteWindow : Window, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Set when a running-state notification reports a start, so the window closes itself only
        /// after an operation it saw begin ends with the completion status text.
        /// </summary>
        private bool IsWindowClosingOnOperationCompleted;

        public TuneWriteWindow(bool IsWritingMode)
        {
            InitializeComponent();

            DataContext = this;
            // Must be assigned before ConfigureText and UpdateBindingsWithEfManager, because both
            // branch on it to choose titles, icons and the offered modes.
            this.IsWritingMode = IsWritingMode;

            IsProgressBarIndetermined = false;
            ConfigureText();
            UpdateBindingsWithEfManager();

            // These subscriptions are removed only in WhenClosingWindow, so they stay attached
            // while a close is being cancelled.
            ScaleSettings.instance.AddProgressHandler(DisplayProgressOnWindowIfActive);
            MainWindow2.GetInstance().AddConnectionStateChanged(OnEldevoOperationStateChange);
        }

        public bool IsWritingMode
        {
            get; set
            {
                field = value;
                RaisePropertyChanged(nameof(IsWritingMode));
            }
        }

        public bool IsProgressBarIndetermined
        {
            get; set
            {
                field = value;
                RaisePropertyChanged(nameof(IsProgressBarIndetermined));
            }
        }

        /// <summary>
        /// Writing and clearing the CAN config are mutually exclusive: setting one true forces the
        /// other false, while setting either false leaves the other alone. The nested set assigns
        /// false, so it skips this branch and the cascade stops after one step; e.g. writing=true
        /// then clearing=true leaves writing=false.
        /// </summary>
        public bool IsWritingCanConfig
        {
            get; set
            {
                field = value;
                RaisePropertyChanged(nameof(IsWritingCanConfig));

                if (field)
                {
                    if (IsClearingCanConfig)
                    {
                        IsClearingCanConfig = false;
                    }
                }
            }
        }

        public bool IsClearingCanConfig
        {
            get; set
            {
                field = value;
                RaisePropertyChanged(nameof(IsClearingCanConfig));

                if (field)
                {
                    if (IsWritingCanConfig)
                    {
                        IsWritingCanConfig = false;
                    }
                }
            }
        }

        /// <summary>
        /// The same one-step exclusivity applies to the standalone logging write/clear pair.
        /// </summary>
        public bool IsWritingStandaloneLoggingConfig
        {
            get; set
            {
                field = value;
                RaisePropertyChanged(nameof(IsWritingStandaloneLoggingConfig));

                if (field)
                {
                    if (IsClearingStandaloneLoggingConfig)
                    {
                        IsClearingStandaloneLoggingConfig = false;
                    }
                }
            }
        }

        public bool IsClearingStandaloneLoggingConfig
        {
            get; set
            {
                field = value;
                RaisePropertyChanged(nameof(IsClearingStandaloneLoggingConfig));

                if (field)
                {
                    if (IsWritingStandaloneLoggingConfig)
                    {
                        IsWritingStandaloneLoggingConfig = false;
                    }
                }
            }
        }

        public BitmapImage EcuImage
        {
            get; set
            {
                field = value;
                RaisePropertyChanged(nameof(EcuImage));
            }
        }

        public Dictionary<int, string> EcuOperationItems { get; set { field = value; RaisePropertyChanged(nameof(EcuOperationItems)); } }
        /// <summary>
        /// Each description flag is recomputed from whether the new key equals its mode's int
        /// value. IsOperateButtonEnabled is raised as well, because it depends on the selection.
        /// </summary>
        public KeyValuePair<int, string> SelectedOption { get; set { field = value; RaisePropertyChanged(nameof(SelectedOption)); RaisePropertyChanged(nameof(IsOperateButtonEnabled)); IsDescriptionForWriteEntireVisible = value.Key == (int)CalibrationMode.WriteEntire; IsDescriptionForReadTuneVisible = value.Key == (int)CalibrationMode.ReadTune; IsDescriptionForReadCalibrationVisible = value.Key == (int)CalibrationMode.ReadCalibration; } }
        public bool IsDescriptionForWriteEntireVisible { get; set { field = value; RaisePropertyChanged(nameof(IsDescriptionForWriteEntireVisible)); } }
        public bool IsDescriptionForReadTuneVisible { get; set { field = value; RaisePropertyChanged(nameof(IsDescriptionForReadTuneVisible)); } }
        public bool IsOpenTuneAfterLoadingChecked
        {
            get;
            set
            {
                field = value;

                // Unchecking also unchecks reconnect. The reconnect setter doesn't look back at
                // this flag, so checking reconnect alone is not blocked here.
                if (!value)
                {
                    IsReconnectAfterOpeningTuneChecked = false;
                }

                RaisePropertyChanged(nameof(IsOpenTuneAfterLoadingChecked));
            }
        }
        public bool IsReconnectAfterOpeningTuneChecked { get; set { field = value; RaisePropertyChanged(nameof(IsReconnectAfterOpeningTuneChecked)); } }
        public bool IsDescriptionForReadCalibrationVisible { get; set { field = value; RaisePropertyChanged(nameof(IsDescriptionForReadCalibrationVisible)); } }
        public bool IsCanConfigValid { get; set { field = value; RaisePropertyChanged(nameof(IsCanConfigValid)); } }
        public bool IsStandaloneLoggingConfigValid { get; set { field = value; RaisePropertyChanged(nameof(IsStandaloneLoggingConfigValid)); } }
        public string OperationButtonText { get; set { field = value; RaisePropertyChanged(nameof(OperationButtonText)); } }
        public string TuneFilePath { get; set { field = value; RaisePropertyChanged(nameof(TuneFilePath)); } }
        public string TuneVersion { get; set { field = value; RaisePropertyChanged(nameof(TuneVersion)); } }
        public string CurrentProgressBarStatus { get; set { field = value; RaisePropertyChanged(nameof(CurrentProgressBarStatus)); } }
        public double CurrentProgressBarValue { get; set { field = value; RaisePropertyChanged(nameof(CurrentProgressBarValue)); } }
        public bool IsOperationRunning { get; set { field = value; RaisePropertyChanged(nameof(IsOperationRunning)); RaisePropertyChanged(nameof(IsOperateButtonEnabled)); } }
        /// <summary>
        /// Compares against the default pair (key 0, null text), so right after construction, with
        /// nothing selected, the button is disabled; it also stays disabled while an operation
        /// runs.
        /// </summary>
        public bool IsOperateButtonEnabled => !SelectedOption.Equals(default(KeyValuePair<int, string>)) && !IsOperationRunning;
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;
        protected void RaisePropertyChanged(string p) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(p)); }
        private void OnEldevoOperationStateChange(object? _, bool IsRunning)
        {
            if (IsRunning)
            {
                IsWindowClosingOnOperationCompleted = true;
            }

            // Updated before the close check below, so WhenClosingWindow sees the operation as
            // stopped and does not cancel the self-close.
            IsOperationRunning = IsRunning;

            if (!IsRunning)
            {
                // Closes only when the final status text equals the same string table entry that
                // DisplayProgressOnWindowIfActive treats as finished; any other final status keeps
                // the window open. The flag is reset first so a later stop can't close it again.
                if (IsWindowClosingOnOperationCompleted && CurrentProgressBarStatus == StringTable.Get(2070958778))
                {
                    IsWindowClosingOnOperationCompleted = false;
                    // Close has to run on the window's UI thread; Dispatcher.Invoke marshals it
                    // there when the notification arrives on another thread.
                    Dispatcher.Invoke(Close);
                }
            }
        }

        private void DisplayProgressOnWindowIfActive(object? ActorId, ProgressEventArgs2 Status)
        {
            CurrentProgressBarStatus = Status.Message;
            // A NaN progress value is shown as 0.0 rather than handed to the progress bar binding.
            double Value = double.IsNaN(Status.GetProgressValue()) ? 0.0 : Status.GetProgressValue();

            CurrentProgressBarValue = Value;

            // The bar goes indeterminate only at exactly 0.0 with a status other than the finished
            // entry; e.g. 0.0 with any other message spins, 0.35 shows a determinate bar, and 0.0
            // with the finished entry stays determinate.
            IsProgressBarIndetermined = CurrentProgressBarValue == 0.0 && CurrentProgressBarStatus != StringTable.Get(2070958778);
        }

        private void ConfigureText()
        {
            Title = IsWritingMode ? StringTable.Get(2071448615) : StringTable.Get(2071448637);
            string strIcon = IsWritingMode ? StringTable.Get(2071449075) : StringTable.Get(2071449033);
            // The icon URI is the base entry concatenated with the mode-specific file entry, so
            // the base must form an absolute URI prefix.
            Icon = new BitmapImage(new Uri(StringTable.Get(2071448987) + strIcon, UriKind.Absolute));
            OperationButtonText = IsWritingMode ? StringTable.Get(2071448903) : StringTable.Get(2071175222);
            TuneFilePath = MainWindow2.GetUserPreferences().lastOpenedTuneFile;

            MeasurementQueries.MeasurementResult? TuneModule = MainWindow2.GetTune()?.FindModule(false);
            // Falls back to a fixed string when no tune is loaded or FindModule returns null.
            TuneVersion = TuneModule != null ? TuneModule.GetIdentity().ToVersionString() : StringTable.Get(2071111665);

            CurrentProgressBarStatus = StringTable.Get(2071439638);
            EcuImage = new(new Uri(StringTable.Get(2071448947), UriKind.Absolute));
            IsCanConfigValid = CheckIfCanConfigIsValid();
            IsStandaloneLoggingConfigValid = CheckIfStandaloneLoggingConfigIsValid();

            // Both pairs default to writing their config when the tune's config is valid; the
            // clearing flags are still false, so the exclusivity setters change nothing else here.
            if (IsCanConfigValid)
            {
                IsWritingCanConfig = true;
            }

            if (IsStandaloneLoggingConfigValid)
            {
                IsWritingStandaloneLoggingConfig = true;
            }
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so HasValid... is called only when a tune is loaded;
        /// GetTune is called twice.
        /// </summary>
        private bool CheckIfCanConfigIsValid() => MainWindow2.GetTune() != null && MainWindow2.GetTune().HasValidCanConfig();
        private bool CheckIfStandaloneLoggingConfigIsValid() => MainWindow2.GetTune() != null && MainWindow2.GetTune().HasValidStandaloneLoggingConfig();

        /// <summary>
        /// Being async void, any exception would escape to the dispatcher, so the whole body,
        /// including the awaited connect, sits inside the try.
        /// </summary>
        private async void OperateEldevoMemoryContent(object sender, RoutedEventArgs e)
        {
            // Branches on a local copy of the selection, so the chosen branch doesn't change
            // mid-handler.
            try { var CurrentlySelectedOption = SelectedOption;
                if (CurrentlySelectedOption.Key == (int)CalibrationMode.WriteEntire)
                {
                    // The confirmation dialog appears only when the preference asks for it; a
                    // false result aborts before anything is sent to the tune.
                    if (MainWindow2.GetUserPreferences().IsAskingBeforeWritingEntire)
                    {
                        if (new ConfirmationDialog(CalibrationMode.WriteEntire).ShowDialog() == false)
                        {
                            return;
                        }
                    }

                    // All four checkbox states are copied onto the tune before StartWriteEntire,
                    // so the write uses what the window currently shows.
                    MainWindow2.GetTune().SetWritingCanConfig(IsWritingCanConfig);
                    MainWindow2.GetTune().SetClearingCanConfig(IsClearingCanConfig);

                    MainWindow2.GetTune().SetWritingStandaloneLoggingConfig(IsWritingStandaloneLoggingConfig);
                    MainWindow2.GetTune().SetClearingStandaloneLoggingConfig(IsClearingStandaloneLoggingConfig);

                    MainWindow2.GetInstance().StartWriteEntire(true);
                }
                else if (CurrentlySelectedOption.Key == (int)CalibrationMode.ReadTune)
                {
                    var Picker = new OpenFolderDialog
                    {
                        Title = StringTable.Get(2071449330),
                        InitialDirectory = MainWindow2.GetUserPreferences().GetLastUsedTunesFolder(),
                    };

                    // Cancelling the picker does nothing; on a choice the folder is remembered
                    // before connecting, so it is kept even if the connect throws.
                    if (Picker.ShowDialog() == true)
                    {
                        MainWindow2.GetUserPreferences().SetLastUsedTunesFolder(Picker.FolderName);

                        string path = Picker.FolderName;
                        await MainWindow2.GetInstance().ConnectToEcuAsync(IsOpenTuneAfterLoadingChecked, IsReconnectAfterOpeningTuneChecked, path);
                    }
                }
                else
                {
                    // A key matching no known mode falls through without any action.
                    if (CurrentlySelectedOption.Key == (int)CalibrationMode.ReadCalibration)
                    {
                        if (MainWindow2.GetUserPreferences().IsAskingBeforeReadingCalibration)
                        {
                            if (new ConfirmationDialog(CalibrationMode.ReadCalibration).ShowDialog() == true)
                            {
                                MainWindow2.GetInstance().ReadCalibration();
                            }
                        }
                        else
                        {
                            MainWindow2.GetInstance().ReadCalibration();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The cast back to CalibrationMode makes the log text contain the enum name, or
                // its number if the key matches no member.
                ErrorLog.ErrorLogger.LogError(ex, StringTable.Get(2071449247) + (IsWritingMode ? StringTable.Get(2071449259) : StringTable.Get(2071449273)) + StringTable.Get(2071449253) + (CalibrationMode)SelectedOption.Key + StringTable.Get(2071175793));
            }
        }
        /// <summary>
        /// Writing offers the whole write; reading offers the tune read and the calibration read.
        /// Nothing is selected, so the operate button stays disabled until the user picks one.
        /// </summary>
        private void UpdateBindingsWithEfManager()
        {
            var modes = IsWritingMode
                ? new[] { CalibrationMode.WriteEntire }
                : new[] { CalibrationMode.ReadTune, CalibrationMode.ReadCalibration };
            var items = new Dictionary<int, string>();
            foreach (var mode in modes)
            {
                // The dictionary key is the mode's int value, which is the same cast that
                // SelectedOption.Key is compared against elsewhere.
                items.Add((int)mode, EnumDescriptions.GetDescription(mode, false));
            }
            EcuOperationItems = items;
        }

        private void CloseWindow(object sender, RoutedEventArgs e) { Close(); }
        private void WhenClosingWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close button and Escape both go through Close, so this guard keeps the window
            // open while an operation runs; unsubscribing happens only when the close proceeds.
            if (IsOperationRunning)
            {
                e.Cancel = true;
                return;
            }

            ScaleSettings.instance.RemoveProgressHandler(DisplayProgressOnWindowIfActive);
            MainWindow2.GetInstance().RemoveConnectionStateChanged(OnEldevoOperationStateChange);
        }

        /// <summary>
        /// Escape is ignored while an operation runs, matching the guard in WhenClosingWindow.
        /// </summary>
        private void KeyDownHandler(object sender, KeyEventArgs e) { if (!IsOperationRunning && e.Key == Key.Escape) { Close(); } }
        /// <summary>
        /// True when the setting's transfer type is enmE2R in writing mode, or enmE2W when reading.
        /// </summary>
        private bool SelectDifferentLoggingConfiguration(KeyValuePair<Enum, SettingsAttribute> konfig) => konfig.Value.GetTransferType() == (IsWritingMode ? enmETransferType.enmE2R : enmETransferType.enmE2W);
    }
}
