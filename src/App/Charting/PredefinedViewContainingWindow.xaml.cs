/*
 * Edits a list of chart entries, each tied to a characteristic looked up in the tune, with units
 * and decimals for its value and axes and, for maps, an optional histogram measurement with its
 * own unit, decimals, operation and zoom option. The editor fields show one entry at a time, held
 * in currentItem; EditItem writes the fields back into that entry before loading another, so the
 * fields and the entry agree only after a flush. List selection events reach EditItem through
 * ChangeEditedItem, which the isUpdating flag blocks while EditItem fills the fields. Measurement
 * picker dialogs call back into OnMeasurementsPicked or SetHistogramMeasurement. Saving checks
 * that every entry has a characteristic, stores one layout parameter config per entry unless the
 * layout group is Dynamic, and closes with IsSaveConfirmed set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Charting
{
	/// <summary>
	/// Interaction logic for PredefinedViewContainingWindow.xaml
	/// </summary>
	public sealed partial class LayoutEditorWindow : Window
	{
		/// <summary>
		/// Set to true only by SaveButton_Click after every entry passed validation; Escape and
		/// Cancel set it to false before closing.
		/// </summary>
		public bool IsSaveConfirmed;

		/// <summary>
		/// True while EditItem fills the controls, so the selection events that filling raises do
		/// not start a nested EditItem through ChangeEditedItem.
		/// </summary>
		private bool isUpdating;

		/// <summary>
		/// The entry whose values the editor fields show. It is null until the first EditItem call
		/// and again after RemoveButton_Click, which stops EditItem from flushing the fields into a
		/// removed entry.
		/// </summary>
		private ChartItem currentItem;

		/// <summary>
		/// Set by PickMeasurementButton_Click so the first picked name replaces the current entry's
		/// characteristic instead of adding a new entry. OnMeasurementsPicked clears it when it
		/// uses it, and the click handler clears it when the dialog returns false.
		/// </summary>
		private bool applyToCurrentItem;

		private Tune tune;

		/// <summary>
		/// Every value of the enum. Distinct drops repeats, which Enum.GetValues returns when two
		/// names share one value.
		/// </summary>
		private List<HistogramOperation> histogramOperations = Enumerable.ToList<HistogramOperation>(Enumerable.Distinct<HistogramOperation>(Enumerable.Cast<HistogramOperation>(Enum.GetValues(typeof(HistogramOperation)))));

		/// <summary>
		/// The combo items are these key/value pairs: EditItem stores the bool Value in
		/// ShowZoomDataOnly and restores the selection by finding the first pair with a matching
		/// Value.
		/// </summary>
		private Dictionary<string, bool> zoomOptions = new Dictionary<string, bool>()
		{
			{ Localizer.GetString(2071406648), false },
			{ Localizer.GetString(2071406635), true }
		};

		/// <summary>
		/// Bound to ParameterList. Remove and the move buttons replace the collection instead of
		/// changing it, so each of them assigns ItemsSource again.
		/// </summary>
		public ObservableCollection<ChartItem> Parameters = new ObservableCollection<ChartItem>();

		/// <summary>
		/// Mirrors the list's selection, kept up to date by ParameterList_SelectionChanged; the
		/// remove, duplicate and move buttons act on it.
		/// </summary>
		public List<ChartItem> SelectedItems = new List<ChartItem>();

		private string defaultItemName = Localizer.GetString(2071407065);

		/// <summary>
		/// With an existing view, its entries become the list and the first one is loaded into the
		/// editor; without one the window starts with no entries. The save button gets a different
		/// caption in each case.
		/// </summary>
		public LayoutEditorWindow(CharacteristicEditorView editorView = null)
		{
			this.InitializeComponent();
			this.tune = MainWindow2.GetTune();
			bool flag = editorView != null;
			if (flag)
			{
				this.Parameters = new ObservableCollection<ChartItem>(editorView.GetEntries());
				this.SaveButton.Content = "För över";
			}
			else{
				this.SaveButton.Content = "Skapa";
			}
			this.InitializeEditor();
			this.ParameterList.ItemsSource = this.Parameters;
			this.DisplayModeCombo.ItemsSource = this.histogramOperations;
			this.ShowZoomCombo.ItemsSource = this.zoomOptions;
			this.DisableEditingForPredefinedLayout();
		}

		/// <summary>
		/// A blank or whitespace name leaves the list empty. Otherwise EditItem must run before
		/// ApplyMeasurement, because ApplyMeasurement with a null target does nothing while
		/// currentItem is null.
		/// </summary>
		public LayoutEditorWindow(string parameterName)
		{
			this.InitializeComponent();
			this.tune = MainWindow2.GetTune();
			bool flag = !string.IsNullOrWhiteSpace(parameterName);
			if (flag)
			{
				this.Parameters.Add(new ChartItem(this.defaultItemName));
				// The new entry has no characteristic yet, so this clears the fields and sets it
				// as currentItem without flushing anything.
				this.EditItem(this.Parameters[0]);
				this.ApplyMeasurement(parameterName, null);
				this.ParameterList.SelectedItem = this.Parameters[0];
			}
			this.ParameterList.ItemsSource = this.Parameters;
			this.DisplayModeCombo.ItemsSource = this.histogramOperations;
			this.ShowZoomCombo.ItemsSource = this.zoomOptions;
			this.DisableEditingForPredefinedLayout();
		}

		/// <summary>
		/// Loads the first entry of the list into the editor.
		/// </summary>
		private void InitializeEditor()
		{
			if (this.Parameters.Count != 0)
			{
				this.EditItem(this.Parameters[0]);
			}
		}

		/// <summary>
		/// Writes the editor fields back into the entry being left, then loads the given entry into
		/// the editor. Passing the current entry again only flushes the edits.
		/// </summary>
		private void EditItem(ChartItem item)
		{
			if (this.currentItem != null)
			{
				this.currentItem.targetUnitStr = this.PrimaryUnitCombo.SelectedItem != null ? this.PrimaryUnitCombo.SelectedItem.ToString() : string.Empty;
				// The cast expects the combo's items to be strings, which holds for the lists from
				// GetUnitSymbols set in ApplyMeasurement and ShowAxis.
				this.currentItem.possibleUnits = this.PrimaryUnitCombo.ItemsSource != null ? new List<string>((IEnumerable<string>)this.PrimaryUnitCombo.ItemsSource) : new List<string>();
				// A decimals text that does not parse keeps the entry's previous value.
				if (int.TryParse(this.PrimaryDecimalsBox.Text, out int decimals))
				{
					this.currentItem.decimals = decimals;
				}
				this.currentItem.primaryAxisUnitStr = this.SecondaryUnitCombo.SelectedItem != null ? this.SecondaryUnitCombo.SelectedItem.ToString() : string.Empty;
				if (int.TryParse(this.SecondaryDecimalsBox.Text, out int primaryAxisDecimals))
				{
					this.currentItem.primaryAxisDecimals = primaryAxisDecimals;
				}
				this.currentItem.secondaryAxisUnitStr = this.ExtraUnitCombo.SelectedItem != null ? this.ExtraUnitCombo.SelectedItem.ToString() : string.Empty;
				if (int.TryParse(this.ExtraDecimalsBox.Text, out int secondaryAxisDecimals))
				{
					this.currentItem.secondaryAxisDecimals = secondaryAxisDecimals;
				}
				// A histogram unit is written only when one is selected. For a virtual measurement
				// the combo is empty, so the empty unit that SetHistogramMeasurement stored is
				// kept.
				if (this.HistogramUnitCombo.SelectedItem != null)
				{
					this.currentItem.HistogramTargetUnitStr = this.HistogramUnitCombo.SelectedItem.ToString();
				}
				if (int.TryParse(this.HistogramDecimalsBox.Text, out int histogramDecimals))
				{
					this.currentItem.HistogramDecimals = histogramDecimals;
				}
				if (this.DisplayModeCombo.SelectedItem != null)
				{
					this.currentItem.HistogramOperationType = (HistogramOperation)this.DisplayModeCombo.SelectedItem;
				}
				if (this.ShowZoomCombo.SelectedItem != null)
				{
					this.currentItem.ShowZoomDataOnly = ((KeyValuePair<string, bool>)this.ShowZoomCombo.SelectedItem).Value;
				}
			}
			// Passing the current entry stops here after the flush. AreAllParametersNamed and
			// OnMeasurementsPicked call it this way to commit the edits.
			if (this.currentItem == item)
			{
				return;
			}
			this.currentItem = item;
			if (item == null)
			{
				return;
			}
			// While the editor is being filled, isUpdating makes ChangeEditedItem ignore the
			// selection events this raises.
			try
			{
				this.isUpdating = true;
				// This resets the combo lists and the default units and decimals for the
				// characteristic; the lines below replace those defaults with the entry's stored
				// values. It also rewrites the entry's name and histogram permission from the
				// characteristic.
				this.ApplyMeasurement(item.characteristicName, null);
				// The entry's stored units and decimals replace the characteristic's defaults.
				this.PrimaryUnitCombo.SelectedItem = item.targetUnitStr;
				this.PrimaryDecimalsBox.Text = item.decimals.ToString();
				this.SecondaryUnitCombo.SelectedItem = item.primaryAxisUnitStr;
				this.SecondaryDecimalsBox.Text = item.primaryAxisDecimals.ToString();
				this.ExtraUnitCombo.SelectedItem = item.secondaryAxisUnitStr;
				this.ExtraDecimalsBox.Text = item.secondaryAxisDecimals.ToString();
				// The stored unit and decimals are read first because SetHistogramMeasurement
				// overwrites both with the measurement's defaults. For example, with a stored unit
				// U and 3 decimals and defaults V and 1, the call shows V and 1, then the next
				// lines put back U and 3.
				string histogramUnit = item.HistogramTargetUnitStr;
				int histogramDecimals = item.HistogramDecimals;
				if (!string.IsNullOrEmpty(item.HistogramMeasurementName))
				{
					this.SetHistogramMeasurement(item.HistogramMeasurementName);
					this.HistogramUnitCombo.SelectedItem = histogramUnit;
					item.HistogramTargetUnitStr = histogramUnit;
					this.HistogramDecimalsBox.Text = histogramDecimals.ToString();
				}
				else
				{
					// With no histogram measurement the decimals box is empty, so the next flush
					// fails to parse it and HistogramDecimals keeps its value.
					this.HistogramNameButton.Content = string.Empty;
					this.HistogramUnitCombo.ItemsSource = null;
					this.HistogramDecimalsBox.Text = string.Empty;
				}
				// Recomputed from the entry because SetHistogramMeasurement shows the panel
				// whenever it finds the measurement, even for an entry that is not a map.
				this.HistogramPanel.Visibility = item.IsAllowedToHaveHistogram ? Visibility.Visible : Visibility.Collapsed;
				this.DisplayModeCombo.SelectedItem = item.HistogramOperationType;
				this.ShowZoomCombo.SelectedItem = this.zoomOptions.FirstOrDefault(option => option.Value == item.ShowZoomDataOnly);
			}
			finally
			{
				this.isUpdating = false;
			}
		}

		/// <summary>
		/// With a null target this fills the editor and the current entry with the characteristic;
		/// with a target it fills that entry directly, and only when the characteristic is found.
		/// Curves and maps also get the units and decimals of their axes.
		/// </summary>
		private void ApplyMeasurement(string characteristicName, ChartItem target)
		{
			// There is nothing to fill: no entry is being edited and none is given.
			if (this.currentItem == null && target == null)
			{
				return;
			}
			// An empty name skips the lookup and is handled like a characteristic that was not
			// found.
			Characteristic2 characteristic = string.IsNullOrEmpty(characteristicName) ? null : this.tune.FindCharacteristic(characteristicName);
			if (target == null)
			{
				if (characteristic != null)
				{
					// The chained assignment sets the button caption and the entry's name to the
					// same display name.
					this.PickMeasurementButton.Content = this.currentItem.itemName = characteristic.DisplayName;
					this.currentItem.characteristicName = characteristicName;
					// The unit resolves against the user's default unit type. The combo offers
					// every symbol of that unit and selects its formatted form.
					UnitDefinition unit = UnitConverter.ResolveUnit(characteristic.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
					this.PrimaryUnitCombo.ItemsSource = Enumerable.ToList<string>(UnitConverter.GetUnitSymbols(unit));
					this.PrimaryUnitCombo.SelectedItem = unit.Format();
					this.PrimaryDecimalsBox.Text = characteristic.GetDecimals().ToString();
					this.ShowAxis(characteristic, 0, this.SecondaryRowGrid, this.SecondaryLabel, this.SecondaryUnitCombo, this.SecondaryDecimalsBox);
					this.ShowAxis(characteristic, 1, this.ExtraRowGrid, this.ExtraLabel, this.ExtraUnitCombo, this.ExtraDecimalsBox);
					// Only maps have cells a measurement can be binned into.
					this.currentItem.IsAllowedToHaveHistogram = characteristic.Axes.Count == 2;
					this.HistogramPanel.Visibility = this.currentItem.IsAllowedToHaveHistogram ? Visibility.Visible : Visibility.Collapsed;
				}
				else
				{
					// Only the editor is cleared here; the current entry keeps its previous name
					// and characteristic.
					this.PickMeasurementButton.Content = string.Empty;
					this.PrimaryUnitCombo.ItemsSource = null;
					this.PrimaryDecimalsBox.Text = string.Empty;
					this.SecondaryRowGrid.Visibility = Visibility.Collapsed;
					this.ExtraRowGrid.Visibility = Visibility.Collapsed;
					this.HistogramPanel.Visibility = Visibility.Collapsed;
				}
			}
			else if (characteristic != null)
			{
				// A given target gets the characteristic's unit text as it is, while the editor
				// path selects unit.Format(). Axis fields of a characteristic with fewer axes than
				// the target had are left unchanged.
				target.itemName = characteristic.DisplayName;
				target.characteristicName = characteristicName;
				target.targetUnitStr = characteristic.Unit;
				target.decimals = characteristic.GetDecimals();
				target.IsAllowedToHaveHistogram = characteristic.Axes.Count == 2;
				if (characteristic.Axes.Count > 0)
				{
					target.primaryAxisUnitStr = characteristic.Axes[0].Unit;
					target.primaryAxisDecimals = characteristic.Axes[0].GetDecimals();
				}
				if (characteristic.Axes.Count > 1)
				{
					target.secondaryAxisUnitStr = characteristic.Axes[1].Unit;
					target.secondaryAxisDecimals = characteristic.Axes[1].GetDecimals();
				}
			}
		}

		/// <summary>
		/// Shows the unit list and decimals of one axis of the characteristic in its row, or hides
		/// the row when the characteristic has no such axis.
		/// </summary>
		private void ShowAxis(Characteristic2 characteristic, int index, Grid row, TextBlock label, ComboBox unitCombo, TextBox decimalsBox)
		{
			// Index 0 is the first axis and index 1 the second. A curve with one axis therefore
			// shows the first row and hides the second, and a map shows both.
			if (characteristic.Axes.Count <= index)
			{
				row.Visibility = Visibility.Collapsed;
				unitCombo.ItemsSource = null;
				decimalsBox.Text = string.Empty;
				return;
			}
			CharacteristicData axis = characteristic.Axes[index];
			row.Visibility = Visibility.Visible;
			// Falls back to the axis name when there is no display name.
			label.Text = string.IsNullOrEmpty(axis.DisplayName) ? axis.Name : axis.DisplayName;
			UnitDefinition unit = UnitConverter.ResolveUnit(axis.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
			unitCombo.ItemsSource = Enumerable.ToList<string>(UnitConverter.GetUnitSymbols(unit));
			unitCombo.SelectedItem = unit.Format();
			decimalsBox.Text = axis.GetDecimals().ToString();
		}

		private void DecimalsBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			DecimalFormatter.ValidateInput(sender as TextBox, e);
		}

		private void DisableEditingForPredefinedLayout()
		{
			// On a predefined tab the toolbar and the measurement picker are disabled, so the
			// entries' characteristics cannot be changed, while the other editor fields stay
			// enabled.
			bool isLayoutPredefined = MainWindow2.GetLayout().GetCurrentTab().IsLayoutPredefined;
			if(isLayoutPredefined)
			{
				this.ToolbarPanel.IsEnabled = false;
				this.PickMeasurementButton.IsEnabled = false;
			}
		}

		/// <summary>
		/// False for a null or empty list, for a single "None" entry, and for two entries where
		/// either is "None". For example, ["A", "None"] gives false, while ["A", "B", "None"] gives
		/// true because lists of three or more are not checked.
		/// </summary>
		private bool AreParametersSelected(List<ParameterItem> list)
		{
			bool result;
			bool flag = list == null;
			if (flag)
			{
				result = false;
			}
			else
			{
				int count = list.Count;
				bool flag2 = count == 0 || (count == 1 && string.Equals(list[0].Name, "None", StringComparison.Ordinal)) || (count == 2 && (string.Equals(list[0].Name, "None", StringComparison.Ordinal) || string.Equals(list[1].Name, "None", StringComparison.Ordinal)));
				if (flag2)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Does nothing without a current entry. A name the workspace does not report as virtual is
		/// looked up in the tune and gets its unit list and default decimals. A virtual name is
		/// read from the catalog and gets no unit list, an empty unit and one decimal. A name found
		/// in neither place hides the panel and clears the fields but leaves the entry's histogram
		/// values unchanged.
		/// </summary>
		private void SetHistogramMeasurement(string virtualMeasurementName)
		{
			bool flag = this.currentItem == null;
			if (!flag)
			{
				bool flag2 = !MainWindow2.GetWorkspace().IsVirtualMeasurement(virtualMeasurementName);
				if (flag2)
				{
					MeasurementInfo measurement = this.tune.FindMeasurement(virtualMeasurementName);
					bool flag3 = measurement != null;
					if (flag3)
					{
						this.HistogramNameButton.Content = this.currentItem.HistogramItemName = measurement.DisplayName;
						this.currentItem.HistogramMeasurementName = virtualMeasurementName;
						UnitDefinition item = UnitConverter.ResolveUnit(measurement.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType);
						List<string> strings = Enumerable.ToList<string>(UnitConverter.GetUnitSymbols(item));
						this.HistogramUnitCombo.ItemsSource = strings;
						this.HistogramUnitCombo.SelectedItem = item.Format();
						this.currentItem.HistogramTargetUnitStr = item.Format();
						this.HistogramDecimalsBox.Text = measurement.GetDefaultDecimals().ToString();
						this.HistogramPanel.Visibility = Visibility.Visible;
					}
					else
					{
						this.HistogramPanel.Visibility = Visibility.Collapsed;
						this.HistogramUnitCombo.ItemsSource = null;
						this.HistogramNameButton.Content = string.Empty;
						this.HistogramDecimalsBox.Text = string.Empty;
					}
				}
				else
				{
					bool flag4 = MainWindow2.GetCatalog().GetVirtualMeasurements().ContainsKey(virtualMeasurementName);
					if (flag4)
					{
						VirtualMeasurement virtualMeasurement = MainWindow2.GetCatalog().GetVirtualMeasurements()[virtualMeasurementName];
						this.HistogramNameButton.Content = this.currentItem.HistogramItemName = virtualMeasurement.virtualMeasurementDisplayName;
						this.currentItem.HistogramMeasurementName = virtualMeasurement.virtualMeasurementName;
						this.HistogramUnitCombo.ItemsSource = null;
						this.HistogramUnitCombo.SelectedItem = null;
						this.currentItem.HistogramTargetUnitStr = string.Empty;
						this.HistogramDecimalsBox.Text = "1";
						this.HistogramPanel.Visibility = Visibility.Visible;
					}
					else
					{
						this.HistogramPanel.Visibility = Visibility.Collapsed;
						this.HistogramUnitCombo.ItemsSource = null;
						this.HistogramNameButton.Content = string.Empty;
						this.HistogramDecimalsBox.Text = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Returns null if any entry lacks a characteristic. The check also flushes the editor, so
		/// the view is built from the latest edits.
		/// </summary>
		public IChartHost CreateLayoutResult()
		{
			bool flag = !this.AreAllParametersNamed();
			IChartHost result;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = new CharacteristicEditorView(this);
			}
			return result;
		}

		/// <summary>
		/// Without applyToCurrentItem a new entry is added and selected; the selection change loads
		/// it through ChangeEditedItem, making it currentItem before the first name is applied. The
		/// EditItem call then writes the defaults shown in the editor into that entry. Any further
		/// names become new entries filled directly from their characteristics and are not
		/// selected. For example, adding three names gives one selected entry and two more appended
		/// after it.
		/// </summary>
		private void OnMeasurementsPicked(List<string> list)
		{
			bool flag = !this.applyToCurrentItem;
			ChartItem item;
			if (flag)
			{
				item = new ChartItem(this.defaultItemName);
				this.Parameters.Add(item);
				this.ParameterList.SelectedItem = item;
			}
			else
			{
				this.applyToCurrentItem = false;
			}
			this.ApplyMeasurement(list[0], null);
			this.EditItem(this.currentItem);
			bool flag2 = list.Count > 1;
			if (flag2)
			{
				for (int i = 1; i < list.Count; i++)
				{
					item = new ChartItem();
					this.ApplyMeasurement(list[i], item);
					this.Parameters.Add(item);
				}
			}
		}

		private void OnHistogramMeasurementPicked(List<string> list)
		{
			this.SetHistogramMeasurement(list[0]);
		}

		/// <summary>
		/// A false result from the dialog clears the flag. On a true result OnMeasurementsPicked
		/// has already cleared it when it used it.
		/// </summary>
		private void PickMeasurementButton_Click(object sender, RoutedEventArgs e)
		{
			this.applyToCurrentItem = true;
			var dbg = new ExpressionDialog(DialogMode.CurvesAndMaps, true, false, new Action<List<string>>(this.OnMeasurementsPicked), Localizer.GetString(2071407077));
			bool? flag = dbg.ShowDialog();
			bool? flag2 = flag;
			bool flag3 = (flag2.GetValueOrDefault() == false) && (flag2 != null);
			if (flag3)
			{
				this.applyToCurrentItem = false;
			}
		}

		/// <summary>
		/// applyToCurrentItem stays false here, so every picked name becomes a new entry.
		/// </summary>
		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			var dbg = new ExpressionDialog(DialogMode.CurvesAndMaps, true, false, new Action<List<string>>(this.OnMeasurementsPicked), Localizer.GetString(2071406977));
			bool? flag = dbg.ShowDialog();
		}

		/// <summary>
		/// Flushes the editor first so the check sees edits not yet written back. An empty list
		/// returns true.
		/// </summary>
		public bool AreAllParametersNamed()
		{
			bool result;
			this.EditItem(this.currentItem);
			foreach (ChartItem item in this.Parameters)
			{
				bool flag = string.IsNullOrEmpty(item.characteristicName);
				if (flag)
				{
					result = false;
					return result;
				}
			}
			result = true;
			return result;
		}

		/// <summary>
		/// Runs only with at least two entries and a selection. currentItem is set to null before
		/// the first remaining entry is loaded, so the removed entry is not flushed. If every entry
		/// was selected, the list ends up empty and nothing is loaded.
		/// </summary>
		private void RemoveButton_Click(object sender, RoutedEventArgs e)
		{
			bool num = this.Parameters.Count > 1 && this.SelectedItems.Count != 0;
			if (num)
			{
				this.Parameters = new ObservableCollection<ChartItem>(this.Parameters.Except(this.SelectedItems));
				this.ParameterList.ItemsSource = this.Parameters;
				this.SelectedItems = new List<ChartItem>();
				this.currentItem = null;
				bool flag = this.Parameters.Count != 0;
				if (flag)
				{
					ChartItem item = Enumerable.FirstOrDefault<ChartItem>(this.Parameters);
					this.ChangeEditedItem(item);
					this.ParameterList.SelectedItem = item;
				}
			}
		}

		/// <summary>
		/// Each selected entry is copied with ChartItem's copy constructor and appended at the end.
		/// The editor is not flushed first, so a copy of the current entry holds the values from
		/// its last flush.
		/// </summary>
		private void DuplicateButton_Click(object sender, RoutedEventArgs e)
		{
			bool flag = this.SelectedItems.Count == 0;
			if (!flag)
			{
				ChartItem characteristic;
				foreach (ChartItem characteristic2 in this.SelectedItems)
				{
					characteristic = characteristic2;
					this.Parameters.Add(new ChartItem(characteristic));
				}
			}
		}

		/// <summary>
		/// Does nothing if any selected entry is already first. Otherwise the selected entries are
		/// removed and put back in order of their old index, each one at its old index minus one.
		/// For example, A,B,C,D with B and C selected leaves A,D, then B goes to 0 and C to 1,
		/// giving B,C,A,D.
		/// </summary>
		private void MoveUpButton_Click(object sender, RoutedEventArgs e)
		{
			bool flag = this.SelectedItems.Count == 0;
			if (!flag)
			{
				List<Tuple<int, ChartItem>> tuples = new List<Tuple<int, ChartItem>>();
				ChartItem characteristic;
				foreach (ChartItem characteristic2 in this.SelectedItems)
				{
					characteristic = characteristic2;
					tuples.Add(Tuple.Create<int, ChartItem>(this.Parameters.IndexOf(characteristic), characteristic));
				}
				bool flag2 = Enumerable.Min<Tuple<int, ChartItem>>(tuples, (Func<Tuple<int, ChartItem>, int>)((Tuple<int, ChartItem> x) => x.Item1)) == 0;
				if(!flag2)
				{
					this.Parameters = new ObservableCollection<ChartItem>(this.Parameters.Except(this.SelectedItems));
					tuples = Enumerable.ToList<Tuple<int, ChartItem>>(Enumerable.OrderBy<Tuple<int, ChartItem>, int>(tuples, (Func<Tuple<int, ChartItem>, int>)((Tuple<int, ChartItem> t) => t.Item1)));
					foreach (Tuple<int, ChartItem> tuple in tuples)
					{
						bool num = tuple.Item1 > 0;
						if(num)
						{
							this.Parameters.Insert(tuple.Item1-1, tuple.Item2);
						}
					}
					this.ParameterList.ItemsSource = this.Parameters;
				}
			}
		}

		/// <summary>
		/// count is taken before the removal and is used both for the bottom check and for the
		/// insert guard. For example, A,B,C,D with B selected leaves A,C,D, and B is inserted at 2,
		/// giving A,C,B,D.
		/// </summary>
		private void MoveDownButton_Click(object sender, RoutedEventArgs e)
		{
			bool flag = this.SelectedItems.Count == 0;
			if (!flag)
			{
				List<Tuple<int, ChartItem>> tuples = new List<Tuple<int, ChartItem>>();
				int count = Enumerable.Count<ChartItem>(this.Parameters);
				foreach (ChartItem characteristic in this.SelectedItems)
				{
					tuples.Add(Tuple.Create<int, ChartItem>(this.Parameters.IndexOf(characteristic), characteristic));
				}
				bool flag2 = Enumerable.Max<Tuple<int, ChartItem>>(tuples, (Func<Tuple<int, ChartItem>, int>)((Tuple<int, ChartItem> x) => x.Item1)) == count - 1;
				if(!flag2)
				{
					this.Parameters = new ObservableCollection<ChartItem>(this.Parameters.Except(this.SelectedItems));
					tuples = Enumerable.ToList<Tuple<int, ChartItem>>(Enumerable.OrderBy<Tuple<int, ChartItem>, int>(tuples, (Func<Tuple<int, ChartItem>, int>)((Tuple<int, ChartItem> t) => t.Item1)));
					foreach (Tuple<int, ChartItem> tuple in tuples)
					{
						bool flag3 = tuple.Item1 >= 0 && tuple.Item1 < count - 1;
						if (flag3)
						{
							this.Parameters.Insert(tuple.Item1 + 1, tuple.Item2);
						}
					}
					this.ParameterList.ItemsSource = this.Parameters;
				}
			}
		}

		/// <summary>
		/// On success the content view is refreshed, the confirmation flag is set, and the configs
		/// are written before the window closes.
		/// </summary>
		private void SaveButton_Click(object sender, RoutedEventArgs e)
		{
			bool flag = !this.AreAllParametersNamed();
			if (flag)
			{
				MessageBox.Show("Välj mätvärden för alla dynamiska diagram");
			}
			else
			{
				MainWindow2.GetContentView().Refresh();
				this.IsSaveConfirmed = true;
				this.SavePredefinedLayoutParameters();
				base.Close();
			}
		}

		/// <summary>
		/// Dynamic layout groups store nothing here. For any other group each entry becomes one
		/// config for the current tab, marked as not selected, and the file is written once after
		/// the loop.
		/// </summary>
		private void SavePredefinedLayoutParameters()
		{
			bool flag = MainWindow2.GetLayout().GetGroupType() == LayoutGroupKind.Dynamic;
			if(!flag)
			{
				foreach (ChartItem item in this.Parameters)
				{
					LayoutParameterConfig3 config = new LayoutParameterConfig3();
					config.LayoutGroupType = MainWindow2.GetLayout().GetGroupType();
					config.TabName = MainWindow2.GetLayout().GetCurrentTab().Name;
					config.ParameterName = item.characteristicName;
					config.UnitSymbol = item.targetUnitStr;
					config.Decimals = item.decimals;
					config.PrimaryAxisUnit = item.primaryAxisUnitStr;
					config.PrimaryAxisDecimals = item.primaryAxisDecimals;
					config.SecondaryAxisUnit = item.secondaryAxisUnitStr;
					config.SecondaryAxisDecimals = item.secondaryAxisDecimals;
					config.HistogramMeasurement = item.HistogramMeasurementName;
					config.HistogramUnit = item.HistogramTargetUnitStr;
					config.HistogramDecimals = item.HistogramDecimals;
					config.HistogramOperationType = item.HistogramOperationType;
					config.HistogramShowZoomDataOnly = item.ShowZoomDataOnly;
					config.HorizontalSplitPosition = item.HorizontalSplitPosition;
					config.VerticalSplitPosition = item.VerticalSplitPosition;
					config.DisplayMode = item.DisplayMode;
					config.IsSelected = false;
					MainWindow2.GetPredefinedLayouts().AddOrSetPredefinedLayoutParameterConfig(config, false);
				}
				MainWindow2.GetPredefinedLayouts().SavePredefinedLayoutParametersConfigFile();
			}
		}

		private void ParameterList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// A single new selection is loaded into the editor. A range or multi-item selection
			// only updates SelectedItems.
			bool num = e.AddedItems.Count == 1;
			if(num)
			{
				this.ChangeEditedItem((ChartItem)e.AddedItems[0]);
			}
			bool count_Added = e.AddedItems.Count > 0;
			if(count_Added)
			{
				foreach(ChartItem characteristic in e.AddedItems)
				{
					this.SelectedItems.Add(characteristic);
				}
			}
			bool count_Removed = e.RemovedItems.Count > 0;
			if(count_Removed)
			{
				foreach(ChartItem characteristic in e.RemovedItems)
				{
					this.SelectedItems.Remove(characteristic);
				}
				// When a removal leaves exactly one selected entry, that entry is loaded, for
				// example after deselecting one of two selected entries.
				bool flag = this.SelectedItems.Count == 1;
				if(flag)
				{
					ChartItem value = Enumerable.FirstOrDefault<ChartItem>(this.SelectedItems);
					this.ChangeEditedItem(value);
				}
			}
		}

		/// <summary>
		/// Ignored while EditItem is filling the controls and for null. Any exception from EditItem
		/// is logged and not rethrown, and EditItem's finally block still resets isUpdating.
		/// </summary>
		private void ChangeEditedItem(ChartItem characteristic)
		{
			bool flag = this.isUpdating;
			if (!flag)
			{
				try
				{
					bool flag2 = characteristic == null;
					if (!flag2)
					{
						this.EditItem(characteristic);
					}
				}
				catch (Exception ex)
				{
					ErrorLog.ErrorLogger.LogError(ex, "An error occurred when chaning selected item to edit");
				}
			}
		}

		/// <summary>
		/// Escape closes the window the same way Cancel does, without storing configs.
		/// </summary>
		private void Window_KeyUp(object sender, KeyEventArgs e)
		{
			bool flag = e.Key == Key.Escape;
			if (flag)
			{
				MainWindow2.GetContentView().Refresh();
				this.IsSaveConfirmed = false;
				base.Close();
			}
		}

		private void HistogramNameButton_Click(object sender, RoutedEventArgs e)
		{
			// A single histogram measurement is picked, and OnHistogramMeasurementPicked applies
			// the first returned name to the current entry.
			var dbg = new ExpressionDialog(DialogMode.HistogramMeasurements, false, false, new Action<List<string>>(this.OnHistogramMeasurementPicked), Localizer.GetString(2071437709));
			bool? flag = dbg.ShowDialog();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			// Refreshes the content view and closes without writing configs, leaving
			// IsSaveConfirmed false.
			MainWindow2.GetContentView().Refresh();
			this.IsSaveConfirmed = false;
			base.Close();
		}
	}
}
