using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace App.Charting
{
	public sealed partial class TabSelector : UserControl, INotifyPropertyChanged
	{
		private EditableTab secondTab;

		private EditableTab firstTab;

		private ObservableCollection<EditableTab> tabs = new ObservableCollection<EditableTab>();

		public TabSelector()
		{
			InitializeComponent();
			DataContext = this;
			firstTab = new EditableTab(Localizer.GetString(2071442974), null, false);
			firstTab.PreviewMouseLeftButtonDown += OnFirstTabMouseDown;
			secondTab = new EditableTab(Localizer.GetString(2071442945), null, false);
			secondTab.PreviewMouseLeftButtonDown += OnSecondTabMouseDown;
			Tabs.Add(firstTab);
			Tabs.Add(secondTab);
		}

		public ObservableCollection<EditableTab> Tabs
		{
			get
			{
				return tabs;
			}
			set
			{
				tabs = value;
				RaisePropertyChanged(Localizer.GetString(2071442995));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The panel mode is applied first. Then both tabs are cleared and at most one is
		/// activated, so None leaves neither tab active.
		/// </summary>
		public void SelectTab(PanelMode mode)
		{
			MainWindow2.GetInstance().ModePanel.ApplyMode(mode);
			secondTab.SetActive(false);
			firstTab.SetActive(false);
			if (mode == PanelMode.First)
			{
				firstTab.SetActive(true);
			}
			else if (mode == PanelMode.Second)
			{
				secondTab.SetActive(true);
			}
			MainWindow2.GetInstance().ResizeLayout(0.0, 0.0);
		}

		private void OnSecondTabMouseDown(object sender, RoutedEventArgs e)
		{
			// Clicking the tab that is already active collapses the panel to None instead of
			// selecting it again.
			if (MainWindow2.GetInstance().ModePanel.GetMode() == PanelMode.Second)
			{
				SelectTab(PanelMode.None);
				return;
			}
			SelectTab(PanelMode.Second);
		}

		private void OnFirstTabMouseDown(object sender, RoutedEventArgs e)
		{
			if (MainWindow2.GetInstance().ModePanel.GetMode() == PanelMode.First)
			{
				SelectTab(PanelMode.None);
				return;
			}
			SelectTab(PanelMode.First);
		}
	}
}
