using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace App.Charting;

public sealed partial class MeasurementEditorWindow2 : Window, INotifyPropertyChanged, IComponentConnector, IStyleConnector
{
	public bool DialogAccepted;

	private bool isUpdating;

	private bool isReplacing;

	private ChartGroupPanel groupPanel;

	private List<MeasurementSetting> originalGroups;

	public MeasurementSetting CurrentItem;

	private MeasurementSetting currentlySelectedGroup;

	private string saveButtonText;

#if DECOMPILED_CONNECT
	internal StackPanel ActionPanel;

	internal Button AddGroupButton;

	internal Button ClearAllButton;

	internal Button CopyGroupsButton;

	internal Button AddMeasurementButton;

	internal Button RemoveButton;

	internal Button DuplicateButton;

	internal Button MoveUpButton;

	internal Button MoveDownButton;

	internal ListView MeasurementList;

	internal Canvas DetailsCanvas;

	internal TextBox ItemNameTextBox;

	internal Button ReplaceButton;

	internal ComboBox UnitComboBox;

	internal TextBox DecimalsTextBox;

	internal TextBox MinRangeTextBox;

	internal TextBox MaxRangeTextBox;

	internal ColorPickerControl ColorPicker;

	internal Button OkButton;

	internal Button CancelButton;

	private bool contentLoaded;
#endif

	public ObservableCollection<MeasurementSetting> TopLevelGroups;

	private List<MeasurementSetting> selectedGroups;

	private List<MeasurementSetting> selectedMeasurements;

	/// <summary>
	/// Opens on the groups of the chart group being edited, or on none for a new one. The panel's
	/// own list is kept, so GetPredefinedLayoutSource can hand it back unchanged.
	/// </summary>
	public MeasurementEditorWindow2(ChartGroupPanel groupPanel = null)
	{
		this.groupPanel = groupPanel;
		originalGroups = groupPanel?.groups;
		TopLevelGroups = new ObservableCollection<MeasurementSetting>(groupPanel?.groups ?? new List<MeasurementSetting>());
		SaveButtonText = groupPanel == null ? "Create" : "Apply";
		DataContext = this;
		InitializeComponent();
		RefreshMeasurementList();
		DisableEditingForPredefinedLayout();
	}

	public MeasurementSetting CurrentlySelectedGroup
	{
		get
		{
			return currentlySelectedGroup;
		}
		set
		{
			if (currentlySelectedGroup != value)
			{
				currentlySelectedGroup = value;
				OnPropertyChanged(Localizer.vqk(2071409680));
			}
		}
	}

