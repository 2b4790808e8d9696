namespace App.Charting
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.CodeDom.Compiler;
   using System.ComponentModel;
   using System.Diagnostics;
   using System.Threading.Tasks;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Documents;
   using System.Windows.Media;
   using System.Windows.Media.Animation;
   using System.Windows.Media.Effects;
   using System.Windows.Markup;
   using EcuError = EcuErrors.EcuError;
   using EcuCommand = EcuRequest.EcuCommand;
   using EcuCallback = EcuRequest.EcuCallback;

   public sealed partial class MainWindow2 : Window, INotifyPropertyChanged, IComponentConnector
   {
      // Connect, the control fields and InitializeComponent are generated from MainWindow2.xaml.
      // The handlers it hooks under their connection names are the window's existing handlers:
      private void OnClosing(object sender, CancelEventArgs e) => ExitToolStripMenuItem_Click(sender, e);
      private void OnCommand1Click(object sender, RoutedEventArgs e) => BrowseReflashFile_Click(sender, e);
      private void OnCommand2Click(object sender, RoutedEventArgs e) => SaveTune_Click(sender, e);
      private void OnCommand3Click(object sender, RoutedEventArgs e) => SaveTuneAs_Click(sender, e);
      private void OnCommand4Click(object sender, RoutedEventArgs e) => EditCanConfiguration_Click(sender, e);
      private void OnCommand5Click(object sender, RoutedEventArgs e) => EditEcuLogConfiguration_Click(sender, e);
      private void OnSelectCharacteristicsClick(object sender, RoutedEventArgs e) => OpenMeasurementInfo_Click(sender, e);
      private void OnCommand6Click(object sender, RoutedEventArgs e) => OpenComparisonTune_Click(sender, e);
      private void OnCommand7Click(object sender, RoutedEventArgs e) => OpenSettings_Click(sender, e);
      private void OnCommand8Click(object sender, RoutedEventArgs e) => LiveTuningMenuItem_Click(sender, e);
      private void OnCommand9Click(object sender, RoutedEventArgs e) => EditAlertRules_Click(sender, e);
      private void OnCommand10Click(object sender, RoutedEventArgs e) => OpenMeasurementEditor_Click(sender, e);
      private void OnCommand11Click(object sender, RoutedEventArgs e) => RebootTheEcu_Click(sender, e);
      private void OnCommand12Click(object sender, RoutedEventArgs e) => OnWriteClick(sender, e);
      private void OnCommand13Click(object sender, RoutedEventArgs e) => StartCrankCamOffset_Click(sender, e);
      private void OnCommand14Click(object sender, RoutedEventArgs e) => CheckForUpdates_Click(sender, e);

      // The shortcuts of OnPreviewKeyDown.
      private void OnToolsClick(object sender, RoutedEventArgs e) => OpenSettings_Click(sender, e);
      private void OnUserAlertsClick(object sender, RoutedEventArgs e) => EditAlertRules_Click(sender, e);
      private void OnVirtualMeasurementsClick(object sender, RoutedEventArgs e) => OpenMeasurementEditor_Click(sender, e);
      private void OnTuneInfoClick(object sender, RoutedEventArgs e) => OpenMeasurementInfo_Click(sender, e);
      private void OnSaveTuneClick(object sender, RoutedEventArgs e) => SaveTune_Click(sender, e);
      private void OnShowOverviewClick(object sender, RoutedEventArgs e) => OpenComparisonTune_Click(sender, e);

      // Undo of tune edits (ids 36 and 72): the tune steps back one edit, the views show it again.
      private void OnBackgroundAction(object sender, RoutedEventArgs e)
      {
         if (GetTune() == null || !GetTune().CanUndo())
         {
            return;
         }
         GetTune().Undo();
         RefreshView();
         RefreshUndoState();
      }

      private LayoutCanvasControl layoutSummary => GetContentView();

      private void RefreshLiveTuningState() => RefreshContentView();

      private void EnqueueAction(PendingAction action) => ExecutePendingAction(action);

      private void QueuePendingAction(PendingAction action) => ExecutePendingAction(action);

      private void UpdateStatusIndicator() => UpdateStatusBarMessageForOlderTune();

      private void NotifyNewTune() => UpdateStatusBarMessageForOlderTune();

      private void ShowNoTuneLoadedMessage() => DelegateCache.Callbacks.ShowNoTuneLoadedMessage();

      private void ShowLogReadError() => MessageBox.Show(this, "The log file could not be read.", Title, MessageBoxButton.OK, MessageBoxImage.Error);

      private void ShowLogImportError() => MessageBox.Show(this, "The log file could not be imported.", Title, MessageBoxButton.OK, MessageBoxImage.Error);

      /// <summary>
      /// Live tuning and whole writes need the connected unit to carry the tune's part numbers.
      /// </summary>
      private Tuple<bool, string> CheckLiveTuningAllowed()
      {
         if (GetTune() == null || !GetTune().IsConnected())
         {
            return Tuple.Create(false, "Not connected to the ECU.");
         }
         return ComparePartNumbers();
      }

      /// <summary>
      /// Reads the tune from the ECU (TuneWriteWindow, "read tune"): with openTune the file is
      /// opened afterwards, with reconnect the ECU is connected again.
      /// </summary>
      public Task ConnectToEcuAsync(bool openTune, bool reconnect, string path) => OpenTuneFileAsync(path, openTune, reconnect);

      /// <summary>
      /// Reads the calibration from the connected ECU into the open tune.
      /// </summary>
      public void ReadCalibration()
      {
         if (GetTune() == null || !GetTune().IsConnected())
         {
            return;
         }
         connectionStateChanged?.Invoke(this, true);
         GetTune().SendRequest(new PendingAction(PendingAction.PendingActionKind.Refresh, new EcuCallback(HandleRefreshResult), true));
      }

      private bool SaveTune() => TrySaveTune();

      private bool HasUnsavedLayoutChanges() => GetLayout() != null && GetLayout().IsDirty();

      /// <summary>
      /// Saves the layout to its file, or asks for one when it has none. False when nothing was saved.
      /// </summary>
      private bool SaveLayout()
      {
         if (GetLayout() == null)
         {
            return false;
         }
         if (string.IsNullOrEmpty(layoutFilePath))
         {
            OnSaveLayoutClick(null, null);
            return !string.IsNullOrEmpty(layoutFilePath);
         }
         return GetLayout().Save(layoutFilePath, true);
      }

      /// <summary>
      /// An empty path resets the layout; a path opens that layout file.
      /// </summary>
      private void ResetLayout(string filePath)
      {
         if (string.IsNullOrWhiteSpace(filePath))
         {
            ReloadLayout();
         }
         else
         {
            OpenLayoutFile(filePath);
         }
      }

      /// <summary>
      /// Imports tabs from a layout file given at start-up, once the window is up.
      /// </summary>
      private async void RunOperationAsync(string layoutPath)
      {
         await Dispatcher.InvokeAsync(() => ShowTabSelectionDialog(layoutPath, null));
      }

      /// <summary>
      /// Loads the newest tune in the program's tune folder as the pending tune, against which
      /// the open tune's version is compared (NotifyNewTune).
      /// </summary>
      private void LoadLastTune()
      {
         if (GetTune() == null || !GetTune().IsLoaded() || !System.IO.Directory.Exists(AppPaths.TuneFolderPath))
         {
            return;
         }
         string latest = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OrderByDescending(System.IO.Directory.GetFiles(AppPaths.TuneFolderPath), System.IO.File.GetLastWriteTimeUtc));
         if (latest != null)
         {
            SetPendingTune(new Tune(latest, true, null));
         }
      }

      /// <summary>
      /// Makes the tune at path the open tune, as Initialize does at start-up.
      /// </summary>
      public void LoadTuneFromPath(string path)
      {
         Tune tune = new Tune(path, false, null);
         if (!tune.IsLoaded())
         {
            tune.Close();
            MessageBox.Show(this, "The tune file could not be opened: " + path, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            return;
         }
         tune.VerifyIsEldevoTune();
         ApplyTune(tune, false);
         GetUserPreferences().SetTuneFilePath(path);
         bool valid = GetTune().IsIxroTecTune();
         _isSplashScreen = !valid;
         bodyGrid.Visibility = valid ? Visibility.Visible : Visibility.Collapsed;
         SplashScreenGrid.Visibility = valid ? Visibility.Collapsed : Visibility.Visible;
         if (valid)
         {
            AlertService.Configure(GetTune().Variant);
            if (GetLayout() == null)
            {
               SetLayout(File.Exists(AppPaths.GetDefaultLayoutFile()) ? new LayoutData(AppPaths.GetDefaultLayoutFile(), false, null) : new LayoutData(true));
               GetLayout().VisualizeTabControlProperties(false);
               RefreshLayoutView();
            }
            Dictionary<LayoutGroupKind, List<TabSource>> layoutGroups = LayoutReader.ReadLayouts(GetTune().Variant);
            PopulateDynamicLayoutsMenu(layoutGroups);
            PopulatePredefinedLayoutsMenu(layoutGroups);
         }
         UpdateControlStates();
      }

      /// <summary>
      /// Makes tune the open tune: the previous one is closed, the parameter browser lists the new
      /// one's entries and the window follows its connection, trouble-code and refresh events.
      /// With saveAs the tune is saved to a file the user chooses first.
      /// </summary>
      private EcuError ApplyTune(Tune tune, bool saveAs)
      {
         Tune previous = GetTune();
         if (previous != null && previous != tune)
         {
            previous.ConnectionStateChanged -= PostConnectionStatus;
            previous.DtcsPresenceChanged -= SetDtcsPresent;
            previous.RefreshRequested -= InvokeRefreshUi;
            previous.Close();
         }
         SetTune(tune);
         SetDashboard(new Dashboard(tune));
         tune.ConnectionStateChanged += PostConnectionStatus;
         tune.DtcsPresenceChanged += SetDtcsPresent;
         tune.RefreshRequested += InvokeRefreshUi;
         EcuError result = saveAs ? SaveDataToFile(tune, false) : EcuError.Success;
         RefreshView();
         RefreshAppTitle();
         return result;
      }

      private void CompleteTuneUpdate()
      {
         OlderTuneVersionDetected = false;
         SetPendingTune(null);
         UpdateControlStates();
      }

      /// <summary>
      /// Saves what the comparison gave: TuneComparisonWindow's Finish copies the merged values
      /// into its base tune, the open tune, and asks for SaveOnClose to have that saved.
      /// </summary>
      private void SaveComparisonTune()
      {
         if (GetTune() != null)
         {
            SaveDataToFile(GetTune(), true);
         }
      }

      private string GetLogFileName()
      {
         string fileName = (!string.IsNullOrWhiteSpace(GetDataLogger().GetSettings().LogFileName)) ? GetDataLogger().GetSettings().LogFileName : Localizer.GetString(2070956491);
         this.logFileNameTextBox.Text = fileName;
         return fileName;
      }

      private void ShowHelpNotice()
      {
         FontHelper.ShowMessage(this, Localizer.GetString(2070962167));
      }

      private void ShowWarning()
      {
         FontHelper.ShowMessage(this, Localizer.GetString(2070962110));
      }

      private async Task<bool> ConnectAsync(bool showProgress)
      {
         if (GetTune() == null || !GetTune().IsConnected())
         {
            return false;
         }
         if (showProgress)
         {
            ProgressWindow.Instance.SetStatusText(Localizer.GetString(2070954010));
            ProgressWindow.ScheduleAction();
         }
         await Task.Run(new Action(DelegateCache.Callbacks.RunDisconnectWork));
         await GetContentView().ReloadAsync();
         if (showProgress)
         {
            ProgressWindow.Instance.BeginFinish();
         }
         connectionStateChanged?.Invoke(this, true);
         GetTune().Execute(new EcuRequest(EcuCommand.DisconnectEcu, new EcuCallback(this.OnConnectionRequestCompleted), false));
         return true;
      }

      private async void DisconnectWithProgress()
      {
         await this.ConnectAsync(true);
      }

      private async void StopLogOrPlayback()
      {
         if (GetDataLogger() == null)
         {
            return;
         }
         if (GetDataLogger().GetMode() == AppMode.Playback)
         {
            ProgressWindow.Instance.SetStatusText(Localizer.GetString(2070954010));
            ProgressWindow.ScheduleAction();
            await Task.Run(new Action(DelegateCache.Callbacks.RunApplyWork));
            await GetContentView().ReloadAsync();
            ProgressWindow.Instance.BeginFinish();
         }
         else if (GetDataLogger().GetMode() == AppMode.Logging)
         {
            await GetDataLogger().StopAsync(1.0, false);
         }
         this.UpdateControlStates();
      }

      private async Task OpenTuneFileAsync(string path, bool disconnectFirst, bool reconnect)
      {
         ErrorContext errorContext = new ErrorContext();
         errorContext.Owner = this;
         try
         {
            try
            {
               connectionStateChanged?.Invoke(this, true);
               EcuResult result = GetTune().LoadFile(path, true);
               if (result.GetError() != EcuError.None)
               {
                  ProgressInfo info = new ProgressInfo();
                  info.Message = EcuErrors.GetMessage(result.GetError());
                  if (result.GetError() == EcuError.NotConnectedToEcu)
                  {
                     this.Dispatcher.Invoke(new Action(info.Show));
                  }
                  else
                  {
                     MessageContext messageContext = new MessageContext();
                     string address = GetTune().Execute(GetTune().CreateInfoRequest(true));
                     messageContext.Text = Localizer.GetString(2070953987) + address + Environment.NewLine + info.Message + Environment.NewLine + Localizer.GetString(2070954036);
                     this.Dispatcher.Invoke(new Action(messageContext.Show));
                  }
                  return;
               }

               if (disconnectFirst)
               {
                  await this.ConnectAsync(false);
                  int maxAttempts = 200;
                  int delay = 20;
                  int attempts = 0;
                  while (GetTune().IsConnected())
                  {
                     attempts++;
                     await Task.Delay(delay);
                     if (attempts > maxAttempts)
                     {
                        break;
                     }
                  }
                  if (GetTune().IsConnected())
                  {
                     Process.Start(Localizer.GetString(2070954485), Localizer.GetString(2070954392) + result.GetPath() + Localizer.GetString(2071013810));
                     throw new Exception(Localizer.GetString(2070954376));
                  }
                  this.LoadTuneFromPath(result.GetPath());
                  if (reconnect)
                  {
                     this.OnConnectRequested(null, null);
                  }
               }
               else
               {
                  Process.Start(Localizer.GetString(2070954485), Localizer.GetString(2070954392) + result.GetPath() + Localizer.GetString(2071013810));
               }
            }
            catch (Exception exception)
            {
               errorContext.Error = exception;
               this.Dispatcher.Invoke(new Action(errorContext.Report));
            }
         }
         finally
         {
            connectionStateChanged?.Invoke(this, false);
         }
      }
   }
}
