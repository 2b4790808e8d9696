using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using IxroTec.Models.EcuLogging;

namespace App.Charting;

/// <summary>
/// Interaction logic for datalog_files_window.xaml
/// </summary>
/// 
public sealed partial class DataLogWindow : Window, INotifyPropertyChanged {
    #region Private Fields

    private EcuLogConfig _config;

    private Tune _ecuServices;

    private Dictionary<string, MeasurementInfo> _availableParameterList;

    private Dictionary<int, MeasurementInfo> _availableParameterListById;

    private int MAX_TRANSFER_SIZE = 54;

    private double   _startTime = -1;

    private bool _isProgressBarVisible;

    private ObservableCollection<string> _ioOnConditions;

    private string _currentProgressBarStatus;

    private double _currentProgressBarValue = 0;

    private bool _isOperationRunning;

    private bool _isIndeterminate;

    CancellationTokenSource cancellationTokenSource;

    private int _memorySelected = 4096;

    private int _offsetValue = 32;

    private List<LoggingChannel> _loggingChannels = MainWindow2.GetLayout().loggingChannelManager.GetChannels();

    private bool _initializing = true;

    private ObservableCollection<DataLogFile> _datalogFiles = new ObservableCollection<DataLogFile>();

    #endregion Private Fields

    #region Constructor

    public DataLogWindow(Tune ecuServices) {
        UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow - Initializing window");
        //init ecu
        this._ecuServices = ecuServices;
        InitializeComponent();
        DataContext = this;
        SetAvailableWindowHeight();
        SetAvailableMeasurementList();
        LoadConfig();
        InitializeSelectedAndPoolLists();
        SortMeasurementsList();
        IoOnConditions = LoggingDefaults.GetIoConditions();
        ScaleSettings.instance.AddProgressHandler(EventHub_OnLoggingProgressUpdated);
        MainWindow2.GetInstance().AddConnectionStateChanged(OnLoggingChannelManager_OnLoggingStatusUpdated);
        _offsetUsed = UseAdvancedUSDTFormat(StringTable.Get(2071458393), true) ? 2 : 4;
        IsEcuButtonsStackPanelEnabled = _ecuServices.IsDevicePowerOn();
    }

    #endregion Constructor

    #region Public Properties

    public ObservableCollection<int> DefaultFrequencies => LoggingDefaults.GetDefaultFrequencies();

    public ObservableCollection<string> IoOnConditions
    {
        get { return _ioOnConditions; }
        set
        {
            _ioOnConditions = value;
            OnPropertyChanged(nameof(IoOnConditions));
        }
    }

    public ObservableCollection<int> MemorySizes
    {
        get
        {
            return GetAvailableMemorySizes();
        }
    }

    public ObservableCollection<DataLogFile> DataLogFiles { get => _datalogFiles; set { _datalogFiles = value; OnPropertyChanged(nameof(DataLogFiles)); } }

    public int MemoryUsed
    {
        get
        {
            return GetMemoryUsed();
        }
    }

    public double RemainingSpace
    {
        get
        {
            return GetRemainingSpace();
        }
    }

    public int SelectedMeasurementsCount
    {
        get
        {
            return Config?.SelectedMeasurements?.Count ?? 0;
        }
    }

    public int AvailableMeasurementsCount
    {
        get
        {
            return Config?.AvailableMeasurements?.Count ?? 0;
        }
    }

    public EcuLogConfig Config
    {
        get { return _config; }
        set
        {
            _config = value;
            OnPropertyChanged(nameof(Config));
        }
    }

    public bool IsProgressBarVisible
    {
        get { return _isProgressBarVisible; }
        set
        {
            _isProgressBarVisible = value;
            OnPropertyChanged(nameof(IsProgressBarVisible));
        }
    }

    public string CurrentProgressBarStatus
    {
        get { return _currentProgressBarStatus; }
        set
        {
            _currentProgressBarStatus = value;
            OnPropertyChanged(nameof(CurrentProgressBarStatus));
        }
    }

    public double CurrentProgressBarValue
    {
        get { return _currentProgressBarValue; }
        set
        {
            _currentProgressBarValue = value;
            OnPropertyChanged(nameof(CurrentProgressBarValue));
        }
    }

    public bool IsOperationRunning
    {
        get { return _isOperationRunning; }
        set
        {
            _isOperationRunning = value;
            OnPropertyChanged(nameof(IsOperationRunning));
        }
    }

    public bool IsDownloadAllEnabled
    {
        get
        {
            return DataLogFiles != null && DataLogFiles.Any();
        }
    }

    public bool IsDownloadSelectedEnabled
    {
        get
        {
            if (logFilesListView != null && logFilesListView.SelectedItems != null)
            {
                var selectedItems = logFilesListView.SelectedItems.Cast<DataLogFile>().ToList();
                return selectedItems.Any();
            }
            return false;
        }
    }

    public bool IsEraseSelectedEnabled
    {
        get
        {
            if (logFilesListView != null && logFilesListView.SelectedItems != null)
            {
                var selectedItems = logFilesListView.SelectedItems.Cast<DataLogFile>().ToList();
                return selectedItems.Any();
            }
            return false;
        }
    }

    public bool IsEcuButtonsStackPanelEnabled
    {
        get { return _isEcuButtonsStackPanelEnabled; }
        set
        {
            _isEcuButtonsStackPanelEnabled = value;
            OnPropertyChanged(nameof(IsEcuButtonsStackPanelEnabled));
        }
    }

    public bool IsIndeterminate
    {
        get { return _isIndeterminate; }
        set
        {
            _isIndeterminate = value;
            OnPropertyChanged(nameof(IsIndeterminate));
        }
    }

    #endregion Public Properties


    #region Event Functions

    /// <summary>
    /// SetAvailableWindowHeight
    /// 
    ///  * Adjusts the height of the window based on the screen so that it will all fit on the screen
    /// 
    /// </summary>
    private void SetAvailableWindowHeight()
    {
        // Adjust the size the window based on the screens
        //
        if (SystemParameters.WorkArea.Height < this.Height)
        {
            if (SystemParameters.WorkArea.Height < 733)
            {
                this.Height = 725;
            }
            else
            {
                this.Height = SystemParameters.WorkArea.Height;
            }
        }
    }

    /// <summary>
    /// EventHub_OnLoggingProgressUpdated
    /// 
    /// * Handles event when the logging progress updates
    /// * Updates the progress bar status and value
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void EventHub_OnLoggingProgressUpdated(object? sender, ProgressEventArgs2 e)
    {
        CurrentProgressBarStatus = e.Message;
        CurrentProgressBarValue = e.GetProgressValue();
    }

    /// <summary>
    /// OnLoggingChannelManager_OnLoggingStatusUpdated
    /// 
    /// * Handles event when the logging status updates
    /// * Updates the operation running status and progress bar visibility
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnLoggingChannelManager_OnLoggingStatusUpdated(object? sender, bool e)
    {
        IsOperationRunning = e;
        IsProgressBarVisible = e;
    }