	public string SaveButtonText
	{
		get
		{
			return saveButtonText;
		}
		set
		{
			if (!(value == saveButtonText))
			{
				saveButtonText = value;
				OnPropertyChanged(Localizer.vqk(2071409725));
			}
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	protected void OnPropertyChanged(string propertyName)
	{
		PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
		if (propertyChangedEventHandler == null)
		{
			return;
		}
		propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
	}

	private void DecimalsTextBox_TextChanged(object sender, TextChangedEventArgs e)
	{
		DecimalFormatter.bbfk((TextBox)sender, e);
	}

	private void RangeTextBox_TextChanged(object sender, TextChangedEventArgs e)
	{
		DecimalFormatter.bbfi((TextBox)sender, e);
	}

	private void DisableEditingForPredefinedLayout()
	{
		if (MainWindow2.GetLayout().zhn().IsLayoutPredefined)
		{
			ActionPanel.IsEnabled = false;
			ReplaceButton.IsEnabled = false;
		}
	}

	private void LoadMeasurement(string measurementName)
	{
		if (CurrentItem == null || CurrentItem.itemType != MeasurementSetting.NodeKind.Measurement)
		{
			return;
		}
		MeasurementInfo measurement = MainWindow2.GetTune().blrf(measurementName);
		if (measurement != null)
		{
			ItemNameTextBox.Text = measurement.DisplayName;
			ReplaceButton.Content = measurement.DisplayName;
			CurrentItem.measurementName = measurementName;
			UnitDefinition unit = UnitConverter.abpj(measurement.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
			List<string> items = UnitConverter.blxb(unit);
			UnitComboBox.ItemsSource = items;
			UnitComboBox.SelectedItem = unit.__n1ebdec4178d269971a41c35e();
			if (CurrentItem.minRange == 0.0 && CurrentItem.maxRange == 0.0)
			{
				CurrentItem.minRange = measurement.biql;
				CurrentItem.maxRange = measurement.biqm;
			}
			DecimalsTextBox.Text = measurement.bkgk().ToString();
			MinRangeTextBox.Text = CurrentItem.minRange.ToString();
			MaxRangeTextBox.Text = CurrentItem.maxRange.ToString();
		}
		else if (MainWindow2.GetWorkspace().bmmh(measurementName))
		{
			UnitDefinition unit2 = UnitConverter.abpj(MainWindow2.GetWorkspace().bmmi(measurementName), MainWindow2.GetUserPreferences().DefaultUnitType);
			string text = MainWindow2.GetWorkspace().aizb(measurementName);
			ItemNameTextBox.Text = text;
			ReplaceButton.Content = text;
			CurrentItem.measurementName = measurementName;
			List<string> items2 = UnitConverter.blxb(unit2);
			UnitComboBox.ItemsSource = items2;
			UnitComboBox.SelectedItem = unit2.__n1ebdec4178d269971a41c35e();
			if (CurrentItem.minRange == 0.0 && CurrentItem.maxRange == 0.0)
			{
				CurrentItem.minRange = 0.0;
				CurrentItem.maxRange = 100.0;
			}
			DecimalsTextBox.Text = string.Empty;
			MinRangeTextBox.Text = CurrentItem.minRange.ToString();
			MaxRangeTextBox.Text = CurrentItem.maxRange.ToString();
		}
		else
		{
			ReplaceButton.Content = string.Empty;
			UnitComboBox.ItemsSource = null;
			DecimalsTextBox.Text = string.Empty;
			MinRangeTextBox.Text = string.Empty;
			MaxRangeTextBox.Text = string.Empty;
		}
	}

	private void SelectItem(MeasurementSetting item)
	{
		if (isUpdating)
		{
			return;
		}
		try
		{
			isUpdating = true;
			if (CurrentItem != null)
			{
				if (CurrentItem.itemType == MeasurementSetting.NodeKind.Measurement)
				{
					CurrentItem.itemName = ItemNameTextBox.Text;
					if (UnitComboBox.SelectedItem != null)
					{
						CurrentItem.targetUnitStr = UnitComboBox.SelectedItem.ToString();
						CurrentItem.possibleUnits = new List<string>(UnitComboBox.ItemsSource as List<string>);
					}
					else
					{
						CurrentItem.targetUnitStr = string.Empty;
						CurrentItem.possibleUnits = new List<string>();
					}
					if (int.TryParse(DecimalsTextBox.Text, out var result))
					{
						CurrentItem.decimals = result;
					}
					if (double.TryParse(MinRangeTextBox.Text, out var result2))
					{
						CurrentItem.minRange = result2;
					}
					if (double.TryParse(MaxRangeTextBox.Text, out var result3))
					{
						CurrentItem.maxRange = result3;
					}
					CurrentItem.color = BrushFactory.wcm(ColorPicker.SelectedColor);
				}
			}
			DetailsCanvas.Visibility = Visibility.Hidden;
			CurrentItem = item;
			if (item == null || item.itemType == MeasurementSetting.NodeKind.Group)
			{
				return;
			}
			DetailsCanvas.Visibility = Visibility.Visible;
			LoadMeasurement(item.measurementName);
			ItemNameTextBox.Text = item.itemName;
			UnitComboBox.SelectedItem = item.targetUnitStr;
			DecimalsTextBox.Text = CurrentItem.decimals.ToString();
			MinRangeTextBox.Text = CurrentItem.minRange.ToString();
			MaxRangeTextBox.Text = CurrentItem.maxRange.ToString();
			if (item.color != null)
			{
				ColorPicker.SelectedColor = ((SolidColorBrush)item.color).Color;
			}
		}
		finally
		{
			isUpdating = false;
		}
	}

	private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
	{
		if (isUpdating)
		{
			return;
		}
		try
		{
			MeasurementSetting item = e.NewValue as MeasurementSetting;
			if (item == null)
			{
				return;
			}
			SelectItem(item);
		}
		catch (Exception ex)
		{
			ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex, Localizer.vqk(2071406855));
		}
	}

	public IChartHost GetPredefinedLayoutSource()
	{
		if (!HasCompleteMeasurements())
		{
			return null;
		}
		if (groupPanel != null && originalGroups != null)
		{
			groupPanel.groups = originalGroups;
		}
		return new ChartGroupPanel(this);
	}

	private void AddGroupButton_Click(object sender, RoutedEventArgs e)
	{
		AddGroup();
	}

	private void AddGroup()
	{
		MeasurementSetting value = new MeasurementSetting(MeasurementSetting.NodeKind.Group, null, GetNextGroupName());
		TopLevelGroups.Add(value);
		CurrentlySelectedGroup = value;
	}

	private string GetNextGroupName()
	{
		int num = 0;
		foreach (MeasurementSetting item in TopLevelGroups)
		{
			if (!item.itemName.StartsWith(Localizer.vqk(2071409702)))
			{
				continue;
			}
			if (int.TryParse(item.itemName.Substring(6), out var result) && result > num)
			{
				num = result;
			}
		}
		return Localizer.vqk(2071409702) + (num + 1).ToString();
	}

	private void AddMeasurementButton_Click(object sender, RoutedEventArgs e)
	{
		if (CurrentItem == null && CurrentlySelectedGroup == null)
		{
			MessageBox.Show(Localizer.vqk(2071410131), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Information);
			return;
		}
		new ExpressionDialog(DialogMode.Measurement, true, false, OnMeasurementsSelected, Localizer.vqk(2071437709)).ShowDialog();
	}

	private void ReplaceButton_Click(object sender, RoutedEventArgs e)
	{
		isReplacing = true;
		bool? flag = new ExpressionDialog(DialogMode.Measurement, false, false, OnMeasurementsSelected, Localizer.vqk(2071437709)).ShowDialog();
		if (!flag.GetValueOrDefault() && flag.HasValue)
		{
			isReplacing = false;
		}
	}

	private void OnMeasurementsSelected(List<string> measurementNames)
	{
		MeasurementSetting group = ((CurrentlySelectedGroup == null) ? ((CurrentItem.itemType != MeasurementSetting.NodeKind.Group) ? CurrentItem.parent : CurrentItem) : ((CurrentlySelectedGroup.itemType != MeasurementSetting.NodeKind.Group) ? CurrentlySelectedGroup.parent : CurrentlySelectedGroup));
		if (isReplacing)
		{
			if (CurrentItem != null)
			{
				LoadMeasurement(measurementNames[0]);
				SelectItem(CurrentItem);
				CurrentlySelectedGroup = CurrentItem.parent;
			}
			isReplacing = false;
			return;
		}
		foreach (string item in measurementNames)
		{
			MeasurementSetting measurementSetting = null;
			MeasurementInfo measurement = MainWindow2.GetTune().blrf(item);
			if (measurement != null)
			{
				measurementSetting = new MeasurementSetting(MeasurementSetting.NodeKind.Measurement, group, measurement.DisplayName);
			}
			else if (MainWindow2.GetWorkspace().bmmh(item))
			{
				string name = MainWindow2.GetWorkspace().aizb(item);
				measurementSetting = new MeasurementSetting(MeasurementSetting.NodeKind.Measurement, group, name);
			}
			AssignUnusedColor(group, measurementSetting);
			isUpdating = true;
			foreach (MeasurementSetting childNode in group.childNodes)
			{
				childNode.isSelected = false;
			}
			group.childNodes.Add(measurementSetting);
			isUpdating = false;
			SelectMeasurement(measurementSetting);
			LoadMeasurement(item);
		}
		CurrentlySelectedGroup = CurrentItem.parent;
	}

	private void AssignUnusedColor(MeasurementSetting group, MeasurementSetting target)
	{
		int[] array = new int[ColorPicker.availableColors.Count];
		foreach (MeasurementSetting childNode in group.childNodes)
		{
			if (childNode.color == null)
			{
				continue;
			}
			int num = ColorPicker.availableColors.IndexOf(((SolidColorBrush)childNode.color).Color);
			if (num >= 0)
			{
				array[num]++;
			}
		}
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] == 0)
			{
				target.color = BrushFactory.wcm(ColorPicker.availableColors[i]);
				break;
			}
		}
	}

	private void RemoveButton_Click(object sender, RoutedEventArgs e)
	{
		if (CurrentlySelectedGroup == null || CurrentlySelectedGroup.childNodes.All((MeasurementSetting node) => !node.isSelected))
		{
			return;
		}
		ObservableCollection<MeasurementSetting> observableCollection = new ObservableCollection<MeasurementSetting>(CurrentlySelectedGroup.childNodes.Where((MeasurementSetting node) => !node.isSelected).ToList());
		CurrentlySelectedGroup.childNodes = null;
		CurrentlySelectedGroup.childNodes = new ObservableCollection<MeasurementSetting>(observableCollection);
		CurrentItem = null;
		if (CurrentlySelectedGroup.childNodes.Count > 0)
		{
			MeasurementSetting first = CurrentlySelectedGroup.childNodes.FirstOrDefault();
			SelectMeasurement(first);
		}
		else
		{
			if (TopLevelGroups.Count > 1)
			{
				RemoveGroups(new List<MeasurementSetting> { CurrentlySelectedGroup });
			}
			if (CurrentlySelectedGroup == null && TopLevelGroups.Any())
			{
				CurrentlySelectedGroup = TopLevelGroups.FirstOrDefault();
				if (CurrentlySelectedGroup.childNodes.Any())
				{
					SelectMeasurement(CurrentlySelectedGroup.childNodes.FirstOrDefault());
				}
			}
		}
		RefreshMeasurementList();
	}

	private void ClearAllButton_Click(object sender, RoutedEventArgs e)
	{
		if (CurrentlySelectedGroup != null)
		{
			RemoveGroups(TopLevelGroups.Where((MeasurementSetting group) => !group.isSelected).ToList());
			CurrentItem = null;
			CurrentlySelectedGroup = null;
			RefreshMeasurementList();
		}
	}

	private void RemoveGroups(IEnumerable<MeasurementSetting> groups)
	{
		TopLevelGroups = new ObservableCollection<MeasurementSetting>(TopLevelGroups.Except(groups).ToList());
		CurrentlySelectedGroup = null;
	}

	private void RefreshMeasurementList()
	{
		MeasurementList.ItemsSource = TopLevelGroups;
		CollectionViewSource.GetDefaultView(MeasurementList.ItemsSource).Refresh();
		MeasurementList.UpdateDefaultStyle();
		MeasurementList.UpdateLayout();
	}

	private void DuplicateButton_Click(object sender, RoutedEventArgs e)
	{
		if (CurrentlySelectedGroup != null && !CurrentlySelectedGroup.childNodes.All((MeasurementSetting node) => !node.isSelected))
		{
			foreach (MeasurementSetting item in CurrentlySelectedGroup.childNodes.Where((MeasurementSetting node) => node.isSelected).ToList())
			{
				CurrentlySelectedGroup.childNodes.Add(new MeasurementSetting(item, null));
			}
			RefreshMeasurementList();
		}
	}

	private void CopyGroupsButton_Click(object sender, RoutedEventArgs e)
	{
		foreach (MeasurementSetting item in selectedGroups)
		{
			List<MeasurementSetting> list = new List<MeasurementSetting>();
			foreach (MeasurementSetting childNode in item.childNodes)
			{
				list.Add(new MeasurementSetting(childNode, null));
			}
			TopLevelGroups.Add(new MeasurementSetting(item, list));
		}
		RefreshMeasurementList();
	}

	private void MoveUpButton_Click(object sender, RoutedEventArgs e)
	{
		if (CurrentlySelectedGroup != null && !CurrentlySelectedGroup.childNodes.All((MeasurementSetting node) => !node.isSelected))
		{
			List<Tuple<int, MeasurementSetting>> list = new List<Tuple<int, MeasurementSetting>>();
			foreach (MeasurementSetting item in CurrentlySelectedGroup.childNodes.Where((MeasurementSetting node) => node.isSelected))
			{
				list.Add(Tuple.Create(CurrentlySelectedGroup.childNodes.IndexOf(item), item));
			}
			if (list.Min((Tuple<int, MeasurementSetting> entry) => entry.Item1) != 0)
			{
				CurrentlySelectedGroup.childNodes = new ObservableCollection<MeasurementSetting>(CurrentlySelectedGroup.childNodes.Except(CurrentlySelectedGroup.childNodes.Where((MeasurementSetting node) => node.isSelected)));
				list = list.OrderBy((Tuple<int, MeasurementSetting> entry) => entry.Item1).ToList();
				foreach (Tuple<int, MeasurementSetting> item2 in list)
				{
					if (item2.Item1 > 0)
					{
						CurrentlySelectedGroup.childNodes.Insert(item2.Item1 - 1, item2.Item2);
					}
				}
				RefreshMeasurementList();
			}
		}
	}

	private void MoveDownButton_Click(object sender, RoutedEventArgs e)
	{
		if (CurrentlySelectedGroup != null && !CurrentlySelectedGroup.childNodes.All((MeasurementSetting node) => !node.isSelected))
		{
			List<Tuple<int, MeasurementSetting>> list = new List<Tuple<int, MeasurementSetting>>();
			int num = CurrentlySelectedGroup.childNodes.Count();
			foreach (MeasurementSetting item in CurrentlySelectedGroup.childNodes.Where((MeasurementSetting node) => node.isSelected))
			{
				list.Add(Tuple.Create(CurrentlySelectedGroup.childNodes.IndexOf(item), item));
			}
			if (list.Max((Tuple<int, MeasurementSetting> entry) => entry.Item1) == num - 1)
			{
				return;
			}
			CurrentlySelectedGroup.childNodes = new ObservableCollection<MeasurementSetting>(CurrentlySelectedGroup.childNodes.Except(CurrentlySelectedGroup.childNodes.Where((MeasurementSetting node) => node.isSelected)));
			list = list.OrderBy((Tuple<int, MeasurementSetting> entry) => entry.Item1).ToList();
			foreach (Tuple<int, MeasurementSetting> item2 in list)
			{
				if (item2.Item1 >= 0 && item2.Item1 < num - 1)
				{
					CurrentlySelectedGroup.childNodes.Insert(item2.Item1 + 1, item2.Item2);
				}
			}
			RefreshMeasurementList();
		}
	}

	private void UnitComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		if (e.AddedItems.Count != 1 || e.RemovedItems.Count != 1)
		{
			return;
		}
		UnitDefinition oldUnit = UnitConverter.abpj((string)e.RemovedItems[0], true);
		UnitDefinition newUnit = UnitConverter.abpj((string)e.AddedItems[0], true);
		if (double.TryParse(MinRangeTextBox.Text, out var result))
		{
			MinRangeTextBox.Text = UnitConverter.abpj(result, oldUnit, newUnit).ToString();
		}
		if (double.TryParse(MaxRangeTextBox.Text, out result))
		{
			MaxRangeTextBox.Text = UnitConverter.abpj(result, oldUnit, newUnit).ToString();
		}
	}

	public bool HasCompleteMeasurements()
	{
		SelectItem(CurrentItem);
		foreach (MeasurementSetting item in TopLevelGroups)
		{
			foreach (MeasurementSetting childNode in item.childNodes)
			{
				if (string.IsNullOrEmpty(childNode.measurementName))
				{
					return false;
				}
			}
		}
		if (TopLevelGroups.Count == 1 && !TopLevelGroups.FirstOrDefault().childNodes.Any())
		{
			return false;
		}
		return true;
	}

	private void OkButton_Click(object sender, RoutedEventArgs e)
	{
		if (TopLevelGroups == null || !TopLevelGroups.Any())
		{
			MessageBox.Show(Localizer.vqk(2071410057), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
		}
		else if (!HasCompleteMeasurements())
		{
			MessageBox.Show(Localizer.vqk(2071409996), Localizer.vqk(2070954301), MessageBoxButton.OK, MessageBoxImage.Warning);
		}
		else
		{
			if (!HasDistinctColors() && MessageBox.Show(Localizer.vqk(2071409960) + Environment.NewLine + Localizer.vqk(2071450892), Localizer.vqk(2070954301), MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.No)
			{
				return;
			}
			MakeGroupNamesUnique();
			MainWindow2.GetContentView().ClosePreview();
			DialogAccepted = true;
			SavePredefinedLayoutConfig();
			Close();
		}
	}

	private void SavePredefinedLayoutConfig()
	{
		if (MainWindow2.GetLayout().blkp() == LayoutGroupKind.Dynamic)
		{
			return;
		}
		foreach (MeasurementSetting item in TopLevelGroups)
		{
			using IEnumerator<MeasurementSetting> enumerator = item.childNodes.GetEnumerator();
			while (enumerator.MoveNext())
			{
				MeasurementSetting current = enumerator.Current;
				LayoutParameterConfig config = new LayoutParameterConfig();
				config.LayoutGroupType = MainWindow2.GetLayout().blkp();
				config.TabName = MainWindow2.GetLayout().zhn().Name;
				config.ParameterName = item.itemName + Localizer.vqk(2071444434) + current.measurementName;
				config.UnitSymbol = current.targetUnitStr;
				config.Decimals = current.decimals;
				config.Label = current.itemName;
				config.MinValue = current.minRange;
				config.MaxValue = current.maxRange;
				config.Color = current.color;
				MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(config, false);
			}
		}
		MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
	}

	private void MakeGroupNamesUnique()
	{
		Regex regex = new Regex(Localizer.vqk(2071409382));
		Dictionary<string, HashSet<int>> dictionary = new Dictionary<string, HashSet<int>>();
		foreach (MeasurementSetting item in TopLevelGroups)
		{
			Match match = regex.Match(item.itemName);
			string key = match.Groups[1].Value.Trim();
			int num = (match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : 0);
			if (!dictionary.ContainsKey(key))
			{
				dictionary[key] = new HashSet<int>();
			}
			if (num == 0 || dictionary[key].Contains(num))
			{
				int num2 = 1;
				while (dictionary[key].Contains(num2))
				{
					num2++;
				}
				num = num2;
				item.itemName = $"{key}{Localizer.vqk(2071181270)}{num}";
			}
			dictionary[key].Add(num);
		}
	}

	private bool HasDistinctColors()
	{
		foreach (MeasurementSetting item in TopLevelGroups)
		{
			if (item.childNodes == null)
			{
				continue;
			}
			if (item.childNodes.Any())
			{
				List<string> list = item.childNodes.Select((MeasurementSetting node) => node.color).Select((Brush brush) => ((SolidColorBrush)brush).Color.ToString())
					.ToList();
				if (list.Count != list.Distinct().Count())
				{
					return false;
				}
			}
		}
		return true;
	}

	private void ChildList_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		selectedGroups = new List<MeasurementSetting>();
		selectedMeasurements = new List<MeasurementSetting>();
		foreach (object selectedItem in ((ListView)sender).SelectedItems)
		{
			selectedMeasurements.Add((MeasurementSetting)selectedItem);
		}
		if (selectedMeasurements.Any())
		{
			SelectGroup(selectedMeasurements.FirstOrDefault().parent);
		}
		if (selectedMeasurements.Count == 1)
		{
			SelectMeasurement(selectedMeasurements.FirstOrDefault());
		}
	}

	private void SelectMeasurement(MeasurementSetting measurement)
	{
		if (isUpdating)
		{
			return;
		}
		try
		{
			if (measurement != null)
			{
				measurement.isSelected = true;
				SelectItem(measurement);
			}
		}
		catch (Exception ex)
		{
			ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex, Localizer.vqk(2071406855));
		}
	}

	private void MeasurementList_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		selectedGroups = new List<MeasurementSetting>();
		selectedMeasurements = new List<MeasurementSetting>();
		foreach (object selectedItem in MeasurementList.SelectedItems)
		{
			selectedGroups.Add((MeasurementSetting)selectedItem);
		}
		if (selectedGroups.Count == 0)
		{
			CurrentlySelectedGroup = null;
			SelectItem(null);
		}
		if (selectedGroups.Count != 1)
		{
			return;
		}
		ObservableCollection<MeasurementSetting> childNodes = selectedGroups.FirstOrDefault().childNodes;
		if (childNodes.Any() && childNodes.Count((MeasurementSetting node) => !node.isSelected) == 1)
		{
			SelectMeasurement(childNodes.FirstOrDefault((MeasurementSetting node) => !node.isSelected));
		}
		else if (childNodes.Any() && childNodes.All((MeasurementSetting node) => node.isSelected))
		{
			SelectMeasurement(childNodes.FirstOrDefault());
		}
		else if (!childNodes.Any())
		{
			SelectItem(null);
		}
		foreach (MeasurementSetting item in TopLevelGroups)
		{
			if (item != selectedGroups.FirstOrDefault())
			{
				item.isSelected = false;
			}
		}
	}

	private void SelectGroup(MeasurementSetting group)
	{
		if (isUpdating)
		{
			return;
		}
		try
		{
			if (group != null)
			{
				CurrentlySelectedGroup = group;
			}
		}
		catch (Exception ex)
		{
			ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ex, Localizer.vqk(2071406855));
		}
	}

	private void Window_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.Key == Key.Escape)
		{
			MainWindow2.GetContentView().ClosePreview();
			DialogAccepted = false;
			Close();
		}
	}

	private void CancelButton_Click(object sender, RoutedEventArgs e)
	{
		MainWindow2.GetContentView().ClosePreview();
		DialogAccepted = false;
		Close();
	}

