/*
 * Lets the user choose whether the CAN configuration and the standalone logging configuration come
 * from the active tune or from a loaded tune, and sets a firmware index, while showing both tunes'
 * names and versions. The constructor stores both tunes, fills the name and version properties,
 * works out per-tune validity, and preselects the active tune's configs where they are valid.
 * Setting either flag of a selection pair to true clears its partner. SelectedCanConfig and
 * SelectedStandaloneLoggingConfig read those flags to take the config from the matching tune.
 * Confirming closes the dialog through DialogResult, asking a Yes/No question first when
 * isCurrentTuneSwitch is set.
 */
namespace App.Charting;

using IxroTec.Models.CanConfiguration;
using IxroTec.Models.EcuLogging;

public sealed partial class TuneSelectionDialog : System.Windows.Window, System.ComponentModel.INotifyPropertyChanged
{
    #region STATE

    private string currentTuneName;

    private string loadedTuneName;

    private string currentTuneVersion;

    private string loadedTuneVersion;

    private int selectedFirmwareId;

    /// <summary>
    /// These are the two tunes being compared. Both must be non-null when the constructor runs,
    /// because UpdateTuneVersions and UpdateTuneNames call into them without a null check.
    /// </summary>
    private Tune activeTune;

    private Tune loadedTune;

    /// <summary>
    /// Selection flags come in current/loaded pairs for each config kind. The property setters keep
    /// at most one flag of each pair true, and both may be false.
    /// </summary>
    private bool isCurrentCanConfigSelected;

    private bool isLoadedCanConfigSelected;

    private bool isCurrentStandaloneLoggingConfigSelected;

    private bool isLoadedStandaloneLoggingConfigSelected;

    private bool isCurrentCanConfigValid;

    private bool isLoadedCanConfigValid;

    private bool isCurrentStandaloneLoggingConfigValid;

    private bool isLoadedStandaloneLoggingConfigValid;

    /// <summary>
    /// When true, confirming asks a Yes/No question before setting DialogResult; when false,
    /// confirming sets DialogResult to true directly.
    /// </summary>
    private bool isCurrentTuneSwitch;

    private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

    #endregion STATE
    
    #region CTORS

    public TuneSelectionDialog(Tune activeTune, Tune loadedTune, bool isCurrentTuneSwitch)
    {
        // DataContext is the dialog itself and is set before InitializeComponent, so bindings in
        // the markup resolve against the properties below.
        this.DataContext = this;
        
        // The firmware index starts at 0, and UseLoadedFirmware is true only for 1, so by default
        // it is false.
        SelectedFirmwareId = 0;
            
        this.activeTune = activeTune;
            
        this.loadedTune = loadedTune;

        this.isCurrentTuneSwitch = isCurrentTuneSwitch;
            
        InitializeComponent();

        UpdateTuneVersions();

        UpdateTuneNames();
        
        // Validity for both tunes is computed before any preselection, because the preselection
        // below reads the current-tune validity flags.
        IsCurrentCanConfigValid = HasValidCanConfig(this.activeTune);
            
        IsLoadedCanConfigValid = HasValidCanConfig(this.loadedTune);
        
        IsCurrentStandaloneLoggingConfigValid = HasValidStandaloneLoggingConfig(this.activeTune);
            
        IsLoadedStandaloneLoggingConfigValid = HasValidStandaloneLoggingConfig(this.loadedTune);

        // Only the active tune's configs are preselected, and only when valid. Otherwise both
        // flags of that pair stay false, and the matching Selected property returns null until the
        // user picks one.
        if (IsCurrentCanConfigValid)
            IsCurrentCanConfigSelected = true;
        
        if (IsCurrentStandaloneLoggingConfigValid)
            IsCurrentStandaloneLoggingConfigSelected = true;
    }
    #endregion CTORS
    #region PROPERTIES

    public string CurrentTuneName
    {
        get { return currentTuneName; }
        set
        {
            currentTuneName = value;
            
            OnPropertyChanged(nameof(CurrentTuneName));
        }
    }

    public string CurrentTuneVersion
    {
        get { return currentTuneVersion; }
        set
        {
            currentTuneVersion = value;

            OnPropertyChanged(nameof(CurrentTuneVersion));
        }
    }

    public string LoadedTuneName
    {
        get { return loadedTuneName; }
        set
        {
            loadedTuneName = value;

            OnPropertyChanged(nameof(LoadedTuneName));
        }
    }

    public string LoadedTuneVersion
    {
        get { return loadedTuneVersion; }
        set
        {
            loadedTuneVersion = value;

            OnPropertyChanged(nameof(LoadedTuneVersion));
        }
    }

