/*
 * Startup and log-import handlers for the main window. On load, the last tune is restored on a
 * background thread, then warnings and a new-tune notice may follow. Opening a log requires a
 * loaded tune. The folder is remembered, a progress window is shown while ImportLogFile runs on
 * the thread pool, and failures are reported by exception type.
 */
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace App.Charting
{
	public sealed partial class MainWindow2
	{
		private async void OnLoadedAsync(object sender, RoutedEventArgs e)
		{
			// The await resumes on the UI thread, so the MessageBox and the checks below run there
			// after loading finishes.
			await Task.Run(() => LoadLastTune());
			if (GetUserPreferences().lastOpenedTuneFile == Localizer.GetString(2070991274))
			{
				_ = MessageBox.Show(Localizer.GetString(2070954400), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
			}
			// The notice needs both the current and pending tunes loaded and the user not opted
			// out.
			if (!GetUserPreferences().DoNotNotifyAboutNewTune && GetTune() != null && GetTune().IsLoaded() && GetPendingTune() != null && GetPendingTune().IsLoaded())
			{
				NotifyNewTune();
			}
			UpdateControlStates();
		}

		private async void OnOpenRequestedAsync(object sender, RoutedEventArgs e)
		{
			if (GetTune() == null || !GetTune().IsLoaded())
			{
				Dispatcher.Invoke(() => ShowNoTuneLoadedMessage());
				return;
			}
			OpenFileDialog dialog = new OpenFileDialog
			{
				Filter = Localizer.GetString(2070954284),
				InitialDirectory = GetUserPreferences().GetLastUsedLogsFolder()
			};
			// A null dialog result counts as cancel.
			if (dialog.ShowDialog().GetValueOrDefault())
			{
				try
				{
					GetUserPreferences().SetLastUsedLogsFolder(Path.GetDirectoryName(dialog.FileName));
					ProgressWindow.Instance.SetStatusText(Localizer.GetString(2070957773));
					ProgressWindow.ScheduleAction();
					// The finally closes the progress window even when the import throws. The
					// outer catches then show a read error for IOException and an import error for
					// anything else.
					try
					{
						await Task.Run(() => ImportLogFile(dialog.FileName));
					}
					finally
					{
						ProgressWindow.Instance.BeginFinish();
					}
				}
				catch (IOException)
				{
					Dispatcher.Invoke(() => ShowLogReadError());
				}
				catch (Exception)
				{
					Dispatcher.Invoke(() => ShowLogImportError());
				}
			}
			// Runs whether the dialog was cancelled or the import succeeded or failed.
			UpdateControlStates();
		}

		private async void RefreshDataLogger()
		{
			if (GetDataLogger() != null)
			{
				await GetDataLogger().UpdateAsync(1.0, true);
				UpdateControlStates();
			}
		}

		private async Task ImportLogFile(string path)
		{
			ChartData table = new ChartData(path);
			GetDataLogger().Add(table);
			// This method runs off the UI thread, so GetLogFileName is marshalled through the
			// Dispatcher; its result is discarded.
			_ = Dispatcher.Invoke(new Func<string>(GetLogFileName));
			if (GetContentView() != null)
			{
				await GetContentView().RefreshAsync();
			}
		}
	}
}
