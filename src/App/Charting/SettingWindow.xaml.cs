/*
 * A settings dialog that copies user preferences from MainWindow2.GetUserPreferences() into
 * notifying properties for data binding, then reports the outcome through DialogResult and two
 * public flags. The constructor makes the window its own DataContext, builds the controls, and
 * then loads the values, so each setter's PropertyChanged refreshes the bound controls. The choice
 * lists for frame rate, unit type and access level are rebuilt on every read. On OK the window may
 * ask whether to apply the chosen default unit type to the entries of UnitConverter.abpi, and it
 * records the answer in NeedToApplyTheDefaultUnitType. A Ctrl plus digit key sequence sets
 * DebugParametersAreEnabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Localizer;


namespace App.Charting
{
    /// <summary>
    /// Interaction logic for SettingWindow.xaml
    /// </summary>
    public sealed partial class SettingsWindow : Window, INotifyPropertyChanged
    {
        private int _desiredFps;
        private bool _isLogFileRunningInLoop;
        private bool _isAskingBeforeWritingEntire;
        private bool _isAskingBeforeReadingCalibration;
        private int _defaultUnitType;
        private bool _isRecordAfterConnection;
        private bool _isLayoutAutoSaved;
        private bool _isApplyTheDefaultUnitType;
        private bool _isAskingBeforeWritingTune;
        private bool _isAskingBeforeOperatingWithCanConfig;
        private bool _isAskingBeforeOperatingWithStandaloneLoggingConfig;
        private int _selectedAccessLevel;
        private bool _isLiveTuningEnabledAfterConnection;
        private bool _needToApplyTheDefaultUnitType;
        private bool _debugParametersAreEnabled;
        /// <summary>
        /// Rolling buffer of the digits typed while Ctrl is held. Window_PreviewKeyUp trims it to
        /// the last ten characters and clears it once the unlock sequence appears.
        /// </summary>
        private readonly StringBuilder _debugKeySequence = new StringBuilder();

        /// <summary>
        /// Raised by NotifyPropertyChanged from each notifying setter.
        /// NeedToApplyTheDefaultUnitType and DebugParametersAreEnabled never raise it.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        public SettingsWindow()
        {
            // DataContext is set before InitializeComponent so that bindings created while the
            // controls are built resolve against this instance. LoadSettings runs last, so the
            // controls exist when its setters notify.
            DataContext = this;
            InitializeComponent();

            LoadSettings();
        }


        /// <summary>
        /// Each of these three getters builds a new collection on every read, so each read returns
        /// a fresh instance with the same content.
        /// </summary>
        public ObservableCollection<int> DefaultPerformanceTargetFpses => CreateFpsOptions();

        public ObservableCollection<KeyValuePair<int, string>> DefaultUnitTypes => CreateUnitTypeOptions();

        public ObservableCollection<KeyValuePair<int, string>> AccessLevels => CreateAccessLevelOptions();

        /// <summary>
        /// Every setter below stores the value and raises PropertyChanged, even when the value is
        /// unchanged.
        /// </summary>
        public int DesiredFps
        {
            get => _desiredFps;
            set
            {
                _desiredFps = value;
                NotifyPropertyChanged(nameof(DesiredFps));
            }
        }

        public int DefaultUnitType
        {
            get => _defaultUnitType;
            set
            {
                _defaultUnitType = value;
                NotifyPropertyChanged(nameof(DefaultUnitType));
            }
        }

        public int SelectedAccessLevel
        {
            get => _selectedAccessLevel;
            set
            {
                _selectedAccessLevel = value;
                NotifyPropertyChanged(nameof(SelectedAccessLevel));
            }
        }

        public bool IsLogFileRunningInLoop
        {
            get => _isLogFileRunningInLoop;
            set
            {
                _isLogFileRunningInLoop = value;
                NotifyPropertyChanged(nameof(IsLogFileRunningInLoop));
            }
        }

        public bool IsAskingBeforeWritingEntire
        {
            get => _isAskingBeforeWritingEntire;
            set
            {
                _isAskingBeforeWritingEntire = value;
                NotifyPropertyChanged(nameof(IsAskingBeforeWritingEntire));
            }
        }

        public bool IsAskingBeforeWritingTune
        {
            get => _isAskingBeforeWritingTune;
            set
            {
                _isAskingBeforeWritingTune = value;
                NotifyPropertyChanged(nameof(IsAskingBeforeWritingTune));
            }
        }

        public bool IsAskingBeforeOperatingWithCanConfig
        {
            get => _isAskingBeforeOperatingWithCanConfig;
            set
            {
                _isAskingBeforeOperatingWithCanConfig= value;
                NotifyPropertyChanged(nameof(IsAskingBeforeOperatingWithCanConfig));
            }
        }

        public bool IsAskingBeforeOperatingWithStandaloneLoggingConfig
        {
            get => _isAskingBeforeOperatingWithStandaloneLoggingConfig;
            set
            {
                _isAskingBeforeOperatingWithStandaloneLoggingConfig = value;
                NotifyPropertyChanged(nameof(IsAskingBeforeOperatingWithStandaloneLoggingConfig));
            }
        }

        public bool IsAskingBeforeReadingCalibration
        {
            get => _isAskingBeforeReadingCalibration;
            set
            {
                _isAskingBeforeReadingCalibration = value;
                NotifyPropertyChanged(nameof(IsAskingBeforeReadingCalibration));
            }
        }

        public bool IsRecordAfterConnection
        {
            get => _isRecordAfterConnection;
            set
            {
                _isRecordAfterConnection = value;
                NotifyPropertyChanged(nameof(IsRecordAfterConnection));
            }
        }

        public bool IsLayoutAutoSaved
        {
            get => _isLayoutAutoSaved;
            set
            {
                _isLayoutAutoSaved = value;
                NotifyPropertyChanged(nameof(IsLayoutAutoSaved));
            }
        }

        public bool IsLiveTuningEnabledAfterConnection
        {
            get => _isLiveTuningEnabledAfterConnection;
            set
            {
                _isLiveTuningEnabledAfterConnection = value;
                NotifyPropertyChanged(nameof(IsLiveTuningEnabledAfterConnection));
            }
        }

        public bool IsApplyTheDefaultUnitType
        {
            get => _isApplyTheDefaultUnitType;
            set
            {
                _isApplyTheDefaultUnitType = value;
                NotifyPropertyChanged(nameof(IsApplyTheDefaultUnitType));
            }
        }

        /// <summary>
        /// Set only by OkButton_Click. It becomes true only when IsApplyTheDefaultUnitType is
        /// ticked and the user answers Yes to the confirmation.
        /// </summary>
        public bool NeedToApplyTheDefaultUnitType { get => _needToApplyTheDefaultUnitType; set => _needToApplyTheDefaultUnitType = value; }

        /// <summary>
        /// Set by the Ctrl key sequence in Window_PreviewKeyUp, and it raises no PropertyChanged.
        /// Once it is true, Window_PreviewKeyUp returns immediately for every key.
        /// </summary>
        public bool DebugParametersAreEnabled { get => _debugParametersAreEnabled; set => _debugParametersAreEnabled = value; }

        /// <summary>
        /// Each value is read through its own GetUserPreferences() call. DefaultUnitType and
        /// AccessLevel pass through Convert.ToInt16, so they match the int keys of the unit and
        /// access-level option lists.
        /// </summary>
        private void LoadSettings()
        {
            DesiredFps = MainWindow2.GetUserPreferences().DesiredUiUpdateFps;
            IsLogFileRunningInLoop = MainWindow2.GetUserPreferences().IsLogFileRunningInLoop;
            IsAskingBeforeWritingEntire = MainWindow2.GetUserPreferences().IsAskingBeforeWritingEntire;
            IsAskingBeforeReadingCalibration = MainWindow2.GetUserPreferences().IsAskingBeforeReadingCalibration;
            IsRecordAfterConnection = MainWindow2.GetUserPreferences().IsRecordAfterConnection;
            IsLiveTuningEnabledAfterConnection = MainWindow2.GetUserPreferences().IsLiveTuningEnabledAfterConnection;
            IsLayoutAutoSaved = MainWindow2.GetUserPreferences().IsLayoutAutoSaved;
            DefaultUnitType = Convert.ToInt16(MainWindow2.GetUserPreferences().DefaultUnitType);
            SelectedAccessLevel = Convert.ToInt16(MainWindow2.GetUserPreferences().AccessLevel);
            // Reset on every open, so the unit confirmation in OkButton_Click is skipped unless
            // the user ticks the option again in this session.
            IsApplyTheDefaultUnitType = false;
        }

        protected void NotifyPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // With no subscribers there is nothing to invoke. Callers pass nameof explicitly, so
            // CallerMemberName only fills in the name when the argument is omitted.
            if (PropertyChanged == null) return;

            PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private ObservableCollection<int> CreateFpsOptions()
        {
            // Fixed frame-rate choices offered for DesiredFps.
            return new ObservableCollection<int>
            {
                5,
                10,
                20,
                30,
                60
            };
        }

        private ObservableCollection<KeyValuePair<int, string>> CreateUnitTypeOptions()
        {
            // Keys use the same Convert.ToInt16 conversion as LoadSettings and OkButton_Click, so
            // a selected key compares directly with UnitType values. The labels come from
            // Dictionary.
            return new ObservableCollection<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>(Convert.ToInt16(UnitType.Imperial), Dictionary.Imperial),
                new KeyValuePair<int, string>(Convert.ToInt16(UnitType.Metric), Dictionary.Metric)
            };
        }

        private ObservableCollection<KeyValuePair<int, string>> CreateAccessLevelOptions()
        {
            // Access-level choices keyed from LogLevel2 in the same way, matching how LoadSettings
            // fills SelectedAccessLevel.
            return new ObservableCollection<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>(Convert.ToInt16(LogLevel2.Basic), Dictionary.BasicAccessRole),
                new KeyValuePair<int, string>(Convert.ToInt16(LogLevel2.Advanced), Dictionary.AdvancedAccessRole)
            };
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // With no layout, or when its zhn() returns null, the dialog is accepted at once with
            // no unit prompt, and NeedToApplyTheDefaultUnitType is forced to false.
            if (MainWindow2.GetLayout() == null || MainWindow2.GetLayout().zhn() == null)
            {
                NeedToApplyTheDefaultUnitType = false;
                DialogResult = true;
                Close();
                return;
            }

            // The confirmation text starts with the warning, the chosen unit's enum name, a
            // separator and a header. Then it gains one line per entry of UnitConverter.abpi.
            var format = $"{Dictionary.PerformanceTargetSetDefaultUnitWarning}{(UnitType)DefaultUnitType}{Dictionary.ColonSeparator}{Environment.NewLine}{Dictionary.PairListHeaderWarning}";

            foreach (var performanceTargetInTheDataBase in UnitConverter.abpi)
            {
                // Pair order follows the chosen unit. For Imperial, a line reads Item2, an opening
                // parenthesis, then Item1. For Metric, Item1 comes first. A DefaultUnitType that
                // matches neither adds no lines, leaving only the header and the question.
                if (DefaultUnitType == Convert.ToInt16(UnitType.Imperial))
                {
                    format += $"{Environment.NewLine}{performanceTargetInTheDataBase.Item2}{Dictionary.OpenParenthesis}{performanceTargetInTheDataBase.Item1}";
                }
                else if (DefaultUnitType == Convert.ToInt16(UnitType.Metric))
                {
                    format += $"{Environment.NewLine}{performanceTargetInTheDataBase.Item1}{Dictionary.OpenParenthesis}{performanceTargetInTheDataBase.Item2}";
                }
            }

            format += $"{Environment.NewLine}{Environment.NewLine}{Dictionary.PerformanceTargetSetDefaultUnitWarningQuestion}";

            // The && short-circuits, so the message box appears only when
            // IsApplyTheDefaultUnitType is set. Answering No leaves the flag unchanged and still
            // accepts the dialog below.
            if (IsApplyTheDefaultUnitType && MessageBox.Show(format, Dictionary.WarningMessage, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                NeedToApplyTheDefaultUnitType = true;
            }

            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel rejects the dialog without touching NeedToApplyTheDefaultUnitType.
            DialogResult = false;
            Close();
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape released anywhere in the window cancels the same way as the Cancel button.
            if (e.Key == Key.Escape)
            {
                DialogResult = false;
                Close();
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // The listener stops once unlocked. It also reacts only if either Ctrl key is still
            // down when the key is released.
            if (DebugParametersAreEnabled)
                return;
            if (!Keyboard.IsKeyDown(Key.LeftCtrl)  &&  !Keyboard.IsKeyDown(Key.RightCtrl))
                return;

            var key = e.Key;
            int? num = 0;
            switch (key)
            {
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                    // Top-row and keypad digits map to their digit by offset from D0 or NumPad0.
                    // For example, Key.D7 - Key.D0 gives 7.
                    num = e.Key - Key.D0;
                    break;

                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    num = e.Key - Key.NumPad0;
                    break;

                default:
                    switch (e.Key)
                    {
                        case Key.End:
                            num = 1;
                            break;
                        case Key.Down:
                            num = 2;
                            break;
                        case Key.PageDown:
                            num = 3;
                            break;
                        case Key.Left:
                            num = 4;
                            break;
                        case Key.Clear:
                            num = 5;
                            break;
                        case Key.Right:
                            num = 6;
                            break;
                        case Key.Home:
                            num = 7;
                            break;
                        case Key.Up:
                            num = 8;
                            break;
                        case Key.PageUp:
                            num = 9;
                            break;
                        case Key.Insert:
                            num = 0;
                            break;
                        default:
                            num = null;
                            break;
                    }
                    break;
            }

            var flag2 = num;
            if (!flag2.HasValue)
                return;

            this._debugKeySequence.Append(flag2.Value);
            // Only the last ten characters are kept. After the eleven digits 01234567891,
            // Remove(0, 1) leaves 1234567891. The nine-digit target fits in this window, so typing
            // 1 through 9 in order with Ctrl held unlocks, even after stray digits.
            if (this._debugKeySequence.Length > 10)
            {
                this._debugKeySequence.Remove(0, this._debugKeySequence.Length - 10);
            }
            if (this._debugKeySequence.ToString().Contains("123456789"))
            {
                // On a match, the code sets the flag, informs the user, and empties the buffer so
                // the match is not found again.
                DebugParametersAreEnabled = true;
                MessageBox.Show($"Access to the debug parameters (DDC, 速度, and EDID clock) is granted.{Environment.NewLine}{Environment.NewLine}Please reload the Setting Window to make them effective.", "Warning", MessageBoxButton.OK, MessageBoxImage.Information);
                this._debugKeySequence.Clear();
            }
            // Only keys that mapped to a digit with Ctrl held are marked handled. Other keys still
            // reach Window_KeyUp and the controls.
            e.Handled = true;
        }

    }
}