#if DECOMPILED_CONNECT
	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
	public void InitializeComponent()
	{
		if (contentLoaded)
		{
			return;
		}
		contentLoaded = true;
		Uri resourceLocator = new Uri(Localizer.vqk(2071409295), UriKind.Relative);
		Application.LoadComponent(this, resourceLocator);
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
	internal Delegate CreateEventDelegate(Type delegateType, string handler)
	{
		return Delegate.CreateDelegate(delegateType, this, handler);
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void IComponentConnector.Connect(int connectionId, object target)
	{
		switch (connectionId)
		{
		case 1:
			((MeasurementEditorWindow2)target).KeyUp += Window_KeyUp;
			return;
		case 2:
			ActionPanel = (StackPanel)target;
			return;
		case 3:
			AddGroupButton = (Button)target;
			AddGroupButton.Click += AddGroupButton_Click;
			return;
		case 4:
			ClearAllButton = (Button)target;
			ClearAllButton.Click += ClearAllButton_Click;
			return;
		case 5:
			CopyGroupsButton = (Button)target;
			CopyGroupsButton.Click += CopyGroupsButton_Click;
			return;
		case 6:
			AddMeasurementButton = (Button)target;
			AddMeasurementButton.Click += AddMeasurementButton_Click;
			return;
		case 7:
			RemoveButton = (Button)target;
			RemoveButton.Click += RemoveButton_Click;
			return;
		case 8:
			DuplicateButton = (Button)target;
			DuplicateButton.Click += DuplicateButton_Click;
			return;
		case 9:
			MoveUpButton = (Button)target;
			MoveUpButton.Click += MoveUpButton_Click;
			return;
		case 10:
			MoveDownButton = (Button)target;
			MoveDownButton.Click += MoveDownButton_Click;
			return;
		case 11:
			MeasurementList = (ListView)target;
			MeasurementList.SelectionChanged += MeasurementList_SelectionChanged;
			return;
		case 13:
			DetailsCanvas = (Canvas)target;
			return;
		case 14:
			ItemNameTextBox = (TextBox)target;
			return;
		case 15:
			ReplaceButton = (Button)target;
			ReplaceButton.Click += ReplaceButton_Click;
			return;
		case 16:
			UnitComboBox = (ComboBox)target;
			UnitComboBox.SelectionChanged += UnitComboBox_SelectionChanged;
			return;
		case 17:
			DecimalsTextBox = (TextBox)target;
			DecimalsTextBox.TextChanged += DecimalsTextBox_TextChanged;
			return;
		case 18:
			MinRangeTextBox = (TextBox)target;
			MinRangeTextBox.TextChanged += RangeTextBox_TextChanged;
			return;
		case 19:
			MaxRangeTextBox = (TextBox)target;
			MaxRangeTextBox.TextChanged += RangeTextBox_TextChanged;
			return;
		case 20:
			ColorPicker = (ColorPickerControl)target;
			return;
		case 21:
			OkButton = (Button)target;
			OkButton.Click += OkButton_Click;
			return;
		case 22:
			CancelButton = (Button)target;
			CancelButton.Click += CancelButton_Click;
			return;
		}
		contentLoaded = true;
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void IStyleConnector.Connect(int connectionId, object target)
	{
		if (connectionId == 12)
		{
			((ListView)target).SelectionChanged += ChildList_SelectionChanged;
		}
	}
#endif
}
