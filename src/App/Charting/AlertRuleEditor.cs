/*
 * Edits a working list of the signal source's alerts in a five-column grid and writes it back only
 * when validation passes. The columns are name, measurement with unit, operator, operand and
 * enabled. The constructor fills the list from the source's alerts, and RebuildGrid turns that
 * list into freshly rented cells, one row per alert. Every action that changes the rows first
 * calls ReadAlertsFromGrid to pull edits out of the cells, then changes the list and rebuilds, so
 * unsaved edits survive. Save and export both run Validate and show its messages instead of going
 * on if any come back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;

namespace App.Charting;

public sealed partial class AlertRuleEditor : Window
{
	/// <summary>
	/// Rows follow the order of alerts and columns follow columnHeaders; the array is replaced on
	/// every rebuild.
	/// </summary>
	private ValueCell[,] cells;

	private SolidColorBrush transparentBrush;

	/// <summary>
	/// Keys are each comparison operator's enum value cast to float; ReadAlertsFromGrid casts the
	/// float that the operator cell returns back to the enum.
	/// </summary>
	private SortedList<float, string> operatorOptions;

	private string[] columnHeaders;

	/// <summary>
	/// Null until the first size change; after that, every rebuild applies these widths again.
	/// </summary>
	private double[] columnWidths;

	/// <summary>
	/// The signal source receives this list only through SetAlerts on Save.
	/// </summary>
	private readonly List<Alert> alerts = new List<Alert>();

	private readonly FontFamily cellFont = FontHelper.GetFontFamily(Localizer.GetString(2071437826));

	private readonly int cellFontSize = 12;

	private readonly FontFamily headerFont = FontHelper.GetFontFamily(Localizer.GetString(2071437879));

	private readonly int headerFontSize = 12;

	public AlertRuleEditor()
	{
		InitializeComponent();
		// The header order must match the column indices that PopulateRow writes and
		// ReadAlertsFromGrid reads.
		columnHeaders = new string[5]
		{
			Localizer.GetString(2071407716),
			Localizer.GetString(2071407637),
			Localizer.GetString(2071407621),
			Localizer.GetString(2071407668),
			Localizer.GetString(2071407654)
		};
		int count = MainWindow2.GetSignalSource().GetAlerts()
			.Count;
		transparentBrush = BrushFactory.CreateBrush(Colors.Transparent);
		cells = new ValueCell[count, 5];
		ValueCell.RentRange(count * 5);
		operatorOptions = new SortedList<float, string>();
		foreach (KeyValuePair<Alert.ComparisonOperator, string> entry in Alert.OperatorNames)
		{
			operatorOptions.Add((float)entry.Key, entry.Value);
		}
		// Each entry is the result of Clone on the source's alert, so Cancel leaves the source's
		// list as it was.
		for (int i = 0; i < count; i++)
		{
			alerts.Add(MainWindow2.GetSignalSource().GetAlerts()[i].Clone());
		}
		RebuildGrid();
	}

	/// <summary>
	/// Each cell is given its mode and style before its value. Column 1 carries name and unit as
	/// one tuple, column 2 the operator as a float key of operatorOptions.
	/// </summary>
	private void PopulateRow(int it, Alert itm)
	{
		cells[it, 0].SetRawText();
		cells[it, 0].ApplyValue(itm.alertName);
		cells[it, 0].ApplyStyle(transparentBrush, ThemeBrushes.ControlBrush, cellFont, cellFontSize, null, false);
		cells[it, 1].SetPickerMode();
		cells[it, 1].ApplyStyle(transparentBrush, ThemeBrushes.ControlBrush, cellFont, cellFontSize, null, false);
		cells[it, 1].ApplyValue(new Tuple<string, string>(itm.measurementName, itm.measurementUnit));
		cells[it, 2].SetOptions(operatorOptions, false);
		cells[it, 2].ApplyStyle(transparentBrush, ThemeBrushes.ControlBrush, cellFont, cellFontSize, null, false);
		// The enum goes through int to float to match the operatorOptions keys, for example enum
		// value 2 becomes 2f.
		cells[it, 2].ApplyValueWithTooltip((float)(int)itm.comparisonOperator, null);
		cells[it, 3].SetFormattedRange(Localizer.GetString(2071443192), null, null);
		cells[it, 3].ApplyStyle(transparentBrush, ThemeBrushes.ControlBrush, cellFont, cellFontSize, null, false);
		cells[it, 3].ApplyValueWithTooltip(itm.comparisonOperand, null);
		cells[it, 4].SetBoolean(false);
		cells[it, 4].ApplyStyle(transparentBrush, ThemeBrushes.ControlBrush, cellFont, cellFontSize, null, false);
		cells[it, 4].ApplyValueWithTooltip(itm.IsEnabled, null);
	}

	/// <summary>
	/// Rents 5 × count cells and assigns them row-major: cell (i, j) is array[i * 5 + j], so with
	/// three alerts row 2, column 1 takes array[11]. Mouse handlers are detached first whenever
	/// cells already exists.
	/// </summary>
	private void RebuildGrid()
	{
		if (cells != null)
		{
			grid.DetachMouseHandlers();
		}
		int count = alerts.Count;
		cells = new ValueCell[count, 5];
		ValueCell[] array = ValueCell.RentRange(5 * count);
		for (int i = 0; i < count; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				cells[i, j] = array[i * 5 + j];
			}
			PopulateRow(i, alerts[i]);
		}
		grid.SetCells(cells);
		grid.SetRowLabels(true, columnHeaders, transparentBrush, ThemeBrushes.HighlightBrush, headerFont, headerFontSize, HorizontalAlignment.Left, null);
		grid.SetAllRowHeights(22.0);
		if (columnWidths != null)
		{
			grid.SetColumnWidths(columnWidths);
		}
		// Forces a layout pass so the new cells are measured right away.
		UpdateLayout();
	}

	/// <summary>
	/// Reading first keeps edits typed into the grid, since the rebuild repopulates every row from
	/// alerts; the new alert goes last.
	/// </summary>
	private void AddButton_Click(object _s, RoutedEventArgs _e)
	{
		ReadAlertsFromGrid();
		alerts.Add(new Alert());
		RebuildGrid();
	}

	private void RemoveButton_Click(object _s, RoutedEventArgs _e)
	{
		ReadAlertsFromGrid();
		// Several selected cells in one row give one index, and indices are removed highest first
		// so earlier removals don't shift later ones: rows 1 and 3 remove 3, then 1.
		foreach (int item in (from _c in grid.GetSelectedCells()
				where _c.RowIndex.HasValue
				orderby _c.RowIndex descending
				select _c.RowIndex.Value).Distinct().OrderByDescending((int _i) => _i).ToList())
		{
			alerts.RemoveAt(item);
		}
		RebuildGrid();
	}

	private void SaveButton_Click(object _s, RoutedEventArgs _e)
	{
		ReadAlertsFromGrid();
		List<string> list = Validate();
		if (list.Any())
		{
			string text = Localizer.GetString(2071408080);
			foreach (string item in list)
			{
				text = text + Environment.NewLine + item;
			}
			MessageBox.Show(text, Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}
		else
		{
			// The validated list is handed to the source, then SaveAlerts runs with null
			// arguments.
			MainWindow2.GetSignalSource().SetAlerts(alerts);
			MainWindow2.GetSignalSource().SaveAlerts(null, null);
			grid.DetachMouseHandlers();
			base.DialogResult = true;
			Close();
		}
	}

	private void CancelButton_Click(object _s, RoutedEventArgs _e)
	{
		grid.DetachMouseHandlers();
		base.DialogResult = false;
		Close();
	}

	/// <summary>
	/// Rebuilds alerts from the cells. A field keeps the new Alert's value when its cell's raw
	/// value is null or not exactly the expected type, since the check compares GetType directly.
	/// </summary>
	private void ReadAlertsFromGrid()
	{
		alerts.Clear();
		int length = cells.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			Alert alert = new Alert();
			alert.alertName = cells[i, 0].GetDisplayText();
			object item = cells[i, 1].GetRawValue();
			if (item != null && item.GetType() == typeof(Tuple<string, string>))
			{
				Tuple<string, string> tuple = (Tuple<string, string>)item;
				alert.measurementName = tuple.Item1;
				alert.measurementUnit = tuple.Item2;
			}
			object obj = cells[i, 2].GetRawValue();
			if (obj != null && obj.GetType() == typeof(float))
			{
				alert.comparisonOperator = (Alert.ComparisonOperator)(float)obj;
			}
			object obj2 = cells[i, 3].GetRawValue();
			if (obj2 != null && obj2.GetType() == typeof(double))
			{
				alert.comparisonOperand = (double)obj2;
			}
			object obj3 = cells[i, 4].GetRawValue();
			if (obj3.GetType() == typeof(bool))
			{
				alert.IsEnabled = (bool)obj3;
			}
			alerts.Add(alert);
		}
	}

	/// <summary>
	/// The five columns share the grid's width equally; the widths are kept so that a rebuild
	/// after adding or removing a row applies them again.
	/// </summary>
	private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
	{
		// The grid's width is used when it has been measured, otherwise the window's new width. A
		// width of 1000 gives 199 per column; no column gets less than 20.
		double width = grid.ActualWidth > 0.0 ? grid.ActualWidth : e.NewSize.Width;
		columnWidths = Enumerable.Repeat(Math.Max(20.0, width / 5.0 - 1.0), 5).ToArray();
		grid.SetColumnWidths(columnWidths);
	}

	private void Window_TextInput(object _s, TextCompositionEventArgs _e)
	{
		if (grid.GetActiveCell() != null)
		{
			// Typed text opens the active cell's editor, seeded with the typed characters.
			grid.GetActiveCell().OpenEditor(_e.Text);
		}
	}

	/// <summary>
	/// Imported alerts are appended after the current rows rather than replacing them. The success
	/// message also appears when the file holds an empty list.
	/// </summary>
	private void ImportButton_Click(object? _s, RoutedEventArgs _e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = Localizer.GetString(2070956126);
		if (openFileDialog.ShowDialog() == true)
		{
			string value = File.ReadAllText(openFileDialog.FileName);
			try
			{
				List<Alert> list = JsonSerializer.Deserialize<List<Alert>>(value, JsonOptions.Options);
				if (list != null && list.Any())
				{
					ReadAlertsFromGrid();
					alerts.AddRange(list);
					RebuildGrid();
				}
				MessageBox.Show(Localizer.GetString(2071450181), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			catch (Exception ex)
			{
				// A failure in deserializing or rebuilding shows an error message and is logged.
				MessageBox.Show(Localizer.GetString(2071408103), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Hand);
				ErrorLog.ErrorLogger.Log(ex);
			}
		}
	}

	private void ExportButton_Click(object _s, RoutedEventArgs _e)
	{
		// An empty list stops the export before the grid is read or validated.
		if (!alerts.Any())
		{
			MessageBox.Show(Localizer.GetString(2071407953), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Asterisk);
			return;
		}
		ReadAlertsFromGrid();
		List<string> list = Validate();
		if (list.Any())
		{
			string text = Localizer.GetString(2071408080);
			foreach (string item in list)
			{
				text = text + Environment.NewLine + item;
			}
			MessageBox.Show(text, Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Exclamation);
			return;
		}
		SaveFileDialog saveFileDialog = new SaveFileDialog();
		saveFileDialog.Filter = Localizer.GetString(2070956126);
		if (saveFileDialog.ShowDialog() == true)
		{
			try
			{
				// Writes the validated alerts to the chosen file through the source's SaveAlerts.
				MainWindow2.GetSignalSource().SaveAlerts(saveFileDialog.FileName, alerts);
				MessageBox.Show(Localizer.GetString(2071450307), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			catch (Exception ex)
			{
				MessageBox.Show(Localizer.GetString(2071407984), Localizer.GetString(2070954301), MessageBoxButton.OK, MessageBoxImage.Hand);
				ErrorLog.ErrorLogger.Log(ex);
			}
		}
	}

	/// <summary>
	/// Counts three kinds of problems: unnamed alerts, bad measurements and shared measurement
	/// names. It returns one message per kind that occurs, and an empty list when there are no
	/// alerts.
	/// </summary>
	private List<string> Validate()
	{
		List<string> list = new List<string>();
		if (alerts == null || !alerts.Any())
		{
			return list;
		}
		// IsNullOrEmpty is used here, so a name of only spaces counts as named.
		int num = alerts.Count((Alert _a) => string.IsNullOrEmpty(_a.alertName));
		int num2 = 0;
		foreach (Alert alert in alerts)
		{
			if (string.IsNullOrWhiteSpace(alert.measurementName))
			{
				num2++;
				continue;
			}
			// A measurement is bad when its name is blank, it isn't found, or the alert's unit
			// isn't among the units compatible with the measurement's unit.
			MeasurementInfo measurement = MainWindow2.GetTune().FindMeasurement(alert.measurementName);
			if (measurement == null)
			{
				num2++;
			}
			else if (!UnitConverter.GetNames(UnitConverter.GetCompatibleUnits(measurement.Unit, false, MainWindow2.GetUserPreferences().DefaultUnitType)
				.GetUnits())
				.Contains(alert.measurementUnit))
			{
				num2++;
			}
		}
		// Counts every alert in each group that has more than one member, not just the extras:
		// three alerts on one measurement plus two on another give 5.
		int num3 = (from _g in (from _v in alerts
				where !string.IsNullOrWhiteSpace(_v.measurementName)
				select _v).GroupBy((Alert _a) => _a.measurementName)
			where _g.Count() > 1
			select _g).SelectMany((IGrouping<string, Alert> _g) => _g).Count();
		if (num > 0)
		{
			// Each message joins the count with localized pieces; the plural piece is added only
			// when the count isn't 1.
			list.Add($"{num}{Localizer.GetString(2071407315)}{((num == 1) ? string.Empty : Localizer.GetString(2071111788))}{Localizer.GetString(2071407356)}");
		}
		if (num3 > 0)
		{
			list.Add($"{num3}{Localizer.GetString(2071407342)}{((num3 == 1) ? string.Empty : Localizer.GetString(2071111788))}{Localizer.GetString(2071407258)}");
		}
		if (num2 > 0)
		{
			list.Add($"{num2}{Localizer.GetString(2071407279)}{((num2 == 1) ? string.Empty : Localizer.GetString(2071111788))}{Localizer.GetString(2071407186)}{((num2 == 1) ? string.Empty : Localizer.GetString(2071111788))}{Localizer.GetString(2071407181)}");
		}
		return list;
	}

	private void Window_KeyUp(object _s, KeyEventArgs _e)
	{
		// Escape closes the window the same way Cancel does, with DialogResult false.
		if (_e.Key == Key.Escape)
		{
			grid.DetachMouseHandlers();
			base.DialogResult = false;
			Close();
		}
	}
}
