/*
 * Two WPF windows for a chart layout: one edits a list of measurement items, each with a
 * parameter, label, target unit and decimal count, and the other picks one unit from a bound list.
 * The editor shows one current item in detail controls, and SelectItem copies those controls back
 * into that item before anything reads Items. Selection follows the list's multi-selection and
 * drives delete, duplicate and move. Parameter names come back from an expression dialog through
 * OnParametersChosen. On OK the items are validated and, unless the layout group is dynamic,
 * stored as predefined parameter configs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charting
{
	public sealed partial class ParameterLayoutWindow : Window
	{
		/// <summary>
		/// Set true only by OkButton_Click after validation passes; Cancel and Escape set it false.
		/// </summary>
		public bool Confirmed;

		/// <summary>
		/// True while SelectItem fills the detail controls, so TrySelectItem ignores selection
		/// events raised during that filling.
		/// </summary>
		private bool isUpdating;

		/// <summary>
		/// Item whose values the detail controls show; null hides DetailsPanel.
		/// </summary>
		private MeasurementItem currentItem;

		/// <summary>
		/// Set by UnitButton_Click so that OnParametersChosen fills the current item instead of
		/// adding a new one; it is cleared after one use or when the dialog returns false.
		/// </summary>
		private bool replaceCurrent;

		public ObservableCollection<MeasurementItem> Items = new ObservableCollection<MeasurementItem>();

		/// <summary>
		/// Selected list items, updated by ParameterList_SelectionChanged and replaced with an
		/// empty list on delete.
		/// </summary>
		public List<MeasurementItem> Selection = [];

		private string defaultItemName = Localizer.vqk(2071410440);

		public ParameterLayoutWindow(MeasurementPanel paraRows = null)
		{
			InitializeComponent();
			if (paraRows != null)
			{
				// A new collection over the panel's existing items, so adding, removing or
				// reordering here leaves the panel's own list unchanged.
				Items = new ObservableCollection<MeasurementItem>(paraRows.measurementListItems);
				OkButton.Content = Localizer.vqk(2071407042);
			}
			else
			{
				OkButton.Content = Localizer.vqk(2071407089);
			}
			ParameterList.ItemsSource = Items;
			// Predefined layouts lock the unit controls.
			ApplyPredefinedRestrictions();
		}

		private void OnDecimalsTextChanged(object sender, TextChangedEventArgs e)
		{
			DecimalFormatter.bbfk((TextBox)sender, e);
		}

		private void OnNumberTextChanged(object sender, TextChangedEventArgs e)
		{
			DecimalFormatter.bbfi((TextBox)sender, e);
		}

		private void ApplyPredefinedRestrictions()
		{
			if (MainWindow2.GetLayout().zhn().IsLayoutPredefined)
			{
				UnitPanel.IsEnabled = false;
				UnitButton.IsEnabled = false;
			}
		}

		/// <summary>
		/// With a null target, refreshes the detail controls and the current item's parameter from
		/// the tune's info, else from the workspace, else clears the unit list and decimals. With a
		/// target, writes the info straight into it and does nothing if the tune doesn't know the
		/// name.
		/// </summary>
		private void ApplyParameter(string parameterName, MeasurementItem target)
		{
			if (currentItem == null && target == null)
			{
				return;
			}
			MeasurementInfo info = MainWindow2.GetTune().blrf(parameterName);
			if (target == null)
			{
				if (info != null)
				{
					NameBox.Text = info.DisplayName;
					UnitButton.Content = info.DisplayName;
					currentItem.parameterName = parameterName;
					// Offered units derive from the parameter's own unit, shown in the user's
					// default unit type.
					UnitDefinition unit = UnitConverter.abpj(info.Unit, convertDistToUS: false, MainWindow2.GetUserPreferences().DefaultUnitType);
					List<string> list = UnitConverter.blxb(unit);
					UnitComboBox.ItemsSource = list;
					UnitComboBox.SelectedItem = unit.__n1ebdec4178d269971a41c35e();
					DecimalsBox.Text = info.bkgk().ToString();
				}
				else if (MainWindow2.GetWorkspace().bmmh(parameterName))
				{
					UnitDefinition unit2 = UnitConverter.abpj(MainWindow2.GetWorkspace().bmmi(parameterName), MainWindow2.GetUserPreferences().DefaultUnitType);
					string text = MainWindow2.GetWorkspace().aizb(parameterName);
					NameBox.Text = text;
					UnitButton.Content = text;
					currentItem.parameterName = parameterName;
					UnitComboBox.ItemsSource = UnitConverter.blxb(unit2);
					UnitComboBox.SelectedItem = unit2.__n1ebdec4178d269971a41c35e();
					DecimalsBox.Text = string.Empty;
				}
				else
				{
					// For an unknown name, NameBox and the item's parameterName keep their old
					// values.
					UnitButton.Content = string.Empty;
					UnitComboBox.ItemsSource = null;
					DecimalsBox.Text = string.Empty;
				}
			}
			else if (info != null)
			{
				target.itemName = info.DisplayName;
				target.parameterName = parameterName;
				target.targetUnitStr = info.Unit;
				target.decimals = info.bkgk();
			}
		}

		/// <summary>
		/// Always saves the detail controls into the old current item first, even when item is that
		/// same item; HasValidItems and OnParametersChosen rely on this. A decimals text that
		/// doesn't parse as an int, such as "2.5", keeps the old value.
		/// </summary>
		private void SelectItem(MeasurementItem item)
		{
			if (currentItem != null)
			{
				currentItem.itemName = NameBox.Text;
				if (UnitComboBox.SelectedItem != null)
				{
					currentItem.targetUnitStr = UnitComboBox.SelectedItem.ToString();
					// ItemsSource is the List<string> that ApplyParameter assigned.
					currentItem.possibleUnits = new List<string>((List<string>)UnitComboBox.ItemsSource);
				}
				else
				{
					currentItem.targetUnitStr = string.Empty;
					currentItem.possibleUnits = new List<string>();
				}
				if (int.TryParse(DecimalsBox.Text, out var result))
				{
					currentItem.decimals = result;
				}
			}
			// Passing the current item stops here, after saving.
			if (currentItem == item)
			{
				return;
			}
			currentItem = item;
			if (item == null)
			{
				DetailsPanel.Visibility = Visibility.Hidden;
				return;
			}
			DetailsPanel.Visibility = Visibility.Visible;
			try
			{
				isUpdating = true;
				// ApplyParameter overwrites NameBox with the display name, so the next lines
				// restore the item's own label, unit and decimals.
				ApplyParameter(item.parameterName, null);
				NameBox.Text = item.itemName;
				UnitComboBox.SelectedItem = item.targetUnitStr;
				DecimalsBox.Text = currentItem.decimals.ToString();
			}
			finally
			{
				isUpdating = false;
			}
		}

		public IChartHost BuildLayoutData()
		{
			if (!HasValidItems())
			{
				return null;
			}
			return new MeasurementPanel(this);
		}

		/// <summary>
		/// Adding three names: a new default-named item is added and selected, and the selection
		/// event makes it current. The first name then fills the controls, SelectItem stores them
		/// into it, and two more items are built directly from tune info.
		/// </summary>
		private void OnParametersChosen(List<string> parameterNames)
		{
			if (!replaceCurrent)
			{
				MeasurementItem newItem = new MeasurementItem(defaultItemName);
				Items.Add(newItem);
				// Setting SelectedItem raises SelectionChanged, which through TrySelectItem makes
				// newItem current before the first name is applied.
				ParameterList.SelectedItem = newItem;
			}
			else
			{
				replaceCurrent = false;
			}
			ApplyParameter(parameterNames[0], null);
			SelectItem(currentItem);
			if (parameterNames.Count <= 1)
			{
				return;
			}
			for (int i = 1; i < parameterNames.Count; i++)
			{
				// Extra items get values only when the tune knows the name; otherwise they keep no
				// parameter name and fail HasValidItems.
				MeasurementItem extraItem = new MeasurementItem();
				ApplyParameter(parameterNames[i], extraItem);
				Items.Add(extraItem);
			}
		}

		private void UnitButton_Click(object sender, RoutedEventArgs e)
		{
			replaceCurrent = true;
			bool? flag = new ExpressionDialog(DialogMode.bmdr, loadDynamic: true, loadMultipleLines: false, OnParametersChosen, Localizer.vqk(2071437709)).ShowDialog();
			// Only an explicit false result clears the flag here.
			if (!flag.GetValueOrDefault() && flag.HasValue)
			{
				replaceCurrent = false;
			}
		}

		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			new ExpressionDialog(DialogMode.bmdr, loadDynamic: true, loadMultipleLines: false, OnParametersChosen, Localizer.vqk(2071410494)).ShowDialog();
		}

		private void DeleteButton_Click(object sender, RoutedEventArgs e)
		{
			// Nothing happens with a single item or an empty selection.
			if (Items.Count <= 1 || Selection.Count == 0)
			{
				return;
			}
			Items = new ObservableCollection<MeasurementItem>(Items.Except(Selection));
			ParameterList.ItemsSource = Items;
			Selection = new List<MeasurementItem>();
			// Cleared before TrySelectItem, so SelectItem does not save the controls into a
			// removed item.
			currentItem = null;
			if (Items.Count != 0)
			{
				MeasurementItem firstItem = Items.FirstOrDefault();
				TrySelectItem(firstItem);
				ParameterList.SelectedItem = firstItem;
			}
		}

		private void DuplicateButton_Click(object sender, RoutedEventArgs e)
		{
			if (Selection.Count == 0)
			{
				return;
			}
			foreach (MeasurementItem item in Selection)
			{
				// Copies are appended at the end, in Selection order.
				Items.Add(new MeasurementItem(item));
			}
		}

		/// <summary>
		/// Example with A,B,C,D and C selected (index 2): removing C leaves A,B,D, and inserting at
		/// 1 gives A,C,B,D.
		/// </summary>
		private void MoveUpButton_Click(object sender, RoutedEventArgs e)
		{
			if (Selection.Count == 0)
			{
				return;
			}
			List<Tuple<int, MeasurementItem>> list = [];
			foreach (MeasurementItem item in Selection)
			{
				list.Add(Tuple.Create(Items.IndexOf(item), item));
			}
			// Any selected item already at the top blocks the whole move.
			if (list.Min((Tuple<int, MeasurementItem> t) => t.Item1) == 0)
			{
				return;
			}
			Items = new ObservableCollection<MeasurementItem>(Items.Except(Selection));
			list = list.OrderBy((Tuple<int, MeasurementItem> t) => t.Item1).ToList();
			foreach (Tuple<int, MeasurementItem> item2 in list)
			{
				if (item2.Item1 > 0)
				{
					Items.Insert(item2.Item1 - 1, item2.Item2);
				}
			}
			ParameterList.ItemsSource = Items;
		}

		/// <summary>
		/// Example with A,B,C,D and B selected (index 1): removing B leaves A,C,D, and inserting at
		/// 2 gives A,C,B,D.
		/// </summary>
		private void MoveDownButton_Click(object sender, RoutedEventArgs e)
		{
			if (Selection.Count == 0)
			{
				return;
			}
			List<Tuple<int, MeasurementItem>> list = [];
			int num = Items.Count;
			foreach (MeasurementItem item in Selection)
			{
				list.Add(Tuple.Create(Items.IndexOf(item), item));
			}
			// num - 1 is the last index; a selected item there blocks the move.
			if (list.Max((Tuple<int, MeasurementItem> t) => t.Item1) == num - 1)
			{
				return;
			}
			Items = new ObservableCollection<MeasurementItem>(Items.Except(Selection));
			list = list.OrderBy((Tuple<int, MeasurementItem> t) => t.Item1).ToList();
			foreach (Tuple<int, MeasurementItem> item2 in list)
			{
				if (item2.Item1 >= 0 && item2.Item1 < num - 1)
				{
					Items.Insert(item2.Item1 + 1, item2.Item2);
				}
			}
			ParameterList.ItemsSource = Items;
		}

		/// <summary>
		/// Saves pending control edits first, then fails if any item has no parameter name; an
		/// empty list passes.
		/// </summary>
		public bool HasValidItems()
		{
			SelectItem(currentItem);
			foreach (MeasurementItem item in Items)
			{
				if (string.IsNullOrEmpty(item.parameterName))
				{
					return false;
				}
			}
			return true;
		}

		private void PreviewButton_Click(object sender, RoutedEventArgs e)
		{
			IChartHost chartHost = BuildLayoutData();
			if (chartHost == null)
			{
				// A beep marks a failed validation; no preview opens.
				SystemSounds.Beep.Play();
			}
			else
			{
				MainWindow2.GetContentView().ShowPreview(chartHost);
			}
		}

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			if (!HasValidItems())
			{
				MessageBox.Show(Localizer.vqk(2071410464));
				return;
			}
			MainWindow2.GetContentView().ClosePreview();
			Confirmed = true;
			SavePredefinedParameters();
			Close();
		}

		/// <summary>
		/// Dynamic groups are skipped. Each item is added or replaced under the layout's tab name,
		/// and the file is written once after the loop.
		/// </summary>
		private void SavePredefinedParameters()
		{
			if (MainWindow2.GetLayout().blkp() == LayoutGroupKind.Dynamic)
			{
				return;
			}
			foreach (MeasurementItem item in Items)
			{
				LayoutParameterConfig paraConfig = new LayoutParameterConfig
				{
					LayoutGroupType = MainWindow2.GetLayout().blkp(),
					TabName = MainWindow2.GetLayout().zhn().Name,
					ParameterName = item.parameterName,
					UnitSymbol = item.targetUnitStr,
					Decimals = item.decimals,
					Label = item.itemName
				};
				MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(paraConfig, false);
			}
			MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
		}

		/// <summary>
		/// One newly added item becomes current. After removals, if exactly one selected item
		/// remains, it becomes current.
		/// </summary>
		private void ParameterList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.AddedItems.Count == 1)
			{
				MeasurementItem[] array = new MeasurementItem[1];
				e.AddedItems.CopyTo(array, 0);
				TrySelectItem(array[0]);
			}
			if (e.AddedItems.Count > 0)
			{
				foreach (MeasurementItem addedItem in e.AddedItems)
				{
					Selection.Add(addedItem);
				}
			}
			if (e.RemovedItems.Count <= 0)
			{
				return;
			}
			foreach (MeasurementItem removedItem in e.RemovedItems)
			{
				Selection.Remove(removedItem);
			}
			if (Selection.Count == 1)
			{
				TrySelectItem(Selection.FirstOrDefault());
			}
		}

		/// <summary>
		/// Exceptions from switching items are logged instead of escaping the event handler.
		/// </summary>
		private void TrySelectItem(MeasurementItem item)
		{
			if (isUpdating)
			{
				return;
			}
			try
			{
				if (item != null)
				{
					SelectItem(item);
				}
			}
			catch (Exception exception)
			{
				ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(exception, Localizer.vqk(2071406855));
			}
		}

		/// <summary>
		/// Escape acts like Cancel: closes the preview, leaves Confirmed false and closes.
		/// </summary>
		private void Window_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				MainWindow2.GetContentView().ClosePreview();
				Confirmed = false;
				Close();
			}
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			MainWindow2.GetContentView().ClosePreview();
			Confirmed = false;
			Close();
		}
	}
	public sealed partial class UnitPickerWindow : Window, INotifyPropertyChanged
	{
		private string selectedUnit;

		private ObservableCollection<string> units;

		/// <summary>
		/// The setter raises PropertyChanged so bindings pick up a replaced collection.
		/// </summary>
		public ObservableCollection<string> Units
		{
			get
			{
				return units;
			}
			set
			{
				units = value;
				OnPropertyChanged(Localizer.vqk(2071443280));
			}
		}

		public string SelectedUnit
		{
			get
			{
				return selectedUnit;
			}
			set
			{
				selectedUnit = value;
				OnPropertyChanged(Localizer.vqk(2071443276));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public UnitPickerWindow(string paraSelectedUnit, List<string> paraUnits)
		{
			// The window is its own DataContext, so bindings to Units and SelectedUnit resolve
			// against these properties.
			base.DataContext = this;
			InitializeComponent();
			Units = new ObservableCollection<string>(paraUnits);
			SelectedUnit = paraSelectedUnit;
		}

		protected void OnPropertyChanged(string PropertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(PropertyName));
			}
		}

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			// DialogResult is returned from ShowDialog; the caller then reads SelectedUnit.
			base.DialogResult = true;
			Close();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
			Close();
		}
	}
}