    /// <summary>
    /// EcuLoggingConfigAndControlsWindow_Closing
    /// 
    /// * Prevents closing the window if an operation is running
    /// * Unsubscribes from events when closing
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void EcuLoggingConfigAndControlsWindow_Closing(object? sender, System.ComponentModel.CancelEventArgs e)
    {
        if (IsOperationRunning)
        {
            e.Cancel = true;
            return;
        }

        ScaleSettings.instance.RemoveProgressHandler(EventHub_OnLoggingProgressUpdated);
        MainWindow2.GetInstance().RemoveConnectionStateChanged(OnLoggingChannelManager_OnLoggingStatusUpdated);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string propertyName)
    {
        if (PropertyChanged == null)
            return;
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region Private Functions

    /// <summary>
    /// InitializeSelectedAndPoolLists
    /// 
    /// * Binds the available and selected measurement lists and attaches their search filters
    /// 
    /// </summary>
    void InitializeSelectedAndPoolLists()
    {
        availableListView.ItemsSource = Config.AvailableMeasurements;
        selectedListView.ItemsSource = Config.SelectedMeasurements;
        ICollectionView availableView = CollectionViewSource.GetDefaultView(availableListView.ItemsSource);
        if (availableView != null)
        {
            availableView.Filter = FilterMeasurementItemName;
        }
        ICollectionView selectedView = CollectionViewSource.GetDefaultView(selectedListView.ItemsSource);
        if (selectedView != null)
        {
            selectedView.Filter = FilterMeasurementItemName2;
        }
    }

    private void SetAvailableMeasurementList()
    {
        _availableParameterList = _ecuServices.GetMeasuredParameters();
        _availableParameterListById = _ecuServices.GetMeasuredParametersById();
        SetAvailableMeasurementList(_availableParameterList);
    }

    /// <summary>
    /// SetAvailableMeasurementList
    /// 
    ///  * Sets the available measurement list based on the measured parameters
    /// 
    ///  * Adds all measurements the user may access and that are not selected yet to the config
    /// 
    /// </summary>
    /// <param name="_measuredParameters"></param>
    private void SetAvailableMeasurementList(Dictionary<string, MeasurementInfo> _measuredParameters)
    {
        if (Config == null)
        {
            return;
        }

        bool selectedMeasurements = Config.SelectedMeasurements != null && Config.SelectedMeasurements.Any();

        Config.AvailableMeasurements = new ObservableCollection<MeasurementAndFrequency>(); // Create a new list

        foreach (var mp in _measuredParameters.Values)
        {

            if (mp.AccessLevel <= MainWindow2.GetUserPreferences().ActiveAccessLevel)
            {
                if (!selectedMeasurements)
                {
                    var size = FrequencyLookup.GetNumberOfBytes(mp.Format);
                    Config.AvailableMeasurements.Add(new MeasurementAndFrequency(mp.DisplayName, 0, mp.Name, size));
                }
                else if (!Config.SelectedMeasurements.Any(a => a.ParameterName == mp.Name))
                {
                    var size = FrequencyLookup.GetNumberOfBytes(mp.Format);
                    Config.AvailableMeasurements.Add(new MeasurementAndFrequency(mp.DisplayName, 0, mp.Name, size));
                }

            }

        }

        FilterMeasurementsList();
    }

    /// <summary>
    /// GetAvailableMemorySizes
    /// 
    ///  * Returns the available memory sizes for data logging
    /// 
    /// </summary>
    /// <returns></returns>
    private ObservableCollection<int> GetAvailableMemorySizes()
    {
        return [8, 16, 32];
    }

    /// <summary>
    /// GetMemoryUsed
    /// 
    /// * Calculates and returns the total memory used by the selected measurements
    /// 
    /// </summary>
    /// <returns></returns>
    private int GetMemoryUsed()
    {
        int memoryUsed = 0;

        if (Config == null || Config.SelectedMeasurements == null || !Config.SelectedMeasurements.Any())
        {
            return memoryUsed;
        }

        memoryUsed = Config.SelectedMeasurements.Sum(x => x.Size * x.Frequency);
        return memoryUsed;
    }

    /// <summary>
    /// GetRemainingSpace
    /// 
    /// * Calculates and returns the remaining space percentage based on the selected measurements
    /// 
    /// * With the advanced USDT format the remaining space is based on a limit of 150 measurements, otherwise on 300 measurements and the memory capacity
    /// 
    /// </summary>
    /// <returns></returns>
    private double GetRemainingSpace()
    {
        int memoryUsed = MemoryUsed;
        var cfgMeas = Config?.SelectedMeasurements;

        if (Config == null || Config.SelectedMeasurements == null || !Config.SelectedMeasurements.Any())
        {
            return 100;
        }

        var selectedNumber = cfgMeas.Count();
        if (UseAdvancedUSDTFormat(StringTable.Get(2071458393), false)) { return 100 - (Math.Round((selectedNumber * 100) / 150.0,0)); }
        var used = 100 - (Math.Round((selectedNumber * 100) / 300.0,0));
        var totalCapacity = 435000;
        var used2 = 100 - (Math.Round((memoryUsed * 100) / Convert.ToDouble(totalCapacity),0));
        var remaining = used < used2 ? used : used2;
        if (remaining < 0) { return 0; }
        return remaining;
    }

    /// <summary>
    /// UseAdvancedUSDTFormat
    /// 
    /// * Returns true if the active ECU has the given capability
    /// 
    /// </summary>
    /// <returns></returns>
    private bool UseAdvancedUSDTFormat(string capability, bool activeEcuFlag)
    {
        if (!_ecuServices.IsDevicePowerOn())
        {
            IsEcuButtonsStackPanelEnabled = false;
            return false;
        }

        return EcuAccessChecker.HasCapability(
            _ecuServices.GetEcuCapabilities(
                _ecuServices.GetActiveEcuId(activeEcuFlag)),
                capability);
    }

    /// <summary>
    /// RemoveInvalidMeasurements
    /// 
    /// * Removes measurements that are unknown or don't use one of the default frequencies
    /// 
    /// </summary>
    /// <param name="selectedMeasurements"></param>
    private void RemoveInvalidMeasurements(ObservableCollection<MeasurementAndFrequency> selectedMeasurements)
    {
        UiHelper.Log(LogLevel.Information, "RemoveInvalidMeasurements");
        foreach (var measurement in new ObservableCollection<MeasurementAndFrequency>(selectedMeasurements))
        {
            if (!_availableParameterList.ContainsKey(measurement.ParameterName) || !DefaultFrequencies.Contains(measurement.Frequency))
            {
                selectedMeasurements.Remove(measurement);
            }
        }
    }

    /// <summary>
    /// OnCancelButtonClick
    /// 
    /// * Closes the window if no operation is running
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCancelButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        if (IsOperationRunning)
        {
            return;
        }

        UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow - Cancel Pressed");
        Close();
    }

    /// <summary>
    /// OnSaveConfigToEcuButtonClick
    /// 
    /// * Saves the current configuration to the ECU
    /// 
    /// * If the selected measurements are not within the limits for the current DAQ mode, shows a message box
    /// 
    /// * If the configuration is valid, saves it to the ECU
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSaveConfigToEcuButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow - Config Saved");

        if (IsOperationRunning) return;

