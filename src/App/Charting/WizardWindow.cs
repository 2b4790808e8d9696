using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace App.Charting
{
	public sealed partial class WizardWindow : global::System.Windows.Window, global::System.ComponentModel.INotifyPropertyChanged, global::System.Windows.Markup.IComponentConnector, global::System.Windows.Markup.IStyleConnector
	{
		public bool IsConfirmed;

		private ObservableCollection<WizardGroup> wizardGroups;

#if DECOMPILED_CONNECT
		internal global::System.Windows.Controls.Button confirmButton;

		internal global::System.Windows.Controls.Button cancelButton;

		private bool contentLoaded;
#endif

		/// <summary>
		/// Builds fresh groups, then marks as selected each group whose title matches a group in
		/// the saved state and copies its chosen parameter; titles with no saved match keep their
		/// defaults.
		/// </summary>
		public WizardWindow(WizardControl compositionState = null)
		{
			WizardGroups = GroupFactory.GetWizardGroups();

			if (compositionState != null)
			{
				foreach (WizardGroup grp in WizardGroups)
				{
					// Matching is by title only, so two groups sharing a title both take the first
					// saved match.
					var savedGrp = compositionState.WizardGroups.FirstOrDefault(g => grp.Title == g.Title);
					if (savedGrp == null)
						continue;

					grp.IsSelected = true;
					grp.SelectedParameter = savedGrp.SelectedParameter;
				}
			}

			// DataContext is set before InitializeComponent so bindings in the loaded markup
			// resolve against this window from the start.
			DataContext = this;
			InitializeComponent();
		}

		public ObservableCollection<WizardGroup> WizardGroups
		{
			get => wizardGroups;
			set => wizardGroups = value;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public IChartHost CreateOutput()
		{
			var result = new WizardControl(this);
			return result;
		}

		/// <summary>
		/// Confirms only when at least one group has a selection; with none, the user is asked and
		/// a Yes closes the window unconfirmed.
		/// </summary>
		private void OnConfirmClick(object sender, RoutedEventArgs e)
		{
			if (WizardGroups.Any(grp => grp.GetSelection() != null))
			{
				// The content view is refreshed on every close path, confirmed or not.
				MainWindow2.GetContentView().Refresh();
				IsConfirmed = true;
				Close();
			}
			else if (MessageBox.Show(Localizer.GetString(2071409251), Localizer.GetString(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
			{
				MainWindow2.GetContentView().Refresh();
				IsConfirmed = false;
				Close();
			}
		}

		private void OnWindowKeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				MainWindow2.GetContentView().Refresh();
				IsConfirmed = false;
				Close();
			}
		}

		/// <summary>
		/// Clicking a group row toggles its selection; rows are wired through the style connector,
		/// one handler per templated Grid.
		/// </summary>
		private void OnGroupMouseUp(object sender, MouseButtonEventArgs e)
		{
			if (sender is Grid grid && grid.DataContext is WizardGroup group)
			{
				group.IsSelected = !group.IsSelected;
			}
		}

		private void OnCancelClick(object sender, RoutedEventArgs e)
		{
			MainWindow2.GetContentView().Refresh();
			IsConfirmed = false;
			Close();
		}

#if DECOMPILED_CONNECT
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
		public void InitializeComponent()
		{
			if (contentLoaded)
			{
				return;
			}
			contentLoaded = true;
			var resourceLocator = new global::System.Uri(Localizer.GetString(2071409624), global::System.UriKind.Relative);
			global::System.Windows.Application.LoadComponent((object)this, resourceLocator);
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				((WizardWindow)target).KeyUp += new global::System.Windows.Input.KeyEventHandler(OnWindowKeyUp);
				break;
			case 3:
				confirmButton = (global::System.Windows.Controls.Button)target;
				confirmButton.Click += new global::System.Windows.RoutedEventHandler(OnConfirmClick);
				break;
			case 4:
				cancelButton = (global::System.Windows.Controls.Button)target;
				cancelButton.Click += new global::System.Windows.RoutedEventHandler(OnCancelClick);
				break;
			// Any unrecognised connection id marks the content as loaded.
			default:
				contentLoaded = true;
				break;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		void IStyleConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 2:
			{
				var value = (Grid)target;
				value.MouseUp += new MouseButtonEventHandler(OnGroupMouseUp);
				break;
			}
			}
		}
#endif
	}
}
