using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace App.Charting
{
    public sealed partial class CalibrationWindow : Window, INotifyPropertyChanged
    {
        private Tune tune;

        private string tps1AxisTable = Localizer.vqk(2071453237);

        private string tps2AxisTable = Localizer.vqk(2071453645);

        private string tps1ValueTable = Localizer.vqk(2071453669);

        private string tps2ValueTable = Localizer.vqk(2071453619);

        private string altTps1AxisTable = Localizer.vqk(2071453513);

        private string altTps2AxisTable = Localizer.vqk(2071453470);

        private string altTps1ValueTable = Localizer.vqk(2071453487);

        private string altTps2ValueTable = Localizer.vqk(2071452914);

        private string throttleTypeTable = Localizer.vqk(2071452801);

        private double throttleType;

        private UnitDefinition tps1AxisUnit;

        private UnitDefinition tps2AxisUnit;

        private UnitDefinition tps1ValueUnit;

        private UnitDefinition tps2ValueUnit;

        private UnitDefinition altTps1AxisUnit;

        private UnitDefinition altTps2AxisUnit;

        private UnitDefinition altTps1ValueUnit;

        private UnitDefinition altTps2ValueUnit;

        private int selectedCalibrationType;

        private bool progressVisible;

        private bool isCalibrationTypeGroupEnabled;

        private bool calibrationStarted;

        private bool startAgainVisible;

        private string progressStatus;

        private int selectedStep;

        private string firstManualStepButtonText;

        private bool firstManualStepButtonEnabled;

        private string secondManualStepButtonText;

        private string errorMessage;

        private bool secondManualStepButtonEnabled;

        // Summary:
        //     Initializes a new instance of the Calibration class.
        public CalibrationWindow(Tune tune)
        {
            InitializeComponent();
            // The window is its own binding source. Every property setter raises PropertyChanged
            // so the XAML bindings refresh.
            DataContext = this;
            this.tune = tune;
            // Setting this through the property runs ResetCalibrationProgress, so the window opens
            // on step 0.
            SelectedCalibrationType = 0;
            IsCalibrationTypeGroupEnabled = true;
            StartAgainVisible = false;
            // Preferred units are resolved once here and reused for every later read and write.
            tps1AxisUnit = UnitConverter.abpj(MainWindow2.GetUserPreferences().GetPreferredUnit(tps1AxisTable), true);
            tps2AxisUnit = UnitConverter.abpj(MainWindow2.GetUserPreferences().GetPreferredUnit(tps2AxisTable), true);
            tps1ValueUnit = UnitConverter.abpj(MainWindow2.GetUserPreferences().GetPreferredUnit(tps1ValueTable), true);
            tps2ValueUnit = UnitConverter.abpj(MainWindow2.GetUserPreferences().GetPreferredUnit(tps2ValueTable), true);
            altTps1AxisUnit = UnitConverter.abpj(MainWindow2.GetUserPreferences().GetPreferredUnit(altTps1AxisTable), true);
            altTps2AxisUnit = UnitConverter.abpj(MainWindow2.GetUserPreferences().GetPreferredUnit(altTps2AxisTable), true);
            altTps1ValueUnit = UnitConverter.abpj(MainWindow2.GetUserPreferences().GetPreferredUnit(altTps1ValueTable), true);
            altTps2ValueUnit = UnitConverter.abpj(MainWindow2.GetUserPreferences().GetPreferredUnit(altTps2ValueTable), true);
            UnitDefinition throttleTypeUnit = UnitConverter.abpj(MainWindow2.GetUserPreferences().GetPreferredUnit(throttleTypeTable), true);
            // The throttle type is read through the same unit conversion as other table values,
            // then cast to int where it is compared.
            throttleType = ChartHelper.aixr(throttleTypeTable, throttleTypeUnit, this.tune);
        }

        // Summary:
        //     Gets or sets a value representing the currently selected calibration type.
        public int SelectedCalibrationType
        {
            get
            {
                return selectedCalibrationType;
            }
            set
            {
                selectedCalibrationType = value;
                RaisePropertyChanged(Localizer.vqk(2071452840));
                // Changing the selection always resets the wizard to its first step and hides
                // Start again.
                ResetCalibrationProgress();
            }
        }

        // Summary:
        //     Gets or sets a value indicating whether the progress bar is visible or not.
        public bool ProgressVisible
        {
            get
            {
                return progressVisible;
            }
            set
            {
                progressVisible = value;
                RaisePropertyChanged(Localizer.vqk(2071452746));
            }
        }

        // Summary:
        //     Gets or sets a value indicating the selection for the calibration type is enabled.
        public bool IsCalibrationTypeGroupEnabled
        {
            get
            {
                return isCalibrationTypeGroupEnabled;
            }
            set
            {
                isCalibrationTypeGroupEnabled = value;
                RaisePropertyChanged(Localizer.vqk(2071452796));
            }
        }

        // Summary:
        //     Gets or sets a value indicating whether the calibration progress has started
        //     or not.
        public bool CalibrationStarted
        {
            get
            {
                return calibrationStarted;
            }
            set
            {
                calibrationStarted = value;
                RaisePropertyChanged(Localizer.vqk(2071452688));
            }
        }

        // Summary:
        //     Gets or sets a value indicating whether the start again button is visible or
        //     not.
        public bool StartAgainVisible
        {
            get
            {
                return startAgainVisible;
            }
            set
            {
                startAgainVisible = value;
                RaisePropertyChanged(Localizer.vqk(2071452729));
            }
        }

        // Summary:
        //     Gets or sets a value indicating the calibration status.
        public string ProgressStatus
        {
            get
            {
                return progressStatus;
            }
            set
            {
                progressStatus = value;
                RaisePropertyChanged(Localizer.vqk(2071452705));
            }
        }

        // Summary:
        //     Gets or sets a value that represents the current TPS calibration step.
        public int SelectedStep
        {
            get
            {
                return selectedStep;
            }
            set
            {
                selectedStep = value;
                RaisePropertyChanged(Localizer.vqk(2071453130));
            }
        }

        // Summary:
        //     Gets or sets the text that is being displayed on the first manual step button.
        public string FirstManualStepButtonText
        {
            get
            {
                return firstManualStepButtonText;
            }
            set
            {
                firstManualStepButtonText = value;
                RaisePropertyChanged(Localizer.vqk(2071453177));
            }
        }

        // Summary:
        //     Gets or sets a value indicating whether the first manual step button is enabled
        //     or not.
        public bool FirstManualStepButtonEnabled
        {
            get
            {
                return firstManualStepButtonEnabled;
            }
            set
            {
                firstManualStepButtonEnabled = value;
                RaisePropertyChanged(Localizer.vqk(2071453081));
            }
        }

        // Summary:
        //     Gets or sets the text that is being displayed on the second manual step button.
        public string SecondManualStepButtonText
        {
            get
            {
                return secondManualStepButtonText;
            }
            set
            {
                secondManualStepButtonText = value;
                RaisePropertyChanged(Localizer.vqk(2071453116));
            }
        }

        // Summary:
        //     Gets or sets the error message displayed when an error occurs during calibration.
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
                RaisePropertyChanged(Localizer.vqk(2071453021));
            }
        }

        // Summary:
        //     Gets or sets a value indicating whether the second manual step button is enabled
        //     or not.
        public bool SecondManualStepButtonEnabled
        {
            get
            {
                return secondManualStepButtonEnabled;
            }
            set
            {
                secondManualStepButtonEnabled = value;
                RaisePropertyChanged(Localizer.vqk(2071452992));
            }
        }

        // Summary:
        //     Occurs when a property value changes.
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // Summary:
        //     Sets the default values for calibration progress.
        private void ResetCalibrationProgress()
        {
            StartAgainVisible = false;
            // Types 0 and 1 start from the automatic start tab. All other types, including 3,
            // start from the manual start tab.
            switch (SelectedCalibrationType)
            {
                case 0:
                case 1:
                    ShowStartStep();
                    break;
                default:
                    ShowManualStartStep();
                    break;
            }
        }

        // Summary:
        //     Checks the throttle type, starts the calibration and waits for its result.
        private async void StartCalibrationButton_Click(object sender, RoutedEventArgs e)
        {
            if (!IsValid())
            {
                ShowUnavailableStep();
                return;
            }
            // throttleType is read once in the constructor and cast to int, so later changes to
            // the tune are not seen by this window.
            string currentType = EnumDescriptions.GetDescription((Enum)(ThrottleType)(int)throttleType, false);
            string requiredType = SelectedCalibrationType == 0
                ? EnumDescriptions.GetDescription((Enum)ThrottleType.DriveByWire, false)
                : EnumDescriptions.GetDescription((Enum)ThrottleType.DualThrottleBody, false);
            string message = Localizer.vqk(2071449872) + currentType + Localizer.vqk(2071453439) + requiredType + Localizer.vqk(2071453330);
            // Type 0 accepts only throttle type 0, and type 1 accepts only throttle type 2. Other
            // calibration types skip this check here.
            if ((SelectedCalibrationType == 0 && (int)throttleType != 0) || (SelectedCalibrationType == 1 && (int)throttleType != 2))
            {
                MessageBox.Show(message, Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            CalibrationStarted = tune.aasi(SelectedCalibrationType) == ResultCode.OK;
            SetCalibrationRunning(CalibrationStarted);
            ProgressStatus = Localizer.vqk(2071453346);
            if (!CalibrationStarted)
            {
                ShowError(Localizer.vqk(2071453267));
                return;
            }
            CalibrationState state = CalibrationState.Pending;
            ProgressStatus = EnumDescriptions.GetDescription((Enum)state, false);
            // Polls every 200 ms until a final state arrives or CalibrationStarted becomes false,
            // for example when the window is closed. Leaving the loop while still Pending falls
            // through to the generic error.
            while (CalibrationStarted && state != CalibrationState.CalibrationSuccessful && state != CalibrationState.CalibrationFailed)
            {
                CalibrationResult result;
                try
                {
                    result = tune.blsh();
                }
                catch
                {
                    ShowError(Localizer.vqk(2071449603));
                    return;
                }
                if (result.OperationResult() == ResultCode.OK)
                {
                    // A null payload ends the run with an error rather than indexing into it.
                    if (result.OperationResponse() == null)
                    {
                        SetCalibrationRunning(false);
                        ShowError(Localizer.vqk(2071450095));
                        return;
                    }
                    // Only the first byte of the result is read as the state. A value outside
                    // CalibrationState leaves the previous state in place and shows an error.
                    if (Enum.IsDefined(typeof(CalibrationState), (int)result.OperationResponse()[0]))
                    {
                        state = (CalibrationState)result.OperationResponse()[0];
                        ProgressStatus = EnumDescriptions.GetDescription((Enum)state, false);
                    }
                    else
                    {
                        ShowError(Localizer.vqk(2071449999));
                    }
                }
                else
                {
                    SetCalibrationRunning(false);
                    ShowError(Localizer.vqk(2071449951) + result.OperationResult().ToString());
                    return;
                }
                await Task.Delay(200);
            }
            if (state == CalibrationState.CalibrationFailed)
            {
                ShowError(Localizer.vqk(2071449926));
            }
            else if (state == CalibrationState.CalibrationSuccessful)
            {
                ShowProgressStep();
                await LoadCalibrationDataAsync();
            }
            else
            {
                ShowError(null);
            }
        }

        // Summary:
        //     Checks the throttle type and starts the first manual step of the calibration.
        private async void FirstManualButton_Click(object sender, RoutedEventArgs e)
        {
            if (!IsValid())
            {
                ShowUnavailableStep();
                return;
            }
            string currentType = EnumDescriptions.GetDescription((Enum)(ThrottleType)(int)throttleType, false);
            string requiredType = EnumDescriptions.GetDescription((Enum)ThrottleType.DriveByCable, false);
            string message = Localizer.vqk(2071449872) + currentType + Localizer.vqk(2071453439) + requiredType + Localizer.vqk(2071453286);
            // Only type 2 is required to be drive-by-cable. Type 3 also reaches this handler
            // through the manual start step, but is not checked.
            if (SelectedCalibrationType == 2 && (int)throttleType != 1)
            {
                MessageBox.Show(message, Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            CalibrationStarted = tune.aasi(SelectedCalibrationType) == ResultCode.OK;
            // Unlike SetCalibrationRunning, this leaves the progress bar hidden while the manual
            // steps run.
            SetCalibrationStarted(CalibrationStarted);
            if (!CalibrationStarted)
            {
                ShowError(Localizer.vqk(2071453267));
                return;
            }
            ShowFirstManualStep();
            // The button stays disabled for a 3 s countdown before the next step can be triggered.
            FirstManualStepButtonEnabled = false;
            int countdown = 3;
            while (countdown > 0)
            {
                FirstManualStepButtonText = Localizer.vqk(2071176140) + countdown.ToString() + Localizer.vqk(2071449771);
                await Task.Delay(1000);
                countdown--;
            }
            FirstManualStepButtonText = Localizer.vqk(2071449765);
            FirstManualStepButtonEnabled = true;
        }

        // Summary:
        //     Checks the TPS sweeps and starts the second manual step of the calibration.
        private async void SecondManualButton_Click(object sender, RoutedEventArgs e)
        {
            if (!IsValid())
            {
                ShowUnavailableStep();
                return;
            }
            // The sweep check runs before the 3 s wait, so the wait only delays showing a result
            // that is already known.
            bool sweepsValid = AreTpsSweepsValid();
            ProgressVisible = true;
            ProgressStatus = Localizer.vqk(2071449818);
            int countdown = 3;
            while (countdown > 0)
            {
                await Task.Delay(1000);
                countdown--;
            }
            if (!sweepsValid)
            {
                ProgressVisible = false;
                ShowError(Localizer.vqk(2071449798));
                return;
            }
            ProgressVisible = false;
            ShowSecondManualStep();
            SecondManualStepButtonEnabled = false;
            // The final manual step uses a longer 5 s countdown before its button is enabled.
            countdown = 5;
            while (countdown > 0)
            {
                SecondManualStepButtonText = Localizer.vqk(2071176140) + countdown.ToString() + Localizer.vqk(2071449771);
                await Task.Delay(1000);
                countdown--;
            }
            SecondManualStepButtonText = Localizer.vqk(2071449765);
            SecondManualStepButtonEnabled = true;
        }

        // Summary:
        //     Returns to default control mode and waits for the ECU to finish the calibration.
        private async void AutoCalibrationButton_Click(object sender, RoutedEventArgs e)
        {
            if (!IsValid())
            {
                ShowUnavailableStep();
                return;
            }
            // Ends manual control before polling. On failure, no polling happens.
            if (!ResetControl())
            {
                ShowError(Localizer.vqk(2071449680));
                return;
            }
            ShowProgressStep();
            // Waits 5 s before the first status poll.
            await Task.Delay(5000);
            CalibrationState state = CalibrationState.Pending;
            // Depends on CalibrationStarted still being true from the first manual step. If it is
            // false, the loop is skipped and the generic error is shown.
            while (CalibrationStarted && state != CalibrationState.CalibrationSuccessful && state != CalibrationState.CalibrationFailed)
            {
                CalibrationResult result;
                try
                {
                    result = tune.blsh();
                }
                catch
                {
                    ShowError(Localizer.vqk(2071449603));
                    return;
                }
                if (result.OperationResult() == ResultCode.OK)
                {
                    if (result.OperationResponse() == null)
                    {
                        SetCalibrationRunning(false);
                        ShowError(Localizer.vqk(2071450095));
                        return;
                    }
                    if (Enum.IsDefined(typeof(CalibrationState), (int)result.OperationResponse()[0]))
                    {
                        state = (CalibrationState)result.OperationResponse()[0];
                        ProgressStatus = EnumDescriptions.GetDescription((Enum)state, false);
                    }
                    else
                    {
                        ShowError(Localizer.vqk(2071449999));
                    }
                }
                else
                {
                    SetCalibrationRunning(false);
                    ShowError(Localizer.vqk(2071449951) + result.OperationResult().ToString());
                    return;
                }
                await Task.Delay(200);
            }
            if (state == CalibrationState.CalibrationFailed)
            {
                ShowError(Localizer.vqk(2071449926));
            }
            else if (state == CalibrationState.CalibrationSuccessful)
            {
                await LoadCalibrationDataAsync();
            }
            else
            {
                ShowError(null);
            }
        }

        // Summary:
        //     Reads the calibration data from the ECU and applies it to the tune.
        private async Task LoadCalibrationDataAsync()
        {
            if (!IsValid())
            {
                ShowUnavailableStep();
                return;
            }
            CalibrationResult result;
            try
            {
                result = tune.blsd();
            }
            catch
            {
                ShowError(Localizer.vqk(2071450455));
                return;
            }
            // A non-OK code and a missing payload produce the same message as an exception from
            // tune.blsd().
            if (result.OperationResult() != ResultCode.OK || result.OperationResponse() == null)
            {
                ShowError(Localizer.vqk(2071450455));
                return;
            }
            bool failed = false;
            string failureMessage = string.Empty;
            try
            {
                ApplyTpsSweepLimits(result.OperationResponse());
            }
            catch (Exception ex)
            {
                failureMessage = ex.Message;
                ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex);
                failed = true;
            }
            // Pauses 1 s before showing the outcome, whether it succeeded or failed.
            await Task.Delay(1000);
            if (failed)
            {
                ShowError(Localizer.vqk(2071450396) + failureMessage);
            }
            else
            {
                ShowSuccessStep();
            }
        }

        // Summary:
        //     Computes the TPS sweep limits from the calibration data received by the ECU.
        //
        // Parameters:
        //   data:
        //     Four big-endian single values: two sweep limits of the first sensor followed
        //     by two sweep limits of the second sensor.
        private void ApplyTpsSweepLimits(byte[] data)
        {
            // Needs at least 16 bytes. A shorter array makes Take return fewer than four bytes,
            // and BitConverter.ToSingle then throws. LoadCalibrationDataAsync catches that and
            // shows it as an apply failure.
            byte[] tps1StartBytes = data.Take(4).ToArray();
            byte[] tps1EndBytes = data.Skip(4).Take(4).ToArray();
            byte[] tps2StartBytes = data.Skip(8).Take(4).ToArray();
            byte[] tps2EndBytes = data.Skip(12).Take(4).ToArray();
            // The ECU sends each value big-endian, so the bytes are reversed before BitConverter
            // reads them in host order. This assumes a little-endian host. For example, 3F 80 00
            // 00 reverses to 00 00 80 3F, which reads as 1.0f.
            float tps1Start = BitConverter.ToSingle(Enumerable.Reverse(tps1StartBytes).ToArray(), 0);
            float tps1End = BitConverter.ToSingle(Enumerable.Reverse(tps1EndBytes).ToArray(), 0);
            float tps2Start = BitConverter.ToSingle(Enumerable.Reverse(tps2StartBytes).ToArray(), 0);
            float tps2End = BitConverter.ToSingle(Enumerable.Reverse(tps2EndBytes).ToArray(), 0);
            // Only calibration type 3 writes to the alternate sensor tables and units. Every other
            // type uses the primary ones.
            string tps1Axis = ((SelectedCalibrationType == 3) ? altTps1AxisTable : tps1AxisTable);
            string tps2Axis = ((SelectedCalibrationType == 3) ? altTps2AxisTable : tps2AxisTable);
            string tps1Values = ((SelectedCalibrationType == 3) ? altTps1ValueTable : tps1ValueTable);
            string tps2Values = ((SelectedCalibrationType == 3) ? altTps2ValueTable : tps2ValueTable);
            UnitDefinition tps1AxisUnitToUse = ((SelectedCalibrationType == 3) ? altTps1AxisUnit : tps1AxisUnit);
            UnitDefinition tps2AxisUnitToUse = ((SelectedCalibrationType == 3) ? altTps2AxisUnit : tps2AxisUnit);
            UnitDefinition tps1ValueUnitToUse = ((SelectedCalibrationType == 3) ? altTps1ValueUnit : tps1ValueUnit);
            UnitDefinition tps2ValueUnitToUse = ((SelectedCalibrationType == 3) ? altTps2ValueUnit : tps2ValueUnit);
            // The axis is always written in ascending order, and the value column is flipped to
            // match. A sensor whose start reading is below its end reading maps its lower voltage
            // to 100 and its higher voltage to 0. Equal readings take the else branch and give an
            // axis with two identical points.
            if (tps1Start < tps1End)
            {
                ChartHelper.aixr(tps1Axis, new double[2] { tps1Start, tps1End }, tps1AxisUnitToUse, tune);
                ChartHelper.aixr(tps1Values, new double[2, 1] { { 100.0 }, { 0.0 } }, tps1ValueUnitToUse, tune);
            }
            else
            {
                ChartHelper.aixr(tps1Axis, new double[2] { tps1End, tps1Start }, tps1AxisUnitToUse, tune);
                ChartHelper.aixr(tps1Values, new double[2, 1] { { 0.0 }, { 100.0 } }, tps1ValueUnitToUse, tune);
            }
            // The second sensor follows the same ordering rule as the first, independently of it.
            if (tps2Start < tps2End)
            {
                ChartHelper.aixr(tps2Axis, new double[2] { tps2Start, tps2End }, tps2AxisUnitToUse, tune);
                ChartHelper.aixr(tps2Values, new double[2, 1] { { 100.0 }, { 0.0 } }, tps2ValueUnitToUse, tune);
            }
            else
            {
                ChartHelper.aixr(tps2Axis, new double[2] { tps2End, tps2Start }, tps2AxisUnitToUse, tune);
                ChartHelper.aixr(tps2Values, new double[2, 1] { { 0.0 }, { 100.0 } }, tps2ValueUnitToUse, tune);
            }
            // Axis tables are passed true and value tables false. This is the only place the
            // layout is told about the changed tables.
            MainWindow2.GetLayout().zhn().jix(tps1Axis, true);
            MainWindow2.GetLayout().zhn().jix(tps2Axis, true);
            MainWindow2.GetLayout().zhn().jix(tps1Values, false);
            MainWindow2.GetLayout().zhn().jix(tps2Values, false);
        }

        // Summary:
        //     Determines whether the TPS sweeps are valid.
        private bool AreTpsSweepsValid()
        {
            return tune.blry() == ResultCode.OK;
        }

        // Summary:
        //     Stops the calibration progress and returns to default control mode.
        //
        // Returns:
        //     A value indicating whether control reset has been successful or not.
        private bool ResetControl()
        {
            return tune.blsc() == ResultCode.OK;
        }

        // Summary:
        //     Handles the Closing event of the Window control.
        //
        // Parameters:
        //   sender:
        //     The source of the event.
        //
        //   e:
        //     The System.ComponentModel.CancelEventArgs instance containing the event data.
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!CalibrationStarted)
            {
                return;
            }
            // Closing prompts only while a calibration is running. Answering No cancels the close,
            // and answering Yes stops the run before calling tune.blsi().
            if (MessageBox.Show(Localizer.vqk(2071453028), Localizer.vqk(2071452976), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
            {
                e.Cancel = true;
                return;
            }
            // Clearing CalibrationStarted here also ends any polling loop still waiting on its
            // delay.
            SetCalibrationRunning(false);
            tune.blsi();
        }

        // Summary:
        //     Handles the Click event of the btnCancel control.
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // Summary:
        //     Enables or disables the window controls based on the specified selection.
        //
        // Parameters:
        //   running:
        //     A value indicating whether the calibration is running.
        private void SetCalibrationRunning(bool running)
        {
            // Hides the progress bar and unlocks the type selection whenever running is false.
            ProgressVisible = running;
            IsCalibrationTypeGroupEnabled = !running;
            CalibrationStarted = running;
        }

        // Summary:
        //     Sets the default control based on the selection.
        //
        // Parameters:
        //   started:
        //     A value indicating whether the calibration has started.
        private void SetCalibrationStarted(bool started)
        {
            IsCalibrationTypeGroupEnabled = !started;
            CalibrationStarted = started;
        }

        // Summary:
        //     Updates the window state for the current step.
        private void UpdateStepState()
        {
            // Steps 5 (success) and 6 (error) end the run, unlock the type selection and offer
            // Start again.
            if (SelectedStep == 5 || SelectedStep == 6)
            {
                SetCalibrationRunning(false);
                StartAgainVisible = true;
            }
            // Step 7 locks the type selection without offering Start again, so only Cancel
            // remains.
            if (SelectedStep == 7)
            {
                IsCalibrationTypeGroupEnabled = false;
                CalibrationStarted = false;
            }
        }

        // Summary:
        //     Sets the step to start the calibration of the selected throttle type.
        private void ShowStartStep()
        {
            SelectedStep = 0;
            UpdateStepState();
        }

        // Summary:
        //     Sets the step to start a manual calibration.
        private void ShowManualStartStep()
        {
            SelectedStep = 1;
            UpdateStepState();
        }

        // Summary:
        //     Sets the step of the first manual calibration step.
        private void ShowFirstManualStep()
        {
            SelectedStep = 2;
            UpdateStepState();
        }

        // Summary:
        //     Sets the step of the second manual calibration step.
        private void ShowSecondManualStep()
        {
            SelectedStep = 3;
            UpdateStepState();
        }

        // Summary:
        //     Sets the step to show that the calibration is in progress.
        private void ShowProgressStep()
        {
            SelectedStep = 4;
            UpdateStepState();
        }

        // Summary:
        //     Sets the step to show that the calibration has completed successfully.
        private void ShowSuccessStep()
        {
            SelectedStep = 5;
            UpdateStepState();
        }

        // Summary:
        //     Sets the step to show that an error has occurred.
        //
        // Parameters:
        //   message:
        //     An error message.
        private void ShowError(string message)
        {
            // A null or whitespace message is replaced by the default error text, so the error tab
            // is never blank.
            ErrorMessage = (string.IsNullOrWhiteSpace(message) ? Localizer.vqk(2071452383) : message);
            // Step numbers are tab indexes in calibrationTabs, from 0 (start) to 7 (unavailable).
            // Reordering the tabs changes what each step shows.
            SelectedStep = 6;
            UpdateStepState();
        }

        // Summary:
        //     Sets the step to show that calibration is not available.
        private void ShowUnavailableStep()
        {
            SelectedStep = 7;
            UpdateStepState();
        }

        // Summary:
        //     Validates that all required data is provided for starting the calibration.
        //
        // Returns:
        //     true if the instance is valid; otherwise false.
        private bool IsValid()
        {
            // Both tune checks are evaluated on every call, so the result can change while the
            // window is open.
            return tune != null && tune.aasr() && !tune.aass();
        }

        // Summary:
        //     Handles the Click event of the btnStartAgain control.
        private void StartAgainButton_Click(object sender, RoutedEventArgs e)
        {
            // Returns to the first step for the currently selected type.
            StartAgainVisible = false;
            ResetCalibrationProgress();
        }
    }
}