    /// <summary>
    /// Setting this true clears the loaded flag through that flag's setter, so both changes are
    /// notified. Setting it false leaves the loaded flag alone, so neither flag may end up
    /// selected.
    /// </summary>
    public bool IsCurrentCanConfigSelected
    {
        get 
        { 
            return isCurrentCanConfigSelected; 
        }
        set
        {
            isCurrentCanConfigSelected = value;

            OnPropertyChanged(nameof(IsCurrentCanConfigSelected));

            if (isCurrentCanConfigSelected)
            {
                if (IsLoadedCanConfigSelected)
                    IsLoadedCanConfigSelected = false;
            }
        }
    }

    /// <summary>
    /// Mirrors IsCurrentCanConfigSelected. Example: with current true, setting this to true stores
    /// true, notifies, and then sets current to false. That setter sees false and clears nothing,
    /// so the mutual reset ends after one step.
    /// </summary>
    public bool IsLoadedCanConfigSelected
    {
        get 
        { 
            return isLoadedCanConfigSelected; 
        }
        set
        {
            isLoadedCanConfigSelected = value;

            OnPropertyChanged(nameof(IsLoadedCanConfigSelected));

            if (isLoadedCanConfigSelected && IsCurrentCanConfigSelected)
            {
                IsCurrentCanConfigSelected = false;
            }
        }
    }

    /// <summary>
    /// Follows the same exclusivity rule as the CAN pair, applied to the standalone logging
    /// configs.
    /// </summary>
    public bool IsCurrentStandaloneLoggingConfigSelected
    {
        get
        {
            return isCurrentStandaloneLoggingConfigSelected;
        }
        set
        {
            isCurrentStandaloneLoggingConfigSelected = value;

            OnPropertyChanged(nameof(IsCurrentStandaloneLoggingConfigSelected));

            if (isCurrentStandaloneLoggingConfigSelected)
            {
                if (IsLoadedStandaloneLoggingConfigSelected)
                    IsLoadedStandaloneLoggingConfigSelected = false;
            }
        }
    }

    public bool IsLoadedStandaloneLoggingConfigSelected
    {
        get 
        { 
            return isLoadedStandaloneLoggingConfigSelected; 
        }
        set
        {
            isLoadedStandaloneLoggingConfigSelected = value;

            OnPropertyChanged(nameof(IsLoadedStandaloneLoggingConfigSelected));

            if (isLoadedStandaloneLoggingConfigSelected && IsCurrentStandaloneLoggingConfigSelected)
            {
                IsCurrentStandaloneLoggingConfigSelected = false;
            }
        }
    }

    public bool IsCurrentCanConfigValid
    {
        get 
        { 
            return isCurrentCanConfigValid; 
        }
        set
        {
            isCurrentCanConfigValid = value;
            
            OnPropertyChanged(nameof(IsCurrentCanConfigValid));
        }
    }

    public bool IsLoadedCanConfigValid
    {
        get 
        { 
            return isLoadedCanConfigValid; 
        }
        set
        {
            isLoadedCanConfigValid = value;
            
            OnPropertyChanged(nameof(IsLoadedCanConfigValid));
        }
    }


    public bool IsCurrentStandaloneLoggingConfigValid
    {
        get
        {
            return isCurrentStandaloneLoggingConfigValid;
        }
        set
        {
            isCurrentStandaloneLoggingConfigValid = value;

            OnPropertyChanged(nameof(IsCurrentStandaloneLoggingConfigValid));
        }
    }

    public bool IsLoadedStandaloneLoggingConfigValid
    {
        get 
        { 
            return isLoadedStandaloneLoggingConfigValid; 
        }
        set
        {
            isLoadedStandaloneLoggingConfigValid = value;
            
            OnPropertyChanged(nameof(IsLoadedStandaloneLoggingConfigValid));
        }
    }

    public int SelectedFirmwareId
    {
        get
        {
            return selectedFirmwareId; 
        }
        set
        {
            selectedFirmwareId = value;
            
            OnPropertyChanged(nameof(SelectedFirmwareId));
        }
    }

    /// <summary>
    /// Derived from SelectedFirmwareId on each read and raises no change notification of its own.
    /// Any id other than 1, including 0, gives false.
    /// </summary>
    public bool UseLoadedFirmware => SelectedFirmwareId == 1;

    /// <summary>
    /// Both selected-config properties are recomputed from the selection flags on each read, and
    /// are null when neither flag of a pair is set.
    /// </summary>
    public CanConfig SelectedCanConfig => GetSelectedCanConfig();