        if (Config.HasAnyCondition())
        {
            Dispatcher.Invoke(delegate
            {
                UiHelper.ShowError(this, "Selected measurements are not within the limits for the current DAQ mode please remove some measurements");
            });
        }
        else
        {
            UiHelper.Log(LogLevel.Information, $"EcuLoggingConfigAndControlsWindow - Saving config to Ecu");
            Config.HasChanges = true;
            _ecuServices.SaveEcuLogConfig(Config);
            UiHelper.Log(LogLevel.Information, $"EcuLoggingConfigAndControlsWindow - Config saved successfuly ");
            Close();
        }
    }

    /// <summary>
    /// OnImportConfigFileButtonClick
    /// 
    /// * Runs the config import as an operation
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnImportConfigFileButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        OperationOnDatalogingProperty(StringTable.Get(2071454943), delegate { Dispatcher.Invoke(delegate { ImportConfigFromFile(); }); }, true);
    }

    /// <summary>
    /// Opens file dialog for user to select a config file, loads it according to its extension and refreshes the measurement lists
    /// </summary>
    void ImportConfigFromFile()
    {
        UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow Import file btn clicked");
        Microsoft.Win32.OpenFileDialog od = new Microsoft.Win32.OpenFileDialog();
        od.Filter = "Zstd Files (*.zstd)|*.zstd|Xml Files (*.xml)|*.xml";
        od.Multiselect = false;
        bool userChoice = od.ShowDialog().GetValueOrDefault();
        if (userChoice)
        {
            string openfile = od.FileName;
            string extension = Path.GetExtension(openfile);
            if (!string.IsNullOrWhiteSpace(openfile))
            {
                try
                {
                    UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow importing config file");
                    if (!string.IsNullOrWhiteSpace(extension) && extension.ToLower() == ".xml")
                    {
                        ImportLegacyConfigFile(openfile);
                    }
                    else if (!string.IsNullOrWhiteSpace(extension) && extension.ToLower() == ".zstd")
                    {
                        ImportConfigFile(openfile);
                    }
                    UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow importing - refreshing (1)");
                    // All measurements can be found in several places in these config classes.
                    SetAvailableMeasurementList(_availableParameterList);
                    UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow setting datasource");
                    // Recreate datasource underlying UI controls
                    InitializeSelectedAndPoolLists();
                    UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow sorting");
                    RefreshDatagrids();
                    UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow importing - refreshing (2)");
                    SortMeasurementsList();
                    Dispatcher.Invoke(delegate
                    {
                        UiHelper.ShowInfo(this, "Config file refreshed");
                    });
                }
                catch
                {
                    Dispatcher.Invoke(delegate
                    {
                        UiHelper.ShowError(this, "Unable to import the file. Please make sure file is a valid config file to import");
                    });
                }
            }
        }
    }

    /// <summary>
    /// LoadConfig
    /// 
    /// * Edits a copy of the tune's stand-alone logging config, or a new one when the tune holds none
    /// 
    /// * Drops the selected measurements that are unknown or use no default frequency, then fills the available list
    /// 
    /// </summary>
    private void LoadConfig()
    {
        EcuLogConfig tuneConfig = _ecuServices.blqc();
        Config = tuneConfig != null
            ? System.Text.Json.JsonSerializer.Deserialize<EcuLogConfig>(System.Text.Json.JsonSerializer.Serialize(tuneConfig))
            : new EcuLogConfig { DefaultFrequency = DefaultFrequencies.First() };
        Config.SelectedMeasurements ??= new ObservableCollection<MeasurementAndFrequency>();
        RemoveInvalidMeasurements(Config.SelectedMeasurements);
        SetAvailableMeasurementList(_availableParameterList);
    }

    /// <summary>
    /// Loads a config file written by the export (JSON) in place of the current config
    /// </summary>
    private void ImportConfigFile(string filePath)
    {
        EcuLogConfig imported = ConfigSerializer.Load<EcuLogConfig>(filePath);
        imported.SelectedMeasurements ??= new ObservableCollection<MeasurementAndFrequency>();
        RemoveInvalidMeasurements(imported.SelectedMeasurements);
        Config = imported;
    }

    /// <summary>
    /// Loads a config file of the older XML form in place of the current config
    /// </summary>
    private void ImportLegacyConfigFile(string filePath)
    {
        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(EcuLogConfig));
        EcuLogConfig imported;
        using (FileStream stream = File.OpenRead(filePath))
        {
            imported = (EcuLogConfig)serializer.Deserialize(stream);
        }
        imported.SelectedMeasurements ??= new ObservableCollection<MeasurementAndFrequency>();
        RemoveInvalidMeasurements(imported.SelectedMeasurements);
        Config = imported;
    }

    /// <summary>
    /// Runs the config export as an operation, saving the current configuration to a file on the PC. 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void OnExportConfigFileButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        OperationOnDatalogingProperty(StringTable.Get(2071455516), delegate { Dispatcher.Invoke(delegate { GenericExportConfigButtonClick(); }); }, true);
    }

    /// <summary>
    /// Asks for a file name and saves the current configuration to it.
    /// </summary>
    void GenericExportConfigButtonClick()
    {
        UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow - Export file");
        string saveFile = string.Empty;
        Microsoft.Win32.SaveFileDialog sv = new Microsoft.Win32.SaveFileDialog();
        sv.DefaultExt = ".xml";
        sv.Filter = "Zstd Files (*.zstd)|*.zstd";
        bool userChoice = sv.ShowDialog().GetValueOrDefault();
        if (userChoice)
        {
            saveFile = sv.FileName;
        }

        if (!string.IsNullOrWhiteSpace(saveFile))
        {
            try
            {
                UiHelper.Log(LogLevel.Information, "EcuLoggingConfigAndControlsWindow Exporting");
                ConfigSerializer.Save<EcuLogConfig>(saveFile, Config);
                Dispatcher.Invoke(delegate
                {
                    MessageBox.Show("Config file was saved", "Config");
                });
            }
            catch
            {
                Dispatcher.Invoke(delegate
                {
                    MessageBox.Show("Unable to save the file.", "Config Save Error");
                });
            }
        }
    }

    /// <summary>
    /// Filters the available measurements by the text of the available search textbox
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    bool FilterMeasurementItemName(object item)
    {
        if (string.IsNullOrEmpty(availableFilterTextBox.Text))
        {
            return true;
        }
        else
        {
            return ((item as MeasurementAndFrequency).MeasurementName.IndexOf(availableFilterTextBox.Text, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }

    /// <summary>
    /// Filters the selected measurements by the text of the selected search textbox
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    bool FilterMeasurementItemName2(object item)
    {
        if (String.IsNullOrEmpty(selectedFilterTextBox.Text))
        {
            return true;
        }
        else
        {
            return ((item as MeasurementAndFrequency).MeasurementName.IndexOf(selectedFilterTextBox.Text, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }

    /// <summary>
    /// Filters the available measurements list by the search textbox text. See FilterMeasurementItemName for detail
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnAvailableMeasurementParameterTextChanged(object sender, TextChangedEventArgs e)
    {
        ICollectionView view = CollectionViewSource.GetDefaultView(availableListView.ItemsSource);
        if (view == null)
        {
            return;
        }

        view.Refresh();
    }

    /// <summary>
    /// Filters the selected measurements list by the search textbox text. See FilterMeasurementItemName2 for detail
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSelectedMeasurementParameterTextChanged(object sender, TextChangedEventArgs e)
    {
        ICollectionView view = CollectionViewSource.GetDefaultView(selectedListView.ItemsSource);
        if (view == null)
        {
            return;
        }

        view.Refresh();
    }

    /// <summary>
    /// Refreshes the available and selected measurement lists
    /// </summary>
    void RefreshDatagrids()
    {
        ICollectionView cv1 = CollectionViewSource.GetDefaultView(availableListView.ItemsSource);
        if (cv1 != null)
        {
            cv1.Refresh();
        }

        ICollectionView cv2 = CollectionViewSource.GetDefaultView(selectedListView.ItemsSource);
        if (cv2 != null)
        {
            cv2.Refresh();
        }
    }

    /// <summary>
    /// OnMoveSelectedToLoadoutClick
    /// 
    /// * Moves selected measurements from the available list to the selected list in the configuration
    /// 
    /// * Also sets the frequency for the selected measurements
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnMoveSelectedToLoadoutClick(object sender, System.Windows.RoutedEventArgs e)
    {
        // Add to the config
        // 
        List<MeasurementAndFrequency> measurementsListCopy = new List<MeasurementAndFrequency>();
        foreach (var item in availableListView.SelectedItems)
        {
            measurementsListCopy.Add((MeasurementAndFrequency)item);
        }
        foreach (var item in measurementsListCopy) // go through and move selected items
        {
            item.Frequency = Config.DefaultFrequency;
            Config.SelectedMeasurements.Add(item);
            Config.AvailableMeasurements.Remove(item);
            OnPropertyChanged(nameof(Config));
        }
        FilterMeasurementsList();
        SortMeasurementsList();
    }

    /// <summary>
    /// OnReturnSelectedToAvailableClick
    /// 
    /// * Moves selected measurements from the selected list to the available list in the configuration
    /// 
    /// * Also sets the frequency to 0 for the moved measurements
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnReturnSelectedToAvailableClick(object sender, System.Windows.RoutedEventArgs e)
    {
        // add to the config
        // 
        List<MeasurementAndFrequency> measurementsListCopy = new List<MeasurementAndFrequency>();
        foreach (var item in selectedListView.SelectedItems)
        {
            measurementsListCopy.Add((MeasurementAndFrequency)item);
        }

        foreach (var item in measurementsListCopy)
        {
            item.Frequency = 0;

            var m = _ecuServices.GetMeasuredParameter(item.ParameterName);

            bool willAdd = true;
            if (m != null && m.AccessLevel > MainWindow2.GetUserPreferences().ActiveAccessLevel)
            {
                willAdd = false;
            }

            if (willAdd)
            {
                Config.AvailableMeasurements.Add(item);
            }

            Config.SelectedMeasurements.Remove(item);
            OnPropertyChanged(nameof(Config));
        }
        FilterMeasurementsList();
        SortMeasurementsList();
    }

    /// <summary>
    /// FilterMeasurementsList
    /// 
    /// * Notifies the UI that the measurement counts, the memory figures and the config changed
    /// 
    /// </summary>
    private void FilterMeasurementsList()
    {
        OnPropertyChanged(nameof(AvailableMeasurementsCount));
        OnPropertyChanged(nameof(SelectedMeasurementsCount));
        OnPropertyChanged(StringTable.Get(2070960226));
        OnPropertyChanged(StringTable.Get(2071461580));
        OnPropertyChanged(nameof(Config));
    }

    /// <summary>
    /// SortMeasurementsList
    /// 
    /// * Sorts the available and selected measurement lists alphabetically by parameter name
    /// 
    /// </summary>
    private void SortMeasurementsList()
    {
        var avalable = CollectionViewSource.GetDefaultView(availableListView.ItemsSource);
        if (avalable != null) { avalable.SortDescriptions.Add(new SortDescription("ParameterName", ListSortDirection.Ascending)); }
        var selected = CollectionViewSource.GetDefaultView(selectedListView.ItemsSource);
        if (selected != null) { selected.SortDescriptions.Add(new SortDescription("ParameterName", ListSortDirection.Ascending)); }
    }

    /// <summary>
    /// Updates the frequency of all selected measurements to what was selected in the combobox.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSelectedMeasurementComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        object selectedItem = ((ComboBox)sender).SelectedValue;
        var measurementsListCopy = selectedListView.SelectedItems;
        if (measurementsListCopy != null)
        {
            if (measurementsListCopy.Count > 1)
            {
                foreach (var item in measurementsListCopy)
                {
                    ((MeasurementAndFrequency)item).Frequency = (int)selectedItem;
                }
            }
        }
        OnPropertyChanged(StringTable.Get(2070960226));
        OnPropertyChanged(StringTable.Get(2071461580));
    }

    /// <summary>
    /// OnEnableButtonClick
    /// 
    /// * Enables logging on the ECU
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnEnableButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        RunOperation("Enabling Logging on Ecu", DoEnableDatalogingOnEcu, true);
    }

    /// <summary>
    /// DoEnableDatalogingOnEcu
    /// 
    /// * Enables logging on the ECU
    /// 
    /// </summary>
    private void DoEnableDatalogingOnEcu()
    {
        if (!_ecuServices.IsDevicePowerOn())
        {
            IsEcuButtonsStackPanelEnabled = false;
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "Operation could not be initiated, ECU is powered off"); });
            OnLoggingChannelManager_OnLoggingStatusUpdated(null, false);
            return;
        }
        UiHelper.Log(LogLevel.Information, "Enabling Datalogging on Ecu ");
        ResultCode status = _ecuServices.EnableDataLogging();
        if (status == ResultCode.OK)
        {
            Dispatcher.Invoke(delegate { MessageBox.Show("Datalogging Enabled on Ecu", "Datalogging"); });
        }
        else
        {
            Dispatcher.Invoke(delegate { MessageBox.Show("Datalogging Failed to Enable on Ecu", "Datalogging"); });
        }
        OnLoggingChannelManager_OnLoggingStatusUpdated(null, false);
    }

    /// <summary>
    /// OnEmptyConfigInEcuButtonClick
    /// 
    /// * Empties the logging config in the ECU
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnEmptyConfigInEcuButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        RunOperation("Are you sure you want to Empty Config?", DoEmptyConfigInEcuButtonClick, false);
    }

    /// <summary>
    /// DoEmptyConfigInEcuButtonClick
    /// 
    /// * Performs the empty config operation
    /// 
    /// </summary>
    private void DoEmptyConfigInEcuButtonClick()
    {
        UiHelper.Log(LogLevel.Information, StringTable.Get(2071461426));
        if (!_ecuServices.IsDevicePowerOn())
        {
            IsEcuButtonsStackPanelEnabled = false;
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "Operation could not be initiated, ECU is powered off"); });
            OnLoggingChannelManager_OnLoggingStatusUpdated(null, false);
            return;
        }

        Config.ToBytes();
        _ecuServices.ClearEcuLogConfig(OnEcuResetCompleted);
    }

    /// <summary>
    /// OnEcuResetCompleted
    /// 
    /// * Reconnects to the ECU once the previous request succeeded
    /// 
    /// </summary>
    /// <param name="response"></param>
    private void OnEcuResetCompleted(EcuRequest response)
    {
        if (response.Result == EcuErrors.EcuError.Success)
        {
            ScaleSettings.instance.ReportProgress(0d, StringTable.Get(2070954077));
            IsIndeterminate = true;
            OnLoggingChannelManager_OnLoggingStatusUpdated(null, true);
            _ecuServices.TransmitAsync(new EcuRequest(EcuRequest.EcuCommand.ReconnectToEcu, OnReconnectToEcuFinished, false));
            return;
        }
        Dispatcher.Invoke(delegate { UiHelper.ShowError(this, response.Result.ToString()); });
        OnLoggingChannelManager_OnLoggingStatusUpdated(null, false);
    }

    /// <summary>
    /// OnReconnectToEcuFinished
    /// 
    /// * Reports the outcome of the reconnect and ends the operation
    /// 
    /// </summary>
    /// <param name="response"></param>
    private void OnReconnectToEcuFinished(EcuRequest response)
    {
        if (response.Result == EcuErrors.EcuError.Success)
        {
            ScaleSettings.instance.ReportProgress(0d, StringTable.Get(2070958778));
            Dispatcher.Invoke(delegate { MessageBox.Show(response.Result.ToString(), "Reconnect"); });
        }
        else
        {
            ScaleSettings.instance.ReportProgress(0d, StringTable.Get(2071455054));
            Dispatcher.Invoke(delegate { MessageBox.Show(response.Result.ToString(), "Reconnect"); });
        }
        OnLoggingChannelManager_OnLoggingStatusUpdated(null, false);
    }

    /// <summary>
    /// OnRefreshButtonClick
    /// 
    /// * Refreshes the list of datalog files from the ECU and the PC
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnRefreshButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        OperationOnDatalogingProperty("Retrieving Datalog Files from Ecu", delegate { DoRefreshDatalogList(); }, false);

    }

    /// <summary>
    /// DoRefreshDatalogList
    /// 
    /// * Lists the datalog files on the PC, and when the ECU is powered merges them with the files listed by the ECU
    /// 
    /// </summary>
    private void DoRefreshDatalogList()
    {
        UiHelper.Log(LogLevel.Information, StringTable.Get(2071461856));
        List<DataLogFile> currentStatusList = CreateListFiles();

        if (!_ecuServices.IsDevicePowerOn())
        {
            if (!_initializing)
            {
                Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "Operation could not be initiated, ECU is powered off"); });
            }
            DataLogFiles = new ObservableCollection<DataLogFile>(currentStatusList);
            OnPropertyChanged(nameof(this.IsDownloadAllEnabled));
            OnPropertyChanged(nameof(this.IsEraseSelectedEnabled));
            IsEcuButtonsStackPanelEnabled = false;
            _initializing = false;
            return;
        }

        UiHelper.Log(LogLevel.Information, StringTable.Get(2071461707));
        ScaleSettings.instance.SetProgressMaximum(3d);
        UiHelper.Log(LogLevel.Information, StringTable.Get(2071461733));
        ScaleSettings.instance.ReportProgress(0d, StringTable.Get(2071461695));
        int fileCount = GetDatalogStatus();
        UiHelper.Sleep(300);
        UiHelper.Log(LogLevel.Information, StringTable.Get(2071461076));
        ScaleSettings.instance.ReportProgress(1d, StringTable.Get(2071461117));
        List<byte[]> logInfos = GetDatalogInfo(fileCount);
        UiHelper.Log(LogLevel.Information, StringTable.Get(2071461017));
        ScaleSettings.instance.ReportProgress(2d, StringTable.Get(2071461034));
        List<DataLogFile> ecuStatusList = GetEcuStatus(logInfos);

        DataLogFiles = MergeLists(currentStatusList, ecuStatusList);

        ScaleSettings.instance.ReportProgress(0d, StringTable.Get(2070958778));
        OnPropertyChanged(nameof(this.IsDownloadAllEnabled));
        OnPropertyChanged(nameof(this.IsEraseSelectedEnabled));
        _initializing = false;
    }

    /// <summary>
    /// GetDatalogStatus
    /// 
    /// * Retrieves the number of datalog files from the ECU
    /// 
    /// </summary>
    private int GetDatalogStatus()
    {
        var logResult = _ecuServices.GetErrorLogListStatusCount();

        if (logResult.OperationResult() != ResultCode.OK)
        {
            if (logResult.OperationResult() == ResultCode.ERR_GENERIC)
            {
                Dispatcher.Invoke(delegate { UiHelper.ShowError(this, "Error with retrieving information from the ECU"); });
                return 0;
            }
            DisplayEcmOperationError(logResult.OperationResult());
            return 0;
        }

        if (logResult.OperationResponse() == null)
        {
            Dispatcher.Invoke(delegate { UiHelper.ShowError(this, "No Status received from ECU"); });
            return 0;
        }

        if (logResult.OperationResponse().Length > 1 && logResult.OperationResponse()[0] != 0)
        {

            DisplayOperationError(logResult.OperationResponse()[0]);
            return 0;

        }
        //   Takes the next 2 bytes - Number of Log files. Note - This is a 2 byte value that is MSBF, so need to take first as MSB.
        var fileCount = BinaryPrimitives.ReadUInt16BigEndian(logResult.OperationResponse().Skip(1).Take(2).ToArray());

        return fileCount;
    }

    private List<byte[]> GetDatalogInfo(int fileCount)
    {
        List<byte[]> logInfos = new List<byte[]>();
        // Iterate through the contents of the logs, and create DataLogInformation records.


        for (int i = 0; i < fileCount; i++)
        {
            var offset = i * MAX_TRANSFER_SIZE;

            var infoResult = _ecuServices.GetErrorLogInformation(MAX_TRANSFER_SIZE, offset);
            if (infoResult.OperationResult() != ResultCode.OK)
            {
                if (infoResult.OperationResult() == ResultCode.ERR_GENERIC)
                {
                    Dispatcher.Invoke(delegate { UiHelper.ShowError(this, "Error with retrieving information from the ECU"); });
                    return [];
                }
                DisplayEcmOperationError(infoResult.OperationResult());
                return [];

            }

            if (infoResult.OperationResponse() != null && infoResult.OperationResponse().Length == MAX_TRANSFER_SIZE)
            {
                // Take records returned and build the datastructure
                // Logs information is broken down with the following layout
                //    4 bytes: File number (ULONG)
                //    8 Bytes: Timestamp
                //    4 Bytes: File length (ULONG)
                logInfos.Add(infoResult.OperationResponse());
            }
            else
            {
                if (infoResult.OperationResponse() != null && infoResult.OperationResponse().Length != MAX_TRANSFER_SIZE)
                {
                    Dispatcher.Invoke(delegate { MessageBox.Show("Error communicating with the ECU", "Unable to Retrieve Status"); });
                    return [];
                }
                else
                {
                    Dispatcher.Invoke(delegate { UiHelper.ShowError(this, "No Status received from ECU"); });
                    return [];
                }
            }
        }

        return logInfos;
    }

    private List<DataLogFile> CreateListFiles()
    {
        var datalogsFiles = new List<DataLogFile>();
        DirectoryInfo directoryInfo = new DirectoryInfo(AppPaths.GetDataLogsFolder());

        foreach (FileInfo fileInfo in directoryInfo.GetFiles("*.sav"))
        {
            datalogsFiles.Add(new DataLogFile(null, fileInfo.Name, fileInfo.LastWriteTime, (int)fileInfo.Length, LogFileStatus.OnPcOnly, StringTable.Get(2071460982)));
        }
        return datalogsFiles;
    }
    private List<DataLogFile> GetEcuStatus(List<byte[]> logInfos)
    {
        // Take records returned and build the datastructure
        // Logs information is broken down with the following layout
        //    4 bytes: File number (ULONG)
        //    8 Bytes: Timestamp
        //    4 Bytes: File length (ULONG)
        //   38 Bytes: File name
        uint fileNumber;
        ulong timeStampLittleEndian;
        uint length;
        byte[] fileNameBytes;
        string filenameAsString;
        DateTime utcDateTime;
        var datalogsEcuFiles = new List<DataLogFile>();
        foreach (byte[] logInfo in logInfos)
        {
            var fileNumberBytes = logInfo.Take(4).ToArray();
            var timeStampBytes = logInfo.Skip(4).Take(8).ToArray();

            var lengthBytes = logInfo.Skip(12).Take(4).ToArray();
            fileNameBytes = logInfo.Skip(16).Take(38).ToArray();
            fileNumber = BinaryPrimitives.ReadUInt32BigEndian(fileNumberBytes);
            timeStampLittleEndian = BinaryPrimitives.ReadUInt64BigEndian(timeStampBytes);
            length = BinaryPrimitives.ReadUInt32BigEndian(lengthBytes);
            filenameAsString = Encoding.Default.GetString(fileNameBytes, 0, fileNameBytes.Length).TrimEnd('\0');
            utcDateTime = TimeConverter.FromEcuLogDateTimeToUtc(timeStampLittleEndian);

            // Only add records that have data in the file, otherwise just skip this record
            if (length > 0)
            {
                datalogsEcuFiles.Add(new DataLogFile((int)fileNumber, filenameAsString, utcDateTime, (int)length, LogFileStatus.OnEcuOnly, StringTable.Get(2071460877)));
            }
        }

        return datalogsEcuFiles;

    }

    private ObservableCollection<DataLogFile> MergeLists(List<DataLogFile> currentStatusList, List<DataLogFile> ecuStatusList)
    {
        ObservableCollection<DataLogFile> mergedList = new ObservableCollection<DataLogFile>();
        foreach (var file in ecuStatusList)
        {
            if (currentStatusList.Any(x => x.FileName == file.FileName))
            {
                file.Status = LogFileStatus.Synched;
                file.Description = "Valid";
            }
            mergedList.Add(file);
        }
        foreach (var file in currentStatusList)
        {
            if (!mergedList.Any(x => x.FileName == file.FileName))
            {
                mergedList.Add(file);
            }
        }


        return mergedList;
    }

    /// <summary>
    /// OnEraseSelectedButtonClick
    /// 
    /// * Erases the selected datalog files from the ECU
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnEraseSelectedButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        UiHelper.Log(LogLevel.Information, "Erasing Selected DataLogs from the Ecu ");

        var selectedFiles = logFilesListView.SelectedItems.Cast<DataLogFile>().ToList();

        if (!selectedFiles.Any())
        {
            Dispatcher.Invoke(delegate { MessageBox.Show("No Files selected to Delete.", "Erasing All Datalogs"); });
            return;
        }

        if (!_ecuServices.IsDevicePowerOn())
        {
            IsEcuButtonsStackPanelEnabled = false;
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "Operation could not be initiated, ECU is powered off"); });
            return;
        }

        OperationOnDatalogingProperty(StringTable.Get(2071461261), delegate { DoEraseSelectedDatalogFiles(selectedFiles); }, false);
    }

    /// <summary>
    /// OperationOnDatalogingProperty
    /// 
    /// * Runs the specified action in the background while the progress bar shows the label text
    /// 
    /// </summary>
    /// <param name="labelText"></param>
    /// <param name="doAction"></param>
    /// <param name="toggle"></param>
    private void OperationOnDatalogingProperty(string labelText, Action doAction, bool toggle)
    {
        Task.Run(() =>
        {
            cancellationTokenSource = new CancellationTokenSource();
            IsOperationRunning = true;
            IsIndeterminate = toggle;
            CurrentProgressBarStatus = labelText;
            IsProgressBarVisible = true;
            doAction();
        }).ContinueWith(t =>
        {
            if (t.Exception != null)
            {
                ErrorLog.ErrorLogger.Log(t.Exception);
            }
            IsIndeterminate = false;
            IsProgressBarVisible = false;
            IsOperationRunning = false;
        });
    }

    /// <summary>
    /// RunOperation
    /// 
    /// * Shows the progress bar with the label text and runs the specified action on the calling thread
    /// 
    /// </summary>
    /// <param name="labelText"></param>
    /// <param name="doAction"></param>
    /// <param name="toggle"></param>
    private void RunOperation(string labelText, Action doAction, bool toggle)
    {
        IsOperationRunning = true;
        IsIndeterminate = toggle;
        CurrentProgressBarStatus = labelText;
        IsProgressBarVisible = true;
        doAction();
    }

    /// <summary>
    /// OnDownloadAllButtonClick
    /// 
    /// * Downloads all datalog files from the ECU
    /// 
    /// * If no files are available, shows a message box
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDownloadAllButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        UiHelper.Log(LogLevel.Information, "Downloading All DataLogs from the Ecu ");

        if (DataLogFiles == null || !DataLogFiles.Any())
        {
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "No Files available to Download."); });
            return;
        }

        if (!_ecuServices.IsDevicePowerOn())
        {
            IsEcuButtonsStackPanelEnabled = false;
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "Operation could not be initiated, ECU is powered off"); });
            return;
        }

        OperationOnDatalogingProperty("Downloading Datalog Files from Ecu", delegate { DoDownloadAllDatalogFiles(DataLogFiles.Where(file => file.Status == LogFileStatus.Synched || file.Status == LogFileStatus.OnEcuOnly).ToList(), cancellationTokenSource.Token); }, false);

    }

    /// <summary>
    /// DoDownloadAllDatalogFiles
    /// 
    /// * Downloads the given datalog files from the ECU, decodes them and saves them to the local PC
    /// 
    /// </summary>
    private void DoDownloadAllDatalogFiles(List<DataLogFile> _DataLogFiles, CancellationToken cancellationToken)
    {
        string logFolderPath = AppPaths.GetDataLogsFolder();
        ScaleSettings.instance.SetProgressMaximum(_DataLogFiles.Sum(x => x.Size) + (_DataLogFiles.Count() * 300));

        foreach (DataLogFile selectedFile in _DataLogFiles)
        {
            Dispatcher.Invoke(() => SetmodeIndeterminate(false));
            var storeLocation = Path.Combine(logFolderPath, selectedFile.FileName);
            if (File.Exists(storeLocation))
            {
                selectedFile.Status = LogFileStatus.Synched;
                selectedFile.Description = "Valid";
                continue;
            }

            if (cancellationToken.IsCancellationRequested)
            {
                // Show a "Cancelled" message in the progress bar
                ScaleSettings.instance.ReportProgress(0, StringTable.Get(2071460552), true);
                selectedFile.Status = LogFileStatus.Error;
                selectedFile.Description = "Stop requested";
                return;
            }

            // Show a "Get Datalog File" message in the progress bar
            ScaleSettings.instance.ReportProgress(100, "Step 1/3: Get " + selectedFile.FileName + "...", true);
            CalibrationResult downloadResult = _ecuServices.DownloadDatalogFile(selectedFile.FileNumber.Value, selectedFile.Size, _offsetUsed, cancellationToken);
            if (downloadResult.OperationResult() == ResultCode.OK)
            {
                Dispatcher.Invoke(() => SetmodeIndeterminate(true));
                ScaleSettings.instance.ReportProgress(100, "Step 2/3: Decoding " + selectedFile.FileName + StringTable.Get(2071013810), true);
                ChartData datalogFileData = DecodeFileContent(selectedFile, downloadResult.OperationResponse(), cancellationToken); // slow process
                if (datalogFileData == null)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        // Show a "Cancelled" message in the progress bar
                        ScaleSettings.instance.ReportProgress(0, StringTable.Get(2071460552), false);
                        selectedFile.Status = LogFileStatus.Error;
                        selectedFile.Description = "Stop requested";
                        return;

                    }
                    // Show a "Not Valid" message in the progress bar
                    ScaleSettings.instance.ReportProgress(100, StringTable.Get(2071460520), false);
                    selectedFile.Status = LogFileStatus.Error;
                    selectedFile.Description = "Not Valid";
                }
                else
                {
                    // Show a "Save Datalog File" message in the progress bar
                    ScaleSettings.instance.ReportProgress(100, "Step 3/3: Save " + selectedFile.FileName + StringTable.Get(2071460373), true);
                    if (!datalogFileData.WriteToFile(storeLocation, WriteMode.Json, cancellationToken))
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            // Show a "Cancelled" message in the progress bar
                            ScaleSettings.instance.ReportProgress(0, StringTable.Get(2071460552), false);
                            selectedFile.Status = LogFileStatus.Error;
                            selectedFile.Description = "Stop requested";
                            return;
                        }
                        selectedFile.Status = LogFileStatus.Error;
                        selectedFile.Description = StringTable.Get(2071460405);
                        continue;

                    }
                    selectedFile.Status = LogFileStatus.Synched;
                    selectedFile.Description = "Valid";
                }
            }
            else
            {
                // Show an "Error" message in the progress bar because we could not read the datalog file
                ScaleSettings.instance.ReportProgress(200, StringTable.Get(2071460520), false);
                selectedFile.Status = LogFileStatus.Error;
                selectedFile.Description = EnumDescriptions.GetDescription(downloadResult.OperationResult(), false);
                if (downloadResult.OperationResult() != ResultCode.ERR_CANCELLED)
                {
                    continue;
                }
                return;
            }
        }

  
        // Show an "OK" message in the progress bar because we've succceeded
        ScaleSettings.instance.ReportProgress(0, StringTable.Get(2070958778), true);
    }

    /// <summary>
    /// DecodeFileContent
    /// 
    /// * Checks the blocks of the downloaded file, reads its header and channel list and decodes the samples into chart data
    /// 
    /// </summary>
    private ChartData DecodeFileContent(DataLogFile selectedFile, byte[]? selectedFileContent, CancellationToken cancellationToken)
    {
        if (selectedFileContent == null)
        {
            return null;
        }

        Tuple<int, int> blockCheck = CheckFileBlocks(selectedFile, selectedFileContent, cancellationToken);
        if (blockCheck == null)
        {
            return null;
        }

        if (blockCheck.Item2 > 0 && Dispatcher.Invoke(() => MessageBox.Show($"{blockCheck.Item2} of {blockCheck.Item1} blocks of {selectedFile.FileName} are not valid. Do you want to continue decoding?", "Decoding", MessageBoxButton.YesNo)) == MessageBoxResult.No)
        {
            return null;
        }

        if (cancellationToken.IsCancellationRequested)
        {
            return null;
        }

        ChartData chartData = new ChartData();
        FrameDecoder decoder = new FrameDecoder();
        int index = _offsetValue;
        decoder.SetHeaderField1(selectedFileContent[index++]);
        decoder.SetHeaderField2(selectedFileContent[index++]);
        decoder.SetHeaderField3(selectedFileContent[index++]);
        decoder.SetHeaderField4(selectedFileContent[index++]);
        decoder.SetHeaderField5(selectedFileContent[index++]);
        decoder.SetHeaderField6(selectedFileContent[index++]);
        decoder.SetHeaderField7(selectedFileContent[index++]);
        decoder.SetHeaderField8(selectedFileContent[index++]);
        // 8 bytes: start timestamp
        index += 8;
        ushort firstTimestamp = BinaryPrimitives.ReadUInt16BigEndian(selectedFileContent.Skip(index).Take(2).ToArray());
        index += 2;

        List<ParsedChannel> channels = ParseChannels(selectedFileContent.Skip(index).Take(decoder.GetChannelCount() * 3).ToArray());
        if (channels == null)
        {
            Dispatcher.Invoke(delegate { UiHelper.ShowError(this, $"Unable to decode {selectedFile.FileName}"); });
            return null;
        }

        chartData.AddChannels(channels);
        decoder.SetChannels(channels);
        byte[] payload = StripBlockHeaders(selectedFileContent, index + decoder.GetChannelCount() * 3);
        List<ParsedChannel> samples = decoder.BuildSamples(payload.Length);
        if (samples == null)
        {
            Dispatcher.Invoke(delegate { UiHelper.ShowError(this, $"Unable to decode {selectedFile.FileName}"); });
            return null;
        }

        if (!DecodeSamples(payload, firstTimestamp, samples, cancellationToken))
        {
            return null;
        }

        // A decode that failed or was cancelled inside the loop left its start time behind.
        _startTime = -1;
        foreach (KeyValuePair<int, List<ParsedChannel>> group in samples.GroupBy(x => x.GetTimestamp()).ToDictionary(g => g.Key, g => g.ToList()))
        {
            try
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return null;
                }
                double?[] values = new double?[channels.Count];
                for (int i = 0; i < group.Value.Count; i++)
                {
                    values[group.Value[i].GetIndex()] = group.Value[i].Value;
                }
                AppendChartSample(chartData, values, group.Key);
            }
            catch
            {
                Dispatcher.Invoke(delegate { UiHelper.ShowError(this, $"Unable to decode {selectedFile.FileName}"); });
                return null;
            }
        }

        _startTime = -1;
        return chartData;
    }

    /// <summary>
    /// CheckFileBlocks
    /// 
    /// * Splits the file in blocks and counts the blocks whose header, length or file number don't match
    /// 
    /// </summary>
    /// <returns>The number of blocks and the number of invalid blocks, or null when cancelled</returns>
    private Tuple<int, int> CheckFileBlocks(DataLogFile selectedFile, byte[] content, CancellationToken? cancellationToken)
    {
        int length = content.Length;
        int blockCount = length % _memorySelected == 0 ? length / _memorySelected : length / _memorySelected + 1;
        int block = 0;
        int invalidBlocks = 0;
        while (block < blockCount)
        {
            if (cancellationToken.HasValue && cancellationToken.Value.IsCancellationRequested)
            {
                return null;
            }
            int start = block * _memorySelected;
            int size = block == blockCount - 1 ? length - start : _memorySelected;
            byte[] blockBytes = content.Skip(start).Take(size).ToArray();
            byte[] header = blockBytes.Take(_offsetValue).ToArray();
            byte[] payload = blockBytes.Skip(_offsetValue).Take(blockBytes.Length - _offsetValue).ToArray();
            if (!IsValidBlockHeader(header)
                || BinaryPrimitives.ReadInt16BigEndian(header.Take(2).ToArray()) != payload.Length
                || BinaryPrimitives.ReadInt32BigEndian(header.Skip(10).Take(4).ToArray()) != selectedFile.FileNumber)
            {
                invalidBlocks++;
            }
            block++;
        }
        return Tuple.Create(blockCount, invalidBlocks);
    }

    /// <summary>
    /// Returns true if the block header has the expected marker and its bytes sum up to zero
    /// </summary>
    private bool IsValidBlockHeader(byte[] header)
    {
        byte sum = 0;
        if (header[24] != 21)
        {
            return false;
        }
        for (int i = 0; i < _offsetValue; i++)
        {
            sum += header[i];
        }
        return sum == 0;
    }

    /// <summary>
    /// Computes the checksum of the data padded with zeros to a multiple of 8 bytes
    /// </summary>
    private uint ComputeChecksum(byte[] data)
    {
        if (data.Length % 8 != 0)
        {
            int length = data.Length;
            int padding = 8 - data.Length % 8;
            Array.Resize(ref data, padding + length);
            for (int i = 0; i < padding; i++)
            {
                data[length + i] = 0;
            }
        }
        byte[] checksum = ChecksumCalculator.Compute(data, (uint)data.Length);
        Array.Reverse(checksum);
        return Convert.ToUInt32(BitConverter.ToUInt64(checksum) & 0xFFFFFFFFul);
    }

    /// <summary>
    /// Removes the block headers from the file content starting at the given offset and joins the block payloads
    /// </summary>
    private byte[] StripBlockHeaders(byte[] content, int offset)
    {
        List<byte[]> chunks = new List<byte[]>();
        int chunkSize = _memorySelected - offset;
        int position = offset;
        int blockNumber = 1;
        while (position < content.Length)
        {
            if (content.Length - (position + chunkSize) < 0)
            {
                chunkSize = content.Length - position;
            }
            chunks.Add(content.Skip(position).Take(chunkSize).ToArray());
            position += blockNumber == 1 ? _memorySelected - offset + _offsetValue : _memorySelected;
            chunkSize = _memorySelected - _offsetValue;
            blockNumber++;
        }
        return chunks.SelectMany(b => b).ToArray();
    }

    /// <summary>
    /// Adds a row of values to the chart data, with its time in seconds relative to the first row
    /// </summary>
    public void AppendChartSample(ChartData chartData, double?[] values, double time)
    {
        if (_startTime < 0)
        {
            _startTime = time;
        }
        chartData.AddSample(values, (time - _startTime) / 1000d, null, true);
    }

    /// <summary>
    /// Reads the timestamp and raw value of every sample and converts the value to its physical value
    /// </summary>
    private bool DecodeSamples(byte[] payload, int firstTimestamp, List<ParsedChannel> samples, CancellationToken? cancellationToken)
    {
        int position = 0;
        int previousTimestamp = 0;
        int rollover = 0;
        foreach (ParsedChannel sample in samples)
        {
            if (cancellationToken.HasValue && cancellationToken.Value.IsCancellationRequested)
            {
                return false;
            }
            ushort timestamp = BinaryPrimitives.ReadUInt16BigEndian(payload.Skip(position).Take(2).ToArray());
            if (timestamp < previousTimestamp)
            {
                rollover += previousTimestamp + 1;
            }
            previousTimestamp = timestamp;
            sample.SetTimestamp(timestamp - firstTimestamp + rollover);
            position += 2;
            byte[] raw = payload.Skip(position).Take(sample.GetSize()).ToArray();
            double value = 0d;
            switch (sample.GetMeasurement().Format)
            {
                case A2LDataType.UBYTE:
                    value = Convert.ToDouble((int)raw[0]);
                    break;
                case A2LDataType.SBYTE:
                    value = Convert.ToDouble((sbyte)raw[0]);
                    break;
                case A2LDataType.UWORD:
                    value = Convert.ToDouble(BinaryPrimitives.ReadUInt16BigEndian(raw));
                    break;
                case A2LDataType.SWORD:
                    value = Convert.ToDouble(BinaryPrimitives.ReadInt16BigEndian(raw));
                    break;
                case A2LDataType.ULONG:
                    value = Convert.ToDouble(BinaryPrimitives.ReadUInt32BigEndian(raw));
                    break;
                case A2LDataType.SLONG:
                    value = Convert.ToDouble(BinaryPrimitives.ReadInt32BigEndian(raw));
                    break;
                case A2LDataType.FLOAT32_IEEE:
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(raw);
                    }
                    value = BitConverter.ToSingle(raw);
                    break;
                case A2LDataType.A_UINT64:
                    value = Convert.ToDouble(BinaryPrimitives.ReadUInt64BigEndian(raw));
                    break;
                case A2LDataType.SignedInt64:
                    value = Convert.ToDouble(BinaryPrimitives.ReadInt64BigEndian(raw));
                    break;
                case A2LDataType.FLOAT64_IEEE:
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(raw);
                    }
                    value = BitConverter.ToDouble(raw);
                    break;
            }
            sample.Value = sample.GetMeasurement().Conversion.ToPhysical(value);
            position += sample.GetSize();
        }
        return true;
    }

    /// <summary>
    /// Reads the channel list (2 bytes measurement id, 1 byte frequency per channel); returns null if a measurement is unknown
    /// </summary>
    private List<ParsedChannel> ParseChannels(byte[] channelBytes)
    {
        List<ParsedChannel> channels = new List<ParsedChannel>();
        for (int i = 0; i + 3 <= channelBytes.Length; i += 3)
        {
            byte[] entry = channelBytes.Skip(i).Take(3).ToArray();
            int id = BinaryPrimitives.ReadInt16BigEndian(entry.Take(2).ToArray());
            int frequency = entry[2];
            MeasurementInfo measurement = _availableParameterListById.ContainsKey(id) ? _availableParameterListById[id] : null;
            if (measurement == null)
            {
                return null;
            }
            channels.Add(new ParsedChannel(measurement, frequency, channels.Count));
        }
        return channels;
    }

    /// <summary>
    /// OnRenameFileButtonClick
    /// 
    /// * Renames the selected file on the ECU
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnRenameFileButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        if (!_ecuServices.IsDevicePowerOn())
        {
            IsEcuButtonsStackPanelEnabled = false;
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "Operation could not be initiated, ECU is powered off"); });
            return;
        }

        UiHelper.Log(LogLevel.Information, "Renaming Selected DataLogs ");
        RunOperation(StringTable.Get(2071460767), delegate { Dispatcher.Invoke(delegate { DoRenameSelectedDatalogFile(); }); OnLoggingChannelManager_OnLoggingStatusUpdated(null, false); }, true);
    }

    /// <summary>
    /// OnDisableButtonClick
    /// 
    /// * Disables logging on the ECU
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDisableButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        OperationOnDatalogingProperty("Disabling Logging on Ecu", DoDisableDatalogingOnEcu, true);
    }

    /// <summary>
    /// DoDisableDatalogingOnEcu
    /// 
    /// * Disables logging on the ECU after confirmation and refreshes the datalog list
    /// 
    /// </summary>
    private void DoDisableDatalogingOnEcu()
    {
        if (!_ecuServices.IsDevicePowerOn())
        {
            IsEcuButtonsStackPanelEnabled = false;
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "Operation could not be initiated, ECU is powered off"); });
            OnLoggingChannelManager_OnLoggingStatusUpdated(null, false);
            return;
        }

        CurrentProgressBarStatus = "Disabling...";

        if(Dispatcher.Invoke(() => MessageBox.Show("Are you sure you want to Disable Datalogging on Ecu ?", "Are you Sure", MessageBoxButton.YesNo, MessageBoxImage.Question)) != MessageBoxResult.Yes) { return; }

        UiHelper.Log(LogLevel.Information, "Disabling Datalogging on Ecu ");
        CurrentProgressBarStatus = "Stopping Datalogging...";
        var result = _ecuServices.DisableDataLogging();
        if (result == ResultCode.OK)
        {
            CurrentProgressBarStatus = "Please wait 15 second till Device Reboots";
            UiHelper.Sleep(15000);
            Dispatcher.Invoke(delegate { MessageBox.Show("Datalogging Disabled on Ecu", "Datalogging"); });
        }
        else
        {
            Dispatcher.Invoke(delegate { MessageBox.Show("Datalogging Failed to Disable on Ecu", "Datalogging"); });
        }
        OnLoggingChannelManager_OnLoggingStatusUpdated(null, false);
        DoRefreshDatalogList();

    }

    /// <summary>
    /// OnDownloadSelectedButtonClick
    /// 
    /// * Downloads the selected datalog files from the ECU
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDownloadSelectedButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        if (!_ecuServices.IsDevicePowerOn())
        {
            IsEcuButtonsStackPanelEnabled = false;
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "Operation could not be initiated, ECU is powered off"); });
            return;
        }

        var selectedFiles = logFilesListView.SelectedItems.Cast<DataLogFile>().ToList();
        if (selectedFiles.Any())
        {
            UiHelper.Log(LogLevel.Information, StringTable.Get(2071460010) + selectedFiles.Count);
            OperationOnDatalogingProperty(StringTable.Get(2071459957), delegate { DoDownloadAllDatalogFiles(selectedFiles, cancellationTokenSource.Token); }, false);
        }
    }

    /// <summary>
    /// DoEraseSelectedDatalogFiles
    /// 
    /// * Erases the given datalog files from the ECU and refreshes the datalog list
    /// 
    /// </summary>
    private void DoEraseSelectedDatalogFiles(List<DataLogFile> files)
    {
        bool erased = EraseDatalogFiles(files);
        UiHelper.Sleep(500);
        DoRefreshDatalogList();
        if (erased)
        {
            Dispatcher.Invoke(delegate { MessageBox.Show($"{files.Count} file(s) erased from Ecu", "Erasing Datalogs"); });
        }
        Dispatcher.Invoke(delegate
        {
            OnPropertyChanged(nameof(IsDownloadSelectedEnabled));
            OnPropertyChanged(nameof(IsEraseSelectedEnabled));
        });
    }

    /// <summary>
    /// EraseDatalogFiles
    /// 
    /// * Erases the files one by one, stopping at the first error
    /// 
    /// </summary>
    private bool EraseDatalogFiles(IEnumerable<DataLogFile> files)
    {
        ScaleSettings.instance.SetProgressMaximum(files.Count());
        int index = 0;
        foreach (DataLogFile file in files)
        {
            ScaleSettings.instance.ReportProgress(index, StringTable.Get(2071459900) + file.FileNumber + StringTable.Get(2071175793) + file.FileName + StringTable.Get(2071460314));
            CalibrationResult result = _ecuServices.EraseDatalogFile(file.FileNumber.Value, _offsetUsed);
            UiHelper.Sleep(500);
            if (result.OperationResult() != ResultCode.OK)
            {
                DisplayEcmOperationError(result.OperationResult());
                return false;
            }
            index++;
        }
        ScaleSettings.instance.ReportProgress(0d, StringTable.Get(2070958778));
        return true;
    }

    /// <summary>
    /// DoRenameSelectedDatalogFile
    /// 
    /// * Asks for a new name for the single selected file and renames it on the ECU
    /// 
    /// </summary>
    private void DoRenameSelectedDatalogFile()
    {
        var selectedFiles = logFilesListView.SelectedItems.Cast<DataLogFile>().ToList();

        if (selectedFiles.Count == 0)
        {
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "No Files selected to Rename."); });
            return;
        }

        if (selectedFiles.Count >= 2)
        {
            Dispatcher.Invoke(delegate { UiHelper.ShowWarning(this, "More than one item selected. Please select only 1 file to rename."); });
            return;
        }

        var selectedFile = selectedFiles.FirstOrDefault();
        if (selectedFile != null)
        {
            RenameLogFileDialog eraseMsg = new RenameLogFileDialog(selectedFile);
            eraseMsg.ShowDialog();

            if (eraseMsg.DialogResult == true)
            {
                UiHelper.Log(LogLevel.Information, "Renaming file : " + selectedFile.FileName + " to " + eraseMsg.NewLogFileName + StringTable.Get(2071013810));
                var result = _ecuServices.RenameDatalogFile(selectedFile.FileNumber.Value, eraseMsg.NewLogFileName, _offsetUsed);
                if (result.OperationResult() == ResultCode.OK)
                {
                    selectedFile.FileName = eraseMsg.NewLogFileName;
                    return;
                }
                DisplayEcmOperationError(result.OperationResult());
                return;
            }
            UiHelper.Log(LogLevel.Information, "Rename action was cancelled for file : " + selectedFile.FileName + StringTable.Get(2071013810));
        }
    }

    private void DisplayEcmOperationError(ResultCode result)
    {
        if (result != ResultCode.OK)
        {
            Dispatcher.Invoke(delegate
            {
                MessageBox.Show("Task Failed please try again", "Failure");
            });
        }
    }

    private void DisplayOperationError(byte result)
    {
        if (result != 0x00)
        {
            Dispatcher.Invoke(delegate
            {
                MessageBox.Show("Task Failed please try again", "Failure");
            });
        }
    }

    /// <summary>
    /// OnWindowKeyUp
    /// 
    /// * Closes the window on Escape when no operation is running
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnWindowKeyUp(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Escape)
        {
            if (IsOperationRunning)
            {
                return;
            }
            UiHelper.Log(LogLevel.Information, StringTable.Get(2071460228));
            Close();
        }
    }

    /// <summary>
    /// OnOpenFileLocationButtonClick
    /// 
    /// * Opens the folder of the local datalog file of the clicked row
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOpenFileLocationButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        if (IsOperationRunning)
        {
            e.Handled = true;
            return;
        }
        var item = (sender as Button)?.DataContext as DataLogFile;

        if (item != null)
        {
            string sourceFilePath = Path.Combine(AppPaths.GetDataLogsFolder(), item.FileName);

            if (!File.Exists(sourceFilePath))
            {
                e.Handled = true;
                return;
            }

            Process.Start(StringTable.Get(2070954485), string.Concat(StringTable.Get(2070954392), sourceFilePath, StringTable.Get(2071013810)));
        }
    }

    /// <summary>
    /// OnRenameLocalFileButtonClick
    /// 
    /// * Displays the local datalog file of the clicked row
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void OnRenameLocalFileButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        if (IsOperationRunning)
        {
            e.Handled = true;
            return;
        }
        var item = (sender as Button)?.DataContext as DataLogFile;

        if (item != null)
        {
            string sourceFilePath = Path.Combine(AppPaths.GetDataLogsFolder(), item.FileName);

            if (!File.Exists(sourceFilePath)) { 
                e.Handled = true;
                return; 
            }

            IsOperationRunning = true;
            try
            {
                await Task.Run(() =>
                {
                    _ecuServices.DisplayDataLogFile(sourceFilePath);
                });
            }
            catch (Exception ex)
            {
                ErrorLog.ErrorLogger.Log(ex);
            }
            finally
            {
                IsOperationRunning = false;
            }
        }
    }

    /// <summary>
    /// OnDatalogsListSelectionChanged
    /// 
    /// * Handles the selection change of the tabs
    /// 
    /// * While initializing, refreshes the datalog list when the datalog tab gets selected
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDatalogsListSelectionChanged(object sender, SelectionChangedEventArgs e)
    {

        if (!_initializing)
        {
            // If initialization is complete, ignore this event
            e.Handled = true;
            return;
        }

        var tabItem = ((TabControl)sender).SelectedItem as TabItem;
        if (tabItem != null && tabItem.Header != null && tabItem.Header.ToString() == StringTable.Get(2071460219))
        {
            OnRefreshButtonClick(null, null);
        }

    }

    /// <summary>
    /// OnDataLogFilesListViewSelectionChanged
    /// 
    /// * Updates the buttons that depend on the selected datalog files
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDataLogFilesListViewSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(IsDownloadSelectedEnabled));
        OnPropertyChanged(nameof(IsEraseSelectedEnabled));
    }

    /// <summary>
    /// OnCancelOperationButtonClick
    /// 
    /// * Requests cancellation of the running operation
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCancelOperationButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        cancellationTokenSource?.Cancel();
    }

    bool SetmodeIndeterminate(bool isdeterminate)
    {
        bool status = isdeterminate;
        IsIndeterminate = isdeterminate;
        return status;
    }
    #region privateVariables
    private bool _isEcuButtonsStackPanelEnabled;
    private int _offsetUsed;
    #endregion
    #endregion Event Handlers
}
