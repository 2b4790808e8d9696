/*
 * Backs a WPF window where a user reads two RTF agreements, fills in a contact and vehicle form,
 * requests an unlock code over HTTP, then applies that code through the Tune passed to the
 * constructor. The window binds to itself. Each form property setter raises PropertyChanged and
 * most re-run UpdateUIState, which decides whether the request button is enabled. After a
 * successful request, a 30-second countdown blocks another request, and entering a code enables
 * the unlock step. The unlock runs on a worker thread and closes the window when it succeeds.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;


namespace App.Charting
{
    public sealed partial class UnlockWindow : Window, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backs both IsAgreementAccepted and IsTermsAndConditionsAccepted, so setting either one
        /// changes what the other returns.
        /// </summary>
        private bool _isAgreementAccepted;
        private bool _isEulaAccepted;
        private bool _isUnlockTextBoxEnabled;
        private bool _isGettingTheUnlockCodeButtonEnabled;
        private bool _IsSendInfoLoading;
        private bool _isUnlockingLoading;
        private bool _isUnlockButtonEnabled;
        private bool _isEcuUnlocked;
        private bool _isTermsAndConditionCheckboxEnabled;
        private bool _isEulaCheckboxEnabled;
        private string _firstName;
        private string _lastName;
        private string _companyName;
        private string _email;
        private Tune _viewModel;
        /// <summary>
        /// Filled by GetTheUnlockCodeButtonClicked just before the request is sent, and read with
        /// .Value by GetUnlockCodeRequestAsync, which runs only after a non-null check.
        /// </summary>
        private uint? _productId;
        private string _selectedEngine;
        private string _selectedTransmission;
        private string _selectedVehicleUsage;
        private FlowDocument _condition;
        private FlowDocument _eula;
        private string _unlockCode;
        private string _sendInfoButtonText;
        /// <summary>
        /// True only while the post-request countdown runs, so any UpdateUIState call triggered by
        /// form edits in that time keeps the request button disabled.
        /// </summary>
        private bool _isSendingInfoButtonDisabled;
        private bool _isEmailValid;

        public UnlockWindow(Tune vm)
        {

            InitializeComponent();
            // The XAML bindings resolve against this window's own properties, which is why every
            // setter raises PropertyChanged.
            DataContext = this;
            _viewModel = vm;

            // LoadRtf returns null on any load failure, so either agreement document can be null
            // after construction.
            TermsAndCondition = LoadRtf("pack://application:,,,/Horse_Handling_and_Validation_Tool_Terms.rtf");
            EULA = LoadRtf("pack://application:,,,/EULA.rtf");
            // Same caption that the countdown restores when it finishes.
            SendInfoButtonText = "Get the unlock code";
        }


        #region Properties

        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // With no bound subscribers there is nothing to notify, so the method returns without
            // building event args.
            if (PropertyChanged == null) return;

            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Indicates if the user has accepted the agreement.
        /// </summary>
        public bool IsAgreementAccepted
        {
            get => _isAgreementAccepted;
            set
            {
                _isAgreementAccepted = value;
                OnPropertyChanged(nameof(IsAgreementAccepted));

                // Re-evaluates the request button, since acceptance is one of its conditions.
                UpdateUIState();
            }
        }

        /// <summary>
        /// Indicates if the button for getting the unlock code is enabled.
        /// </summary>
        public bool IsGettingTheUnlockCodeButtonEnabled
        {
            get => _isGettingTheUnlockCodeButtonEnabled;
            set
            {
                _isGettingTheUnlockCodeButtonEnabled = value;
                OnPropertyChanged(nameof(IsGettingTheUnlockCodeButtonEnabled));
            }
        }

        public bool IsUnlockButtonEnabled
        {
            get => _isUnlockButtonEnabled;
            set
            {
                _isUnlockButtonEnabled = value;
                OnPropertyChanged(nameof(IsUnlockButtonEnabled));
            }
        }

        /// <summary>
        /// Indicates if the TextBox for unlock code is enabled.
        /// </summary>
        public bool IsUnlockTextBoxEnabled
        {
            get => _isUnlockTextBoxEnabled;
            set
            {
                _isUnlockTextBoxEnabled = value;
                OnPropertyChanged(nameof(IsUnlockTextBoxEnabled));
            }
        }

        /// <summary>
        /// Shares the field with IsAgreementAccepted. This setter notifies AreAgreementsAccepted
        /// but does not call UpdateUIState, so the request button is recalculated only on the next
        /// form change that does.
        /// </summary>
        public bool IsTermsAndConditionsAccepted
        {
            get => _isAgreementAccepted;
            set
            {
                _isAgreementAccepted = value;

                OnPropertyChanged(nameof(IsTermsAndConditionsAccepted));
                OnPropertyChanged(nameof(AreAgreementsAccepted));
            }
        }

        public bool IsEulaAccepted
        {
            get => _isEulaAccepted;
            set
            {
                _isEulaAccepted = value;

                OnPropertyChanged(nameof(IsEulaAccepted));
                OnPropertyChanged(nameof(AreAgreementsAccepted));
            }
        }

        /// <summary>
        /// Has no setter of its own; the two acceptance setters raise its change notification so
        /// that bindings re-read it.
        /// </summary>
        public bool AreAgreementsAccepted => IsTermsAndConditionsAccepted && IsEulaAccepted;

        /// <summary>
        /// Indicates if the sending of the info is in progress.
        /// </summary>
        public bool IsSendInfoLoading
        {
            get => _IsSendInfoLoading;
            set
            {
                _IsSendInfoLoading = value;
                OnPropertyChanged(nameof(IsSendInfoLoading));
            }
        }

        /// <summary>
        /// Indicates if the unlocking process is loading.
        /// </summary>
        public bool IsUnlockingLoading
        {
            get => _isUnlockingLoading;
            set
            {
                _isUnlockingLoading = value;
                OnPropertyChanged(nameof(IsUnlockingLoading));
            }
        }

        /// <summary>
        /// Indicates if the Control Unit of Engine is unlocked.
        /// </summary>
        public bool IsEcuUnlocked
        {
            get => _isEcuUnlocked;
            set
            {
                _isEcuUnlocked = value;
                OnPropertyChanged(nameof(IsEcuUnlocked));
            }
        }

        public bool IsTermsAndConditionCheckboxEnabled
        {
            get => _isTermsAndConditionCheckboxEnabled;
            set
            {
                _isTermsAndConditionCheckboxEnabled = value;
                OnPropertyChanged(nameof(IsTermsAndConditionCheckboxEnabled));
            }
        }

        public bool IsEulaCheckboxEnabled
        {
            get => _isEulaCheckboxEnabled;
            set
            {
                _isEulaCheckboxEnabled = value;
                OnPropertyChanged(nameof(IsEulaCheckboxEnabled));
            }
        }

        public FlowDocument TermsAndCondition
        {
            get => _condition;
            set
            {
                _condition = value;

                OnPropertyChanged(nameof(TermsAndCondition));
            }
        }

        public FlowDocument EULA
        {
            get => _eula;
            set
            {
                _eula = value;
                OnPropertyChanged(nameof(EULA));
            }
        }


        public string FirstName
        {
            get => _firstName;
            set
            {
                _firstName = value;
                OnPropertyChanged(nameof(FirstName));

                // A whitespace-only name counts as empty for UpdateUIState.
                UpdateUIState();
            }
        }

        public string LastName
        {
            get => _lastName;
            set
            {
                _lastName = value;
                OnPropertyChanged(nameof(LastName));
                UpdateUIState();
            }
        }

        public string CompanyName
        {
            get => _companyName;
            set
            {
                _companyName = value;
                OnPropertyChanged(nameof(CompanyName));
            }
        }

        public string Email
        {
            get => _email;
            set
            {
                _email = value;
                OnPropertyChanged(nameof(Email));

                // sprawdzamy prawidłowość
                IsEmailValid = System.Text.RegularExpressions.Regex.IsMatch(_email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

                UpdateUIState();
            }
        }
        public bool IsEmailValid
        {
            get => _isEmailValid;
            private set => _isEmailValid = value;
        }

        public string SelectedEngine
        {
            get => _selectedEngine;
            set
            {
                _selectedEngine = value;
                OnPropertyChanged(nameof(SelectedEngine));
                UpdateUIState();
            }
        }

        public string SelectedTransmission
        {
            get => _selectedTransmission;
            set
            {
                _selectedTransmission = value;
                OnPropertyChanged(nameof(SelectedTransmission));
                UpdateUIState();
            }
        }

        public string SelectedVehicleUsage
        {
            get => _selectedVehicleUsage;
            set
            {
                _selectedVehicleUsage = value;
                OnPropertyChanged(nameof(SelectedVehicleUsage));
                UpdateUIState();
            }
        }

        public string SendInfoButtonText
        {
            get => _sendInfoButtonText;
            set
            {
                _sendInfoButtonText = value;
                OnPropertyChanged(nameof(SendInfoButtonText));
            }
        }

        #endregion

        #region ComboBox choice list

        /// <summary>
        /// Each read builds a new collection, so a binding that re-reads this property gets a fresh
        /// instance with the same items.
        /// </summary>
        public ObservableCollection<string> EngineTypes => GetEngineList();

        public ObservableCollection<string> TransmissionTypes => GetTransmissionList();

        public ObservableCollection<string> VehicleUsages => GetVehicleUsageList();

        #endregion


        #region Methods


        /// <summary>
        /// Reads the packed resource as text, writes that text into a MemoryStream and loads it
        /// into an empty FlowDocument as RTF. Any failure, such as a missing resource, is logged
        /// and yields null.
        /// </summary>
        private FlowDocument? LoadRtf(string path)
        {
            try
            {

                using (var stream = new StreamReader(Application.GetResourceStream(new Uri($"{path}", UriKind.RelativeOrAbsolute)).Stream))
                {
                    string rtfContent = stream.ReadToEnd();
                    FlowDocument document = new FlowDocument();
                    TextRange range = new TextRange(document.ContentStart, document.ContentEnd);

                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (StreamWriter writer = new StreamWriter(memoryStream))
                        {
                            writer.Write(rtfContent);
                            writer.Flush();
                            // The writer leaves the position at the end of the stream; without
                            // rewinding, TextRange.Load would read nothing.
                            memoryStream.Seek(0, SeekOrigin.Begin);
                            range.Load(memoryStream, DataFormats.Rtf);
                        }
                    }

                    return document;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.ErrorLogger.Log(ex);
                return null;
            }
        }

        private ObservableCollection<string> GetEngineList()
        {
            return new ObservableCollection<string>
            {
                "Electric",
                "Hybrid"
            };
        }

        private ObservableCollection<string> GetTransmissionList()
        {
            return new ObservableCollection<string>
            {
                "Single-Speed Transmission",
                "Multi-Speed Transmission",
                "Direct-Drive Transmission"
            };
        }

        private ObservableCollection<string> GetVehicleUsageList()
        {
            return new ObservableCollection<string>
            {
                "Personal Use",
                "Commercial Use",
                "Fleet Use"
            };
        }

        /// <summary>
        /// Updates the IsGettingTheUnlockCodeButtonEnabled value when it should be changed (e.g. when the form data changed).
        /// </summary>
        private void UpdateUIState()
        {
            // Every condition must hold. For example, with all fields filled and a valid email,
            // the button still stays disabled while the countdown flag is set.
            IsGettingTheUnlockCodeButtonEnabled =
                IsAgreementAccepted &&
                !string.IsNullOrWhiteSpace(FirstName) &&
                !string.IsNullOrWhiteSpace(LastName) &&
                IsEmailValid &&
                !string.IsNullOrWhiteSpace(SelectedEngine) &&
                !string.IsNullOrWhiteSpace(SelectedTransmission) &&
                !string.IsNullOrWhiteSpace(SelectedVehicleUsage) &&
                !_isSendingInfoButtonDisabled;
        }

        /// <summary>
        /// Updates the IsUnlockButtonEnabled value when it should be changed (e.g. when UnlockCode value changed).
        /// </summary>
        private void UpdateUISecondState()
        {
            // Called from the UnlockCode setter. A code of "   " leaves the unlock button
            // disabled.
            IsUnlockButtonEnabled = (!string.IsNullOrWhiteSpace(UnlockCode));
        }

        #endregion Methods

        #region Button actions

        /// <summary>
        /// Requests the unlock code.
        /// </summary>
        private async void GetTheUnlockCodeButtonClicked(object sender, RoutedEventArgs e)
        {

            // Ignores clicks while a request is already in flight.
            if (IsSendInfoLoading)
            {
                return;
            }
            // When no product ID is available, the user is warned and no loading or button state
            // is changed.
            _productId = _viewModel.GetProductId();

            if (_productId == null)
            {
                MessageBox.Show("Cannot obtain product ID.",
                    "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {

                IsSendInfoLoading = true;

                // Disabled directly here, because UpdateUIState is not re-run until the request
                // ends.
                IsGettingTheUnlockCodeButtonEnabled = false;

                var isInfoSent = await GetUnlockCodeRequestAsync();

                IsSendInfoLoading = false;

                if (isInfoSent)
                {
                    // The code box is enabled as soon as the request succeeds, before the
                    // countdown starts.
                    IsUnlockTextBoxEnabled = true;

                    // The loop runs 30 times at about one second each, showing "Please wait 30s"
                    // down to "Please wait 1s", then restores the caption.
                    var timeLeft = 30; // In seconds.
                    
                    while (timeLeft > 0)
                    {
                        _isSendingInfoButtonDisabled = true;
                        SendInfoButtonText = "Please wait " + timeLeft + "s";

                        await Task.Delay(1000);

                        timeLeft--;
                    }
                    _isSendingInfoButtonDisabled = false;
                    
                    // Recomputes the button from the current form now that the countdown flag is
                    // cleared.
                    UpdateUIState();
                    SendInfoButtonText = "Get the unlock code";
                }
                else
                {
                    MessageBox.Show("Oops, something went wrong. Please check your credentials or try again later.",
                        "Error", MessageBoxButton.OK, MessageBoxImage.Warning);

                    IsUnlockTextBoxEnabled = false;
                    
                    // No countdown after a failure, so the button can be re-enabled at once if the
                    // form is still complete.
                    UpdateUIState();
                }
            }
        }

        private async void UnlockEcuButtonClicked(object sender, RoutedEventArgs e)
        {
            // Blocks a second unlock while one is running.
            if (IsUnlockingLoading)
            {
                return;
            }

            // Checked before any loading state is set, so a disconnected device leaves the window
            // unchanged.
            if (!_viewModel.IsConnected())
            {
                MessageBox.Show("Please make sure that your device is connected and try again.",
                    "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            IsUnlockingLoading = true;

            var isUnlocked = await UnlockEcuAsync();

            IsUnlockingLoading = false;

            if (isUnlocked)
            {
                IsEcuUnlocked = true;

                MessageBox.Show("Operation successfully completed. All the functionalities of the vehicle are now available. To save the changes, turn off the power of the vehicle, wait 5 seconds and turn it on again.",
                    "Success", MessageBoxButton.OK, MessageBoxImage.Information);

                // The window closes only on success; after a failure it stays open so another code
                // can be entered.
                Close();
            }
            else
            {
                IsEcuUnlocked = false;

                MessageBox.Show(
                    "Something went wrong. Please check if you've entered the proper code.",
                    "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private async Task<bool> GetUnlockCodeRequestAsync()
        {
            try
            {

                // Builds the request from the current form values, with FullName formed as first
                // and last name joined by a space, e.g. "Ann Lee".
                UnlockRequest requestModel = new UnlockRequest(null, null);
                {
                    requestModel.FullName.SetValue(FirstName + " " + LastName);
                    requestModel.CompanyName.SetValue(CompanyName);
                    requestModel.Email.SetValue(Email);
                    requestModel.ProductId.SetValue(_productId.Value);

                    requestModel.EngineType.SetValue(SelectedEngine);
                    requestModel.TransmissionType.SetValue(SelectedTransmission);
                    requestModel.VehicleUsage.SetValue(SelectedVehicleUsage);
                }
                var result = await requestModel.SendAsync();
                // Only HTTP 200 counts as success; any other status or any thrown exception
                // returns false, which the caller reports with its generic error message.
                return result.GetStatusCode() == System.Net.HttpStatusCode.OK;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private async Task<bool> UnlockEcuAsync()
        {
            // Moves the blocking Tune calls off the UI thread so the loading state can render
            // while they run.
            return await Task.Run(() =>
            {
                return UnlockECUCodeRequest();
            });
        }


        /// <summary>
        /// Runs on a worker thread: it passes UnlockCode to the Tune, calls FontHelper.Wait(50L),
        /// then returns what UnlockVSO reports.
        /// </summary>
        private bool UnlockECUCodeRequest()
        {
            try
            {
                _viewModel.SetUnlockCode(UnlockCode);
                FontHelper.Wait(50L);

                bool Done = _viewModel.UnlockVSO();

                return Done;
            }
            catch (Exception ex)
            {
                // Marshals to the UI thread because this catch runs on the worker thread. The
                // caller then also gets false and shows its own error box.
                Dispatcher.Invoke(() =>
                   MessageBox.Show(ex.Message)
                );

                return false;
            }
        }
        #endregion Button actions

        private void EULA_OnScrollChanged(object sender, ScrollEventArgs e)
        {
            var richTextBox = (RichTextBox)sender;
            // Enables the checkbox only when the offset is exactly at the bottom. Once enabled,
            // nothing here disables it again.
            if (richTextBox.VerticalOffset == richTextBox.ExtentHeight - richTextBox.ViewportHeight) // Scroll to the bottom.
            {
                IsEulaCheckboxEnabled = true;
            }
        }

        /// <summary>
        /// Same bottom check as the scroll handler, so reaching the end with the mouse wheel also
        /// unlocks the EULA checkbox.
        /// </summary>
        private void EULA_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var richTextBox = (RichTextBox)sender;
            if (richTextBox.VerticalOffset == richTextBox.ExtentHeight - richTextBox.ViewportHeight) // Scroll to the bottom.
            {
                IsEulaCheckboxEnabled = true;
            }
        }

        /// <summary>
        /// Mirrors the EULA handler for the terms document, enabling its own checkbox once the view
        /// reaches the bottom.
        /// </summary>
        private void TermsAndCondition_OnScrollChanged(object sender, ScrollEventArgs e)
        {
            var richTextBox = (RichTextBox)sender;
            if (richTextBox.VerticalOffset == richTextBox.ExtentHeight - richTextBox.ViewportHeight) // Scroll to the bottom.
            {
                IsTermsAndConditionCheckboxEnabled = true;
            }
        }

        /// <summary>
        /// Mouse-wheel counterpart of the terms scroll handler, with the same exact-bottom test.
        /// </summary>
        private void TermsAndCondition_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var richTextBox = (RichTextBox)sender;
            if (richTextBox.VerticalOffset == richTextBox.ExtentHeight - richTextBox.ViewportHeight) // Scroll to the bottom.
            {
                IsTermsAndConditionCheckboxEnabled = true;
            }
        }

        #region UnlockCode related methods

        public string UnlockCode
        {
            get => _unlockCode;
            set
            {
                _unlockCode = value;
                OnPropertyChanged(nameof(UnlockCode));
                // Keeps the unlock button in step with the typed code on every change.
                UpdateUISecondState();
            }
        }

        #endregion UnlockCode related
    }
}