    public EcuLogConfig SelectedStandaloneLoggingConfig => GetSelectedStandaloneLoggingConfig();
    #endregion PROPERTIES

    #region PROPERTY_CHANGED

    /// <summary>
    /// The accessors update the backing delegate with a compare-and-swap loop. Each pass builds the
    /// combined or reduced delegate from a snapshot and installs it only if the field still holds
    /// that snapshot; otherwise it takes the newer value returned by CompareExchange and retries.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            System.ComponentModel.PropertyChangedEventHandler handlers = propertyChanged;
            System.ComponentModel.PropertyChangedEventHandler orig;

            do
            {
                orig = handlers;
                var desired = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(orig, value);

                handlers = System.Threading.Interlocked.CompareExchange(ref propertyChanged, desired, orig);

            } while (handlers != orig);
        }
        remove
        {
            System.ComponentModel.PropertyChangedEventHandler handlers = propertyChanged;
            System.ComponentModel.PropertyChangedEventHandler orig;

            do
            {
                orig = handlers;
                var desired = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(orig, value);

                handlers = System.Threading.Interlocked.CompareExchange(ref propertyChanged, desired, orig);

            } while (handlers != orig);
        }
    }

    protected void OnPropertyChanged(string propName)
    {
        // The handler list is read into a local once, so a removal between the null check and the
        // call cannot leave a null to invoke.
        var handler = 
            propertyChanged;
        
        if (handler is null) 
            return;
        
        handler(this, new System.ComponentModel.PropertyChangedEventArgs(propName));
    }
    #endregion PROPERTY_CHANGED

    #region METHODS

    /// <summary>
    /// This runs only from the constructor, so the displayed names are not refreshed afterwards.
    /// </summary>
    private void UpdateTuneNames()
    {
        this.CurrentTuneName = 
            this.activeTune.blpy();
        
        this.LoadedTuneName = 
            this.loadedTune.blpy();
    }

    /// <summary>
    /// A null tune counts as having no valid config instead of throwing.
    /// </summary>
    private bool HasValidCanConfig(Tune? tune)
    { 
        return tune?.HasValidCanConfig() ?? false;
    }

    private bool HasValidStandaloneLoggingConfig(Tune? tune)
    {
        return tune?.HasValidStandaloneLoggingConfig() ?? false;
    }

    /// <summary>
    /// If both flags were true, the active tune would win because it is checked first, but the
    /// setters do not let both stay true.
    /// </summary>
    private CanConfig? GetSelectedCanConfig()
    {
        if (false == IsCurrentCanConfigSelected && 
            false == IsLoadedCanConfigSelected)
        { 
            return null;
        }

        if (IsCurrentCanConfigSelected)
            return this.activeTune.blqb();


        if (IsLoadedCanConfigSelected)
            return this.loadedTune.blqb();
        
        return null;
    }

    private EcuLogConfig? GetSelectedStandaloneLoggingConfig()
    {
        if (false == IsCurrentStandaloneLoggingConfigSelected && 
            false == IsLoadedStandaloneLoggingConfigSelected)
        { 
            return null;
        }

        if (IsCurrentStandaloneLoggingConfigSelected)
            return this.activeTune.blqc();


        if (IsLoadedStandaloneLoggingConfigSelected)
            return this.loadedTune.blqc();
        
        return null;
    }

    private void UpdateTuneVersions()
    {
        var currentWorkflowInfo = 
            this.activeTune.blrk(false);
        
        var loadedWorkflowInfo = 
            this.loadedTune.blrk(false);
        
        this.CurrentTuneVersion 
            = currentWorkflowInfo.angn().bmwl();
        
        this.LoadedTuneVersion 
            = loadedWorkflowInfo.angn().bmwl();
    }

    #endregion METHODS

    #region EVENT_HANDLERS
    
    /// <summary>
    /// Setting DialogResult on a window opened with ShowDialog closes it, so both branches end the
    /// dialog. In the tune-switch case, answering No closes it with DialogResult false.
    /// </summary>
    private void OnConfirmButtonClick(object sender, System.Windows.RoutedEventArgs e)
    {
        if (this.isCurrentTuneSwitch)
        {
            var result = System.Windows.MessageBox.Show(
                "Mit [Nein] verbleibt das Steuergerät im Ankommunikationszustand.",
                "Frage",
                System.Windows.MessageBoxButton.YesNo,
                System.Windows.MessageBoxImage.Information);

            this.DialogResult = result == System.Windows.MessageBoxResult.Yes;

            return;
        }

        this.DialogResult = true;
    }
    #endregion EVENT_HANDLERS
}
