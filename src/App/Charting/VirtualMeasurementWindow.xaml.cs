/*
 * Edits the virtual measurements held in MainWindow2.GetCatalog().akrg(). Each list row is a
 * ListViewItem whose Tag is its VirtualMeasurement, and the four text boxes show the selected one.
 * When the selection moves away, the boxes are written back through anez, whose result turns the
 * row transparent or red. Added rows stay only in the list until Save, which rebuilds the catalog
 * dictionary from the rows and hands its values to the data logger. ChooseUnit is the callback
 * given to ExpressionDialog and appends a parameter, with a unit, to the expression box.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Charting;

public sealed partial class VirtualMeasurementWindow : Window, INotifyPropertyChanged
{
	private LayoutItem selectedVirtualMeasurement;

	private List<LayoutItem> allVirtualMeasurements;

	private Window expressionWindow;

	private ObservableCollection<ListViewItem> measurementItems = new ObservableCollection<ListViewItem>();

	private ListViewItem selectedItem;

	public LayoutItem SelectedVirtualMeasurement
	{
		get
		{
			VirtualMeasurementWindow window = this;
			return window.selectedVirtualMeasurement;
		}
		set
		{
			selectedVirtualMeasurement = value;
			OnPropertyChanged(Localizer.vqk(2071442590));
		}
	}

	public List<LayoutItem> AllVirtualMeasurements
	{
		get
		{
			VirtualMeasurementWindow window = this;
			return window.allVirtualMeasurements;
		}
		set
		{
			allVirtualMeasurements = value;
			OnPropertyChanged(Localizer.vqk(2071442623));
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	public VirtualMeasurementWindow()
	{
		InitializeComponent();
		base.DataContext = base.DataContext;
		// Fills the list in the dictionary's enumeration order; each row holds the object that
		// bmwd returns for that entry.
		foreach (KeyValuePair<string, VirtualMeasurement> item in MainWindow2.GetCatalog().akrg())
		{
			ListViewItem listItem = CreateListItem(item.Value.bmwd());
			measurementItems.Add(listItem);
		}
		MeasurementList.ItemsSource = measurementItems;
	}

	protected void OnPropertyChanged(string propertyName)
	{
		PropertyChangedEventHandler handler = PropertyChanged;
		if (handler != null)
		{
			handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	private ListViewItem CreateListItem(VirtualMeasurement measurement)
	{
		// The label ignores hit testing so clicks select the ListViewItem; the item's Tag points
		// to the measurement and the label's Tag points back to the item.
		Label label = new Label();
		label.Content = measurement.virtualMeasurementDisplayName;
		label.Height = 25.0;
		label.IsHitTestVisible = false;
		ListViewItem listViewItem = new ListViewItem();
		listViewItem.Content = label;
		listViewItem.Tag = measurement;
		label.Tag = listViewItem;
		return listViewItem;
	}

	/// <summary>
	/// Always appends at the end of the expression text, whatever the caret position; when unit is
	/// null or empty, the unit and the string before it are left out.
	/// </summary>
	public void AppendExpression(string parameterName, string unit)
	{
		if (expressionWindow != null)
		{
			expressionWindow.Close();
		}
		if (!string.IsNullOrEmpty(unit))
		{
			ExpressionTextBox.Text = ExpressionTextBox.Text.Insert(ExpressionTextBox.Text.Length, Localizer.vqk(2071012430) + parameterName + Localizer.vqk(2071175793) + unit + Localizer.vqk(2071153081));
		}
		else
		{
			ExpressionTextBox.Text = ExpressionTextBox.Text.Insert(ExpressionTextBox.Text.Length, Localizer.vqk(2071012430) + parameterName + Localizer.vqk(2071153081));
		}
	}

	/// <summary>
	/// Acts only when exactly one name is given and GetTune().blrf returns info for it. When
	/// UnitConverter.abpj offers no units, it appends the parameter's own unit; otherwise it asks
	/// through UnitPickerWindow and appends nothing if that dialog is cancelled.
	/// </summary>
	public void ChooseUnit(List<string> parameterNames)
	{
		if (parameterNames.Count != 1)
		{
			return;
		}
		MeasurementInfo info = MainWindow2.GetTune().blrf(parameterNames[0]);
		if (info == null)
		{
			return;
		}
		List<string> units = UnitConverter.abpj(info.Unit);
		if (units.Count == 0)
		{
			AppendExpression(parameterNames[0], info.Unit);
			return;
		}
		UnitPickerWindow unitPicker = new UnitPickerWindow(info.Unit, units);
		unitPicker.Owner = MainWindow2.GetInstance();
		if (unitPicker.ShowDialog().GetValueOrDefault())
		{
			AppendExpression(parameterNames[0], unitPicker.SelectedUnit);
		}
	}

	private void OnEditExpressionClick(object sender, RoutedEventArgs e)
	{
		new ExpressionDialog(DialogMode.VirtualMeasurement, false, false, ChooseUnit, Localizer.vqk(2071437709)).ShowDialog();
	}

	private void OnMeasurementSelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		// The previous measurement is updated from the text boxes before the block below
		// overwrites them with the new selection; reversing the two blocks would lose those edits.
		if (e.RemovedItems.Count > 0)
		{
			ListViewItem removedItem = (ListViewItem)e.RemovedItems[0];
			VirtualMeasurement removedMeasurement = (VirtualMeasurement)removedItem.Tag;
			if (removedMeasurement.anez(ExpressionTextBox.Text, NameTextBox.Text, DisplayNameTextBox.Text, NotesTextBox.Text))
			{
				removedItem.Background = BrushFactory.CreateBrush(Colors.Transparent);
			}
			else
			{
				removedItem.Background = BrushFactory.CreateBrush(Colors.Red);
			}
			((Label)removedItem.Content).Content = removedMeasurement.virtualMeasurementDisplayName;
			// An empty new selection, such as the one Save sets, disables the editors until a row
			// is selected again.
			if (e.AddedItems.Count == 0)
			{
				NameTextBox.IsEnabled = false;
				DisplayNameTextBox.IsEnabled = false;
				NotesTextBox.IsEnabled = false;
				ExpressionTextBox.IsEnabled = false;
			}
		}
		if (e.AddedItems.Count > 0)
		{
			if (!NameTextBox.IsEnabled)
			{
				NameTextBox.IsEnabled = true;
				DisplayNameTextBox.IsEnabled = true;
				NotesTextBox.IsEnabled = true;
				ExpressionTextBox.IsEnabled = true;
			}
			// Remembered for OnDeleteClick; it is not cleared when the selection is cleared or the
			// row is deleted.
			selectedItem = (ListViewItem)e.AddedItems[0];
			VirtualMeasurement measurement = (VirtualMeasurement)selectedItem.Tag;
			NameTextBox.Text = measurement.virtualMeasurementName;
			DisplayNameTextBox.Text = measurement.virtualMeasurementDisplayName;
			NotesTextBox.Text = measurement.virtualMeasurementNotes;
			ExpressionTextBox.Text = measurement.originalExpressionString;
		}
	}

	private void OnAddClick(object sender, RoutedEventArgs e)
	{
		// The new row is neither selected nor in the catalog until Save.
		VirtualMeasurement measurement = new VirtualMeasurement();
		measurement.virtualMeasurementName = Localizer.vqk(2071442520);
		measurement.virtualMeasurementDisplayName = Localizer.vqk(2071442500);
		ListViewItem listItem = CreateListItem(measurement);
		measurementItems.Add(listItem);
	}

	private void OnSaveClick(object sender, RoutedEventArgs e)
	{
		// Clearing the selection first runs OnMeasurementSelectionChanged, which writes the text
		// boxes into the current measurement before the catalog is rebuilt.
		MeasurementList.SelectedItem = null;
		MainWindow2.GetCatalog().akrg().Clear();
		foreach (ListViewItem listItem in measurementItems)
		{
			VirtualMeasurement measurement = (VirtualMeasurement)listItem.Tag;
			// When two rows share a name, the earlier row in the list is kept and later ones are
			// left out of the catalog.
			if (MainWindow2.GetCatalog().akrg().ContainsKey(measurement.virtualMeasurementName))
			{
				continue;
			}
			// Reapplies each measurement's own stored values through anez before it is added.
			measurement.anez(measurement.originalExpressionString, measurement.virtualMeasurementName, measurement.virtualMeasurementDisplayName, measurement.virtualMeasurementNotes);
			MainWindow2.GetCatalog().akrg().Add(measurement.virtualMeasurementName, measurement);
		}
		MainWindow2.GetDataLogger().agsk(MainWindow2.GetCatalog().akrg().Values.ToArray());
	}

	private void OnDeleteClick(object sender, RoutedEventArgs e)
	{
		// Remove returns false and changes nothing when selectedItem is null or already removed.
		measurementItems.Remove(selectedItem);
	}
}
