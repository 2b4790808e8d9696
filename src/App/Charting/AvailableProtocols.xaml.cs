namespace App.Charting
{
   using System;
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
      [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
      [DebuggerNonUserCode]
      [EditorBrowsable(EditorBrowsableState.Never)]
      void IComponentConnector.Connect(int connectionId, object target)
      {
         switch (connectionId)
         {
            case 1:
               ((MainWindow2)target).Closing += this.OnClosing;
               ((MainWindow2)target).PreviewKeyUp += this.OnPreviewKeyDown;
               ((MainWindow2)target).PreviewKeyDown += this.OnPreviewKeyUp;
               ((MainWindow2)target).MouseDown += this.OnSplitterMouseDown;
               ((MainWindow2)target).MouseUp += this.OnSplitterMouseUp;
               ((MainWindow2)target).MouseMove += this.OnSplitterMouseMove;
               return;
            case 2:
               this.rootCanvas = (Canvas)target;
               ((FrameworkElement)this.rootCanvas).SizeChanged += this.OnSizeChanged;
               return;
            case 3:
               this.layoutGrid = (Grid)target;
               return;
            case 4:
               ((MenuItem)target).Click += OnCommand1Click;
               return;
            case 5:
               ((MenuItem)target).Click += OnCommand2Click;
               return;
            case 6:
               ((MenuItem)target).Click += OnCommand3Click;
               return;
            case 7:
               ((MenuItem)target).Click += OnCommand4Click;
               return;
            case 8:
               ((MenuItem)target).Click += OnCommand5Click;
               return;
            case 9:
               ((MenuItem)target).Click += OnSelectCharacteristicsClick;
               return;
            case 10:
               ((MenuItem)target).Click += OnCommand6Click;
               return;
            case 11:
               ((MenuItem)target).Click += OnDiscardEditsClick;
               return;
            case 12:
               this.viewModeMenuItem1 = (MenuItem)target;
               this.viewModeMenuItem1.Click += OnViewModeClick;
               return;
            case 13:
               this.viewModeMenuItem2 = (MenuItem)target;
               this.viewModeMenuItem2.Click += OnViewModeClick;
               return;
            case 14:
               this.viewModeMenuItem3 = (MenuItem)target;
               this.viewModeMenuItem3.Click += OnViewModeClick;
               return;
            case 15:
               ((MenuItem)target).Click += OnEditTuneClick;
               return;
            case 16:
               ((MenuItem)target).Click += OnRefreshClick;
               return;
            case 17:
               this.toolsMenu = (MenuItem)target;
               return;
            case 18:
               ((MenuItem)target).Click += OnResetClick;
               return;
            case 19:
               this.submenu1 = (MenuItem)target;
               return;
            case 20:
               ((MenuItem)target).Click += OnApplyLayoutClick;
               return;
            case 21:
               ((MenuItem)target).Click += OnSaveLayoutClick;
               return;
            case 22:
               ((MenuItem)target).Click += OnOpenLayoutClick;
               return;
            case 23:
               this.submenu2 = (MenuItem)target;
               return;
            case 24:
               this.submenu3 = (MenuItem)target;
               return;
            case 25:
               ((MenuItem)target).Click += OnAction0Clicked;
               return;
            case 26:
               ((MenuItem)target).Click += OnAction1Clicked;
               return;
            case 27:
               ((MenuItem)target).Click += OnAction2Clicked;
               return;
            case 28:
               ((MenuItem)target).Click += OnAction3Clicked;
               return;
            case 29:
               ((MenuItem)target).Click += OnAction4Clicked;
               return;
            case 30:
               this.action9MenuItem = (MenuItem)target;
               this.action9MenuItem.Click += OnAction9Clicked;
               return;
            case 31:
               this.submenu4 = (MenuItem)target;
               return;
            case 32:
               ((MenuItem)target).Click += OnAction5Clicked;
               return;
            case 33:
               ((MenuItem)target).Click += OnAction6Clicked;
               return;
            case 34:
               this.loggingFlagMenuItem = (MenuItem)target;
               this.loggingFlagMenuItem.Click += OnToggleLoggingFlagClicked;
               return;
            case 35:
               this.scaleModeMenuItem = (MenuItem)target;
               this.scaleModeMenuItem.Click += OnScaleModeChanged;
               return;
            case 36:
               ((MenuItem)target).Click += OnBackgroundAction;
               return;
            case 37:
               ((MenuItem)target).Click += ApplyLogSettings;
               return;
            case 38:
               ((MenuItem)target).Click += SaveLogFileAs;
               return;
            case 39:
               ((MenuItem)target).Click += ExportLogFile;
               return;
            case 40:
               ((MenuItem)target).Click += OnCommand7Click;
               return;
            case 41:
               ((MenuItem)target).Click += this.OnConnectRequested;
               return;
            case 42:
               ((MenuItem)target).Click += this.OnOpenRequestedAsync;
               return;
            case 43:
               ((MenuItem)target).Click += OnOptionsClicked;
               return;
            case 44:
               ((MenuItem)target).Click += OnExitClicked;
               return;
            case 45:
               ((MenuItem)target).Click += OnShowParameterDialogClick;
               return;
            case 46:
               this.command8MenuItem = (MenuItem)target;
               this.command8MenuItem.Click += OnCommand8Click;
               return;
            case 47:
               ((MenuItem)target).Click += OnCommand9Click;
               return;
            case 48:
               ((MenuItem)target).Click += OnCommand10Click;
               return;
            case 49:
               ((MenuItem)target).Click += OnCommand11Click;
               return;
            case 50:
               ((MenuItem)target).Click += OnShowDeviceInfoClick;
               return;
            case 51:
               ((MenuItem)target).Click += OnShowCalibrationClick;
               return;
            case 52:
               ((MenuItem)target).Click += OnShowSettingsClick;
               return;
            case 53:
               ((MenuItem)target).Click += OnCommand12Click;
               return;
            case 54:
               ((MenuItem)target).Click += OnCommand13Click;
               return;
            case 55:
               ((MenuItem)target).Click += OnHelpClicked;
               return;
            case 56:
               ((MenuItem)target).Click += OnCommand14Click;
               return;
            case 57:
               this.overlayCanvas = (Canvas)target;
               return;
            case 58:
               this.openButton = (Button)target;
               this.openButton.Click += OnCompareTuneVersionsClick;
               return;
            case 59:
               this.statusImage = (Image)target;
               return;
            case 60:
               this.gaugeCanvas = (Canvas)target;
               return;
            case 61:
               this.statusBrush = (SolidColorBrush)target;
               return;
            case 62:
               this.logFileNameTextBox = (TextBox)target;
               return;
            case 63:
               this.command1Button = (Button)target;
               this.command1Button.Click += OnCommand1Click;
               return;
            case 64:
               this.command2Button = (Button)target;
               this.command2Button.Click += OnCommand2Click;
               return;
            case 65:
               this.refreshButton = (Button)target;
               this.refreshButton.Click += OnRefreshClick2;
               return;
            case 66:
               this.command6Button = (Button)target;
               this.command6Button.Click += OnCommand6Click;
               return;
            case 67:
               this.playToggle = (System.Windows.Controls.Primitives.ToggleButton)target;
               this.playToggle.Click += OnViewModeClick;
               return;
            case 68:
               this.viewModeToggle2 = (System.Windows.Controls.Primitives.ToggleButton)target;
               this.viewModeToggle2.Click += OnViewModeClick;
               return;
            case 69:
               this.viewModeToggle3 = (System.Windows.Controls.Primitives.ToggleButton)target;
               this.viewModeToggle3.Click += OnViewModeClick;
               return;
            case 70:
               this.resetButton = (Button)target;
               this.resetButton.Click += OnResetClick;
               return;
            case 71:
               this.applyLayoutButton = (Button)target;
               this.applyLayoutButton.Click += OnApplyLayoutClick;
               return;
            case 72:
               this.redoButton = (Button)target;
               this.redoButton.Click += OnBackgroundAction;
               return;
            case 73:
               this.zoomInButton = (Button)target;
               this.zoomInButton.Click += SaveLogFileAs;
               return;
            case 74:
               this.zoomOutButton = (Button)target;
               this.zoomOutButton.Click += ApplyLogSettings;
               return;
            case 75:
               this.connectButton = (Button)target;
               this.connectButton.Click += this.OnConnectRequested;
               return;
            case 76:
               this.alertButton = (Button)target;
               this.alertButton.Click += this.OnOpenRequestedAsync;
               return;
            case 77:
               this.optionsButton = (Button)target;
               this.optionsButton.Click += OnOptionsClicked;
               return;
            case 78:
               this.exitButton = (Button)target;
               this.exitButton.Click += OnExitClicked;
               return;
            case 79:
               this.parameterDialogButton = (Button)target;
               this.parameterDialogButton.Click += OnShowParameterDialogClick;
               return;
            case 80:
               this.indicatorImage = (Image)target;
               return;
            case 81:
               ((System.Windows.Controls.Primitives.ToggleButton)target).Click += OnLiveTuningToggled;
               return;
            case 82:
               this.spinnerRotation = (RotateTransform)target;
               return;
            case 83:
               this.spinnerStoryboard = (BeginStoryboard)target;
               return;
            case 84:
               this.applyButton = (Button)target;
               this.applyButton.Click += OnApplyClicked;
               return;
            case 85:
               this.firstAsyncActionButton = (Button)target;
               this.firstAsyncActionButton.Click += OnFirstAsyncActionClicked;
               return;
            case 86:
               this.secondAsyncActionButton = (Button)target;
               this.secondAsyncActionButton.Click += OnSecondAsyncActionClicked;
               return;
            case 87:
               this.zoomInButton2 = (Button)target;
               this.zoomInButton2.Click += OnZoomInClick;
               return;
            case 88:
               this.zoomOutButton2 = (Button)target;
               this.zoomOutButton2.Click += OnZoomOutClick;
               return;
            case 89:
               this.buttonPanel = (StackPanel)target;
               return;
            case 90:
               ((Hyperlink)target).Click += OnResetClick2;
               return;
            case 91:
               ((Hyperlink)target).Click += OnCommand1Click;
               return;
            case 92:
               this.tabSelector = (TabSelector)target;
               return;
            case 93:
               this.statePanel = (StatePanel)target;
               return;
            case 94:
               this.historyChart = (HistoryChart)target;
               return;
            default:
               this._contentLoaded = true;
               return;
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
         BusyChanged?.Invoke(this, true);
         GetTune().Execute(new EcuRequest(EcuCommand.DisconnectEcu, new EcuCallback(this.OnConnectionRequestCompleted), false));
         return true;
      }

      private async void Disconnect()
      {
         await this.ConnectAsync(true);
      }

      private async void ApplyPendingChanges()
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
               BusyChanged?.Invoke(this, true);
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
            BusyChanged?.Invoke(this, false);
         }
      }
   }
}
