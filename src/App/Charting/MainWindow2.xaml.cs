/*
 * Handles the main window's commands for data logging, opening, comparing and saving tunes,
 * sending requests to the ECU, and applying settings and exit. Most handlers first require
 * GetTune() to be non-null with blsn() true, and otherwise return or run a cached message callback
 * through Dispatcher.Invoke. ECU requests are queued through GetTune().aasi with a result
 * callback, after connectionStateChanged is raised with true so listeners enter the busy state.
 * File dialogs start in a folder kept in GetUserPreferences(), and that folder is updated only
 * after the chosen file is used. UpdateControlStates follows most actions that change tune or
 * logger state.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace App.Charting
{
    public sealed partial class MainWindow2 : Window, INotifyPropertyChanged, IComponentConnector
    {
        /// <summary>
        /// Builds a new ChartData holding one empty SignalData and passes it to the logger through
        /// bmdi. It then shows the logger's file name and clears the history chart. Without a tune
        /// that passes blsn(), only a message callback runs and nothing is reset.
        /// </summary>
        private void ApplyLogSettings(object sender, RoutedEventArgs e)
        {
            // The null test must come first, because blsn() is only reached on a non-null tune.
            if (GetTune() == null || !GetTune().blsn())
            {
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beul));
                return;
            }

            var v = new ChartData();
            v.AddSample(new SignalData());
            GetDataLogger().bmdi(v);

            // A blank or whitespace file name is replaced by a localized placeholder. The same
            // rule is used again after Save As.
            logFileNameTextBox.Text = string.IsNullOrWhiteSpace(GetDataLogger().bmdc().LogFileName)
                ? Localizer.vqk(2070956491)
                : GetDataLogger().bmdc().LogFileName;

            // The chart reset and the control update come after bmdi, so both reflect the new
            // empty data.
            historyChart.Reset();
            UpdateControlStates();
        }

        /// <summary>
        /// Writes the logger's current log, in SaveAs mode, to a path the user picks. It returns
        /// silently when bmdc() is null or blww() is true. A false result from WriteToFile runs the
        /// beup message and an exception runs beuq, so the two failures give different messages.
        /// </summary>
        private void SaveLogFileAs(object sender, RoutedEventArgs e)
        {
            try
            {
                // bmdc() is tested for null before blww() is called on it.
                if (GetDataLogger().bmdc() == null || GetDataLogger().bmdc().blww())
                {
                    return;
                }

                var folderBrowserDialog = new SaveFileDialog
                {
                    Filter = Localizer.vqk(2070956484),
                    InitialDirectory = GetUserPreferences().GetLastUsedLogsFolder()
                };

                // ShowDialog returns a nullable bool, so comparing with true treats both false and
                // null as a cancel.
                var result = folderBrowserDialog.ShowDialog();
                if (result == true)
                {
                    if (!GetDataLogger().bmdc().WriteToFile(folderBrowserDialog.FileName, WriteMode.SaveAs, null))
                    {
                        Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beup));
                    }
                    else
                    {
                        // The folder is remembered only after a successful write. A failed write
                        // leaves the last-used logs folder unchanged.
                        GetUserPreferences().SetLastUsedLogsFolder(Path.GetDirectoryName(folderBrowserDialog.FileName));
                        // The file name box is refreshed after Save As. The export path below
                        // leaves the box as it is.
                        logFileNameTextBox.Text = string.IsNullOrWhiteSpace(GetDataLogger().bmdc().LogFileName)
                            ? Localizer.vqk(2070956491)
                            : GetDataLogger().bmdc().LogFileName;
                    }
                }
            }
            catch (Exception)
            {
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beuq));
            }
        }

        /// <summary>
        /// Follows the same flow as SaveLogFileAs, but uses WriteMode.Export and its own filter. A
        /// false write result shows beur, an exception shows beus, and success only stores the
        /// folder.
        /// </summary>
        private void ExportLogFile(object sender, RoutedEventArgs e)
        {
            try
            {
                if (GetDataLogger().bmdc() == null || GetDataLogger().bmdc().blww())
                {
                    return;
                }

                var folderBrowserDialog = new SaveFileDialog
                {
                    Filter = Localizer.vqk(2070956533),
                    InitialDirectory = GetUserPreferences().GetLastUsedLogsFolder()
                };

                var result = folderBrowserDialog.ShowDialog();
                if (result == true)
                {
                    if (!GetDataLogger().bmdc().WriteToFile(folderBrowserDialog.FileName, WriteMode.Export, null))
                    {
                        Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beur));
                    }
                    else
                    {
                        GetUserPreferences().SetLastUsedLogsFolder(Path.GetDirectoryName(folderBrowserDialog.FileName));
                    }
                }
            }
            catch (Exception)
            {
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beus));
            }
        }

        /// <summary>
        /// Opens the modal DataLogWindow for the current tune once blsn() passes. The logger's
        /// bmdn() is called before the dialog opens. Control states are recomputed after the dialog
        /// closes, whatever the dialog's result.
        /// </summary>
        private void EditEcuLogConfiguration_Click(object sender, RoutedEventArgs e)
        {
            if (GetTune() == null || !GetTune().blsn())
            {
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beut));
                return;
            }

            // bmdn() also runs before the CanConfigWindow opens, and before each send path in
            // ExecutePendingAction.
            GetDataLogger().bmdn();
            var logConfigurationDialog = new DataLogWindow(GetTune()) {Owner = this};
            logConfigurationDialog.ShowDialog();
            UpdateControlStates();
        }

        /// <summary>
        /// Follows the same pattern as the ECU log editor, but opens CanConfigWindow and uses its
        /// own refusal message, beuu.
        /// </summary>
        private void EditCanConfiguration_Click(object sender, RoutedEventArgs e)
        {
            if (GetTune() == null || !GetTune().blsn())
            {
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beuu));
                return;
            }

            GetDataLogger().bmdn();
            var canConfigurationDialog = new CanConfigWindow(GetTune()) {Owner = this};
            canConfigurationDialog.ShowDialog();
            UpdateControlStates();
        }

        /// <summary>
        /// Opens the tune file at path through ActionRunner.aysw, with a PathContext that carries
        /// the path and this window as owner. When the current tune reports aasr() true, the user
        /// must confirm. Answering No returns false and opens nothing. Answering Yes disconnects,
        /// waits, opens the file and then reconnects. The return value is true whenever the open
        /// was started, so it says nothing about whether the file loaded.
        /// </summary>
        public bool BrowseShellFile(string path)
        {
            var context = new PathContext();
            context.Path = path;
            context.Owner = this;
            bool disconnected = false;
            if (GetTune() != null)
            {
                if (GetTune().aasr())
                {
                    if (MessageBox.Show(Localizer.vqk(2070956442), Localizer.vqk(2070954301),
                                        MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                    {
                        return false;
                    }

                    disconnected = true;
                    Disconnect();
                }
            }

            // The loop runs only when this method disconnected. It sleeps 1 ms per turn for at
            // most 3000 turns and stops as soon as blsk() returns false. For example, if blsk()
            // turns false at the fifth check, the loop ends after about five sleeps. The calling
            // thread is blocked while it waits.
            for (int attempt = 0, maxAttempts = 3000; disconnected && attempt < maxAttempts; attempt++)
            {
                Thread.Sleep(1);
                if (!GetTune().blsk())
                {
                    break;
                }
            }

            // context.beqd takes a Window and reads the Path and Owner values set above.
            ActionRunner.aysw(Localizer.vqk(2070956312), new Action<Window>(context.beqd));
            if (disconnected)
            {
                // The reconnect happens only after a disconnect made here, so a tune that was
                // never connected stays disconnected.
                OnConnectRequested(null, null);
            }

            return true;
        }

        /// <summary>
        /// Sets OlderTuneVersionDetected by passing two strings to EcuAccessChecker.bbeu. One
        /// string comes from the active tune and one from the pending tune, each built as
        /// aasi(blrk(false)). EV mode skips the comparison and clears the flag. If either tune is
        /// null, the flag keeps its previous value.
        /// </summary>
        private void UpdateStatusBarMessageForOlderTune()
        {
            if (GetTune() == null || GetPendingTune() == null) return;

            if (GetTune().aarx == EcuMode.EV)
            {
                OlderTuneVersionDetected = false;
                return;
            }

            // Both strings are derived in the same way, so bbeu compares like with like.
            string reflash_version = GetTune().aasi(GetTune().blrk(false));
            string tune_version = GetPendingTune().aasi(GetPendingTune().blrk(false));

            var comparisonResult = EcuAccessChecker.bbeu(reflash_version, tune_version);
            OlderTuneVersionDetected = comparisonResult;
        }

        /// <summary>
        /// These forwarders dereference GetTune() directly, so callers must already have a tune
        /// loaded.
        /// </summary>
        public void ChangeDetonationButtonState() => GetTune().blru();

        public void ChangeYawRateButtonState() => GetTune().blsa();

        /// <summary>
        /// The chosen folder is stored before BrowseShellFile runs, so it is kept even if the user
        /// declines the disconnect prompt. Exceptions are logged and reported with beuv.
        /// UpdateControlStates runs after the try block, whatever the outcome.
        /// </summary>
        private void BrowseReflashFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var folderBrowserDialog = new OpenFileDialog
                   {Filter = Localizer.vqk(2070956288), InitialDirectory = GetUserPreferences().GetLastUsedTunesFolder()};
                var result = folderBrowserDialog.ShowDialog();
                if (result == true)
                {
                    GetUserPreferences().SetLastUsedTunesFolder(Path.GetDirectoryName(folderBrowserDialog.FileName));
                    BrowseShellFile(folderBrowserDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beuv));
                ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex, ex.Message);
            }

            UpdateControlStates();
        }

        private void OpenComparisonTune_Click(object sender, RoutedEventArgs e)
        {
            // A null e is accepted, so the method can be called directly with null arguments, as
            // OnConnectRequested(null, null) is elsewhere.
            if (e != null)
            {
                e.Handled = true;
            }

            try
            {
                var folderBrowserDialog = new OpenFileDialog
                   {Filter = Localizer.vqk(2070956288), InitialDirectory = GetUserPreferences().GetLastUsedTunesFolder()};
                var result = folderBrowserDialog.ShowDialog();
                if (result == true)
                {
                    GetUserPreferences().SetLastUsedTunesFolder(Path.GetDirectoryName(folderBrowserDialog.FileName));
                    // The comparison tune is loaded from disk but never becomes the active tune;
                    // only the view switches to compare mode. A file that fails to load is
                    // refused, as the tune open path does.
                    var dataFile = new Tune(folderBrowserDialog.FileName, true, null);
                    if (!dataFile.IsLoaded())
                    {
                        // The rejected Tune is closed before the message is shown, and it is never
                        // passed to SetComparisonTune.
                        dataFile.Close();
                        Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beuw));
                    }
                    else
                    {
                        SetComparisonTune(dataFile);
                        SetViewMode(TuneViewMode.Compare);
                    }
                }
            }
            catch (Exception ex)
            {
                // The same beuw message covers both a failed load and an exception. Only an
                // exception is also written to the error log.
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beuw));
                ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex, ex.Message);
            }

            UpdateControlStates();
        }

        private void SaveTune_Click(object sender, RoutedEventArgs e)
        {
            bool saved = TrySaveTune();
        }

        /// <summary>
        /// Saves the active tune and reports whether the save succeeded. When blpz() is true, it
        /// goes straight to the save dialog through SaveDataToFile. Otherwise blsb() saves in
        /// place. Success pushes the tune into the content view, Fail falls back to the dialog, and
        /// any other code shows berh and returns false.
        /// </summary>
        private bool TrySaveTune()
        {
            var context = new ConnectContext();
            context.berf = this;
            if (GetTune() == null || !GetTune().blsn())
            {
                return false;
            }

            if (GetTune().blpz())
            {
                return SaveDataToFile(GetTune(), false) == EcuErrors.EcuError.Success;
            }

            // berg keeps the result on the context, so the berh callback can use it when it runs
            // later on the dispatcher.
            context.berg = GetTune().blsb();
            // Control states are updated after blsb(), before its result is checked.
            UpdateControlStates();
            if (context.berg == EcuErrors.EcuError.Success)
            {
                GetContentView().ApplyDataUpdate(GetTune());
                return true;
            }

            if (context.berg == EcuErrors.EcuError.Fail)
            {
                return SaveDataToFile(GetTune(), false) == EcuErrors.EcuError.Success;
            }

            Dispatcher.Invoke(new Action(context.berh));
            return false;
        }

        private void SaveTuneAs_Click(object sender, RoutedEventArgs e)
        {
            bool saved = TrySaveTuneAs();
        }

        /// <summary>
        /// Always saves through the save dialog, with doNotAsk set to false. Exceptions are logged,
        /// reported with beux and returned as false. The exit handler uses this false result to
        /// keep the window open.
        /// </summary>
        private bool TrySaveTuneAs()
        {
            if (GetTune() == null || !GetTune().blsn())
            {
                return false;
            }

            try
            {
                return SaveDataToFile(GetTune(), false) == EcuErrors.EcuError.Success;
            }
            catch (Exception ex)
            {
                ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex);
                Dispatcher.Invoke(new Action(DelegateCache.Callbacks.beux));
                return false;
            }
        }

        /// <summary>
        /// Returns the chosen path, or string.Empty when the dialog is cancelled or closed.
        /// SaveDataToFile tests for this empty value to detect a cancel.
        /// </summary>
        private string ShowSaveFileDialog()
        {
            var folderBrowserDialog = new SaveFileDialog
                   {Filter = Localizer.vqk(2070956288), InitialDirectory = GetUserPreferences().GetLastUsedTunesFolder()};
            var result = folderBrowserDialog.ShowDialog();
            return result != true ? string.Empty : folderBrowserDialog.FileName;
        }

        /// <summary>
        /// With doNotAsk true, the tune is saved in place through blsb(). With doNotAsk false, the
        /// user picks a path, blrd writes the tune there, and the saved file is reopened through
        /// BrowseShellFile, so the saved copy becomes the active tune. A cancelled dialog returns
        /// TuneFileSaveFailed without a message.
        /// </summary>
        private EcuErrors.EcuError SaveDataToFile(Tune dfile, bool doNotAsk)
        {
            var context = new LevelUpdateContext();
            context.Owner = this;
            if (doNotAsk)
            {
                context.bevo = dfile.blsb();
                UpdateControlStates();
                if (context.bevo == EcuErrors.EcuError.Success)
                {
                    GetContentView().ApplyDataUpdate(GetTune());
                    RefreshAppTitle();
                }
            }
            else
            {
                var dialogPath = ShowSaveFileDialog();
                if (!string.IsNullOrWhiteSpace(dialogPath))
                {
                    context.bevo = dfile.blrd(dialogPath);
                    if (context.bevo == EcuErrors.EcuError.Success)
                    {
                        GetUserPreferences().SetLastUsedTunesFolder(Path.GetDirectoryName(dialogPath));
                        // BrowseShellFile returns false when the user declines the disconnect
                        // prompt. In that case the view, controls and title are not refreshed,
                        // although the file is already written and its folder stored.
                        if (BrowseShellFile(dialogPath))
                        {
                            GetContentView().ApplyDataUpdate(GetTune());
                            UpdateControlStates();
                            RefreshAppTitle();
                        }
                    }
                }
                else
                {
                    return EcuErrors.EcuError.TuneFileSaveFailed;
                }
            }

            // Every result other than Fail, including Success and other error codes, is returned
            // as it is, with no message here.
            if (context.bevo != EcuErrors.EcuError.Fail)
            {
                return context.bevo;
            }

            Dispatcher.Invoke(new Action(context.bevp));
            // After the bevp message, the save is retried through the dialog. For example, if blrd
            // returns Fail twice and the user then cancels, the calls return TuneFileSaveFailed
            // back up the chain. The retries continue only while each attempt returns Fail.
            context.bevo = SaveDataToFile(dfile, false);
            return context.bevo;
        }

        /// <summary>
        /// Opens MeasurementInfoWindow modally, owned by this window. It requires a tune that
        /// passes blsn(), and ignores the dialog's result.
        /// </summary>
        private void OpenMeasurementInfo_Click(object sender, RoutedEventArgs e)
        {
            if (GetTune() == null || !GetTune().blsn())
            {
                return;
            }

            var w = new MeasurementInfoWindow();
            w.Owner = this;
            w.ShowDialog();
        }

        /// <summary>
        /// Follows the same guard and modal pattern as above, for MeasurementEditorWindow.
        /// </summary>
        private void OpenMeasurementEditor_Click(object sender, RoutedEventArgs e)
        {
            if (GetTune() == null || !GetTune().blsn())
            {
                return;
            }

            var w = new MeasurementEditorWindow();
            w.Owner = this;
            w.ShowDialog();
        }

        /// <summary>
        /// Queues a WriteEntire PendingAction only after three checks pass. The tune must pass
        /// blsn(), all five part-number strings must match, and the user must confirm. A mismatch
        /// shows a warning listing the five values and stops. The request goes straight to aasi
        /// rather than through ExecutePendingAction, so the frozen state from blsp() is not
        /// consulted here.
        /// </summary>
        public void StartWriteEntire(bool autoRetry)
        {
            if (GetTune() == null || !GetTune().blsn())
            {
                return;
            }

            Tuple<bool, string> check = ComparePartNumbers();

            if (!check.Item1)
            {
                // The message is a localized header, a blank line, and then the five labelled
                // values that ComparePartNumbers built.
                MessageBox.Show(Localizer.vqk(2070959781) +
                                Environment.NewLine +
                                Environment.NewLine +
                                check.Item2,
                                Localizer.vqk(2070954301),
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);
                return;
            }

            if (!ConfirmOperation(Localizer.vqk(2070959650)))
            {
                return;
            }

            // connectionStateChanged is raised before the request is queued so listeners see the busy state before
            // any callback can arrive.
            connectionStateChanged?.Invoke(this, true);
            GetTune().aasi((EcuRequest)new PendingAction(PendingAction.PendingActionKind.WriteEntire,
                                                         new EcuRequest.EcuCallback(HandleRefreshResult),
                                                         autoRetry));
        }

        /// <summary>
        /// Queues RebootEcu, with HandleConnectToEcuResult as its callback, once blsn() passes. No
        /// confirmation is asked first.
        /// </summary>
        private void RebootTheEcu_Click(object sender, RoutedEventArgs e)
        {
            if (GetTune() == null || !GetTune().blsn())
            {
                return;
            }

            connectionStateChanged?.Invoke(this, true);
            GetTune().aasi(new EcuRequest(EcuRequest.EcuCommand.RebootEcu,
                                          new EcuRequest.EcuCallback(HandleConnectToEcuResult),
                                          false));
        }

        /// <summary>
        /// Queues a ToolCommand in the Default file format, with HandleReconnectResult as its
        /// callback.
        /// </summary>
        public void StartToolCommand(bool markPending)
        {
            if (GetTune() == null || !GetTune().blsn())
            {
                return;
            }

            if (markPending)
            {
                // The flag is only ever set here. Passing false leaves whatever value it already
                // held.
                reconnectPendingFlag = true;
            }

            connectionStateChanged?.Invoke(this, true);
            GetTune().aasi((EcuRequest)new ToolCommand(Tune.TuneFileFormat.Default,
                                                       new EcuRequest.EcuCallback(HandleReconnectResult),
                                                       true));
        }

        /// <summary>
        /// Turns live tuning on or off from a menu item. The item's IsChecked value at the time of
        /// the click counts as the request, and true means turn on. Turning on needs aasr() and a
        /// confirmation. Refusals clear the check so the menu matches the tune.
        /// </summary>
        private void LiveTuningMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The using block disposes the object that vtp returns on every exit path, including
            // the early returns.
            using (Disposables.vtp(new Action(RefreshContentView)))
            {
                var isChecked = ((MenuItem)sender).IsChecked;
                if (GetTune() == null)
                {
                    ((MenuItem)sender).IsChecked = false;
                    return;
                }

                // Turning on needs aasr() true. Otherwise the item is unchecked, aasn(false) is
                // applied, and the controls are updated before returning.
                if (isChecked && !GetTune().aasr())
                {
                    MessageBox.Show(Localizer.vqk(2070960107),
                                    Localizer.vqk(2070954301),
                                    MessageBoxButton.OK, MessageBoxImage.Warning);
                    ((MenuItem)sender).IsChecked = false;
                    GetTune().aasn(false);
                    UpdateControlStates();
                    return;
                }

                if (isChecked)
                {
                    if (!ConfirmOperation(Localizer.vqk(2070959966)))
                    {
                        ((MenuItem)sender).IsChecked = false;
                        return;
                    }

                    // belp records the logger's bmdm() value before live tuning starts. It is
                    // false when there is no logger.
                    belp = GetDataLogger() != null && GetDataLogger().bmdm();
                    GetTune().aasn(true);
                    connectionStateChanged?.Invoke(this, true);
                    // ExecutePendingAction may send the action, ask the user, or clear the busy
                    // state that was raised just above.
                    ExecutePendingAction(new PendingAction(PendingAction.PendingActionKind.LiveTuning,
                                                           new EcuRequest.EcuCallback(HandleRefreshResult),
                                                           true));
                }
                else
                {
                    // Unchecking only calls aasn(false). No request is sent to the unit.
                    GetTune().aasn(false);
                }

                UpdateControlStates();
            }
        }

        /// <summary>
        /// Does nothing when there is no content view. Otherwise it refreshes item bindings before
        /// special items.
        /// </summary>
        private void RefreshContentView()
        {
            if (GetContentView() == null)
            {
                return;
            }

            GetContentView().RefreshItemBindings();
            GetContentView().RefreshSpecialItems();
        }

        /// <summary>
        /// When the tune is not frozen (blsp) and connected, the action is sent at once. When
        /// frozen and connected the user chooses: Proceed sends it, WriteCurrent writes the current
        /// content view instead and restarts logging, Cancel turns live tuning off. Disconnected
        /// tunes send nothing. Where nothing is sent, the busy state is cleared.
        /// </summary>
        private void ExecutePendingAction(PendingAction action)
        {
            // blsp() is read once here. The Cancel branch reads it again, so a change made during
            // the dialog is seen there.
            bool isFrozen = GetTune().blsp();
            if (!isFrozen)
            {
                if (GetTune().aasr())
                {
                    connectionStateChanged?.Invoke(this, true);
                    GetTune().aasi((EcuRequest)action);
                    return;
                }
            }

            if (isFrozen && GetTune().aasr())
            {
                var context = new ConfirmContext();
                // Cancel is the default, so if bevd leaves the choice unchanged, the result is
                // handled as Cancel.
                context.bevc = TuneOptions.Cancel;
                // Dispatcher.Invoke runs bevd synchronously, so bevc already holds the user's
                // choice when it is read below.
                Dispatcher.Invoke(new Action(context.bevd));
                if (context.bevc == TuneOptions.Proceed)
                {
                    GetDataLogger().bmdn();
                    connectionStateChanged?.Invoke(this, true);
                    GetTune().aasi((EcuRequest)action);
                    return;
                }

                if (context.bevc == TuneOptions.WriteCurrent)
                {
                    // With WriteCurrent, the passed action is not sent. The writes go through
                    // SendRequest, and bmdn and bmdl surround them.
                    GetDataLogger().bmdn();
                    connectionStateChanged?.Invoke(this, true);
                    // The characteristics shown in the content view are written to the unit.
                    foreach (string name in GetContentView().CollectTagNames())
                        if (GetTune().GetCharacteristic(name) is Characteristic2 characteristic)
                            GetTune().SendRequest(new CharacteristicWriteRequest(characteristic, null));
                    GetDataLogger().bmdl();
                    return;
                }

                if (context.bevc == TuneOptions.Cancel && GetTune().blsp())
                {
                    // Live tuning is turned off only when Cancel was chosen and the tune is still
                    // frozen.
                    GetTune().aasn(false);
                }
            }

            // Nothing was sent, so no callback clears the busy state that the caller raised.
            connectionStateChanged?.Invoke(this, false);
        }

        /// <summary>
        /// Derives five strings through aasi: blrk and blrt, each with false and with true, plus
        /// blrz(true). The check passes only when all five are equal under the default ordinal
        /// comparison. For example, A, A, A, A, B gives two distinct values and fails. Five nulls
        /// count as one value and pass.
        /// </summary>
        private Tuple<bool, string> ComparePartNumbers()
        {
            string first = GetTune().aasi(GetTune().blrk(false));
            string second = GetTune().aasi(GetTune().blrt(false));
            string third = GetTune().aasi(GetTune().blrk(true));
            string fourth = GetTune().aasi(GetTune().blrt(true));
            string fifth = GetTune().aasi(GetTune().blrz(true));
            if (new List<string> {first, second, third, fourth, fifth}.Distinct().Count() == 1)
            {
                return Tuple.Create(true, string.Empty);
            }

            // Each line is a localized label followed by its value, in the same order as above,
            // with no trailing newline.
            string message = Localizer.vqk(2070959975) + first + Environment.NewLine +
                             Localizer.vqk(2070959873) + second + Environment.NewLine +
                             Localizer.vqk(2070959916) + third + Environment.NewLine +
                             Localizer.vqk(2070959317) + fourth + Environment.NewLine +
                             Localizer.vqk(2070959359) + fifth;
            return Tuple.Create(false, message);
        }

        /// <summary>
        /// Only needs a non-null tune, with no blsn() check. The title is logged before the prompt.
        /// OK raises the busy state and queues StartCrankCamOffsetOperation, with
        /// HandleDisconnectResult as its callback.
        /// </summary>
        private void StartCrankCamOffset_Click(object sender, RoutedEventArgs e)
        {
            if (GetTune() == null)
            {
                return;
            }

            string title = Localizer.vqk(2070959329);
            string message = Localizer.vqk(2070959294);
            ErrorLog.ErrorLogger.__nda5962a084ac109f65fe7732(title);
            if (MessageBox.Show(message, title, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                connectionStateChanged?.Invoke(this, true);
                GetTune().aasi(new EcuRequest(EcuRequest.EcuCommand.StartCrankCamOffsetOperation,
                                              new EcuRequest.EcuCallback(HandleDisconnectResult),
                                              false));
            }
        }

        private void EditAlertRules_Click(object sender, RoutedEventArgs e)
        {
            if (GetTune() == null || !GetTune().blsn())
            {
                return;
            }

            var editor = new AlertRuleEditor();
            editor.Owner = this;
            // Only an accepted editor, with ShowDialog returning true, leads to SetAlerts being
            // called with null on the zoom bar.
            if (editor.ShowDialog() == true)
            {
                if (GetContentView() != null)
                {
                    GetContentView().ZoomBar.SetAlerts((List<Alert>)null);
                }
            }
        }

        /// <summary>
        /// When the dialog is accepted, each value is copied into the preferences with false as the
        /// second argument, then SavePreferencesFile is called once. The logger's rate and loop
        /// setting follow. needToApplyUnitType stays false on cancel, so the unit type is applied
        /// only when the dialog was accepted and it asked for this.
        /// </summary>
        private void OpenSettings_Click(object sender, RoutedEventArgs e)
        {
            var settingsWindow = new SettingsWindow();
            settingsWindow.Owner = this;
            bool needToApplyUnitType = false;
            if (settingsWindow.ShowDialog() == true)
            {
                GetUserPreferences().SetDesiredPerformance(settingsWindow.DesiredFps, false);
                GetUserPreferences().SetLogRunningInLoop(settingsWindow.IsLogFileRunningInLoop, false);
                GetUserPreferences().SetAskingToWriteEntire(settingsWindow.IsAskingBeforeWritingEntire, false);
                GetUserPreferences().SetAskingToReadCalibration(settingsWindow.IsAskingBeforeReadingCalibration, false);
                GetUserPreferences().SetRecordAfterConnection(settingsWindow.IsRecordAfterConnection, false);
                GetUserPreferences().SetLiveTuningAfterConnection(settingsWindow.IsLiveTuningEnabledAfterConnection, false);
                GetUserPreferences().SetAutoSaveLayout(settingsWindow.IsLayoutAutoSaved, false);
                GetUserPreferences().SetDefaultUnitType((UnitType)(byte)settingsWindow.DefaultUnitType, false);
                GetUserPreferences().SetAccessLevel(settingsWindow.SelectedAccessLevel, false);
                GetUserPreferences().SetActiveAccessLevel(settingsWindow.DebugParametersAreEnabled);
                GetUserPreferences().SavePreferencesFile();
                ErrorLog.ErrorLogger.__nda5962a084ac109f65fe7732(Localizer.vqk(2070959142));
                needToApplyUnitType = settingsWindow.NeedToApplyTheDefaultUnitType;
                GetDataLogger().agsm(settingsWindow.DesiredFps);
                GetDataLogger().agsk(settingsWindow.IsLogFileRunningInLoop);
            }

            if (needToApplyUnitType)
            {
                ErrorLog.ErrorLogger.__nda5962a084ac109f65fe7732(
                    $"{Localizer.vqk(2070959552)}{GetUserPreferences().DefaultUnitType}");
                ApplyDefaultUnitType();
            }
        }

        /// <summary>
        /// Returns quietly when there is no layout or blko() is empty. Otherwise it collects every
        /// TabItem2 from each WindowLayoutState and reloads each host from zhn().bjoo(). It then
        /// filters the collected tabs and runs context.beqt through ActionRunner.aysw. It ends by
        /// calling zhn with AppPaths.anku(). Exceptions are only logged.
        /// </summary>
        private void ApplyDefaultUnitType()
        {
            try
            {
                var context = new GroupContext();
                if (GetLayout() == null || GetLayout().blko() == null || !GetLayout().blko().Any())
                {
                    return;
                }

                // ToList fixes the tab list before the hosts are reloaded below. The two beud
                // delegates are different overloads, one selecting tabs and one filtering them.
                List<TabItem2> channels = GetLayout().blko().Values
                    .SelectMany(new Func<WindowLayoutState, IEnumerable<TabItem2>>(DelegateCache.Callbacks.beud))
                    .ToList();
                OnFirstAsyncActionClicked(null, null);
                foreach (ChildControlHost host in GetLayout().zhn().bjoo())
                {
                    host.Reload(GetLayout().zhn().jip.Name, GetLayout().zhn().Name);
                }

                context.Items = channels.Where(new Func<TabItem2, bool>(DelegateCache.Callbacks.beud)).ToList();
                ActionRunner.aysw(Localizer.vqk(2070959585), new Action(context.beqt));
                GetLayout().zhn(AppPaths.anku(), false);
            }
            catch (Exception ex)
            {
                ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex);
            }
        }

        private void CheckForUpdates_Click(object sender, RoutedEventArgs e)
        {
            var updateWindow = new UpdateCheckWindow();
            updateWindow.Owner = this;
            updateWindow.ShowDialog();
            // The content view switches to diagram mode only when the update window reports a
            // ClickCount of five or more. For example, four clicks change nothing.
            if (updateWindow.ClickCount >= 5)
            {
                if (GetContentView() != null)
                {
                    GetContentView().ShowDiagramMode();
                }
            }
        }

        /// <summary>
        /// Takes CancelEventArgs, so setting Cancel keeps the window open. When there are unsaved
        /// changes, Yes saves through Save As, No exits without saving, and Cancel stays.
        /// Environment.Exit(0) ends the process and does not return.
        /// </summary>
        private void ExitToolStripMenuItem_Click(object sender, CancelEventArgs e)
        {
            if (HasUnsavedChanges())
            {
                var exitResult = MessageBox.Show(Localizer.vqk(2070959490),
                               Localizer.vqk(2070954301), MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                if (exitResult == MessageBoxResult.Yes)
                {
                    // Yes goes through Save As; if that dialog is cancelled or fails the window
                    // stays open, as with Cancel, so the changes are not lost.
                    if (!TrySaveTuneAs())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (exitResult == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (GetUserPreferences().IsLayoutAutoSaved)
            {
                // The null-conditional call skips the layout save when no layout exists.
                GetLayout()?.zhn(AppPaths.anku(), false);
            }

            ErrorLog.ajby();
            Environment.Exit(0);
        }

        /// <summary>
        /// Returns true on the first source of changes found: blqr() on the tune, then the CAN
        /// configuration, then the ECU log configuration. A null configuration is skipped, and no
        /// tune means no unsaved changes.
        /// </summary>
        private bool HasUnsavedChanges()
        {
            if (GetTune() == null)
            {
                return false;
            }

            if (GetTune().blqr())
            {
                return true;
            }

            IxroTec.Models.CanConfiguration.CanConfig canConfiguration = GetTune().blqb();
            if (canConfiguration != null)
            {
                if (canConfiguration.HasChanges)
                {
                    return true;
                }
            }

            IxroTec.Models.EcuLogging.EcuLogConfig ecuLogging = GetTune().blqc();
            if (ecuLogging != null)
            {
                if (ecuLogging.HasChanges)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
