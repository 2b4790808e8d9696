/*
 * Runs one progress window through static state. ShowWindow creates the shared Instance and tracks
 * readiness through its Loaded and Closed events. Callers post updates through
 * Dispatcher.BeginInvoke, so bar and text changes run on the window's thread. ReportProgress turns
 * a count into a percentage of the static total and adds it to the bar, while SetProgress sets an
 * absolute value. The window refuses to close until CompleteAndClose sets CanClose;
 * ScheduleAction, BeginFinish, ReportOutcome and Finish all lead there.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace App.Charting
{
	public sealed partial class ProgressWindow : global::System.Windows.Window, global::System.Windows.Markup.IComponentConnector
	{
		public static ProgressWindow Instance;

		private static bool isReady;

		/// <summary>
		/// The divisor in ReportProgress; a zero total gives an infinite or NaN step rather than an
		/// exception, since the division is done in double.
		/// </summary>
		private static double totalWork;

		private static bool isBusy;

		public bool CanClose;

		private int currentValue = 0;

		private string lastMessage = null;

		private double accumulatedValue = 0.0;

		private ProgressWindow()
		{
			InitializeComponent();
		}

		public static bool IsReady()
		{
			return isReady;
		}

		private static void SetReady(bool value)
		{
			isReady = value;
		}

		public static double GetTotalWork()
		{
			return totalWork;
		}

		public static void SetTotalWork(double value)
		{
			totalWork = value;
		}

		public static void ShowWindow()
		{
			// Replaces any earlier Instance; readiness stays false until this window raises
			// Loaded.
			Instance = new ProgressWindow();
			Instance.Loaded += new RoutedEventHandler(OnLoaded);
			Instance.Closed += new EventHandler(OnClosed);
			SetReady(value: false);
		}

		private static void OnClosed(object sender, EventArgs e)
		{
			SetReady(value: false);
		}

		private static void OnLoaded(object sender, RoutedEventArgs e)
		{
			SetReady(value: true);
		}

		public static void ScheduleAction()
		{
			// Throws while the busy flag is set; otherwise the close is queued on the current
			// Instance's dispatcher.
			if (isBusy)
			{
				throw new Exception(Localizer.GetString(2071439781));
			}
			Instance.Dispatcher.BeginInvoke(new Action(() =>
			{
				Instance.CompleteAndClose();
			}), Array.Empty<object>());
		}

		private void CompleteAndClose()
		{
			// Swaps the static Instance for a fresh window before this one closes, so later static
			// calls reach the new window.
			ShowWindow();
			isBusy = false;
			CanClose = true;
			ResetState();
			Close();
		}

		public void SetStatusText(string message)
		{
			statusText.Text = message;
			progressBar.IsIndeterminate = true;
		}

		private void ResetState()
		{
			statusText.Text = Localizer.GetString(2071440929);
			ApplyProgressValue(0);
			accumulatedValue = 0.0;
			lastMessage = string.Empty;
		}

		public void BeginFinish()
		{
			Dispatcher.BeginInvoke(new Action(Finish), Array.Empty<object>());
		}

		private void ApplyProgressValue(int value)
		{
			if (progressBar != null)
			{
				currentValue = value;
				progressBar.Value = value;
			}
		}

		private void ApplyProgress(double step, string message, bool isNewMessage)
		{
			if (progressBar != null)
			{
				// Steps add up rather than replace; two reports of 5.0 leave the bar at 10.
				accumulatedValue += step;
				progressBar.Value = accumulatedValue;
				if (isNewMessage)
				{
					statusText.Text = message + Localizer.GetString(2071439638);
					lastMessage = message;
				}
				else
				{
					statusText.Text = lastMessage + Localizer.GetString(2071181270) + message + Localizer.GetString(2071439638);
				}
			}
		}

		public void SetProgress(int value)
		{
			// Compares with the value already applied, so a repeat queued before the first update
			// runs is posted again.
			if (currentValue != value)
			{
				Dispatcher.BeginInvoke(new Action(() =>
				{
					ApplyProgressValue(value);
				}), Array.Empty<object>());
			}
		}

		public void ReportProgress(int value, string message, bool isNewMessage)
		{
			// The multiplication is integer and the division double: value 10 with total 200 gives
			// 1000 / 200.0 = 5.0.
			double progressValue = value * 100 / GetTotalWork();
			base.Dispatcher.BeginInvoke(new Action(() =>
			{
				ApplyProgress(progressValue, message, isNewMessage);
			}), Array.Empty<object>());
		}

		public void ReportOutcome(object sender, OperationResult2 change)
		{
			Dispatcher.BeginInvoke(new Action(() =>
			{
				Finish();
			}), Array.Empty<object>());
		}

		private void OnClosing(object sender, CancelEventArgs e)
		{
			// Stays cancelled until CompleteAndClose sets CanClose.
			if (!CanClose)
			{
				e.Cancel = true;
			}
		}

		private void Finish()
		{
			CompleteAndClose();
			progressBar.IsIndeterminate = false;
		}
	}
}
