/*
 * Backs a WPF window that edits a working copy of the tune's CAN configuration: a set of CAN
 * instances, each holding messages that carry measurements or lambda inputs. The constructor
 * clones the tune's configuration, expands pending predefined message types and selects the first
 * instance. The ListView selections are mirrored into private lists that the add, remove and range
 * commands act on. Add paths check per-message, per-type and whole-configuration limits before and
 * after the measurement picker returns. Export, OK and the ECU write pass validateCanConfiguration
 * first, while imports pass through removeUnavailableMeasurements. Long operations set
 * IsOperationRunning, which blocks closing until a continuation or ECU callback resets it through
 * propertyChanged(null, false).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxroTec.Models.CanConfiguration.Enums;
using Action = System.Action;
using CanConfig = IxroTec.Models.CanConfiguration.CanConfig;
using CanConfigInstance = IxroTec.Models.CanConfiguration.CanConfigInstance;
using CanConfigMeasurement = IxroTec.Models.CanConfiguration.CanConfigMeasurement;
using CanLambdaInput = IxroTec.Models.CanConfiguration.CanLambdaInput;
using CanMessage = IxroTec.Models.CanConfiguration.CanMessage;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;

namespace App.Charting
{
    /// <summary>
    /// Interaction logic for the CAN configuration window.
    /// </summary>
    public sealed partial class CanConfigWindow : Window, INotifyPropertyChanged
    {
        #region [  Declarations ]

        /// <summary>
        /// Limit on measurements in one Output message. openCanMeasurementConfigurationButton_Click
        /// refuses to open the picker once the message holds 64 or more. AddCanMeasurements refuses
        /// a batch when existing plus picked exceeds 64, e.g. 60 + 5 = 65.
        /// </summary>
        private const int CAN_MESSAGE_TYPE_OUTPUT_MAX_MEASUREMENT_VALUES = 64;
        /// <summary>
        /// Per-message limit for OneByteOutput messages, enforced in the same two places as the
        /// Output limit.
        /// </summary>
        private const int CAN_MESSAGE_TYPE_ONE_BYTE_OUTPUT_MAX_MEASUREMENT_VALUES = 28;
        /// <summary>
        /// Limit on measurements summed over every OneByteOutput message of the selected instance.
        /// Only the button click checks it, not AddCanMeasurements.
        /// </summary>
        private const int CAN_MESSAGE_COMBINED_MAX_MEASUREMENT_VALUES = 28;
        /// <summary>
        /// A LambdaInput message holds at most one lambda input. With this value, a picker result
        /// can add a name only to an empty message, and only one name.
        /// </summary>
        private const int CAN_MESSAGE_TYPE_LAMBDAINPUT_MAX_MEASUREMENT_VALUES = 1;
        /// <summary>
        /// Cap on measurements plus lambda inputs together, counted across every message of every
        /// instance. For example, 250 existing items and 6 picked give 256, so the whole batch is
        /// refused.
        /// </summary>
        private const int CAN_MESSAGE_MAX_VALUES = 255;
        /// <summary>
        /// Cap on messages across all instances. It is checked when one message is added by hand
        /// and when a predefined type adds its messages.
        /// </summary>
        private const int CAN_INSTANCE_MAX_MESSAGE_COUNT_VALUE = 60;
        /// <summary>
        /// Output and OneByteOutput messages together, across all instances, may number at most
        /// two. The count becomes the canAddOutputMessage flag passed to CanMessageEditDialog.
        /// </summary>
        private const int CAN_INSTANCE_MAX_OUTPUT_MESSAGE_COUNT_VALUE = 2;

        private int selectedTabIndex;
        /// <summary>
        /// The working configuration the window edits. It is replaced wholesale by an import and
        /// handed to the tune by OK.
        /// </summary>
        private CanConfig canConfiguration;
        /// <summary>
        /// The instance shown in the selected tab. Add, edit, remove and predefined-type actions
        /// change this instance only, while most limit checks count across all instances of
        /// canConfiguration.
        /// </summary>
        private CanConfigInstance selectedConfiguration;

        /// <summary>
        /// Filled by the SelectionChanged handlers, each time with a fresh list. The remove
        /// handlers can therefore loop over a snapshot while their removals change the ListView
        /// selection.
        /// </summary>
        private List<CanMessage> selectedMessages = new();
        private List<CanConfigMeasurement> selectedMeasurements = new();
        private List<CanLambdaInput> selectedLambdaInput = new();

        /// <summary>
        /// While true, OK, Cancel, Escape and closing the window are refused.
        /// </summary>
        private bool isOperationRunning;
        private double currentProgressBarValue;
        private bool isIndeterminate;
        private string currentProgressBarStatus;
        private bool isProgressBarVisible;

        /// <summary>
        /// The tune this window was opened for: it supplies the starting configuration and receives
        /// the edited one on OK.
        /// </summary>
        private Tune main;
        /// <summary>
        /// Set once in the constructor. When true, AddPredefinedMessages does nothing and the
        /// predefined-message menu buttons are disabled with a different tooltip.
        /// </summary>
        private bool firmwareSendAllowed;

        #endregion [  Declarations ]

        #region [  Constructor ]

        /// <summary>
        /// Initializes a new instance of the <see cref="CanConfigWindow"/> class.
        /// </summary>
        public CanConfigWindow(Tune main)
        {
            // Uses the parameter because this.main is assigned only later. The result of
            // main.aasi(main.blrk(false)) and a string-table entry go to EcuAccessChecker.bbeu,
            // whose answer fixes firmwareSendAllowed for the window's lifetime.
            var firmwareVersion = main.aasi(main.blrk(false));
            firmwareSendAllowed = EcuAccessChecker.bbeu(firmwareVersion, StringTable.vqk(2071431249));

            // InitializeComponent creates the named elements such as MainTabs, so it runs before
            // any code that could touch them.
            InitializeComponent();

            // The window binds to itself, so each property setter below raises PropertyChanged for
            // the XAML bindings.
            DataContext = this;
            this.main = main;

            // Builds the working copy. It must follow the assignment of this.main, which it reads
            // through blqb.
            this.InitializeWindowState();

            // Progress events feed the bar's text and value, and connection-state changes feed the
            // running flag. Both subscriptions are undone in window_Closing.
            ScaleSettings.instance.AddProgressHandler(new EventHandler<ProgressEventArgs2>(this.propertyChanged));
            MainWindow2.GetInstance().AddConnectionStateChanged(new EventHandler<bool>(this.propertyChanged));
        }
        #endregion [  Constructor ]

        #region [  Public Properties ]
        public int SelectedTabIndex
        {
            get { return this.selectedTabIndex; }
            set
            {
                selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        public bool IsOperationRunning
        {
            get
            {
                return this.isOperationRunning;
            }

            set
            {
                this.isOperationRunning = value;
                OnPropertyChanged("IsOperationRunning");
            }
        }

        /// <summary>
        /// The setter raises a change so bindings refresh when an import replaces the whole
        /// configuration.
        /// </summary>
        public CanConfig CanConfiguration
        {
            get { return this.canConfiguration; }
            set
            {
                this.canConfiguration = value;
                OnPropertyChanged("CanConfiguration");
            }
        }

        /// <summary>
        /// Set to null before an import swaps the configuration, then to the first instance by
        /// SelectedMessageResetComboBoxes.
        /// </summary>
        public CanConfigInstance SelectedConfiguration
        {
            get { return this.selectedConfiguration; }
            set
            {
                this.selectedConfiguration = value;
                OnPropertyChanged("SelectedConfiguration");
            }
        }

        public ObservableCollection<KeyValuePair<string, MessageType>> PredefinedMessageTypes
        {
            // A new collection is built on every read, so each context-menu load and each message
            // removal gets a fresh list of every MessageType except Default.
            get { return this.getPredefinedMessageTypeItems(); }
        }

        public double CurrentProgressBarValue
        {
            get
            {
                return this.currentProgressBarValue;
            }

            set
            {
                this.currentProgressBarValue = value;
                OnPropertyChanged("CurrentProgressBarValue");
            }
        }

        public bool IsIndeterminate
        {
            get { return this.isIndeterminate; }
            set
            {
                this.isIndeterminate = value;
                OnPropertyChanged("IsIndeterminate");
            }
        }

        public string CurrentProgressBarStatus
        {
            get { return this.currentProgressBarStatus; }
            set
            {
                this.currentProgressBarStatus = value;
                OnPropertyChanged("CurrentProgressBarStatus");
            }
        }

        public bool IsProgressBarVisible
        {
            get { return this.isProgressBarVisible; }
            set
            {
                this.isProgressBarVisible = value;
                OnPropertyChanged("IsProgressBarVisible");
            }
        }

        #endregion [  Public Properties ]

        #region [  Event Handling ]
        /// <summary>
        /// Handles the progress changed event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ProgressEventArgs2"/> instance containing the event data.</param>
        private void propertyChanged(object sender, ProgressEventArgs2 e)
        {
            // Progress events only update the status text and value. Visibility and the running
            // state are set by the bool overload and by setWindowStatus.
            this.CurrentProgressBarStatus = e.Message;
            this.CurrentProgressBarValue = e.GetProgressValue();
        }

        /// <summary>
        /// Handles a change of the operation running state.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Boolean"/> instance containing the event data.</param>
        private void propertyChanged(object sender, bool e)
        {
            // One flag drives both the running state and bar visibility. It is called with false
            // at the end of each background operation and with true while the ECU reconnects after
            // a write.
            this.IsOperationRunning = e;
            this.IsProgressBarVisible = e;
        }

        /// <summary>
        /// Handles the Closing event of the window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled while an operation runs, and the user is told why.
            if (IsOperationRunning)
            {
                e.Cancel = true;

                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, Strings.OperationRunningError_Text);
                });
            }

            // Removal works with new delegate objects because C# delegates with the same target
            // and method compare equal.
            ScaleSettings.instance.RemoveProgressHandler(new EventHandler<ProgressEventArgs2>(this.propertyChanged));
            MainWindow2.GetInstance().RemoveConnectionStateChanged(new EventHandler<bool>(this.propertyChanged));
        }

        /// <summary>
        /// The PropertyChanged Event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="info">The name.</param>
        private void OnPropertyChanged(string info)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// Handles a click on the open CAN measurement configuration button
        /// showing the user the measurement configuration window.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Information about the routed event.</param>
        private void openCanMeasurementConfigurationButton_Click(object sender, RoutedEventArgs e)
        {
            // The checks run in order and the first match wins. SelectedConfiguration and its
            // SelectedCanMessage must be set, or these lookups throw. For example, an Output
            // message with 64 measurements hits this first branch, and the picker never opens.
            if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.Output
                && SelectedConfiguration.SelectedCanMessage.Measurements.Count() >= CAN_MESSAGE_TYPE_OUTPUT_MAX_MEASUREMENT_VALUES)
            {
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"{StringTable.vqk(2071457136)}{CAN_MESSAGE_TYPE_OUTPUT_MAX_MEASUREMENT_VALUES}{StringTable.vqk(2071457045)}{StringTable.vqk(2071457065)}");
                });
            }
            else if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.OneByteOutput
                && SelectedConfiguration.SelectedCanMessage.Measurements.Count() >= CAN_MESSAGE_TYPE_ONE_BYTE_OUTPUT_MAX_MEASUREMENT_VALUES)
            {
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"{StringTable.vqk(2071457136)}{CAN_MESSAGE_TYPE_ONE_BYTE_OUTPUT_MAX_MEASUREMENT_VALUES}{StringTable.vqk(2071436590)}{StringTable.vqk(2071457065)}");
                });
            }
            else if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.OneByteOutput
                && this.SelectedConfiguration.CanMessages.Where(x => x.Type == MessageType.OneByteOutput).SelectMany(x => x.Measurements).Count() == CAN_MESSAGE_COMBINED_MAX_MEASUREMENT_VALUES)
            {
                // Sums the measurements of every OneByteOutput message in the selected instance,
                // not just the selected message. For example, two messages with 20 and 8
                // measurements reach 28 and block the picker.
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"{StringTable.vqk(2071436633)}{CAN_MESSAGE_COMBINED_MAX_MEASUREMENT_VALUES}{StringTable.vqk(2071456450)}");
                });
            }
            else if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.LambdaInput
                && SelectedConfiguration.SelectedCanMessage.LambdaInputs.Count >= CAN_MESSAGE_TYPE_LAMBDAINPUT_MAX_MEASUREMENT_VALUES)
            {
                // A LambdaInput message that already has one lambda input cannot get another.
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, StringTable.vqk(2071456493));
                });
            }
            else if (this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).SelectMany(x => x.LambdaInputs).ToList().Count + this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).SelectMany(x => x.Measurements).ToList().Count > CAN_MESSAGE_MAX_VALUES)
            {
                // Whole-configuration check over all instances, counting lambda inputs and
                // measurements together against the 255 cap.
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"{StringTable.vqk(2071435909)}{Environment.NewLine}{StringTable.vqk(2071435902)}{CAN_MESSAGE_MAX_VALUES}{StringTable.vqk(2071435786)}");
                });
            }
            else
            {
                // The dialog mode follows the message type. Output and LambdaInput get their own
                // modes, and any other type falls to CanMeasurements. All three hand the chosen
                // names back to AddCanMeasurements.
                ExpressionDialog? measurementsView = null;

                if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.Output)
                {
                    measurementsView = new ExpressionDialog(DialogMode.CanOutputMeasurements, true, false, this.AddCanMeasurements, Strings.MeasurementsView_Addcanmeasurements_Title);
                }
                else if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.LambdaInput)
                {
                    measurementsView = new ExpressionDialog(DialogMode.CanLambdaInputs, true, false, this.AddCanMeasurements, Strings.MeasurementsView_Addlambdainputs_Title);
                }
                else
                {
                    measurementsView = new ExpressionDialog(DialogMode.CanMeasurements, true, false, this.AddCanMeasurements, Strings.MeasurementsView_Addcanmeasurements_Title);
                }

                measurementsView.ShowDialog();
            }
        }

        /// <summary>
        /// Adds the can measurements.
        /// </summary>
        /// <param name="measurementNames">The measurement names.</param>
        private void AddCanMeasurements(List<string> measurementNames)
        {
            // The picker can return several names, so the limits are checked again with the batch
            // size included. A batch that would exceed any limit is refused whole, and nothing
            // from it is added.
            var measurementsCount = SelectedConfiguration.SelectedCanMessage.Measurements.Count();

            if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.Output && measurementsCount + measurementNames.Count > CAN_MESSAGE_TYPE_OUTPUT_MAX_MEASUREMENT_VALUES)
            {
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"{StringTable.vqk(2071457136)}{CAN_MESSAGE_TYPE_OUTPUT_MAX_MEASUREMENT_VALUES}{StringTable.vqk(2071457045)}{StringTable.vqk(2071457065)}");
                });

                return;
            }

            if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.OneByteOutput && measurementsCount + measurementNames.Count > CAN_MESSAGE_TYPE_ONE_BYTE_OUTPUT_MAX_MEASUREMENT_VALUES)
            {
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"{StringTable.vqk(2071457136)}{CAN_MESSAGE_TYPE_ONE_BYTE_OUTPUT_MAX_MEASUREMENT_VALUES}{StringTable.vqk(2071436590)}{StringTable.vqk(2071457065)}");
                });

                return;
            }

            if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.LambdaInput && SelectedConfiguration.SelectedCanMessage.LambdaInputs.Count + measurementNames.Count > CAN_MESSAGE_TYPE_LAMBDAINPUT_MAX_MEASUREMENT_VALUES)
            {
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, StringTable.vqk(2071456493));
                });

                return;
            }

            // Counts across every message of every instance, so the cap applies to the whole
            // configuration, not to the selected instance.
            var lambdaInputsCount = this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).SelectMany(x => x.LambdaInputs).ToList().Count;
            var measurementsCountPeek = this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).SelectMany(x => x.Measurements).ToList().Count;
            var totalCount = lambdaInputsCount + measurementsCountPeek + measurementNames.Count;

            if (totalCount > CAN_MESSAGE_MAX_VALUES)
            {
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"{StringTable.vqk(2071435909)}{Environment.NewLine}{StringTable.vqk(2071435902)}{CAN_MESSAGE_MAX_VALUES}{StringTable.vqk(2071435786)}");
                });

                return;
            }

            if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.Output)
            {
                foreach (var measurementName in measurementNames)
                {
                    // Names that the tune's blrf lookup returns null for are skipped without
                    // notice. The Output branch makes no duplicate check.
                    var measurement = MainWindow2.GetTune().blrf(measurementName);

                    if (measurement is not null)
                    {
                        // Output measurements take the tune's name, display name and unit. The
                        // fourth argument is false here and true for OneByteOutput measurements.
                        SelectedConfiguration.SelectedCanMessage.Measurements.Add(new CanConfigMeasurement(
                            measurement.Name,
                            measurement.DisplayName,
                            measurement.Unit,
                            false,
                            0,
                            1,
                            ByteOrder.BigEndian,
                            UnitSignatureType.Signed,
                            1d,
                            0,
                            0,
                            1
                            ));
                    }
                }
            }
            else if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.OneByteOutput)
            {
                var countIgnoredNames = new List<string>();

                // Names already in any OneByteOutput message of any instance. The list grows as
                // names are added, so a name picked twice in one batch is kept once, and its
                // second copy is reported.
                var duplicates = this.GetMeasurementNamesFromAllCanMessages();

                foreach (var measurementName in measurementNames)
                {
                    if (!duplicates.Contains(measurementName))
                    {
                        // The unit is chosen from the lowercased name. A name containing the
                        // temperature keyword gets the temperature unit; otherwise the pressure
                        // keyword gives the pressure unit; otherwise the unit is empty.
                        // Temperature wins when both keywords appear.
                        var measurementUnit = (measurementName.ToLower().Contains(Strings.CanConfigurationManager_Temperature_Keyword)
                            ? Strings.CanConfigurationManager_Temperature_Unit
                            : (measurementName.ToLower().Contains(Strings.CanConfigurationManager_Pressure_Keyword) ? Strings.CanConfigurationManager_Pressure_Unit : string.Empty));

                        // Unlike the Output branch, the raw name serves as both name and display
                        // name, and the tune is not consulted.
                        SelectedConfiguration.SelectedCanMessage.Measurements.Add(new CanConfigMeasurement(measurementName, measurementName, measurementUnit, true, 0, 1, ByteOrder.BigEndian, UnitSignatureType.Signed, 1d, 0, 0, 1));
                        duplicates.Add(measurementName);
                    }
                    else
                    {
                        countIgnoredNames.Add(measurementName);
                    }
                }

                // The ignored names are listed one per line in a warning, after the accepted names
                // have already been added.
                if (countIgnoredNames.Any())
                {
                    Dispatcher.Invoke(delegate
                    {
                        MessageBox.Show(
                            string.Join(Environment.NewLine, countIgnoredNames),
                            Strings.CanConfigurationManager_Ignored_Duplicates_Title,
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning);
                    });

                    return;
                }
            }
            else if (SelectedConfiguration.SelectedCanMessage.Type == MessageType.LambdaInput)
            {
                var countIgnoredNames = new List<string>();

                foreach (var measurementName in measurementNames)
                {
                    // Duplicate check against every lambda input of every instance. The earlier
                    // limit lets at most one name reach this loop, so no running list is needed.
                    if (this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).SelectMany(x => x.LambdaInputs).All(x => x.Name != measurementName))
                    {
                        // Each new lambda input is created with the same fixed LambdaInputType.
                        SelectedConfiguration.SelectedCanMessage.LambdaInputs.Add(new CanLambdaInput(measurementName, LambdaInputType.Motec));
                    }
                    else
                    {
                        countIgnoredNames.Add(measurementName);
                    }
                }

                if (countIgnoredNames.Any())
                {
                    Dispatcher.Invoke(delegate
                    {
                        MessageBox.Show(
                            string.Join(Environment.NewLine, countIgnoredNames),
                            Strings.CanConfigurationManager_Ignored_Duplicates_Title,
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning);
                    });

                    return;
                }
            }
        }

        /// <summary>
        /// Source of the OneByteOutput duplicate check. It returns a new list that
        /// AddCanMeasurements extends as it adds names.
        /// </summary>
        private List<string> GetMeasurementNamesFromAllCanMessages()
        {
            return this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).Where(x => x.Type == MessageType.OneByteOutput).SelectMany(x => x.Measurements).Select(x => x.MeasurementName).ToList();
        }

        /// <summary>
        /// Handles a click on the remove measurements menu item.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Information about the routed event.</param>
        private void removeCanMeasurementsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var lambdaInputItemToRemove = default(CanLambdaInput);

            // Lambda inputs and measurements have separate selection lists. The selected message's
            // type decides which one is used.
            if (this.SelectedConfiguration.SelectedCanMessage.Type == MessageType.LambdaInput)
            {
                if (this.selectedLambdaInput.Any())
                {
                    // The loop reads the list captured at its start. Removals fire
                    // SelectionChanged, which assigns a new list to the field rather than changing
                    // this one.
                    foreach (var lambdaInputItem in this.selectedLambdaInput)
                    {
                        lambdaInputItemToRemove = lambdaInputItem;
                        this.SelectedConfiguration.SelectedCanMessage.LambdaInputs.Remove(lambdaInputItemToRemove);
                    }

                    // After removal, the first remaining input is selected. When none remain,
                    // SelectedLambdaInput is not changed.
                    if (this.SelectedConfiguration.SelectedCanMessage.LambdaInputs.Any())
                    {
                        this.SelectedConfiguration.SelectedCanMessage.SelectedLambdaInput = this.SelectedConfiguration.SelectedCanMessage.LambdaInputs.FirstOrDefault();
                    }
                }
            }
            else
            {
                if (this.selectedMeasurements.Any())
                {
                    foreach (var measurement in this.selectedMeasurements)
                    {
                        this.SelectedConfiguration.SelectedCanMessage.Measurements.Remove(measurement);
                    }
                }

                // Unlike the lambda branch, this reselection runs even when no measurement was
                // selected for removal.
                if (this.SelectedConfiguration.SelectedCanMessage.Measurements.Any())
                {
                    this.SelectedConfiguration.SelectedCanMessage.SelectedMeasurement = this.SelectedConfiguration.SelectedCanMessage.Measurements.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Recomputes Min and Max of each selected measurement from its width, gain, offset and
        /// signedness. Values the user typed are overwritten.
        /// </summary>
        private void calculateMeasurementRangesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (!this.selectedMeasurements.Any())
            {
                return;
            }

            var measurement = default(CanConfigMeasurement);

            foreach (var selectedMeasurement in this.selectedMeasurements)
            {
                measurement = selectedMeasurement;

                measurement.Min = this.CalculateMeasurementMin(
                    measurement.Width,
                    measurement.Gain,
                    measurement.Offset,
                    (measurement.Type == UnitSignatureType.Signed));

                measurement.Max = this.CalculateMeasurementMax(
                    measurement.Width,
                    measurement.Gain,
                    measurement.Offset,
                    (measurement.Type == UnitSignatureType.Signed));
            }
        }

        /// <summary>
        /// The largest raw value times gain, plus offset. Unsigned 8-bit, gain 0.5, offset 10: (256
        /// - 1) * 0.5 + 10 = 137.5. Signed: (128 - 1) * 0.5 + 10 = 73.5.
        /// </summary>
        private double CalculateMeasurementMax(
            int width,
            double gain,
            double offset,
            bool signed)
        {
            var val = default(double);

            if (!signed)
            {
                val = ((Math.Pow(2, width) - 1) * gain + offset);
            }
            else
            {
                val = ((Math.Pow(2, width - 1) - 1) * gain + offset);
            }

            // Truncates to three decimals toward zero, so 1.23456 becomes 1.234 and -1.23456
            // becomes -1.234.
            return Math.Round(val, 3, MidpointRounding.ToZero);
        }

        /// <summary>
        /// For unsigned values the minimum is the offset alone, since the raw value is zero. Signed
        /// 8-bit, gain 0.5, offset 10: -128 * 0.5 + 10 = -54.
        /// </summary>
        private double CalculateMeasurementMin(
            int width,
            double gain,
            double offset,
            bool signed)
        {
            var val = offset;

            if (signed)
            {
                val = (-1 * Math.Pow(2, width - 1) * gain + offset);
            }

            return Math.Round(val, 3, MidpointRounding.ToZero);
        }

        /// <summary>
        /// Handles a click on the add CAN message menu item.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Information about the routed event.</param>
        private void addCanMessageMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Counted over every instance, not just the selected one.
            var messagesCount = this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).ToList().Count;

            if (messagesCount >= CAN_INSTANCE_MAX_MESSAGE_COUNT_VALUE)
            {
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"{StringTable.vqk(2071457136)}{CAN_INSTANCE_MAX_MESSAGE_COUNT_VALUE}{StringTable.vqk(2071456345)}{StringTable.vqk(2071457065)}");
                });

                return;
            }

            // Two output-type messages anywhere, for example one Output and one OneByteOutput,
            // make this false. The dialog receives the flag.
            var canAddOutputMessage = this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).Count(x => x.Type == MessageType.Output || x.Type == MessageType.OneByteOutput) < CAN_INSTANCE_MAX_OUTPUT_MESSAGE_COUNT_VALUE;

            // Only the message names of the selected instance are passed. Names used in other
            // instances are not included.
            var addCanMessageView = new CanMessageEditDialog(this.getUsedCanTxLaneMessageNames(), canAddOutputMessage, null, true)
            {
                Owner = this
            };

            // A false or null dialog result adds nothing. Otherwise the new message is appended to
            // the selected instance and becomes its selected message.
            if (addCanMessageView.ShowDialog().GetValueOrDefault())
            {
                var canMessageToAdd = addCanMessageView.CanMessage;
                this.SelectedConfiguration.CanMessages.Add(canMessageToAdd);
                this.SelectedConfiguration.SelectedCanMessage = canMessageToAdd;
            }
        }

        /// <summary>
        /// Handles a click on the edit CAN message menu item.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Information about the routed event.</param>
        private void editCanMessageMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var canAddOutputMessage = this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).Count(x => x.Type == MessageType.Output || x.Type == MessageType.OneByteOutput) < CAN_INSTANCE_MAX_OUTPUT_MESSAGE_COUNT_VALUE;
            // True for a message whose Measurements is null or empty. Adding a message always
            // passes true in this position.
            var hasNoMeasurements = this.SelectedConfiguration.SelectedCanMessage.Measurements == null || !(this.SelectedConfiguration.SelectedCanMessage.Measurements.Any());

            var editCanMessage = new CanMessageEditDialog(this.getUsedCanTxLaneMessageNames(), canAddOutputMessage, this.SelectedConfiguration.SelectedCanMessage, hasNoMeasurements)
            {
                Owner = this
            };

            // The dialog result is not read here.
            editCanMessage.ShowDialog();
        }

        /// <summary>
        /// Gets the used can tx lane message names.
        /// </summary>
        /// <returns></returns>
        private List<string> getUsedCanTxLaneMessageNames()
        {
            // Stays empty when no instance is selected, or when the selected instance has no
            // messages.
            var result = new List<string>();

            if (this.SelectedConfiguration != null)
            {
                if (this.SelectedConfiguration.CanMessages != null && this.SelectedConfiguration.CanMessages.Any())
                {
                    result = this.SelectedConfiguration.CanMessages.Select(x => x.Name).ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// Handles a click on the remove CAN message menu item,
        /// also removing the remaining messages of the same predefined types.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Information about the routed event.</param>
        private void removeCanMessageMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (!this.selectedMessages.Any())
            {
                return;
            }

            // Every MessageType except Default counts as predefined here, because
            // PredefinedMessageTypes excludes only Default.
            var predefinedTypes = this.PredefinedMessageTypes.Select(x => x.Value).ToList();
            var removedPredefinedTypes = this.selectedMessages.Where(x => predefinedTypes.Contains(x.Type)).Select(x => x.Type).ToList();

            // Removal changes the ListView selection and reassigns selectedMessages, but the loop
            // keeps its own reference to the old list.
            foreach (var canMessage in this.selectedMessages)
            {
                this.SelectedConfiguration.CanMessages.Remove(canMessage);
            }

            // ToList takes a snapshot, because removing from a collection while enumerating it
            // throws. For example, removing one message of type X also removes every other X
            // message in the selected instance.
            foreach (var canMessage in this.SelectedConfiguration.CanMessages.Where(x => removedPredefinedTypes.Contains(x.Type)).ToList())
            {
                this.SelectedConfiguration.CanMessages.Remove(canMessage);
            }

            if (this.SelectedConfiguration.CanMessages.Any())
            {
                this.SelectedConfiguration.SelectedCanMessage = this.SelectedConfiguration.CanMessages.FirstOrDefault();
            }
        }

        /// <summary>
        /// Handles a click on the import CAN config button.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Information about the routed event.</param>
        private void importCanConfigMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // runInBackground starts the work on a pool thread, but Dispatcher.Invoke runs the
            // import on the UI thread, which owns the file dialog and the window's objects. The
            // continuation resets the running state afterwards.
            this.runInBackground(StringTable.vqk(2071454943), () => Dispatcher.Invoke(() => this.importCanConfiguration()), true);
        }

        private void importCanConfiguration()
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "CFG Files (*.cfg)|*.cfg|GPR Files (*.gpr)|*.gpr";
            openFileDialog.Multiselect = false;

            var showDialog = openFileDialog.ShowDialog();

            if (showDialog != null && showDialog.Value)
            {
                string filePath = openFileDialog.FileName;

                // The extension is compared after lowercasing, so ".CFG" matches. Any other
                // extension falls through both branches without a message.
                var fileExtension = System.IO.Path.GetExtension(filePath);

                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    // Exceptions from either loader, including JSON parse errors, end up here and
                    // are shown with the inner exception.
                    try
                    {
                        if (!(string.IsNullOrWhiteSpace(fileExtension)) && fileExtension.ToLower() == ".cfg")
                        {
                            // Passing false means imported files do not get predefined messages
                            // expanded.
                            if (this.loadCanConfiguration(filePath, false))
                            {
                                // Selects the first instance and marks every message
                                // IsValidToSave.
                                this.SelectedMessageResetComboBoxes();

                                Dispatcher.Invoke(delegate
                                {
                                    UiHelper.ShowInfo(this, StringTable.vqk(2071456369));
                                });
                            }
                        }
                        else if (!(string.IsNullOrWhiteSpace(fileExtension)) && fileExtension.ToLower() == ".gpr")
                        {
                            if (this.loadMotecProjectCanConfig(filePath))
                            {
                                this.SelectedMessageResetComboBoxes();

                                Dispatcher.Invoke(delegate
                                {
                                    UiHelper.ShowInfo(this, StringTable.vqk(2071456306));
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Dispatcher.Invoke(delegate
                        {
                            MessageBox.Show(
                                "Error: " + ex.Message + Environment.NewLine + "Inner Exception: " + ex.InnerException,
                                "Error Loading File",
                                MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Loads the motec project can configuration.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns></returns>
        private bool loadMotecProjectCanConfig(string filePath)
        {
            UiHelper.Log(LogLevel.Information, "Loading CAN configuration from Motec project (*.gpr) file...");
            // main.blrj returns a dictionary from entry names to bytes for the .gpr file. Only the
            // entry named by the resource string is read.
            Dictionary<string, byte[]> unZippedEntries = this.main.blrj(filePath);

            var jsonObject = default(CanConfig);

            // A file without that entry returns false, and the current configuration stays.
            if (unZippedEntries.ContainsKey(Strings.CanConfigurationManager_JSON_Config_ZipEntry_Name))
            {
                var ms = new MemoryStream(unZippedEntries[Strings.CanConfigurationManager_JSON_Config_ZipEntry_Name]);
                ms.Position = 0;

                // Deserialize returns null for a JSON null literal, which is treated like a
                // missing entry.
                jsonObject = JsonSerializer.Deserialize<CanConfig>(ms);

                ms.Close();
            }

            if (jsonObject == null)
            {
                return false;
            }

            // Unknown, duplicate and surplus items are dropped, with a summary, before the
            // configuration is shown.
            this.removeUnavailableMeasurements(jsonObject);
            // The old selection is cleared before the configuration is replaced. After a
            // successful load, the caller's SelectedMessageResetComboBoxes picks the new first
            // instance.
            this.SelectedConfiguration = null;

            this.CanConfiguration = jsonObject;
            // ItemsSource is set directly, so the tabs show the new instances.
            this.MainTabs.ItemsSource = this.CanConfiguration.Cans;

            return true;
        }

        /// <summary>
        /// Handles a click on the export CAN config button.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Information about the routed event.</param>
        private void exportCanConfigMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.runInBackground(Strings.CanConfigCancelMessage_Text, () => Dispatcher.Invoke(() => this.backupBeforeExport()), true);
        }

        private void backupBeforeExport()
        {
            // Nothing is exported from a configuration that fails validation.
            // validateCanConfiguration shows its own message when it refuses.
            if (!this.validateCanConfiguration(this.CanConfiguration, false))
            {
                return;
            }

            var filePath = string.Empty;
            var saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.DefaultExt = ".cfg";
            saveFileDialog.Filter = "CFG Files (*.cfg)|*.cfg";

            var showDialog = saveFileDialog.ShowDialog();

            // A cancelled dialog leaves filePath empty, and nothing is written.
            if (showDialog != null && showDialog.Value)
            {
                filePath = saveFileDialog.FileName;
            }

            if (!string.IsNullOrWhiteSpace(filePath))
            {
                try
                {
                    // A clone is saved, so serialization works on a separate object from the one
                    // being edited.
                    var cloneCanConfig = this.CloneCanConfiguration(this.CanConfiguration);

                    ConfigSerializer.Save<CanConfig>(filePath, cloneCanConfig);

                    Dispatcher.Invoke(delegate
                    {
                        MessageBox.Show(
                        Strings.CanConfigurationManager_Save_Successfull_Text,
                        Strings.CanConfigurationManager_Save_Successfull_Title,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    });
                }
                catch
                {
                    // Any failure gives the same generic error, without exception details.
                    Dispatcher.Invoke(delegate
                    {
                        MessageBox.Show(
                            Strings.Settings_Information_Error_Save_ExportFile,
                            Strings.Settings_Information_UnknownError,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                    });
                }
            }
        }

        /// <summary>
        /// Handles a click on the OK button.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Information about the routed event.</param>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.IsOperationRunning)
            {
                return;
            }

            if (!this.validateCanConfiguration(this.CanConfiguration, false))
            {
                return;
            }

            // HasChanges is set on every accepted OK, even when nothing was edited.
            this.CanConfiguration.HasChanges = true;

            // main.aasi receives the working copy itself, not a clone.
            this.main.aasi(this.CanConfiguration);
            this.Close();
        }

        private bool validateCanConfiguration(CanConfig config, bool supplyCanClientMessageSlot)
        {
            // Counts instances that pass CanConfigInstanceValidator, not messages.
            var totalMessages = 0;
            var validationMessages = new List<string>();
            foreach (var canConfig in config.Cans)
            {
                // A new validator is built for each instance with the supplyCanClientMessageSlot
                // flag. Each call in this class passes false, so the ECU header is the one used
                // below.
                var canConfigValidator = new CanConfigValidator.CanConfigInstanceValidator(supplyCanClientMessageSlot);
                var canConfigValidationResult = canConfigValidator.Validate(canConfig);

                if (canConfigValidationResult.IsValid)
                {
                    totalMessages++;
                }
                else
                {
                    validationMessages.AddRange(canConfigValidationResult.Errors.Select(x => x.ErrorMessage).ToList());
                }
            }

            var duplicates = this.checkForDuplicateNamesAndMismatches(config.Cans.ToList());

            // The message text starts with a header chosen by the flag, followed by every failing
            // instance's errors joined with a divider line.
            var stringBuilder = new StringBuilder(supplyCanClientMessageSlot ? Strings.CanConfigurationManager_Serialization_Checks_Passed_Adapter + Environment.NewLine : Strings.CanConfigurationManager_Serialization_Checks_Passed_Ecu + Environment.NewLine);

            stringBuilder.Append(String.Join(Strings.CanConfigurationManager_Serialization_Validation_Result_Divider + Environment.NewLine, validationMessages));

            if (duplicates)
            {
                stringBuilder.Append(Environment.NewLine + Strings.CanConfigurationManager_Serialization_Error_Duplicates_Detected);
            }

            // Outcomes: 2 valid and no duplicates returns true; 2 valid with duplicates shows an
            // error and returns false; 1 valid is handled below; 0 or more than 2 valid shows an
            // error and returns false.
            if (totalMessages == 2 && !duplicates)
            {
                return true;
            }
            else if (totalMessages == 2 && duplicates)
            {
                this.Dispatcher.Invoke(delegate
                {
                    MessageBox.Show(
                        stringBuilder.ToString(),
                        Strings.CanConfigurationMessageViewModel_Validation_Title,
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                });

                return false;
            }
            else if (totalMessages == 1)
            {
                // With one valid instance, true is returned silently when the first or last
                // instance has no messages. For example, instance A valid and instance B empty is
                // accepted without a prompt.
                if (config.Cans.First().CanMessages == null || config.Cans.First().CanMessages.Count < 1 || config.Cans.Last().CanMessages == null || config.Cans.Last().CanMessages.Count < 1)
                {
                    return true;
                }
                else
                {
                    // Otherwise the user may accept the failing configuration by answering Yes.
                    // Answering No shows the same text again as an error and returns false.
                    if (this.Dispatcher.Invoke(() => MessageBox.Show(
                        stringBuilder.ToString(),
                        Strings.CanConfigurationMessageViewModel_Validation_Title,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Warning) == MessageBoxResult.Yes))
                    {
                        return true;
                    }

                    this.Dispatcher.Invoke(delegate
                    {
                        MessageBox.Show(
                            stringBuilder.ToString(),
                            Strings.CanConfigurationMessageViewModel_Validation_Title,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                    });
                }

                return false;
            }
            else
            {
                this.Dispatcher.Invoke(delegate
                {
                    MessageBox.Show(stringBuilder.ToString(), Strings.CanConfigurationMessageViewModel_Validation_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                });

                return false;
            }
        }

        /// <summary>
        /// True when OneByteOutput measurement names repeat within the first instance, within the
        /// last, or appear in both. For example, first {Oil, Oil} gives true; first {Oil} and last
        /// {Oil} gives true; first {Oil} and last {Fuel} gives false.
        /// </summary>
        private bool checkForDuplicateNamesAndMismatches(List<CanConfigInstance> cans)
        {
            bool result;

            try
            {
                // On an empty list FirstOrDefault yields null, and the member access throws. The
                // catch turns that, and any other exception, into false.
                var canMessagesOfFirstCanController = cans.FirstOrDefault().CanMessages;
                var measurementNamesAndUnitsOfFirstCanController = canMessagesOfFirstCanController.Where(x => x.Type == MessageType.OneByteOutput).SelectMany(x => x.Measurements).Select(x => x.MeasurementName).ToList();

                var canMessagesOfSecondCanController = cans.LastOrDefault().CanMessages;
                var measurementNamesAndUnitsOfSecondCanController = canMessagesOfSecondCanController.Where(x => x.Type == MessageType.OneByteOutput).SelectMany(x => x.Measurements).Select(x => x.MeasurementName).ToList();

                // GroupBy on the name: any group larger than one means a repeated name.
                var duplicateCanMessageNamesAndUnitsInFirstMessages = measurementNamesAndUnitsOfFirstCanController.GroupBy(x => x).Any(y => y.Count() > 1);
                var duplicateCanMessageNamesAndUnitsInSecondMessages = measurementNamesAndUnitsOfSecondCanController.GroupBy(x => x).Any(y => y.Count() > 1);
                var mismatchCanMessageNamesAndUnitsAcrossMessages = measurementNamesAndUnitsOfFirstCanController.Intersect(measurementNamesAndUnitsOfSecondCanController).Any();

                if (!duplicateCanMessageNamesAndUnitsInFirstMessages && !duplicateCanMessageNamesAndUnitsInSecondMessages && !mismatchCanMessageNamesAndUnitsAcrossMessages)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        #endregion [  Event Handling ]

        #region [  Public Methods ]
        /// <summary>
        /// Expands each instance's PredefinedMessagesByType into messages, then clears that list,
        /// so a second call adds nothing. It returns at once when firmwareSendAllowed is true,
        /// leaving the lists untouched.
        /// </summary>
        public void AddPredefinedMessages(CanConfig canConfigurationManager)
        {
            if (this.firmwareSendAllowed)
            {
                return;
            }

            // Apply one-time changes in the instances and put them in co-responding section of configurations.
            foreach (var canConfig in canConfigurationManager.Cans)
            {
                foreach (var messageType in canConfig.PredefinedMessagesByType)
                {
                    foreach (var canMessage in this.getPredefinedMessagesByType(messageType))
                    {
                        canConfig.CanMessages.Add(canMessage);
                    }
                }

                // Clearing makes the expansion happen once for this configuration object.
                canConfig.PredefinedMessagesByType = new List<MessageType>();
            }
        }

        private void SelectedMessageResetComboBoxes()
        {
            // Does nothing for a null configuration or one without instances.
            if (CanConfiguration != null && CanConfiguration.Cans != null && CanConfiguration.Cans.Any())
            {
                this.SelectedConfiguration = CanConfiguration.Cans.FirstOrDefault();

                foreach (var can in this.CanConfiguration.Cans)
                {
                    if (can.CanMessages != null && can.CanMessages.Any())
                    {
                        foreach (var canMessage in can.CanMessages)
                        {
                            // Every message in every instance is marked valid to save, not only
                            // those of the selected instance.
                            canMessage.IsValidToSave = true;
                        }
                    }
                }
            }
        }
        #endregion [  Public Methods ]

        #region [  Private Methods ]

        /// <summary>
        /// Handles a click on the cancel button.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Information about the routed event.</param>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.IsOperationRunning)
            {
                return;
            }

            UiHelper.Log(LogLevel.Information, "CAN config manager closed.");

            this.Close();
        }

        private void canMeasurementsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItems is copied into a new list, so the field holds a snapshot that later
            // selection changes do not alter.
            this.selectedMessages = ((ListView)sender).SelectedItems.Cast<CanMessage>().ToList();
        }

        private void commonCanMeasurementsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.selectedMeasurements = ((ListView)sender).SelectedItems.Cast<CanConfigMeasurement>().ToList();
        }

        private void commonCanLambdaInputsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.selectedLambdaInput = ((ListView)sender).SelectedItems.Cast<CanLambdaInput>().ToList();
        }

        /// <summary>
        /// A click into a control inside a row selects that row first, so the row's message,
        /// measurement or lambda input is the one the menus and buttons act on.
        /// </summary>
        private void cellControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var node = sender as DependencyObject;

            // Walks up the visual tree from the clicked control. Outside any ListViewItem, the
            // walk ends at null and nothing changes.
            while (node != null && node is not ListViewItem)
            {
                node = System.Windows.Media.VisualTreeHelper.GetParent(node);
            }

            if (node is ListViewItem item && !item.IsSelected)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// Clamps and reformats a text box in place. Empty text becomes "0". Text that does not
        /// parse becomes "0"; parsing uses the invariant culture, so "," is not a decimal
        /// separator. A value above max becomes max, below min becomes min. Anything else is
        /// reformatted by its decimal count.
        /// </summary>
        private void NormalizeTextBoxValue(TextBox sender, double min, double max, int decimalThreshold)
        {
            if (string.IsNullOrWhiteSpace(sender.Text))
            {
                sender.Text = "0";
            }

            if (!double.TryParse(sender.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var textBoxValue))
            {
                sender.Text = "0";
                textBoxValue = 0;
            }

            // Clamped values are written with ToString and skip the decimal formatting below.
            if (textBoxValue > max)
            {
                sender.Text = max.ToString(CultureInfo.InvariantCulture);
            }
            else if (textBoxValue < min)
            {
                sender.Text = min.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // MathHelper.waw supplies the digit count that decides the format below.
                var decimalDigitCount = MathHelper.waw(textBoxValue);

                if (decimalDigitCount > 0)
                {
                    // With threshold 3: if waw returns 5 for 1.23456, "F3" writes 1.235, since
                    // ToString rounds; if it returns 1 for 2.5, "F1" writes 2.5. A count of zero
                    // or below leaves the text as it was.
                    if (decimalDigitCount >= decimalThreshold)
                    {
                        sender.Text = textBoxValue.ToString($"F{decimalThreshold}", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        sender.Text = textBoxValue.ToString($"F{decimalDigitCount}", CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        private bool textBoxIsValidValueType(string text)
        {
            // Only digits, '.' and '-' are allowed, so "1e5" and "12,5" are rejected while "-",
            // "1.2.3" and "" pass. Text that passes this check but does not parse is left to
            // NormalizeTextBoxValue, which turns it into "0".
            Regex regex = new("[^0-9.-]+");

            return !regex.IsMatch(text);
        }

        /// <summary>
        /// The cast requires Tag to hold a boxed double, which serves as the lower bound for this
        /// box.
        /// </summary>
        private void textBox_MeasurementMax_LostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;

            if (this.textBoxIsValidValueType(textBox.Text))
            {
                // One below int.MinValue, so any Tag from int.MinValue upward raises the bound.
                // For example, Tag 10 turns values below 10.001 into 10.001. The upper bound is
                // uint.MaxValue.
                var min = -2147483649d;

                var tag = (double)textBox.Tag;

                if (tag > min)
                {
                    min = tag + 0.001;
                }

                this.NormalizeTextBoxValue(textBox, min, uint.MaxValue, 3);
            }
            else
            {
                // Text with any character other than digits, '.' and '-' becomes "1".
                textBox.Text = 1.ToString();
            }
        }

        private void textBox_MeasurementMin_LostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;

            if (this.textBoxIsValidValueType(textBox.Text))
            {
                // One below uint.MaxValue. Tag 100 gives max 99.999, so the value stays strictly
                // below the Tag value. The lower bound is int.MinValue.
                var max = 4294967294d;

                var tag = (double)textBox.Tag;

                if (tag < max)
                {
                    max = tag - 0.001;
                }

                this.NormalizeTextBoxValue(textBox, int.MinValue, max, 3);
            }
            else
            {
                // Text with any character other than digits, '.' and '-' becomes "0".
                textBox.Text = 0.ToString();
            }
        }

        private void textBox_MeasurementOffset_LostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;

            if (this.textBoxIsValidValueType(textBox.Text))
            {
                // Offset is limited to float's range and to three decimals.
                this.NormalizeTextBoxValue(textBox, float.MinValue, float.MaxValue, 3);
            }
            else
            {
                textBox.Text = 0.ToString();
            }
        }

        private void textBox_MeasurementGain_LostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;

            if (this.textBoxIsValidValueType(textBox.Text))
            {
                // Gain must be zero or more, with up to six decimals. Text with any character
                // other than digits, '.' and '-' resets to "1".
                this.NormalizeTextBoxValue(textBox, 0, float.MaxValue, 6);
            }
            else
            {
                textBox.Text = 1.ToString();
            }
        }

        /// <summary>
        /// Escape behaves like Cancel: it is ignored while an operation runs; otherwise it logs and
        /// closes.
        /// </summary>
        private void window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (IsOperationRunning)
                {
                    return;
                }

                UiHelper.Log(LogLevel.Information, "CAN config manager closed.");

                this.Close();
            }
        }

        /// <summary>
        /// Handles clicks on the items of the predefined message context menu.
        /// </summary>
        /// <param name="sender">Framework Element which raised the event</param>
        /// <param name="e">RoutedEventArgs</param>
        private void predefinedMessageComboxButtonMenu_Click(object sender, RoutedEventArgs e)
        {
            var frameworkElementSource = e.OriginalSource as FrameworkElement;

            if (frameworkElementSource == null) return;

            // The clicked item's DataContext is the KeyValuePair from PredefinedMessageTypes,
            // which predefinedMessageMenuItem_Loaded set as ItemsSource. The unboxing cast throws
            // for any other type.
            var predefinedMessageType = (KeyValuePair<string, MessageType>)frameworkElementSource.DataContext;

            this.openCanMessageDropdownClicked(predefinedMessageType.Value);
        }

        private void openCanMessageDropdownClicked(MessageType buttonTag)
        {
            // The count, label and bit rate come from MessageTypeInfo for the chosen type. bkgb's
            // label also names the added message in getPredefinedMessagesByType.
            var messageCount = MessageTypeInfo.ooh(buttonTag);
            var typeLabel = MessageTypeInfo.bkgb(buttonTag);
            var bitRate = MessageTypeInfo.ooi(buttonTag);

            // True when the selected instance already holds any message.
            var alreadyOutputMesssageExists = this.SelectedConfiguration?.CanMessages != null && this.SelectedConfiguration.CanMessages.Any();

            // A type already present in any instance is refused whole.
            if (this.CanConfiguration.Cans.Any(x => x.CanMessages.Any(m => m.Type == buttonTag)))
            {
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowWarning(this, $"{typeLabel} messages have already been added.");
                });

                return;
            }

            // restrict total count
            if (this.CanConfiguration.Cans.SelectMany(x => x.CanMessages).ToList().Count + messageCount > CAN_INSTANCE_MAX_MESSAGE_COUNT_VALUE)
            {
                // For example, 58 messages and messageCount 3 give 61, which is above 60, so
                // nothing is added.
                Dispatcher.Invoke(delegate
                {
                    MessageBox.Show(
                            "Dropdown predefined message failed to load. Maximum messages limit have been reached for these message types.",
                            Strings.CanConfigurationManager_Error_Dialog_Title,
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning);
                });

                return;
            }

            // Informational only: the messages are still added, and the instance's bit rate is
            // overwritten below.
            if (alreadyOutputMesssageExists && bitRate != 0)
            {
                MessageBox.Show(
                    $"{StringTable.vqk(2071454187)}{typeLabel}{StringTable.vqk(2071454106)}{bitRate}{StringTable.vqk(2071454130)}{Environment.NewLine}{StringTable.vqk(2071454124)}",
                    Strings.CanConfigurationManager_Warning_Dialog_Title,
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }

            // add the predefine messages
            foreach (var can in getPredefinedMessagesByType(buttonTag))
            {
                SelectedConfiguration.CanMessages.Add(can);
            }

            // A zero bit rate leaves the instance's setting alone. CAN termination is enabled in
            // every case.
            if (bitRate != 0)
            {
                SelectedConfiguration.SelectedBitRate = bitRate;
            }

            SelectedConfiguration.IsCanTerminationEnabled = true;
        }

        private void openMeasurementsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var senderButton = sender as Button;

            if (senderButton == null)
            {
                return;
            }

            // A left click opens the button's context menu, placed below the button.
            if (senderButton.ContextMenu != null)
            {
                senderButton.ContextMenu.PlacementTarget = senderButton;
                senderButton.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                senderButton.ContextMenu.IsOpen = true;
            }
        }

        private void predefinedMessageMenuItem_Loaded(object sender, RoutedEventArgs e)
        {
            var contextMenu = (ContextMenu)sender;
            // Fills the menu with the predefined types, excluding Default, each time it loads.
            contextMenu.ItemsSource = this.PredefinedMessageTypes;
        }

        private void contextMenuItemButton_Loaded(object sender, RoutedEventArgs e)
        {
            var button = (Button)sender;
            // The buttons are enabled only while firmwareSendAllowed is false, and the tooltip
            // says which case applies.
            button.IsEnabled = !this.firmwareSendAllowed;

            button.ToolTip = this.firmwareSendAllowed ? Strings.CanConfigurationManager_FlashAdapter_Report : Strings.CanConfigurationManager_FlashAdapter_Error;
        }

        private bool predefinedMessageContains(CanMessage canMessage)
        {
            // True for any message type except Default.
            return this.PredefinedMessageTypes.Select(x => x.Value).Contains(canMessage.Type);
        }

        private void writeToEcuButton_Click(object sender, RoutedEventArgs e)
        {
            // Unlike import and export, this runs synchronously on the UI thread through
            // setWindowStatus. The running state is reset by the write path's own calls to
            // propertyChanged(null, false), some of which come from the ECU callbacks.
            this.setWindowStatus(StringTable.vqk(2071454733), () => this.writeCanConfigurationToEcu(), false);
        }

        private void predefinedMessagesReadCanBusButton_Click(object sender, RoutedEventArgs e)
        {
            // Runs on the UI thread with an indeterminate bar. readCanBusSettingsFromAdapter
            // resets the running state on every path.
            this.setWindowStatus(Strings.CanConfigReadAdapterMessage_Text, () => this.readCanBusSettingsFromAdapter(), true);
        }

        private void runInBackground(string statusText, Action action, bool isIndeterminate)
        {
            // ContinueWith runs whether the task completed or threw, so the running state is reset
            // in both cases.
            Task.Run(() => this.setWindowStatus(statusText, action, isIndeterminate)).ContinueWith((t) =>
            {
                this.propertyChanged(null, false);
            });
        }

        private void setWindowStatus(string statusName, Action action, bool isIndeterminate)
        {
            // The flags are set before the action, so OK, Cancel, Escape and closing are refused
            // while it runs.
            this.IsOperationRunning = true;
            this.IsIndeterminate = isIndeterminate;
            this.CurrentProgressBarStatus = statusName;
            this.IsProgressBarVisible = true;

            action();
        }

        /// <summary>
        /// Reads the can bus settings from adapter.
        /// </summary>
        private void readCanBusSettingsFromAdapter()
        {
            // When aasr returns false, the read stops with an error and the running state is
            // reset.
            if (!MainWindow2.GetTune().aasr())
            {
                this.Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, Strings.CanConfigReadAdapterNotConnectedError_Text);
                });

                this.propertyChanged(null, false);
                return;
            }

            UiHelper.Log(LogLevel.Information, "Reading CAN info from adapter...");

            // blqp returns a ResultCode. Any value other than OK is shown to the user.
            var result = MainWindow2.GetTune().blqp();

            if (result == ResultCode.OK)
            {
                this.Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowInfo(this, "CAN configuration read from the adapter.");
                });
            }
            else
            {
                this.Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"Reading the CAN configuration from the adapter failed: {result}");
                });
            }

            this.propertyChanged(null, false);
        }

        /// <summary>
        /// Validates the configuration and hands the valid instances over for writing to the ECU.
        /// </summary>
        private void writeCanConfigurationToEcu()
        {
            // The step is logged before validation, so it appears even when validation refuses.
            UiHelper.Log(LogLevel.Information, StringTable.vqk(2071455158));

            if (!this.validateCanConfiguration(this.CanConfiguration, false))
            {
                this.propertyChanged(null, false);
                return;
            }

            // GetValidInstances selects the instances handed to ToFlash. A null result from
            // ToFlash stops the write with a warning.
            var validInstances = this.CanConfiguration.GetValidInstances();

            if (this.CanConfiguration.ToFlash(validInstances) == null)
            {
                this.propertyChanged(null, false);

                this.Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowWarning(this, StringTable.vqk(2071456754));
                });

                return;
            }

            // The running state stays set after this call returns. onEcuWriteFinished and then
            // onEcuReconnected reset it.
            this.main.WriteCanConfig(this.CanConfiguration.ToFlash(validInstances), new EcuRequest.EcuCallback(this.onEcuWriteFinished));
        }

        private void onEcuWriteFinished(EcuRequest request)
        {
            // A Result equal to its type's default value counts as success here.
            if (request.Result == default)
            {
                ScaleSettings.instance.ReportProgress(0d, StringTable.vqk(2070954077));
                // Keeps the window in the running state, with an indeterminate bar, while the
                // reconnect is in progress.
                this.IsIndeterminate = true;
                this.propertyChanged(null, true);
                // The reconnect request goes through the tune's aasi with onEcuReconnected as its
                // callback, so the outcome is reported there.
                MainWindow2.GetTune().aasi(new EcuRequest(EcuRequest.EcuCommand.ReconnectToEcu, new EcuRequest.EcuCallback(this.onEcuReconnected), false));
                return;
            }

            this.Dispatcher.Invoke(delegate
            {
                UiHelper.ShowError(this, $"Writing the CAN configuration failed: {request.Result}");
            });

            this.propertyChanged(null, false);
        }

        private void onEcuReconnected(EcuRequest request)
        {
            if (request.Result == default)
            {
                ScaleSettings.instance.ReportProgress(0d, StringTable.vqk(2070958778));

                this.Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowInfo(this, "CAN configuration written to the ECU.");
                });
            }
            else
            {
                ScaleSettings.instance.ReportProgress(0d, StringTable.vqk(2071455054));

                this.Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowError(this, $"Reconnecting to the ECU failed: {request.Result}");
                });
            }

            // Ends the write operation in both outcomes.
            this.propertyChanged(null, false);
        }

        /// <summary>
        /// Removes measurements, lambda inputs and lambda messages that are unknown, duplicated or surplus,
        /// and reports what was removed.
        /// </summary>
        /// <param name="newCanConfiguration">The loaded configuration.</param>
        private void removeUnavailableMeasurements(CanConfig newCanConfiguration)
        {
            if (newCanConfiguration is null)
            {
                return;
            }

            // Names listed by the tune's blqx, used only for measurements that blrf cannot
            // resolve.
            var availableMeasurementNames = MainWindow2.GetTune().blqx().Select(x => x.Key).ToList();
            var removedMeasurements = new List<CanConfigMeasurement>();
            var removedLambdaInputs = new List<CanLambdaInput>();
            var removedCanMessages = new List<CanMessage>();
            var unknownMeasurementsCount = 0;
            var unknownLambdaInputsCount = 0;
            var duplicateMeasurementsCount = 0;
            var duplicateLambdaInputsCount = 0;
            var surplusLambdaMessagesCount = 0;
            var emptyLambdaMessagesCount = 0;
            // Names seen first. A later item with the same name counts as a duplicate.
            var keptMeasurementNames = new List<string>();
            var keptLambdaInputNames = new List<string>();
            var lambdaMessagesCount = 0;

            // The passes run in a fixed order: measurements; then lambda messages, which are
            // removed at once; then the lambda inputs of the remaining messages; then removal of
            // measurements and inputs; then the summary. ToList snapshots the items so the
            // collections can change later.
            foreach (var measurement in newCanConfiguration.Cans.SelectMany(x => x.CanMessages).SelectMany(x => x.Measurements).ToList())
            {
                var measurementInfo = MainWindow2.GetTune().blrf(measurement.MeasurementName);

                // A name already kept is a duplicate. Otherwise a measurement the tune resolves is
                // kept, takes the tune's display name, and gets its unit list rebuilt; a stored
                // unit that is not in that list falls back to the tune's unit.
                if (keptMeasurementNames.Contains(measurement.MeasurementName))
                {
                    removedMeasurements.Add(measurement);
                    duplicateMeasurementsCount++;
                }
                else if (measurementInfo != null)
                {
                    measurement.Name = measurementInfo.DisplayName;

                    if (string.IsNullOrWhiteSpace(measurementInfo.Unit))
                    {
                        measurement.AvailableUnits = new ObservableCollection<string>();
                        measurement.Unit = measurementInfo.Unit;
                    }
                    else
                    {
                        // The unit list is derived through UnitConverter from the tune's unit and
                        // the user's DefaultUnitType.
                        var availableUnits = UnitConverter.blxb(UnitConverter.abpj(measurementInfo.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType));
                        measurement.AvailableUnits = new ObservableCollection<string>(availableUnits);

                        if (!measurement.AvailableUnits.Contains(measurement.Unit))
                        {
                            measurement.Unit = measurementInfo.Unit;
                        }
                    }

                    keptMeasurementNames.Add(measurement.MeasurementName);
                }
                else if (!availableMeasurementNames.Contains(measurement.MeasurementName))
                {
                    // A name that is neither resolved nor listed by blqx is unknown. The duplicate
                    // test runs first, so a repeated unknown name counts as a duplicate.
                    removedMeasurements.Add(measurement);
                    unknownMeasurementsCount++;
                }
                else
                {
                    // Listed but not resolved: the stored name becomes the display name, and the
                    // unit list is built from the stored unit.
                    measurement.Name = measurement.MeasurementName;

                    if (!string.IsNullOrWhiteSpace(measurement.Unit))
                    {
                        var availableUnits = UnitConverter.blxb(UnitConverter.abpj(measurement.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType));
                        measurement.AvailableUnits = new ObservableCollection<string>(availableUnits);

                        if (!measurement.AvailableUnits.Contains(measurement.Unit))
                        {
                            measurement.Unit = measurement.Unit;
                        }
                    }

                    keptMeasurementNames.Add(measurement.MeasurementName);
                }
            }

            // Lambda messages are taken in configuration order. For example, with A (1 input), B
            // (0), C (1) and D (1): A is kept, B is empty, C is kept and D is surplus. Once two
            // are kept, each later message is surplus, even an empty one.
            foreach (var canMessage in newCanConfiguration.Cans.SelectMany(x => x.CanMessages).Where(x => x.Type == MessageType.LambdaInput).ToList())
            {
                if (lambdaMessagesCount >= 2)
                {
                    removedCanMessages.Add(canMessage);
                    surplusLambdaMessagesCount++;
                }
                else if (canMessage.LambdaInputs.Count == 0)
                {
                    removedCanMessages.Add(canMessage);
                    emptyLambdaMessagesCount++;
                }
                else
                {
                    lambdaMessagesCount++;
                }
            }

            // This removal happens before the lambda-input pass, so inputs inside removed messages
            // are neither checked nor reported.
            foreach (var can in newCanConfiguration.Cans)
            {
                foreach (var canMessage in removedCanMessages)
                {
                    if (can.CanMessages.Contains(canMessage))
                    {
                        can.CanMessages.Remove(canMessage);
                    }
                }
            }

            // Lambda inputs are checked against the names listed by the tune's blrq.
            var availableLambdaInputNames = MainWindow2.GetTune().blrq().Select(x => x.Key).ToList();

            foreach (var lambdaInput in newCanConfiguration.Cans.SelectMany(x => x.CanMessages).SelectMany(x => x.LambdaInputs).ToList())
            {
                // Here the unknown test comes first, so a repeated unknown name counts as unknown,
                // not as a duplicate.
                if (!availableLambdaInputNames.Contains(lambdaInput.Name))
                {
                    removedLambdaInputs.Add(lambdaInput);
                    unknownLambdaInputsCount++;
                }
                else if (keptLambdaInputNames.Contains(lambdaInput.Name))
                {
                    removedLambdaInputs.Add(lambdaInput);
                    duplicateLambdaInputsCount++;
                }
                else
                {
                    keptLambdaInputNames.Add(lambdaInput.Name);
                }
            }

            // Measurements are removed from messages of every type, lambda inputs only from
            // LambdaInput messages.
            foreach (var can in newCanConfiguration.Cans)
            {
                foreach (var canMessage in can.CanMessages)
                {
                    foreach (var measurement in removedMeasurements)
                    {
                        if (canMessage.Measurements.Contains(measurement))
                        {
                            canMessage.Measurements.Remove(measurement);
                        }
                    }
                }

                foreach (var canMessage in can.CanMessages.Where(x => x.Type == MessageType.LambdaInput))
                {
                    foreach (var lambdaInput in removedLambdaInputs)
                    {
                        if (canMessage.LambdaInputs.Contains(lambdaInput))
                        {
                            canMessage.LambdaInputs.Remove(lambdaInput);
                        }
                    }
                }
            }

            // The summary includes only non-zero counts, with one part for each kind.
            var summaryText = unknownMeasurementsCount <= 0
                ? string.Empty
                : $"{StringTable.vqk(2071013810)}{unknownMeasurementsCount}{StringTable.vqk(2071454451)}{Environment.NewLine}";

            summaryText = summaryText + (unknownLambdaInputsCount <= 0
                ? string.Empty
                : $"{StringTable.vqk(2071013810)}{unknownLambdaInputsCount}{StringTable.vqk(2071454388)}{Environment.NewLine}");

            summaryText = summaryText + (duplicateMeasurementsCount <= 0
                ? string.Empty
                : $"{StringTable.vqk(2071013810)}{duplicateMeasurementsCount}{StringTable.vqk(2071454330)}{Environment.NewLine}");

            summaryText = summaryText + (duplicateLambdaInputsCount <= 0
                ? string.Empty
                : $"{StringTable.vqk(2071013810)}{duplicateLambdaInputsCount}{StringTable.vqk(2071454262)}{Environment.NewLine}");

            summaryText = summaryText + (surplusLambdaMessagesCount <= 0
                ? string.Empty
                : $"{StringTable.vqk(2071013810)}{surplusLambdaMessagesCount}{StringTable.vqk(2071454656)}");

            summaryText = summaryText + (emptyLambdaMessagesCount <= 0
                ? string.Empty
                : $"{StringTable.vqk(2071013810)}{emptyLambdaMessagesCount}{StringTable.vqk(2071454635)}");

            // The warning appears only when something was removed.
            if (unknownMeasurementsCount != 0 || unknownLambdaInputsCount != 0 || duplicateMeasurementsCount != 0 || duplicateLambdaInputsCount != 0 || surplusLambdaMessagesCount != 0 || emptyLambdaMessagesCount != 0)
            {
                Dispatcher.Invoke(delegate
                {
                    UiHelper.ShowWarning(this, summaryText);
                });
            }
        }

        /// <summary>
        /// The window edits a copy of the tune's CAN configuration, or a new one with both buses
        /// when the tune holds none; OK hands the copy back to the tune.
        /// </summary>
        private void InitializeWindowState()
        {
            // blqb returns the tune's configuration, or null when there is none.
            var tuneConfiguration = this.main.blqb();

            this.CanConfiguration = tuneConfiguration != null ? this.CloneCanConfiguration(tuneConfiguration) : new CanConfig(true);
            // Pending predefined types are expanded on the copy, not on the tune's object.
            this.AddPredefinedMessages(this.CanConfiguration);
            this.SelectedMessageResetComboBoxes();
        }

        /// <summary>
        /// A deep copy through the JSON file form, so edits and exports never touch the original.
        /// </summary>
        private CanConfig CloneCanConfiguration(CanConfig configuration)
        {
            // Only what System.Text.Json serializes survives the round trip: public properties by
            // default, not fields.
            return JsonSerializer.Deserialize<CanConfig>(JsonSerializer.Serialize(configuration));
        }

        /// <summary>
        /// Reads a configuration file (the JSON form that export writes), drops what the tune does
        /// not know, and shows it in place of the current one.
        /// </summary>
        private bool loadCanConfiguration(string filePath, bool addPredefinedMessages)
        {
            UiHelper.Log(LogLevel.Information, "Loading CAN configuration from file...");

            var loaded = ConfigSerializer.Load<CanConfig>(filePath);

            // Null content or null Cans returns false, leaving the current configuration in place.
            if (loaded?.Cans == null)
            {
                return false;
            }

            if (addPredefinedMessages)
            {
                this.AddPredefinedMessages(loaded);
            }

            this.removeUnavailableMeasurements(loaded);
            this.SelectedConfiguration = null;

            this.CanConfiguration = loaded;
            this.MainTabs.ItemsSource = this.CanConfiguration.Cans;

            return true;
        }

        /// <summary>
        /// The messages a predefined type brings: one message of that type, named after it, with
        /// the longest length and the first frequency; its ID is left for the user.
        /// </summary>
        private List<CanMessage> getPredefinedMessagesByType(MessageType messageType)
        {
            // The message name comes from MessageTypeInfo.bkgb for the type, and its ID string is
            // empty.
            var message = new CanMessage(MessageTypeInfo.bkgb(messageType), string.Empty, 8, 0);
            message.Type = messageType;

            return new List<CanMessage> { message };
        }

        /// <summary>
        /// Gets the predefined message types.
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<KeyValuePair<string, MessageType>> getPredefinedMessageTypeItems()
        {
            // Enum.GetValues lists a value once per name, so Distinct drops aliases. The keys
            // shown to the user come from MessageTypeInfo.GetName.
            return new(Enum.GetValues(typeof(MessageType)).Cast<MessageType>().Distinct().Where(x => x != MessageType.Default).Select(x => new KeyValuePair<string, MessageType>(MessageTypeInfo.GetName(x), x)).ToList());
        }
        #endregion [  Private Methods ]
    }
}
