/*
 * Edits a list of gradient stops as UI rows: SetStops rebuilds the rows from data, the add button
 * appends blank rows, each row removes itself through RemoveRow, and CollectStops reads the rows
 * back into Stops. The rows list and StopPanel's children share indices.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace App.Charting;

/// <summary>
/// Interaction logic for GradientStopEditor.xaml
/// </summary>
public sealed partial class GradientStopEditor : UserControl
{
	/// <summary>
	/// Replaced by CollectStops, so it reflects the rows only as of the last call.
	/// </summary>
	public List<GradientStop2> Stops = new List<GradientStop2>();

	private List<GradientStopRow> rows = new List<GradientStopRow>();

	/// <summary>
	/// Once rows reach this count, the add button is hidden.
	/// </summary>
	private int maxStops = 100;

	public GradientStopEditor()
	{
		InitializeComponent();
	}

	public GradientStopEditor(List<GradientStop2> ds)
	{
		InitializeComponent();
		SetStops(ds);
	}

	/// <param name="ds">Per-control cap: max rows; default 100</param>
	public void SetMaxStops(int ds)
	{
		// Changing the cap discards all current rows.
		maxStops = ds;
		if (rows != null)
		{
			ClearRows();
		}
	}

	private void UpdateAddButton()
	{
		if (rows.Count >= maxStops)
		{
			AddButton.Visibility = Visibility.Collapsed;
		}
		else
		{
			AddButton.Visibility = Visibility.Visible;
		}
	}

	private void AddRow(GradientStop2? ds)
	{
		// Inserts before the panel's last child, so that child stays at the end and each row has
		// the same index in both lists.
		int index = StopPanel.Children.Count - 1;
		GradientStopRow row = new GradientStopRow(this, UiHelper.ColorKind.Default);
		StopPanel.Children.Insert(index, row);
		rows.Insert(index, row);
		if (ds != null)
		{
			row.SetValues(ds.color, ds.startValue);
		}
		UpdateAddButton();
	}

	public void RemoveRow(GradientStopRow row)
	{
		int num = rows.IndexOf(row);
		if (num >= 0)
		{
			// Relies on the row's list index matching its panel index.
			StopPanel.Children.RemoveAt(num);
			rows.RemoveAt(num);
			UpdateAddButton();
		}
	}

	public void ClearRows()
	{
		while (rows.Count > 0)
		{
			RemoveRow(rows[0]);
		}
	}

	public void SetStops(List<GradientStop2>? ds)
	{
		GradientStop2? stop = null;
		ClearRows();
		if (ds == null)
		{
			return;
		}
		foreach (GradientStop2 d in ds)
		{
			stop = d;
			AddRow(stop);
		}
		UpdateAddButton();
	}

	private void AddButton_Click(object? sender, RoutedEventArgs e)
	{
		AddRow((GradientStop2?)null);
	}

	public bool CollectStops()
	{
		Stops = new List<GradientStop2>();
		for (int i = 0; i < rows.Count; i++)
		{
			// Rows whose values fail to read are left out.
			if (rows[i].TryReadValues())
			{
				Stops.Add(new GradientStop2(rows[i].Color, rows[i].StartValue));
			}
		}
		return true;
	}
}
