/*
 * Shows diagnostic trouble codes read through a Tune service in a WPF window that binds to itself,
 * and offers a separate check action whose result appears as status text. Loading runs the service
 * read on a worker thread, splits the response into fixed-size records, and turns each record into
 * a formatted code, a status class and a warm-up flag in the bound collection. The CAN-only
 * decision made in the constructor sets both the record size and the origin given to every item.
 * IsLoading is raised around each operation and stops the window from closing, while StatusMessage
 * carries empty-list and error text and drives its own visibility.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace App.Charting {
    /// <summary>
    /// Report window for confirmed DTCs.
    /// </summary>
    public sealed partial class ConfirmedDtcWindow : Window, System.ComponentModel.INotifyPropertyChanged {
        private readonly Tune tune;
        private readonly DtcOrigin dtcOrigin = DtcOrigin.blbb;
        /// <summary>
        /// Chooses 3-byte records (two code bytes, one status byte) instead of 4-byte records that
        /// add a warm-up byte.
        /// </summary>
        private bool isCanOnly = false;
        private bool isLoading;
        private ObservableCollection<DtcItem> confirmedDtcs;
        private string statusMessage;
        private bool isStatusMessageVisible;

        public ConfirmedDtcWindow(Tune service, bool autoRefresh = false) {
            InitializeComponent();
            tune = service;

            // The single | evaluates both EcuAccessChecker calls; either one returning true
            // switches the window to CAN-only parsing and origin.
            if (service != null && service.aasr()) {
                var manufacturer = service.aasi(service.blrk(true));

                if (EcuAccessChecker.bbeu(manufacturer, Localizer.vqk(2071455901)) | EcuAccessChecker.bbew(manufacturer, Localizer.vqk(2071455886))) {
                    dtcOrigin = DtcOrigin.CANOnly;
                    isCanOnly = true;
                }
            }

            DataContext = this;
            // Starts with an empty list and the default empty-list message, so the bindings have a
            // collection before any read.
            ClearDtcs(null);

            // Without autoRefresh, nothing loads until the reload button is clicked.
            if (autoRefresh) {
                Loaded += Window_Loaded;
            }
        }

        public ObservableCollection<DtcItem> ConfirmedDtcs {
            get => confirmedDtcs;
            private set {
                confirmedDtcs = value;
                OnPropertyChanged(nameof(ConfirmedDtcs));
            }
        }

        public bool IsLoading {
            get => isLoading;
            set {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        public string StatusMessage {
            get => statusMessage;
            set {
                statusMessage = value;
                OnPropertyChanged(nameof(StatusMessage));
                // Any text that is not whitespace makes the status line visible, and setting it to
                // empty hides it again.
                IsStatusMessageVisible = !string.IsNullOrWhiteSpace(statusMessage);
            }
        }

        public bool IsStatusMessageVisible {
            get => isStatusMessageVisible;
            set {
                isStatusMessageVisible = value;
                OnPropertyChanged(nameof(IsStatusMessageVisible));
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName) {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private void ClearDtcs(string errorMessage) {
            // A new collection is assigned so the binding is notified, and a blank errorMessage
            // falls back to the default empty-list text.
            ConfirmedDtcs = [];
            StatusMessage = string.IsNullOrWhiteSpace(errorMessage) ? Localizer.vqk(2071455964) : errorMessage;
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e) {
            await LoadDtcsAsync();
        }

        private async void ReloadButton_Click(object sender, RoutedEventArgs e) {
            await LoadDtcsAsync();
        }

        private async Task LoadDtcsAsync() {
            // IsLoading is raised only when aasr() is true, but the finally block always resets
            // it.
            if (tune.aasr()) {
                IsLoading = true;
            }
            
            try {
                var readinessMessage = GetReadinessMessage();

                // A non-empty readiness message stops the load before the service is called.
                if (!string.IsNullOrWhiteSpace(readinessMessage)) {
                    ClearDtcs(readinessMessage);

                    return;
                }
                // Task.Run keeps the read off the UI thread, and the await resumes on the UI
                // thread, so the collection changes below stay on that thread.
                var rawResult = await Task.Run(ReadConfirmedDtcs);

                // A failed read is reported twice, in a message box and as status text, and the
                // list is emptied.
                if (rawResult.OperationResult() != ResultCode.OK) {
                    MessageBox.Show(Localizer.vqk(2071456563), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Error);

                    ClearDtcs(Localizer.vqk(2071456563));

                    return;
                }
                var confirmedDtcEntries = new List<(int[] dtcBytes, int[] statusBytes, bool isWarmUp)>();

                if (rawResult.OperationResponse() != null && rawResult.OperationResponse().Length >= 3) {
                    int remainingLength = rawResult.OperationResponse().Length;
                    int offset = 0;
                    // Record size is fixed, so the number of records is the length divided by the
                    // size, and leftover bytes are dropped. Example, not CAN-only, length 9:
                    // records start at offsets 0 and 4, and the last byte is ignored. CAN-only,
                    // length 6: records start at offsets 0 and 3.
                    int firstDtcLength = isCanOnly ? 3 : 4;

                    while (remainingLength >= firstDtcLength) {
                        var dtcBytes = Codec.rem(rawResult.OperationResponse().Skip(offset).Take(2).ToArray());

                        offset += 2;

                        // The single status byte goes through Codec.rem and is then reversed
                        // before Codec.ren turns it into the int tested below.
                        var statusBytes = Enumerable.Reverse(Codec.rem(rawResult.OperationResponse().Skip(offset).Take(1).ToArray())).ToArray();

                        offset++;

                        bool isWarmUp = false;

                        if (!isCanOnly) {
                            var warmUpBytes = rawResult.OperationResponse().Skip(offset).Take(1).ToArray();

                            offset++;

                            // Any non-zero warm-up byte counts as true. In CAN-only mode the flag
                            // stays false.
                            isWarmUp = warmUpBytes[0] != 0;
                        }
                        remainingLength -= firstDtcLength;

                        confirmedDtcEntries.Add((dtcBytes, statusBytes, isWarmUp));
                    }
                }
                // The existing collection is cleared in place here, not replaced as in ClearDtcs.
                ConfirmedDtcs.Clear();

                foreach (var (dtcBytes, statusBytes, isWarmUp) in confirmedDtcEntries) {
                    // These slices need Codec.rem to return at least 16 elements for the two code
                    // bytes, or the range access throws and the catch below replaces the list.
                    var part1 = Codec.bkqc(dtcBytes[..2]);
                    var part2 = Codec.rem(dtcBytes[2..4]).ToString();
                    var part3 = Codec.bkqd(dtcBytes[4..8]);
                    var part4 = Codec.bkqd(dtcBytes[8..12]);
                    var part5 = Codec.bkqd(dtcBytes[12..16]);
                    string formattedDtc = part1 + part2 + part3 + part4 + part5;

                    int status = Codec.ren(statusBytes);
                    // Confirmed-failed takes precedence over pending. A status with neither bit
                    // set still gets the MIL-requested class.
                    var dtcClass = DtcStatusFlags.DtcMilRequestedBit;

                    if (HasStatusBit(status, DtcStatusFlags.DtcConfirmedFailedBit)) {
                        dtcClass = DtcStatusFlags.DtcConfirmedFailedBit;
                    } else if (HasStatusBit(status, DtcStatusFlags.DtcPendingBit)) {
                        dtcClass = DtcStatusFlags.DtcPendingBit;
                    }

                    var dtcData = new DtcItem(new NamedEntry(formattedDtc, dtcOrigin), dtcClass, isWarmUp);

                    ConfirmedDtcs.Add(dtcData);
                }

                if (ConfirmedDtcs.Any()) {
                    StatusMessage = string.Empty;
                } else {
                    StatusMessage = Localizer.vqk(2071455964);
                }
            } catch {
                ClearDtcs(Localizer.vqk(2071455941));
            }
            finally {
                IsLoading = false;
            }
        }

        private async void CheckButton_Click(object sender, RoutedEventArgs e) {
            if (tune.aasr()) {
                IsLoading = true;
            }
            
            try {
                var readinessMessage = GetReadinessMessage();

                if (!string.IsNullOrWhiteSpace(readinessMessage)) {
                    ClearDtcs(readinessMessage);

                    return;
                }
                var rawResult = await Task.Run(RunCheck);

                if (rawResult.OperationResult() != ResultCode.OK) {
                    MessageBox.Show(Localizer.vqk(2071456676), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Error);

                    ClearDtcs(Localizer.vqk(2071456676));

                    return;
                }

                if (rawResult.OperationResponse() != null && rawResult.OperationResponse().Length > 0) {
                    // Only the first byte of the response is read. The values 0 and 1 map to their
                    // own messages, and any other value or an empty response gets a shared third
                    // message.
                    if (rawResult.OperationResponse()[0] == 0) {
                        ClearDtcs(Localizer.vqk(2071456582));
                    } else if (rawResult.OperationResponse()[0] == 1) {
                        ClearDtcs(Localizer.vqk(2071456615));
                    } else {
                        ClearDtcs(Localizer.vqk(2071456523));
                    }
                } else {
                    ClearDtcs(Localizer.vqk(2071456523));
                }
            } catch {
                ClearDtcs(Localizer.vqk(2071456582));
            }
            finally {
                IsLoading = false;
            }
        }

        private bool HasStatusBit(int status, DtcStatusFlags flag) => (status & (int)flag) != 0;

        private string GetReadinessMessage() {
            // The aasr() check comes first, so its message wins when both conditions hold. An
            // empty return means the service is ready.
            if (!tune.aasr()) {
                return Localizer.vqk(2071455852);
            }

            if (tune.aass()) {
                return Localizer.vqk(2071455798);
            }

            return string.Empty;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Closing is refused while an operation is running, which also blocks Escape from
            // closing the window.
            if (IsLoading) {
                e.Cancel = true;
            }
        }

        private void Window_KeyUp(object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                e.Handled = true;

                Close();

                return;
            }

            // The modifier test is for equality, so Ctrl+Shift+C and Ctrl+Shift+A are not handled.
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C) {
                e.Handled = true;

                // The copy handler ignores its arguments, so passing null is enough.
                CopyMenuItem_Click(null, null);

                return;
            }

            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.A) {
                e.Handled = true;

                DtcListView.SelectAll();
            }
        }

        private void CopyMenuItem_Click(object sender, RoutedEventArgs e) {
            var selectedItems = DtcListView.SelectedItems;
            if (selectedItems.Count == 0) {
                return;
            }

            var allStrings = string.Empty;
            foreach (DtcItem item in selectedItems) {
                // Each selected item gives one line of code, separator and description. The
                // newline is left off the last item so the text has no trailing line break.
                allStrings += item.OriginalDTC.Code + Localizer.vqk(2071181270) + item.OriginalDTC.Description + (selectedItems.IndexOf(item) == selectedItems.Count - 1 ? string.Empty : Environment.NewLine);
            }

            ClipboardHelper.SetText(allStrings);
        }

        private void SelectAllMenuItem_Click(object sender, RoutedEventArgs e) {
            if (DtcListView.Items.Count > 0) {
                DtcListView.SelectAll();
            }
        }

        /// <summary>
        /// Both service calls run inside Task.Run and must not touch UI elements.
        /// </summary>
        private CalibrationResult ReadConfirmedDtcs() => tune.blqz();

        private CalibrationResult RunCheck() => tune.blrr();
    }
}
