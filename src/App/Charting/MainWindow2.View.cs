/*
 * Handles the main window's menu, toolbar and keyboard input for live tuning, parameter writes,
 * layouts, tune comparison and data-logger navigation. Click handlers and shortcuts feed into the
 * same methods, so F6 repeats the live-tuning toggle logic and Ctrl+1 to Ctrl+5 reuse the
 * overview, view-mode and edit handlers. The bell field links the two key handlers: a Ctrl+Tab
 * key-up sets it, and the next Ctrl key-down shows the selected layout and clears it. SetViewMode
 * sets SelectedTuneViewMode, which GetDisplayedTune reads when the content view is refreshed.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using PendingActionKind = PendingAction.PendingActionKind;

namespace App.Charting
{
	public sealed partial class MainWindow2 : Window, INotifyPropertyChanged
	{
		private void OnLiveTuningToggled(object sender, RoutedEventArgs e)
		{
			// The using block disposes the object built from RefreshLiveTuningState on every exit,
			// including each early return below.
			using (Disposables.Create(RefreshLiveTuningState))
			{
				bool isChecked = ((ToggleButton)sender).IsChecked.Value;
				// With no tune loaded the button is forced back to unchecked.
				if (GetTune() == null)
				{
					((ToggleButton)sender).IsChecked = false;
					return;
				}
				// For a tune without live-tuning support, the warning is followed by setting both
				// the button and the tune to off and refreshing control states.
				if (isChecked && !GetTune().SupportsLiveTuning())
				{
					MessageBox.Show(Localizer.GetString(2070960107), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
					((ToggleButton)sender).IsChecked = false;
					GetTune().SetLiveTuning(false);
					UpdateControlStates();
					return;
				}
				if (isChecked)
				{
					// A refusal from ConfirmOperation reverts the button and leaves the tune
					// untouched.
					if (!ConfirmOperation(Localizer.GetString(2070959966)))
					{
						((ToggleButton)sender).IsChecked = false;
						return;
					}
					// belp is false when no logger exists. After it is set, tuning is enabled,
					// connectionStateChanged is raised with true and a Refresh action with
					// HandleRefreshResult as callback is queued.
					belp = GetDataLogger() != null && GetDataLogger().IsLogging();
					GetTune().SetLiveTuning(true);
					connectionStateChanged?.Invoke(this, true);
					EnqueueAction(new PendingAction(PendingActionKind.Refresh, new EcuRequest.EcuCallback(HandleRefreshResult), true));
				}
				else
				{
					GetTune().SetLiveTuning(false);
				}
				UpdateControlStates();
			}
		}

		/// <summary>
		/// No prompt is shown when allowed; otherwise the warning joins a localized prefix, the
		/// operation name, a blank line and the reason from Item2, and false is returned.
		/// </summary>
		private bool ConfirmOperation(string operation)
		{
			Tuple<bool, string> check = CheckLiveTuningAllowed();
			if (!check.Item1)
			{
				MessageBox.Show(Localizer.GetString(2070958547) + operation + Environment.NewLine + Environment.NewLine + check.Item2, Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
				return false;
			}
			return true;
		}

		private void OnZoomInClick(object sender, RoutedEventArgs e)
		{
			if (GetDataLogger() == null)
				return;
			GetDataLogger().Zoom(1);
		}

		private void OnZoomOutClick(object sender, RoutedEventArgs e)
		{
			if (GetDataLogger() == null)
				return;
			GetDataLogger().Zoom(-1);
		}

		private void OnWriteClick(object sender, RoutedEventArgs e)
		{
			ItemContext context = new ItemContext();
			context.Wizard = new ParameterWizardWindow();
			// A cancelled or closed wizard (false or null result) leaves logging and live tuning
			// untouched.
			if (!context.Wizard.ShowDialog().GetValueOrDefault())
				return;

			GetDataLogger().StopLogging();
			if (GetTune() == null)
				return;
			// Live tuning is switched off before any write, and control states are updated at once
			// so the UI reflects it even if the selection turns out empty.
			if (GetTune().IsLiveTuningActive())
			{
				GetTune().SetLiveTuning(false);
				UpdateControlStates();
			}
			// An empty selection returns here, after logging has already stopped.
			if (!context.Wizard.CharacteristicsToWrite.Any())
				return;
			ActionRunner.RunWithProgress(Localizer.GetString(2070958474), context.WriteCharacteristics);
			UpdateControlStates();
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// While a connection attempt is in progress every key is marked handled and ignored.
			if (IsTryingToConnect)
			{
				e.Handled = true;
				return;
			}
			if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
			{
				// A Ctrl press after Ctrl+Tab navigation shows the selected layout; without a
				// content view or layout, bell stays set.
				if (bell)
				{
					e.Handled = true;
					if (GetContentView() == null || GetLayout() == null)
						return;
					bell = false;
					GetContentView().TabGroupPanel.ShowSelectedLayout();
				}
			}
			// While bell is still set, every other key is left unhandled here and
			// UpdateControlStates is skipped.
			if (bell)
				return;

			if (e.Key == Key.F1)
			{
				e.Handled = true;
				OpenHelpLink();
			}
			else if (e.Key == Key.F2)
			{
				e.Handled = true;
				OnToolsClick(null, null);
			}
			else if (e.Key == Key.F3)
			{
				e.Handled = true;
				if (IsUserAlertsEnabled)
					OnUserAlertsClick(null, null);
			}
			else if (e.Key == Key.F4)
			{
				e.Handled = true;
				if (IsVirtualMeasurementsEnabled)
					OnVirtualMeasurementsClick(null, null);
			}
			else if (e.Key == Key.F5)
			{
				// Connect takes priority; Disconnect runs only when connecting is not enabled.
				e.Handled = true;
				if (IsConnectEnabled)
					OnConnectRequested(null, null);
				else if (IsDisconnectEnabled)
					Disconnect();
			}
			else if (e.Key == Key.F6)
			{
				e.Handled = true;
				// Same steps as OnLiveTuningToggled, driven by the tune's current state instead of
				// a button: active turns off, unsupported warns and returns, otherwise the
				// confirmed path enables tuning and queues the Refresh action.
				if (IsLiveTuningOperationEnabled)
				{
					using (Disposables.Create(RefreshLiveTuningState))
					{
						if (GetTune().IsLiveTuningActive())
						{
							GetTune().SetLiveTuning(false);
						}
						else if (!GetTune().SupportsLiveTuning())
						{
							MessageBox.Show(Localizer.GetString(2070960107), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
							return;
						}
						else if (ConfirmOperation(Localizer.GetString(2070959966)))
						{
							belp = GetDataLogger() != null && GetDataLogger().IsLogging();
							GetTune().SetLiveTuning(true);
							connectionStateChanged?.Invoke(this, true);
							EnqueueAction(new PendingAction(PendingActionKind.Refresh, new EcuRequest.EcuCallback(HandleRefreshResult), true));
						}
					}
				}
			}
			else if (e.Key == Key.F11)
			{
				e.Handled = true;
				if (WindowState == WindowState.Normal)
					WindowState = WindowState.Maximized;
				else
					WindowState = WindowState.Normal;
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.W)
			{
				// The equality test on Keyboard.Modifiers means these shortcuts match only Ctrl
				// with no other modifier.
				e.Handled = true;
				if (IsWriteEnabled)
					OnExitClicked(null, null);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.R)
			{
				e.Handled = true;
				if (IsReadEnabled)
					OnOptionsClicked(null, null);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.N)
			{
				e.Handled = true;
				if (GetContentView() == null || GetLayout() == null)
					return;
				// New tab groups are added only when the layout's group kind is Dynamic.
				if (GetLayout().GetGroupKind() != LayoutGroupKind.Dynamic)
					return;
				GetContentView().TabGroupPanel.AddNewGroup();
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Space)
			{
				e.Handled = true;
				// Checked in order stop, recording, playing, so only the first enabled action
				// runs.
				if (IsStopEnabled)
					OnFirstAsyncActionClicked(null, null);
				else if (IsRecordingEnabled)
					ApplyPendingChanges();
				else if (IsPlayingEnabled && !IsStopEnabled && !IsRecordingEnabled)
					OnSecondAsyncActionClicked(null, null);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.I)
			{
				if (IsTuneFunctionsEnabled)
					OnTuneInfoClick(null, null);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && (e.Key == Key.Add || e.Key == Key.OemPlus))
			{
				e.Handled = true;
				if (IsZoomInAndOutEnabled)
					OnZoomInClick(null, null);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && (e.Key == Key.Subtract || e.Key == Key.OemMinus))
			{
				e.Handled = true;
				if (IsZoomInAndOutEnabled)
					OnZoomOutClick(null, null);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.S)
			{
				e.Handled = true;
				if (IsTuneFunctionsEnabled && IsSaveTuneButtonEnabled)
					OnSaveTuneClick(null, null);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.D1)
			{
				e.Handled = true;
				OnShowOverviewClick(null, null);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.D2)
			{
				e.Handled = true;
				SetViewMode(TuneViewMode.Current);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.D3)
			{
				e.Handled = true;
				SetViewMode(TuneViewMode.Comparison);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.D4)
			{
				e.Handled = true;
				SetViewMode(TuneViewMode.Difference);
			}
			else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.D5)
			{
				e.Handled = true;
				OnEditTuneClick(null, null);
			}
			// Runs after every branch that does not return early, including keys that matched
			// none.
			UpdateControlStates();
		}

		private void OnPreviewKeyUp(object sender, KeyEventArgs e)
		{
			if (IsTryingToConnect)
			{
				e.Handled = true;
				return;
			}
			if (e.Key == Key.Left || e.Key == Key.Right)
			{
				// Arrow keys step the logger only when the focused control allows it or nothing is
				// active. GetContentView is not null-checked here.
				if (GetDataLogger() != null && (GetContentView().IsCurrentControlSelectable() || GetContentView().currentlyActiveControl == null))
				{
					e.Handled = true;
					if (e.Key == Key.Left)
						GetDataLogger().Step(-1);
					if (e.Key == Key.Right)
						GetDataLogger().Step(1);
				}
			}
			// The bitmask tests let this match even when modifiers beyond Ctrl and Shift are held.
			if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && e.Key == Key.Tab)
			{
				e.Handled = true;
				if (GetContentView() == null || GetLayout() == null)
					return;
				// Setting bell makes OnPreviewKeyDown show the selected layout on the next Ctrl
				// key-down.
				bell = true;
				GetContentView().TabGroupPanel.SelectPreviousTab();
				return;
			}
			if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Tab)
			{
				e.Handled = true;
				if (GetContentView() == null || GetLayout() == null)
					return;
				bell = true;
				GetContentView().TabGroupPanel.SelectNextTab();
			}
		}

		private void OnOpenLayoutClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// This return also skips the UpdateControlStates call at the end.
				if (GetTune() == null || !GetTune().IsLoaded())
				{
					Dispatcher.Invoke(new Action(DelegateCache.Callbacks.ShowNoTuneLoadedMessage));
					return;
				}
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Filter = Localizer.GetString(2070956126);
				dialog.InitialDirectory = GetUserPreferences().GetLastUsedLayoutsFolder();
				if (dialog.ShowDialog().GetValueOrDefault())
				{
					// The folder is stored back only after a file is picked, so the next dialog
					// opens there.
					GetUserPreferences().SetLastUsedLayoutsFolder(Path.GetDirectoryName(dialog.FileName));
					ShowTabSelectionDialog(dialog.FileName, null);
				}
			}
			catch (Exception ex)
			{
				// Failures are logged, and control states are still updated afterwards.
				ErrorLog.ErrorLogger.Log(ex, Localizer.GetString(2070956109));
			}
			UpdateControlStates();
		}

		private void OnShowParameterDialogClick(object sender, RoutedEventArgs e)
		{
			ConfirmedDtcWindow window = new ConfirmedDtcWindow(GetTune(), true);
			window.Owner = this;
			window.ShowDialog();
		}

		private void OnRefreshClick2(object sender, RoutedEventArgs e)
		{
			if (GetContentView() == null)
				return;
			GetContentView().OpenSelectedItem();
		}

		private void OnShowDeviceInfoClick(object sender, RoutedEventArgs e)
		{
			CalibrationWindow window = new CalibrationWindow(GetTune());
			window.Owner = this;
			window.ShowDialog();
		}

		private void OnShowCalibrationClick(object sender, RoutedEventArgs e)
		{
			GetDataLogger().PauseLogging();
			RecorderWindow window = new RecorderWindow(GetTune(), GetTune().SupportsLiveTuning());
			window.Owner = this;
			window.ShowDialog();
		}

		private void OnResetClick2(object sender, RoutedEventArgs e)
		{
			// The warning has only an OK button, so the layout reset always follows it.
			MessageBox.Show(Localizer.GetString(2070958518), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
			ResetLayout(string.Empty);
		}

		private void OnCompareTuneVersionsClick(object sender, RoutedEventArgs e)
		{
			if (GetTune() == null || GetPendingTune() == null)
				return;
			string currentVersion = GetTune().FormatVersion(GetTune().GetVersion(false));
			string newVersion = GetPendingTune().FormatVersion(GetPendingTune().GetVersion(false));
			MessageBoxResult result = MessageBox.Show(Localizer.GetString(2070958340) + currentVersion + Environment.NewLine + Localizer.GetString(2070958369) + newVersion + Environment.NewLine + Environment.NewLine + Localizer.GetString(2070961870) + Environment.NewLine + Environment.NewLine + Localizer.GetString(2070961838) + Environment.NewLine + Localizer.GetString(2070961763), Localizer.GetString(2070954301), MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
			// Yes applies the pending tune, No suppresses further new-tune notices and clears
			// OlderTuneVersionDetected, Cancel changes nothing.
			if (result == MessageBoxResult.Yes)
			{
				ApplyTuneUpdate();
				return;
			}
			if (result == MessageBoxResult.No)
			{
				GetUserPreferences().SetDoNotNotifyAboutNewTune(true);
				OlderTuneVersionDetected = false;
			}
		}

		private void ApplyTuneUpdate()
		{
			if (GetTune() == null || GetPendingTune() == null)
				return;
			// The new tune is the newer (pending) tune, loaded from its file, and receives a copy
			// of every characteristic from the current one.
			Tune updatedTune = new Tune(GetPendingTune().TuneFilePath, false, null);
			foreach (KeyValuePair<string, Characteristic2> characteristic in GetTune().GetCharacteristics())
			{
				GetTune().CopyCharacteristicTo(characteristic.Key, updatedTune, out bool _, false);
			}
			// Subscribers receive the old and updated tunes as a pair before ApplyTune runs.
			EventRegistry.Publish(new OperandPair(GetTune(), updatedTune));
			try
			{
				// Only a result equal to the default of ApplyTune's return type counts as success;
				// an exception is logged and reported through the dispatcher.
				if (ApplyTune(updatedTune, false) == default)
				{
					GetUserPreferences().SetDoNotNotifyAboutNewTune(true);
					CompleteTuneUpdate();
				}
			}
			catch (Exception ex)
			{
				ErrorLog.ErrorLogger.Log(ex);
				Dispatcher.Invoke(new Action(DelegateCache.Callbacks.ShowTuneUpdateFailedMessage));
			}
		}

		public void ShowCharacteristics(List<TabItem2> items)
		{
			if (GetContentView() == null)
				return;
			// A null or empty list leaves the current tabs unchanged; both overloads behave alike.
			if (items == null || items.Count == 0)
				return;
			GetContentView().SetTabItems(items);
		}

		public void ShowCharacteristics(List<string> items)
		{
			if (GetContentView() == null)
				return;
			if (items == null || items.Count == 0)
				return;
			GetContentView().SetTabItems(items);
		}

		private void OnShowSettingsClick(object sender, RoutedEventArgs e)
		{
			try
			{
				GetDataLogger().PauseLogging();
				TuningWindow window = new TuningWindow(GetTune());
				window.Owner = this;
				window.ShowDialog();
			}
			catch
			{
				// Any exception, including from pausing the logger or building the window, is
				// replaced by ShowWarning on the dispatcher.
				Dispatcher.Invoke(new Action(ShowWarning));
			}
		}

		public void RequestRedraw()
		{
			if (GetContentView() != null)
				GetContentView().RefreshSpecialItems();
		}

		private void OnViewModeClick(object sender, RoutedEventArgs e)
		{
			if (e != null)
				e.Handled = true;
			object tag = ((FrameworkElement)sender).Tag;
			if (tag == null)
				return;
			// Convert.ToInt32 accepts a numeric string such as "2" or a boxed 2, both giving
			// (TuneViewMode)2; a non-numeric string throws.
			TuneViewMode mode = (TuneViewMode)Convert.ToInt32(tag);
			SetViewMode(mode);
		}

		private void SetViewMode(TuneViewMode mode)
		{
			SelectedTuneViewMode = mode;
			// Menu items and toolbar toggles follow the same mode, so None unchecks all six.
			viewModeMenuItem1.IsChecked = mode == TuneViewMode.Current;
			viewModeMenuItem2.IsChecked = mode == TuneViewMode.Comparison;
			viewModeMenuItem3.IsChecked = mode == TuneViewMode.Difference;
			playToggle.IsChecked = mode == TuneViewMode.Current;
			viewModeToggle2.IsChecked = mode == TuneViewMode.Comparison;
			viewModeToggle3.IsChecked = mode == TuneViewMode.Difference;
			RefreshView();
		}

		private void RefreshView()
		{
			Tune tune = GetDisplayedTune();
			if (GetContentView() != null)
				GetContentView().ApplyDataUpdate(tune);
		}

		public Tune GetDisplayedTune()
		{
			// Only Comparison shows the comparison tune; Current, Difference and None show the
			// main tune.
			if (SelectedTuneViewMode == TuneViewMode.Comparison)
				return GetComparisonTune();
			return GetTune();
		}

		private void OnDiscardEditsClick(object sender, RoutedEventArgs e)
		{
			// Switching to None first redraws the view from the main tune, before the comparison
			// tune is closed and cleared.
			SetViewMode(TuneViewMode.None);
			if (e != null)
				e.Handled = true;
			if (GetComparisonTune() != null && GetComparisonTune().IsLoaded())
			{
				GetComparisonTune().Close();
				SetComparisonTune(null);
				UpdateControlStates();
			}
		}

		private void OnEditTuneClick(object sender, RoutedEventArgs e)
		{
			TuneComparisonWindow window = new TuneComparisonWindow(GetTune(), GetComparisonTune());
			window.Owner = this;
			window.ShowDialog();
			// Saving depends on the window's SaveOnClose flag; pending items and bindings are
			// refreshed either way.
			if (window.SaveOnClose)
				SaveComparisonTune();
			GetContentView().RunPendingItems();
			GetContentView().RefreshItemBindings();
		}
	}
}
