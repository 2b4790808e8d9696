/*
 * Holds the main window's bindable UI state. Each public property wraps a private field and raises
 * PropertyChanged through NotifyPropertyChanged, so XAML bindings can enable, disable or show
 * commands and menus. The constructor builds the window, hooks OnLoadedAsync to Loaded, stores the
 * optional startup file, sizes the window, installs static encoder and stream-source objects, and
 * then calls Initialize. Most setters notify on every assignment, but the DAQ list status setter
 * applies a new value only after it has been requested repeatedly. RefreshUndoState and
 * RefreshAppTitle read the current tune from GetTune and push undo, title and save-button state
 * into these properties.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using IxroTec.UIManagement;

namespace App.Charting {
    public sealed partial class MainWindow2 : Window, INotifyPropertyChanged {
        /// <summary>
        /// Counts consecutive IsDaqListStatusTextVisible assignments that differ from
        /// lastDaqStatusValue. Any assignment equal to that value resets it to 0, and a differing
        /// value is applied only once this count exceeds 10.
        /// </summary>
        private int daqStatusChangeCount;
        /// <summary>
        /// Value last applied by the IsDaqListStatusTextVisible setter. It starts false and changes
        /// only together with daqStatusTextFlag, so the counter measures how long incoming requests
        /// have disagreed with what is shown.
        /// </summary>
        private bool lastDaqStatusValue;
        private bool windowInitializedFlag;
        private TuneViewMode selectedViewMode;
        private bool olderTuneVersionFlag;
        private bool recordingEnabledFlag;
        private bool setupWizardMenuFlag;
        private bool crankCamMenuFlag;
        private bool triggerScopeMenuFlag;
        private bool aiAirFuelMenuFlag;
        private bool layoutContextFlag;
        private bool tryingToConnectFlag;
        private bool playingEnabledFlag;
        private bool stopEnabledFlag;
        private bool connectEnabledFlag;
        private bool disconnectEnabledFlag;
        private bool readEnabledFlag;
        private bool writeEnabledFlag;
        private bool dtcsEnabledFlag;
        private bool defaultTuneCheckerFlag;
        private bool importLayoutsEnabledFlag;
        private bool layoutFunctionsFlag;
        private bool layoutLoadedFlag;
        private bool tuneFunctionsFlag;
        private bool saveTuneEnabledFlag;
        private bool tuneOpenFunctionsFlag;
        private bool logFunctionsFlag;
        private bool layoutChangeFlag;
        private string appNameText;
        private bool liveTuningOnFlag;
        private bool liveTuningOperationFlag;
        private bool crankCamOperationFlag;
        private bool closeLogFlag;
        private bool saveLogFlag;
        private bool dataLoggingConfigFlag;
        private bool canConfigFlag;
        private bool throttleCalibrationFlag;
        private bool triggerScopeFlag;
        private bool userAlertsFlag;
        private bool virtualMeasurementsFlag;
        private bool zoomFlag;
        private bool setupWizardFlag;
        private bool daqStatusTextFlag;
        private bool dtcsPresentFlag;
        private bool criticalDtcsPresentFlag;
        private bool criticalPopupNotifiedFlag;
        private bool criticalPopupActiveFlag;
        private bool undoEnabledFlag;
        private string undoTooltipText;
        private bool aiAirflowFuelFlag;
        private bool comparisonEnabledFlag;
        private bool comparisonTuneLoadedFlag;
        /// <summary>
        /// Backing delegate for the explicit PropertyChanged accessors. It stays null until
        /// something subscribes, and NotifyPropertyChanged allows for that.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandlers;
        /// <summary>
        /// These three fields are static, so their values are shared by every MainWindow2 instance
        /// rather than held per window.
        /// </summary>
        private static LayoutCanvasControl connectionService;
        private static PredefinedLayoutParametersManager predefinedLayouts;
        private static ChildControlHost selectedItem;
        private EventHandler<bool> connectionStateChanged;
        private bool connectInProgressFlag;
        private bool disconnectRequestedFlag;
        private bool reconnectPendingFlag;
        private string pathOfLayoutFile;
        private string layoutFilePath;
        private bool isImportingLayout;
        private bool _isSplashScreen;
        private bool bell;
        private bool belp;
        private bool layoutDirtyFlag;
        private bool splitterDraggingFlag;
        private MouseEventHandler canvasMouseHandler;
        private MouseButtonEventHandler canvasMouseButtonHandler;
        private bool loadCompletedFlag;
        private string statusMessageText = string.Empty;
        private double scaleFactor = 0.3;

        /// <summary>
        /// startupFile is optional and is stored as-is in pathOfLayoutFile, so that field may be
        /// null. Loaded is hooked here, so OnLoadedAsync runs when WPF raises Loaded, which happens
        /// after this constructor has returned.
        /// </summary>
        public MainWindow2(string startupFile = null) {
            // InitializeComponent loads the XAML-defined content of the window, so the steps after
            // it run against an already built visual tree.
            InitializeComponent();
            Loaded += OnLoadedAsync;
            pathOfLayoutFile = startupFile;
            FitWindowToWorkArea();
            // These two assignments set static members, so constructing another window replaces
            // the encoder and stream source for every reader of them. The logger is cast with a
            // direct cast, which throws InvalidCastException if ErrorLog.ErrorLogger does not
            // implement ILogger.
            Encoders.blockEncoder = new DefaultBlockEncoder();
            StreamSources.defaultSource = new LoggingStreamSource((ILogger)ErrorLog.ErrorLogger);
            // Initialize runs last, after the window has been sized and the static encoder and
            // stream source are in place.
            Initialize();
        }
        public TuneViewMode SelectedTuneViewMode {
            get => selectedViewMode;
            set {
                selectedViewMode = value;
                // The property name is obtained from Localizer.GetString rather than written as a
                // literal. WPF bindings refresh only when the raised name equals the property's
                // own name. The other setters that call Localizer.GetString follow the same
                // pattern.
                NotifyPropertyChanged(Localizer.GetString(2070957803));
            }
        }
        public bool OlderTuneVersionDetected {
            get => olderTuneVersionFlag;
            set {
                olderTuneVersionFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957718));
            }
        }
        /// <summary>
        /// Like the other plain setters in this class, this one raises PropertyChanged on every
        /// assignment, even when the new value equals the old one.
        /// </summary>
        public bool IsRecordingEnabled {
            get => recordingEnabledFlag;
            set {
                recordingEnabledFlag = value;
                NotifyPropertyChanged("IsRecordingEnabled");
            }
        }
        public bool IsSetupWizardContextMenuVisible {
            get => setupWizardMenuFlag;
            set {
                setupWizardMenuFlag = value;
                NotifyPropertyChanged("IsSetupWizardContextMenuVisible");
            }
        }
        public bool IsCrankAndCamOffsetWizardContextMenuVisible {
            get => crankCamMenuFlag;
            set {
                crankCamMenuFlag = value;
                NotifyPropertyChanged("IsCrankAndCamOffsetWizardContextMenuVisible");
            }
        }
        public bool IsTriggerScopeContextMenuVisible {
            get => triggerScopeMenuFlag;
            set {
                triggerScopeMenuFlag = value;
                NotifyPropertyChanged("IsTriggerScopeContextMenuVisible");
            }
        }
        public bool IsAIAirFuelContextMenuVisible {
            get => aiAirFuelMenuFlag;
            set {
                aiAirFuelMenuFlag = value;
                NotifyPropertyChanged("IsAIAirFuelContextMenuVisible");
            }
        }
        public bool IsLayoutContextAndButtonsEnabled {
            get => layoutContextFlag;
            set {
                layoutContextFlag = value;
                NotifyPropertyChanged("IsLayoutContextAndButtonsEnabled");
            }
        }
        public bool IsTryingToConnect {
            get => tryingToConnectFlag;
            set {
                tryingToConnectFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957972));
            }
        }
        public bool IsPlayingEnabled {
            get => playingEnabledFlag;
            set {
                playingEnabledFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070958012));
            }
        }
        public bool IsStopEnabled {
            get => stopEnabledFlag;
            set {
                stopEnabledFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957991));
            }
        }
        public bool IsConnectEnabled {
            get => connectEnabledFlag;
            set {
                connectEnabledFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957899));
            }
        }
        public bool IsDisconnectEnabled {
            get => disconnectEnabledFlag;
            set {
                disconnectEnabledFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957938));
            }
        }
        public bool IsReadEnabled {
            get => readEnabledFlag;
            set {
                readEnabledFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957848));
            }
        }
        public bool IsWriteEnabled {
            get => writeEnabledFlag;
            set {
                writeEnabledFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957836));
            }
        }
        public bool IsDtcsEnabled {
            get => dtcsEnabledFlag;
            set {
                dtcsEnabledFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957873));
            }
        }
        public bool IsDefaultTuneCheckerButtonEnabled {
            get => defaultTuneCheckerFlag;
            set {
                defaultTuneCheckerFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957861));
            }
        }
        public bool IsImportLayoutsButtonEnabled {
            get => importLayoutsEnabledFlag;
            set {
                importLayoutsEnabledFlag = value;
                NotifyPropertyChanged("IsImportLayoutsButtonEnabled");
            }
        }
        public bool IsLayoutFunctionsEnabled {
            get => layoutFunctionsFlag;
            set {
                layoutFunctionsFlag = value;
                NotifyPropertyChanged("IsLayoutFunctionsEnabled");
            }
        }
        public bool IsLayoutLoaded {
            get => layoutLoadedFlag;
            set {
                layoutLoadedFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957235));
            }
        }
        public bool IsTuneFunctionsEnabled {
            get => tuneFunctionsFlag;
            set {
                tuneFunctionsFlag = value;
                NotifyPropertyChanged(Localizer.GetString(2070957220));
            }
        }
        public bool IsSaveTuneButtonEnabled {
            get => saveTuneEnabledFlag;
            set {
                saveTuneEnabledFlag = value;
                NotifyPropertyChanged("IsSaveTuneButtonEnabled");
            }
        }
        public bool IsTuneOpenFunctionsEnabled {
            get => tuneOpenFunctionsFlag;
            set {
                tuneOpenFunctionsFlag = value;
                NotifyPropertyChanged("IsTuneOpenFunctionsEnabled");
            }
        }
        public bool IsLogFunctionsEnabled {
            get => logFunctionsFlag;
            set {
                logFunctionsFlag = value;
                NotifyPropertyChanged("IsLogFunctionsEnabled");
            }
        }
        public bool IsLayoutChangeEnabled {
            get => layoutChangeFlag;
            set {
                layoutChangeFlag = value;
                NotifyPropertyChanged("IsLayoutChangeEnabled");
            }
        }
        /// <summary>
        /// Written by RefreshAppTitle, which composes the title from the localized application name
        /// and the tune name.
        /// </summary>
        public string AppName {
            get => appNameText;
            set {
                appNameText = value;
                NotifyPropertyChanged(Localizer.GetString(2070957512));
            }
        }
        public bool IsLiveTuningTurnedOn {
            get => liveTuningOnFlag;
            set {
                liveTuningOnFlag = value;
                NotifyPropertyChanged("IsLiveTuningTurnedOn");
            }
        }
        public bool IsLiveTuningOperationEnabled {
            get => liveTuningOperationFlag;
            set {
                liveTuningOperationFlag = value;
                NotifyPropertyChanged("IsLiveTuningOperationEnabled");
            }
        }
        public bool IsCrankCamOffsetWizardOperationEnabled {
            get => crankCamOperationFlag;
            set {
                crankCamOperationFlag = value;
                NotifyPropertyChanged("IsCrankCamOffsetWizardOperationEnabled");
            }
        }
        public bool IsCloseLogFunctionEnabled {
            get => closeLogFlag;
            set {
                closeLogFlag = value;
                NotifyPropertyChanged("IsCloseLogFunctionEnabled");
            }
        }
        public bool IsSaveLogFunctionEnabled {
            get => saveLogFlag;
            set {
                saveLogFlag = value;
                NotifyPropertyChanged("IsSaveLogFunctionEnabled");
            }
        }
        public bool IsStandaloneDataLoggingConfigEnabled {
            get => dataLoggingConfigFlag;
            set {
                dataLoggingConfigFlag = value;
                NotifyPropertyChanged("IsStandaloneDataLoggingConfigEnabled");
            }
        }
        public bool IsCanConfigEnabled {
            get => canConfigFlag;
            set {
                canConfigFlag = value;
                NotifyPropertyChanged("IsCanConfigEnabled");
            }
        }
        public bool IsThrottleCalibrationEnabled {
            get => throttleCalibrationFlag;
            set {
                throttleCalibrationFlag = value;
                NotifyPropertyChanged("IsThrottleCalibrationEnabled");
            }
        }
        public bool IsTriggerScopeEnabled {
            get => triggerScopeFlag;
            set {
                triggerScopeFlag = value;
                NotifyPropertyChanged("IsTriggerScopeEnabled");
            }
        }
        public bool IsUserAlertsEnabled {
            get => userAlertsFlag;
            set {
                userAlertsFlag = value;
                NotifyPropertyChanged("IsUserAlertsEnabled");
            }
        }
        public bool IsVirtualMeasurementsEnabled {
            get => virtualMeasurementsFlag;
            set {
                virtualMeasurementsFlag = value;
                NotifyPropertyChanged("IsVirtualMeasurementsEnabled");
            }
        }
        public bool IsZoomInAndOutEnabled {
            get => zoomFlag;
            set {
                zoomFlag = value;
                NotifyPropertyChanged("IsZoomInAndOutEnabled");
            }
        }
        public bool IsSetupWizardEnabled {
            get => setupWizardFlag;
            set {
                setupWizardFlag = value;
                NotifyPropertyChanged("IsSetupWizardEnabled");
            }
        }
        /// <summary>
        /// Debounced visibility flag for the DAQ list status text. A requested value takes effect
        /// only after more than 10 consecutive assignments that differ from the value last applied.
        /// Until then, the getter keeps returning the old value and no notification is raised.
        /// </summary>
        public bool IsDaqListStatusTextVisible {
            get => daqStatusTextFlag;
            set {
                // For example, starting from false, eleven consecutive assignments of true raise
                // the count from 1 to 11. The eleventh assignment passes the check below and
                // applies true. An assignment of false part-way through would reset the count to
                // 0.
                if (lastDaqStatusValue != value) {
                    daqStatusChangeCount++;
                } else {
                    daqStatusChangeCount = 0;
                }
                // The count is not cleared when a value is applied. It is reset only by a later
                // assignment that matches the newly applied value.
                if (daqStatusChangeCount > 10) {
                    daqStatusTextFlag = value;
                    lastDaqStatusValue = value;
                    NotifyPropertyChanged("IsDaqListStatusTextVisible");
                    // An entry is written to the error logger only when the text becomes visible,
                    // never when it is hidden.
                    if (value) {
                        ErrorLog.ErrorLogger.Info(ResponseCacheTables.GetString(1388382541));
                    }
                }
            }
        }
        public bool DtcsArePresent {
            get => dtcsPresentFlag;
            set {
                dtcsPresentFlag = value;
                NotifyPropertyChanged("DtcsArePresent");
            }
        }
        public bool CriticalDtcsArePresent {
            get => criticalDtcsPresentFlag;
            set {
                criticalDtcsPresentFlag = value;
                NotifyPropertyChanged("CriticalDtcsArePresent");
            }
        }
        public bool CriticalDtcsPopupUserNotified {
            get => criticalPopupNotifiedFlag;
            set {
                criticalPopupNotifiedFlag = value;
                NotifyPropertyChanged("CriticalDtcsPopupUserNotified");
            }
        }
        public bool CriticalDtcsPopupActive {
            get => criticalPopupActiveFlag;
            set {
                criticalPopupActiveFlag = value;
                NotifyPropertyChanged("CriticalDtcsPopupActive");
            }
        }
        /// <summary>
        /// IsUndoEnabled and UndoTooltip are normally set together by RefreshUndoState from the
        /// current tune's undo state.
        /// </summary>
        public bool IsUndoEnabled {
            get => undoEnabledFlag;
            set {
                undoEnabledFlag = value;
                NotifyPropertyChanged("IsUndoEnabled");
            }
        }
        public string UndoTooltip {
            get => undoTooltipText;
            set {
                undoTooltipText = value;
                NotifyPropertyChanged(Localizer.GetString(2070956976));
            }
        }
        public bool IsAIAirflowFuelEnabled {
            get => aiAirflowFuelFlag;
            set {
                aiAirflowFuelFlag = value;
                NotifyPropertyChanged("IsAIAirflowFuelEnabled");
            }
        }
        public bool IsComparisonOfTunesEnabled {
            get => comparisonEnabledFlag;
            set {
                comparisonEnabledFlag = value;
                NotifyPropertyChanged("IsComparisonOfTunesEnabled");
            }
        }
        public bool IsComparisonTuneLoaded {
            get => comparisonTuneLoadedFlag;
            set {
                comparisonTuneLoadedFlag = value;
                NotifyPropertyChanged("IsComparisonTuneLoaded");
            }
        }
        /// <summary>
        /// The event is implemented with explicit add and remove accessors over
        /// propertyChangedHandlers, so subscribers are combined into, and removed from, that single
        /// multicast delegate.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add => propertyChangedHandlers += value;
            remove => propertyChangedHandlers -= value;
        }
        /// <summary>
        /// Called by every property setter. With no subscribers, the null-conditional call does
        /// nothing, and each call creates a new PropertyChangedEventArgs.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName) {
            propertyChangedHandlers?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Recomputes undo availability and its tooltip from the tune that GetTune returns, then
        /// refreshes the title and save button. When there is no tune, undo is disabled and the
        /// tooltip is the plain word Undo.
        /// </summary>
        public void RefreshUndoState() {
            // GetTune is called again for each check rather than stored in a local, so every test
            // reads whatever it returns at that moment.
            bool canUndo = GetTune() != null && GetTune().CanUndo();
            IsUndoEnabled = canUndo;
            // For example, a tune whose GetUndoCount returns 3 gives the tooltip "Undo 3 times up
            // to default tune". The tooltip shows the count even when CanUndo is false and undo is
            // disabled.
            string tooltip = GetTune() != null ? $"Undo {GetTune().GetUndoCount()} times up to default tune" : "Undo";
            UndoTooltip = tooltip;
            // The title is refreshed last, so undo changes that alter the tune's modified state
            // are reflected in the asterisk and the save button.
            RefreshAppTitle();
        }
        /// <summary>
        /// Derives the window title and the save-button state from the current tune. The three
        /// possible results are: no tune, a modified tune, or an unmodified tune.
        /// </summary>
        public void RefreshAppTitle() {
            // With no tune loaded, the title is just the localized application name and saving is
            // disabled. The method returns early, so no tune method is called on null.
            if (GetTune() == null) {
                AppName = Localizer.GetString(2070954301);
                IsSaveTuneButtonEnabled = false;
                return;
            }
            // A tune with unsaved changes gets the trailing asterisk and can enable saving; an
            // unchanged tune keeps save disabled.
            if (GetTune().IsModified()) {
                // For example, a modified tune named Base gives the localized application name
                // followed by " - Base*".
                AppName = $"{Localizer.GetString(2070954301)} - {GetTune().GetName()}*";
                // Saving is allowed when neither recording nor playing is on and
                // stop is off, or when one of them is on and stop is off; in every case
                // IsStopEnabled must be false. For example, recording on with stop enabled gives
                // false.
                var canSave = (IsRecordingEnabled || IsPlayingEnabled) && !IsStopEnabled || (!IsRecordingEnabled && !IsPlayingEnabled && !IsStopEnabled);
                IsSaveTuneButtonEnabled = canSave && GetTune().IsModified();
                return;
            }
            // An unmodified tune named Base gives the same title without the asterisk, and saving
            // stays disabled whatever the recording, playing and stop flags are.
            AppName = $"{Localizer.GetString(2070954301)} - {GetTune().GetName()}";
            IsSaveTuneButtonEnabled = false;
        }
    }
}
