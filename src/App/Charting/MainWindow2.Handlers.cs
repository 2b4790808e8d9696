/*
 * Reacts to controller connection events and drives the main window's layout, logging and menu
 * commands. Connection results come back as callbacks carried in EcuRequest objects sent through
 * GetTune().SendRequest. HandleConnectToEcuResult and HandleReconnectResult each send a second
 * request whose result lands in HandleConnectResult, which starts monitoring, attaches the data
 * logger, may turn on live tuning and clears IsTryingToConnect. Status changes from other threads
 * go through PostConnectionStatus, which queues SetConnectionStatus on the UI context. The
 * splitter handlers share splitterDraggingFlag and the two registered canvas handlers, and store
 * scaleFactor, which ResizeLayout later uses to keep the side panel's share of the width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Charting
{
    public sealed  partial class MainWindow2 : Window, INotifyPropertyChanged
    {
		/// <summary>
		/// Maps a connection state to the brush color, the gauge tooltip and a log entry.
		/// Disconnected, Updating and Error also uncheck command8MenuItem and turn live tuning off.
		/// Disconnected and Error also clear belp, and Error additionally stops logging and resets
		/// the tune. It touches WPF objects, so it must run on the UI thread; other threads use
		/// PostConnectionStatus.
		/// </summary>
		private void SetConnectionStatus(Tune.ConnectionState self) 
		{
			switch (self) 
			{
				case Tune.ConnectionState.Disconnected:
					statusBrush.Color = Colors.DarkRed;
					gaugeCanvas.ToolTip = Localizer.GetString(2070959487);
					command8MenuItem.IsChecked = false;
					belp = false;
					GetTune().SetLiveTuningActive(false);
					ErrorLog.ErrorLogger.Info(Localizer.GetString(2070959458));
					break;
				case Tune.ConnectionState.Connected:
					statusBrush.Color = Colors.DarkGreen;
					gaugeCanvas.ToolTip = Localizer.GetString(2070959374);
					ErrorLog.ErrorLogger.Info(Localizer.GetString(2070959422));
					break;
				case Tune.ConnectionState.Updating:
					statusBrush.Color = Colors.Yellow;
					gaugeCanvas.ToolTip = Localizer.GetString(2070959393);
					command8MenuItem.IsChecked = false;
					GetTune().SetLiveTuningActive(false);
					ErrorLog.ErrorLogger.Info(Localizer.GetString(2070958806));
					break;
				case Tune.ConnectionState.Error:
					statusBrush.Color = Colors.Red;
					gaugeCanvas.ToolTip = Localizer.GetString(2070958833);
					ErrorLog.ErrorLogger.Info(Localizer.GetString(2070958747));
					command8MenuItem.IsChecked = false;
					belp = false;
					GetTune().SetLiveTuningActive(false);
					GetDataLogger().StopLogging();
					GetTune().Reset();
					break;
			}
			// These two calls run for every state, including any value not matched by the switch.
			UpdateControlStates();
			UpdateStatusIndicator();
		}

		public void PostConnectionStatus(Tune.ConnectionState connectionState) 
		{
			// Post is asynchronous, so the caller returns before the state is applied. The closure
			// captures connectionState, so each post applies the value it was called with.
			GetUiContext().Post(delegate(object o)
			{
				SetConnectionStatus(connectionState);
			}, null);
		}

		public void SetDtcsPresent(bool value) 
		{
			DtcsArePresent = value;
		}

		/// <summary>
		/// Dispatcher.Invoke blocks the calling thread until the delegate has run on the UI thread.
		/// The cursor changes only while the window is visible and the current ErrorLog is active;
		/// otherwise the call has no effect.
		/// </summary>
		private void InvokeRefreshUi(bool value) 
		{
			base.Dispatcher.Invoke(delegate
			{
				if (base.IsVisible && ErrorLog.GetCurrent().IsActive()) 
				{
					// Setting OverrideCursor to null lets each element show its own cursor again.
					Mouse.OverrideCursor = (value ? Cursors.Wait : null);
				}
			});
		}

		/// <summary>
		/// Callback for ConnectToEcu and ReconnectToEcu requests; a default Result counts as
		/// success. Both branches reach the shared tail that raises connectionStateChanged(false),
		/// clears IsTryingToConnect and refreshes controls. The only exception is the early return
		/// taken when the tune stays invalid.
		/// </summary>
		private void HandleConnectResult(EcuRequest connectResult) 
		{
			if (connectResult.Result == default) 
			{
				if (reconnectPendingFlag) 
				{
					try 
					{
						// A null result means there is nothing to report, so a message appears
						// only for a value other than Success. The finally block clears
						// reconnectPendingFlag even when loading throws.
						EcuErrors.EcuError? loadError = GetTune().LoadTuneFile(GetTune().TuneFilePath, true);
						if (loadError.HasValue) 
						{
							if (loadError != EcuErrors.EcuError.Success) 
							{
								// The box is shown through Dispatcher.Invoke because this callback
								// may run off the UI thread. Invoke waits for the modal box, so
								// the callback waits until the user closes it.
								base.Dispatcher.Invoke(delegate
								{
									MessageBox.Show(loadError.ToString());
								});
							}
						}
					}
					catch (Exception ex) 
					{
						base.Dispatcher.Invoke(delegate
						{
							MessageBox.Show(ex.Message);
						});
					}
					finally 
					{
						reconnectPendingFlag = false;
					}
				}
				CriticalDtcsPopupUserNotified = false;
				CriticalDtcsArePresent = false;
				ScaleSettings.instance.SetStatus(0.0, Localizer.GetString(2070958778));
				GetTune().StartMonitoring();
				// The logger records from the connected unit; Disconnect releases it again.
				GetDataLogger().SetSource(GetTune());
				// A click on refreshButton is raised synchronously on the UI thread so its handler
				// runs before validity is checked again. If the tune is still invalid, the code
				// disconnects and leaves.
				if (!GetTune().IsValid()) 
				{
					base.Dispatcher.Invoke(delegate
					{
						RoutedEventArgs args = new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, this);
						refreshButton.RaiseEvent(args);
					});
					if (!GetTune().IsValid()) 
					{
						Disconnect();
						UpdateControlStates();
						// This path skips the shared tail, so it clears IsTryingToConnect itself
						// and never raises connectionStateChanged(false).
						IsTryingToConnect = false;
						return;
					}
				}
				// The && chain asks the user through ConfirmOperation only when the preference is
				// on and no critical DTC popup is showing.
				if (GetUserPreferences().IsLiveTuningEnabledAfterConnection && !CriticalDtcsPopupActive && ConfirmOperation(Localizer.GetString(2070959966))) 
				{
					// belp records whether logging was already running when live tuning is
					// switched on here.
					belp = GetDataLogger() != null && GetDataLogger().IsLogging();
					GetTune().SetLiveTuningActive(true);
					connectionStateChanged?.Invoke(this, true);
					// The queued ActivateLiveTuning action reports back through
					// HandleRefreshResult.
					QueuePendingAction(new PendingAction(PendingAction.PendingActionKind.ActivateLiveTuning, HandleRefreshResult, true));
				}
				// Item bindings are refreshed later through Post, and only when both a content
				// view and a layout exist.
				if (GetContentView() != null && GetLayout() != null) 
				{
					GetUiContext().Post(delegate
					{
						GetContentView().RefreshItemBindings();
					}, null);
				}
			}
			else 
			{
				// On failure the status text is set and the request's text is shown; the shared
				// tail below still runs.
				ScaleSettings.instance.SetStatus(0.0, Localizer.GetString(2070958763));
				base.Dispatcher.Invoke(delegate
				{
					MessageBox.Show(connectResult.ToString());
				});
			}
			connectionStateChanged?.Invoke(this, false);
			IsTryingToConnect = false;
			UpdateControlStates();
		}

		/// <summary>
		/// On success it raises connectionStateChanged(true) and sends ReconnectToEcu, whose result
		/// goes to HandleConnectResult. On failure it raises false and shows the request's text.
		/// </summary>
		private void HandleReconnectResult(EcuRequest reconnectResult) 
		{
			if (reconnectResult.Result == default) 
			{
				ScaleSettings.instance.SetStatus(0.0, Localizer.GetString(2070954077));
				connectionStateChanged?.Invoke(this, true);
				GetTune().SendRequest(new EcuRequest(EcuRequest.EcuCommand.ReconnectToEcu, HandleConnectResult, false));
			}
			else 
			{
				connectionStateChanged?.Invoke(this, false);
				base.Dispatcher.Invoke(delegate
				{
					MessageBox.Show(reconnectResult.ToString());
				});
			}
			UpdateControlStates();
		}

		/// <summary>
		/// Same pattern as HandleReconnectResult, except that it sends ConnectToEcu after a pause.
		/// </summary>
		private void HandleConnectToEcuResult(EcuRequest disconnectResult) 
		{
			if (disconnectResult.Result == default) 
			{
				connectionStateChanged?.Invoke(this, true);
				// Thread.Sleep blocks whichever thread runs this callback for 500 ms before the
				// next request is sent.
				Thread.Sleep(500);
				GetTune().SendRequest(new EcuRequest(EcuRequest.EcuCommand.ConnectToEcu, HandleConnectResult, false));
			}
			else 
			{
				connectionStateChanged?.Invoke(this, false);
				base.Dispatcher.Invoke(delegate
				{
					MessageBox.Show(disconnectResult.ToString());
				});
			}
			UpdateControlStates();
		}

		/// <summary>
		/// Shows the request's text only for a non-default Result. It raises
		/// connectionStateChanged(false) in both cases and does not refresh controls.
		/// </summary>
		private void HandleDisconnectResult(EcuRequest offlineConnectResult) 
		{
			if (offlineConnectResult.Result != default) 
			{
				base.Dispatcher.Invoke(delegate
				{
					MessageBox.Show(offlineConnectResult.ToString());
				});
			}
			connectionStateChanged?.Invoke(this, false);
		}

		/// <summary>
		/// On success the control refresh is queued with Post; on failure it runs synchronously
		/// through Dispatcher.Invoke. In both cases UpdateControlStates is called once more
		/// directly at the end.
		/// </summary>
		private void HandleRefreshResult(EcuRequest connectResult) 
		{
			if (connectResult.Result == default) 
			{
				GetUiContext().Post(delegate
				{
					UpdateControlStates();
				}, null);
			}
			else 
			{
				base.Dispatcher.Invoke(delegate
				{
					UpdateControlStates();
				});
			}
			connectionStateChanged?.Invoke(this, false);
			UpdateControlStates();
		}

		private void OnScaleModeChanged(object sender, RoutedEventArgs e) 
		{
			// An unchecked or indeterminate (null) UILight selects Resizing.
			if (UILight.IsChecked == true) 
			{
				GetLayout().uiScaleMode = LayoutData.ScaleMode.UIScaling;
			}
			else 
			{
				GetLayout().uiScaleMode = LayoutData.ScaleMode.Resizing;
			}
		}

		/// <summary>
		/// The pointer counts as over the splitter only under all of these conditions: no canvas
		/// move handler is registered, the mode panel is in a non-default mode, and the pointer, in
		/// MainStackPanel coordinates, is below layoutGrid and within 3 px right of the content
		/// view. Example: with a content width of 800, X must lie in (800, 803].
		/// </summary>
		private bool IsOverSplitter() 
		{
			if (canvasMouseHandler == null || canvasMouseHandler.GetInvocationList().Length <= 0) 
			{
				if (ModePanel.GetMode() != default)
				{
					Point position = Mouse.GetPosition(MainStackPanel);
					if (position.Y > layoutGrid.Height && position.X > GetContentView().Width && position.X <= GetContentView().Width + 3.0) 
					{
						return true;
					}
				}
			}
			return false;
		}

		private void OnSplitterMouseDown(object sender, MouseButtonEventArgs e) 
		{
			if (IsOverSplitter()) 
			{
				// Mouse down only arms the drag; the resizing happens in OnSplitterMouseMove.
				splitterDraggingFlag = true;
			}
		}

		private void OnSplitterMouseMove(object sender, MouseEventArgs e) 
		{
			if (splitterDraggingFlag) 
			{
				Point position = e.MouseDevice.GetPosition(MainStackPanel);
				// num is the panel width left when the splitter sits at the pointer. Example:
				// stack 1200, tabSelector 40, X 800 gives 360.
				double num = MainStackPanel.ActualWidth - tabSelector.Width - position.X;
				if (num >= ModePanel.MinWidth && num <= ModePanel.MaxWidth) 
				{
					ModePanel.Resize(num, GetContentView().Height);
					GetContentView().Width = position.X;
				}
				else
				{
					// A width outside MinWidth..MaxWidth drops the move entirely, including the
					// forwarding to canvasMouseHandler below.
					return;
				}
			}
			else if (IsOverSplitter()) 
			{
				Cursor = HitTester.GetCursor(HitTester.LayoutMode.SizeWE);
			}
			else 
			{
				Cursor = HitTester.GetCursor(HitTester.LayoutMode.Arrow);
			}
			// Registered canvas handlers receive every move that was not rejected above.
			canvasMouseHandler?.Invoke(sender, e);
		}

		private void OnSplitterMouseUp(object sender, MouseButtonEventArgs e) 
		{
			// The registered handler sees the button-up before both handlers are cleared, so one
			// registration lasts for one press and release.
			canvasMouseButtonHandler?.Invoke(sender, e);
			canvasMouseHandler = null;
			canvasMouseButtonHandler = null;
			if (splitterDraggingFlag) 
			{
				splitterDraggingFlag = false;
				Cursor = HitTester.GetCursor(HitTester.LayoutMode.Arrow);
				// Stores the panel's share of the usable width for ResizeLayout. Example: 360 /
				// (1200 − 40) ≈ 0.31.
				scaleFactor = ModePanel.Width / (MainStackPanel.ActualWidth - tabSelector.Width);
			}
		}

		public void SetLiveTuningChecked(bool value) 
		{
			loggingFlagMenuItem.IsChecked = value;
		}

		/// <summary>
		/// Replaces any previously registered pair. While a move handler with at least one target
		/// is set, IsOverSplitter returns false.
		/// </summary>
		public void SetSplitterHandlers(MouseEventHandler mouseMove, MouseButtonEventHandler mouseUp) 
		{
			canvasMouseHandler = mouseMove;
			canvasMouseButtonHandler = mouseUp;
		}

		/// <summary>
		/// A width or height of zero or less falls back to MainStackPanel's actual size. The
		/// content height is what remains after the history chart and layoutGrid, and tabSelector
		/// is 2 px taller. In a non-default mode the panel gets scaleFactor of the usable width,
		/// clamped to MinWidth..MaxWidth, and the content view gets the rest. Example: width 1200,
		/// tabSelector 40, scaleFactor 0.25 gives a panel of 290 and content of 870 when 290 is in
		/// range.
		/// </summary>
		public void ResizeLayout(double width, double height) 
		{
			bool flag = width <= 0.0;
			if (flag) 
			{
				width = MainStackPanel.ActualWidth;
			}
			bool flag2 = height <= 0.0;
			if (flag2) 
			{
				height = MainStackPanel.ActualHeight;
			}
			layoutGrid.Width = width;
			if (GetContentView() != null) 
			{
				historyChart.Width = width;
				GetContentView().Height = height - historyChart.Height - layoutGrid.Height;
				// Places the content view directly below layoutGrid on the canvas.
				Canvas.SetTop(GetContentView(), layoutGrid.Height);
				tabSelector.Height = GetContentView().Height + 2.0;
				bool flag3 = ModePanel.GetMode() == default;
				if (flag3) 
				{
					GetContentView().Width = width - tabSelector.Width;
				}
				else
				{
					double num = (width - tabSelector.Width) * scaleFactor;
					bool flag4 = num < ModePanel.MinWidth;
					if (flag4) 
					{
						ModePanel.Resize(ModePanel.MinWidth, GetContentView().Height);
						GetContentView().Width = width - tabSelector.Width - ModePanel.MinWidth;
					}
					else
					{
						bool flag5 = num > ModePanel.MaxWidth;
						if (flag5) 
						{
							ModePanel.Resize(ModePanel.MaxWidth, GetContentView().Height);
							GetContentView().Width = width - tabSelector.Width - ModePanel.MaxWidth;
						}
						else
						{
							ModePanel.Resize((width - tabSelector.Width) * scaleFactor, GetContentView().Height);
							GetContentView().Width = (width - tabSelector.Width) * (1.0 - scaleFactor);
						}
					}
				}
			}
		}

		private void OnSizeChanged(object sender, SizeChangedEventArgs e) 
		{
			this.ResizeLayout(e.NewSize.Width, e.NewSize.Height);
		}

		private void OnApplyClicked(object sender, RoutedEventArgs e) 
		{
			ApplyPendingChanges();
		}

		/// <summary>
		/// Does nothing without a data logger. Otherwise it applies the logger's changes with true,
		/// then refreshes the content view and the controls.
		/// </summary>
		private void ApplyPendingChanges() 
		{
			if (GetDataLogger() != null)
			{
				GetDataLogger().ApplyChanges(true);
				GetContentView().Refresh();
				UpdateControlStates();
			}
		}

		/// <summary>
		/// Acts only while logging is running. More than 5000 channels stops logging with a message
		/// and an error entry; exactly 5000 passes. Otherwise the layout's channels are filtered by
		/// the tune's parameter catalog. A null result stops logging and warns, while any non-null
		/// list, even an empty one, replaces the logger's channel set.
		/// </summary>
		public void RefreshLoggingChannels() 
		{
			if (GetTune() != null)
			{
				if (GetLayout() != null)
				{
					if (GetDataLogger() != null && GetDataLogger().IsLogging()) 
					{
						int num = GetLayout().loggingChannelManager.CountChannels(GetTune());
						bool flag = num > 5000;
						if (flag) 
						{
							MessageBox.Show(Localizer.GetString(2070958671));
							ErrorLog.ErrorLogger.Error(Localizer.GetString(2070959090) + num + Localizer.GetString(2071175793));
							GetDataLogger().StopLogging();
							UpdateControlStates();
						}
						else
						{
							List<LoggingChannel> parameters = GetLayout().loggingChannelManager.GetChannels();
							List<LoggingChannel> telemetryParameters = GetTune().GetParameterCatalog().FilterAvailable(parameters);
							bool flag2 = telemetryParameters != null;
							if (flag2)
							{
								GetDataLogger().GetChannelSet().SetChannels(telemetryParameters);
							}
							else
							{
								GetDataLogger().StopLogging();
								MessageBox.Show(Localizer.GetString(2070959038) + Environment.NewLine + Localizer.GetString(2070958931), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Exclamation);
								UpdateControlStates();
							}
						}
					}
				}
			}
		}

		private async void OnFirstAsyncActionClicked(object sender, RoutedEventArgs e) 
		{
			if (GetTune() != null && GetTune().IsConnected() && !GetDataLogger().IsLogging()) 
			{
				// Retries the tune sync every 200 ms until it returns Success. The loop stops
				// early if the controller disconnects.
				while (await GetTune().SyncTuneAsync() != EcuErrors.EcuError.Success) 
				{
					if (!GetTune().IsConnected()) 
					{
						UpdateControlStates();
						return;
					}
					await Task.Delay(200);
				}
				// value records the live-tuning state before the dialog. Afterwards live tuning is
				// restored only if it was on and the unit is still connected and not updating.
				bool value = GetTune().IsLiveTuningActive();
				GetDataLogger().StopLogging();
				new TuneWriteWindow(value)
				{
					Owner = this
				}.ShowDialog();
				bool flag = value && GetTune().IsConnected() && !GetTune().IsUpdating();
				if (flag) 
				{
					// belp is read after StopLogging, so it is true only if logging is running
					// again once the dialog closes; in that case pending changes are applied and
					// belp is cleared.
					belp = GetDataLogger() != null && GetDataLogger().IsLogging();
					GetTune().SetLiveTuningActive(true);
					bool flag2 = belp;
					if (flag2) 
					{
						ApplyPendingChanges();
						belp = false;
					}
				}
				UpdateControlStates();
			}
			else
			{
				// A running recording or playback, or no connected unit: the button stops the
				// playback or recording.
				StopLogOrPlayback();
			}
		}

		private async void OnSecondAsyncActionClicked(object sender, RoutedEventArgs e) 
		{
			// The watcher stop runs on a thread-pool thread, so the window stays responsive. The
			// await then resumes on the UI context before the changes are applied.
			await Task.Run(GetTune().robustCanCommunication.StopFTDIBootloaderWatcherThread);
			// The record/play command (ApplyChanges) plays the loaded log without a unit.
			ApplyPendingChanges();
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) 
		{
			if (GetDataLogger() != null) 
			{
				// The invariant culture parses a string value such as "0.5" with '.' as the
				// decimal separator whatever the user's locale.
				GetDataLogger().SetPlaybackSpeed(Convert.ToDouble(((ComboBox)sender).SelectedValue, System.Globalization.CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Each OnActionNClicked handler opens one fixed LayoutKind view with an empty second
		/// argument, and does nothing when there is no content view.
		/// </summary>
		private void OnAction0Clicked(object sender, RoutedEventArgs e) 
		{
			if (GetContentView() != null) 
			{
				GetContentView().ShowView(LayoutKind.gCANin, string.Empty);
			}
		}

		private void OnAction1Clicked(object sender, RoutedEventArgs e) 
		{
			if (GetContentView() != null) 
			{
				GetContentView().ShowView(LayoutKind.gCANOut, string.Empty);
			}
		}

		private void OnAction2Clicked(object sender, RoutedEventArgs e) 
		{
			if (GetContentView() != null) 
			{
				GetContentView().ShowView(LayoutKind.activityMonitor, string.Empty);
			}
		}

		private void OnAction3Clicked(object sender, RoutedEventArgs e) 
		{
			if (GetContentView() != null) 
			{
				GetContentView().ShowView(LayoutKind.injectorBalance, string.Empty);
			}
		}

		private void OnAction4Clicked(object sender, RoutedEventArgs e) 
		{
			if (GetContentView() != null) 
			{
				GetContentView().ShowView(LayoutKind.tccPerformance, string.Empty);
			}
		}

		private void OnAction9Clicked(object sender, RoutedEventArgs e) 
		{
			if (GetContentView() != null) 
			{
				GetContentView().ShowView(LayoutKind.diagnosticCodes, string.Empty);
			}
		}

		private void OnAction5Clicked(object sender, RoutedEventArgs e) 
		{
			if (GetContentView() != null) 
			{
				GetContentView().ShowView(LayoutKind.gearTrace, string.Empty);
			}
		}

		private void OnAction6Clicked(object sender, RoutedEventArgs e) 
		{
			if (GetContentView() != null) 
			{
				GetContentView().ShowView(LayoutKind.pidControl, string.Empty);
			}
		}

		private void OnToggleLoggingFlagClicked(object sender, RoutedEventArgs e) 
		{
			if (GetLayout() != null && GetLayout().GetLoggingOptions() != null) 
			{
				// Flips the logging options' IsEnabled and refreshes the controls; with no layout
				// or no options nothing changes.
				GetLayout().GetLoggingOptions().IsEnabled = !GetLayout().GetLoggingOptions().IsEnabled;
				UpdateControlStates();
			}
		}

		/// <summary>
		/// Rebuilds submenu1 from scratch with one submenu per group, headed by the group's enum
		/// description. Each submenu holds an entry tagged with the whole list that opens the
		/// selection dialog, then a separator, then one entry per TabSource tagged with that
		/// source. Without a layout the menu is left as it was.
		/// </summary>
		private void PopulateDynamicLayoutsMenu(Dictionary<LayoutGroupKind, List<TabSource>> layoutTabGroup) 
		{
			if (GetLayout() != null)
			{
				submenu1.Items.Clear();
				foreach (KeyValuePair<LayoutGroupKind, List<TabSource>> item in layoutTabGroup) 
				{
					MenuItem menuItem = new MenuItem();
					menuItem.Header = EnumDescriptions.GetDescription(item.Key, false);
					MenuItem menuItem2 = new MenuItem();
					menuItem2.Header = Localizer.GetString(2070958302);
					menuItem2.Tag = item.Value;
					MenuItem menuItem3 = menuItem2;
					menuItem3.Click += OnDynamicLayoutsDialogClicked;
					menuItem.Items.Add(menuItem3);
					menuItem.Items.Add(new Separator());
					foreach (TabSource item2 in item.Value) 
					{
						MenuItem menuItem4 = new MenuItem();
						menuItem4.Header = item2.TabName;
						menuItem4.Tag = item2;
						MenuItem menuItem5 = menuItem4;
						menuItem5.Click += OnDynamicTabMenuClicked;
						menuItem.Items.Add(menuItem5);
					}
					submenu1.Items.Add(menuItem);
				}
			}
		}

		/// <summary>
		/// Builds submenu2 with the same shape, but wired to the Append handlers.
		/// </summary>
		private void PopulatePredefinedLayoutsMenu(Dictionary<LayoutGroupKind, List<TabSource>> layoutTabGroup) 
		{
			if (GetLayout() != null)
			{
				submenu2.Items.Clear();
				foreach (KeyValuePair<LayoutGroupKind, List<TabSource>> item in layoutTabGroup) 
				{
					MenuItem menuItem = new MenuItem();
					menuItem.Header = EnumDescriptions.GetDescription(item.Key, false);
					MenuItem menuItem2 = new MenuItem();
					menuItem2.Header = Localizer.GetString(2070958302);
					menuItem2.Tag = item.Value;
					MenuItem menuItem3 = menuItem2;
					menuItem3.Click += OnDynamicLayoutsAppendClicked;
					menuItem.Items.Add(menuItem3);
					menuItem.Items.Add(new Separator());
					foreach (TabSource item2 in item.Value) 
					{
						MenuItem menuItem4 = new MenuItem();
						menuItem4.Header = item2.TabName;
						menuItem4.Tag = item2;
						MenuItem menuItem5 = menuItem4;
						menuItem5.Click += OnDynamicTabMenuAppendClicked;
						menuItem.Items.Add(menuItem5);
					}
					submenu2.Items.Add(menuItem);
				}
			}
		}

		/// <summary>
		/// On OK, the chosen tabs are marked non-predefined and passed to AddTabs on the Dynamic
		/// group. The layout is then rebuilt and marked dirty, the layout path is switched to the
		/// dynamic path in both the preferences and layoutFilePath, and the tab selector is shown.
		/// Cancel or closing the dialog (false or null) changes nothing.
		/// </summary>
		private void OnDynamicLayoutsDialogClicked(object sender, RoutedEventArgs e) 
		{
			MenuItem menuItem = sender as MenuItem;
			bool flag = menuItem != null && menuItem.Tag is List<TabSource>;
			if (flag) 
			{
				TabSelectionWindow tabSelectionWindow = new TabSelectionWindow((List<TabSource>)menuItem.Tag);
				tabSelectionWindow.ShowDialog();
				bool? dialogResult = tabSelectionWindow.DialogResult;
				bool? flag2 = dialogResult;
				bool flag3 = flag2 == true;
				if (flag3) 
				{
					// ToList takes a snapshot of the selection before the tabs are modified.
					List<TabItem2> list = tabSelectionWindow.SelectedTabs.ToList();
					foreach (TabItem2 item in list) 
					{
						item.IsLayoutPredefined = false;
					}
					GetLayout().GetLayoutGroups()[LayoutGroupKind.Dynamic].AddTabs(list);
					GetLayout().RebuildTabs();
					GetLayout().SetDirty(true);
					GetUserPreferences().SetLayoutFilePath(AppPaths.GetDynamicLayoutPath());
					layoutFilePath = AppPaths.GetDynamicLayoutPath();
					RefreshLayoutView();
					tabSelector.Visibility = Visibility.Visible;
					UpdateControlStates();
				}
			}
		}

		/// <summary>
		/// Same flow as OnDynamicLayoutsDialogClicked, except the tabs go to the Dynamic group
		/// through AppendTabs.
		/// </summary>
		private void OnDynamicLayoutsAppendClicked(object sender, RoutedEventArgs e) 
		{
			MenuItem menuItem = sender as MenuItem;
			bool flag = menuItem != null && menuItem.Tag is List<TabSource>;
			if (flag) 
			{
				TabSelectionWindow tabSelectionWindow = new TabSelectionWindow((List<TabSource>)menuItem.Tag);
				tabSelectionWindow.ShowDialog();
				bool? dialogResult = tabSelectionWindow.DialogResult;
				bool? flag2 = dialogResult;
				bool flag3 = flag2 == true;
				if (flag3) 
				{
					List<TabItem2> list = tabSelectionWindow.SelectedTabs.ToList();
					foreach (TabItem2 item in list) 
					{
						item.IsLayoutPredefined = false;
					}
					GetLayout().GetLayoutGroups()[LayoutGroupKind.Dynamic].AppendTabs(list);
					GetLayout().RebuildTabs();
					GetUserPreferences().SetLayoutFilePath(AppPaths.GetDynamicLayoutPath());
					GetLayout().SetDirty(true);
					layoutFilePath = AppPaths.GetDynamicLayoutPath();
					RefreshLayoutView();
					tabSelector.Visibility = Visibility.Visible;
					UpdateControlStates();
				}
			}
		}

		private void OnDynamicTabMenuClicked(object sender, RoutedEventArgs e) 
		{
			MenuItem menuItem = sender as MenuItem;
			bool flag = menuItem != null && menuItem.Tag is TabSource;
			if (flag) 
			{
				// The JSON round trip builds a new TabItem2, so changes to it do not reach the
				// TabSource kept in the menu item's Tag.
				TabItem2 tab = JsonSerializer.Deserialize<TabItem2>(((TabSource)menuItem.Tag).ToJson(), JsonOptions.Options);
				tab.IsLayoutPredefined = false;
				GetLayout().GetLayoutGroups()[LayoutGroupKind.Dynamic].AddTab(tab);
				GetUserPreferences().SetLayoutFilePath(AppPaths.GetDynamicLayoutPath());
				GetLayout().RebuildTabs();
				GetLayout().SetDirty(true);
				layoutFilePath = AppPaths.GetDynamicLayoutPath();
				RefreshLayoutView();
				tabSelector.Visibility = Visibility.Visible;
				UpdateControlStates();
			}
		}

		/// <summary>
		/// Builds a fresh tab from the tagged TabSource in the same way and adds it with AddTab. It
		/// then updates the layout path, the dirty flag and the view.
		/// </summary>
		private void OnDynamicTabMenuAppendClicked(object sender, RoutedEventArgs e) 
		{
			MenuItem menuItem = sender as MenuItem;
			bool flag = menuItem != null && menuItem.Tag is TabSource;
			if (flag) 
			{
				TabItem2 tab = JsonSerializer.Deserialize<TabItem2>(((TabSource)menuItem.Tag).ToJson(), JsonOptions.Options);
				tab.IsLayoutPredefined = false;
				GetLayout().GetLayoutGroups()[LayoutGroupKind.Dynamic].AddTab(tab);
				GetLayout().RebuildTabs();
				GetLayout().SetDirty(true);
				GetUserPreferences().SetLayoutFilePath(AppPaths.GetDynamicLayoutPath());
				layoutFilePath = AppPaths.GetDynamicLayoutPath();
				RefreshLayoutView();
				tabSelector.Visibility = Visibility.Visible;
				UpdateControlStates();
			}
		}

		/// <summary>
		/// Accepts a MenuItem or a Hyperlink sender and passes its Tag text to
		/// LoadLayoutFromResource; any other sender is ignored.
		/// </summary>
		private void OnHyperlinkClicked(object sender, RoutedEventArgs e) 
		{
			MenuItem menuItem = sender as MenuItem;
			bool flag = menuItem != null;
			if (flag)
			{
				string raw = menuItem.Tag.ToString();
				LoadLayoutFromResource(raw);
			}
			else
			{
				Hyperlink hyperlink = sender as Hyperlink;
				bool flag2 = hyperlink != null;
				if (flag2) 
				{
					string raw2 = hyperlink.Tag.ToString();
					LoadLayoutFromResource(raw2);
				}
			}
		}

		private void OnTagCommandClicked(object sender, RoutedEventArgs e) 
		{
			// Failures from the cast, the Tag or the dialog are logged and not rethrown, and the
			// controls are refreshed in either case.
			try 
			{
				string text = ((MenuItem)sender).Tag.ToString();
				ShowTabSelectionDialog(null, text);
			}
			catch (Exception ex) 
			{
				ErrorLog.ErrorLogger.Error(ex, Localizer.GetString(2070956109));
			}
			UpdateControlStates();
		}

		/// <summary>
		/// Opens TuneWriteWindow(false) with the same live-tuning save and restore used by the
		/// first async action.
		/// </summary>
		private void OnOptionsClicked(object sender, RoutedEventArgs e) 
		{
			bool num = GetTune().IsLiveTuningActive();
			GetDataLogger().StopLogging();
			new TuneWriteWindow(false)
			{
				Owner = this
			}.ShowDialog();
			bool flag = num && GetTune().IsConnected() && !GetTune().IsUpdating();
			if (flag) 
			{
				belp = GetDataLogger() != null && GetDataLogger().IsLogging();
				GetTune().SetLiveTuningActive(true);
				bool flag2 = belp;
				if (flag2) 
				{
					ApplyPendingChanges();
					belp = false;
				}
			}
			UpdateControlStates();
		}

		/// <summary>
		/// Each unsaved item, tune first and then layout, raises a Yes/No prompt. Answering No, or
		/// a failed save, ends the command. It also stops if the layout is still unsaved or no unit
		/// is connected. Otherwise it opens TuneWriteWindow(true) with the same live-tuning restore
		/// as OnOptionsClicked.
		/// </summary>
		private void OnExitClicked(object sender, RoutedEventArgs e) 
		{
			if (GetTune().HasUnsavedChanges()) 
			{
				bool flag = MessageBox.Show(Localizer.GetString(2070958281), Localizer.GetString(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes;
				if (!flag) 
				{
					return;
				}
				bool flag2 = SaveTune();
				UpdateControlStates();
				if (!flag2) 
				{
					return;
				}
			}
			if (HasUnsavedLayoutChanges()) 
			{
				bool flag3 = MessageBox.Show(Localizer.GetString(2070958162), Localizer.GetString(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes;
				if (!flag3) 
				{
					return;
				}
				bool flag4 = SaveLayout();
				UpdateControlStates();
				if (!flag4) 
				{
					return;
				}
			}
			if (HasUnsavedLayoutChanges() || !GetTune().IsConnected()) 
			{
				return;
			}
			bool num = GetTune().IsLiveTuningActive();
			GetDataLogger().StopLogging();
			new TuneWriteWindow(true)
			{
				Owner = this
			}.ShowDialog();
			bool flag5 = num && GetTune().IsConnected() && !GetTune().IsUpdating();
			if (flag5) 
			{
				belp = GetDataLogger() != null && GetDataLogger().IsLogging();
				GetTune().SetLiveTuningActive(true);
				bool flag6 = belp;
				if (flag6) 
				{
					ApplyPendingChanges();
					belp = false;
				}
			}
			UpdateControlStates();
		}

		private void OnHelpClicked(object sender, RoutedEventArgs e) 
		{
			OpenHelpLink();
		}

		private void OpenHelpLink() 
		{
			// With UseShellExecute the localized target goes to the shell, which opens it with its
			// registered handler.
			Process process = Process.Start(new ProcessStartInfo(Localizer.GetString(2070958130))
			{
				UseShellExecute = true
			});
		}
	}
}
