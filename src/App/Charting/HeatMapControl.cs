/*
 * Displays a two-dimensional table of numbers as a grid of colored cells with optional axis
 * labels, using a HeatGrid child and a batch of rented ValueCell objects. The constructor reads
 * display limits for a named characteristic in the user's preferred unit, rents one cell per data
 * point, builds the default palette and loads the data through SetData. SetData and RefreshCells
 * push values and axis labels into the cells and then recolor them, and each palette builder
 * recolors after replacing brushes. Coloring places each value against the table's minimum,
 * maximum and mean on a 181-entry palette, and can instead mark cells that differ from stored
 * reference values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Charting
{
    public sealed partial class HeatMapControl : UserControl
    {
        /// <summary>
        /// Limits of the characteristic, converted into the user's preferred unit and used only by
        /// the difference coloring; they stay at zero when no name is given or the characteristic
        /// isn't found.
        /// </summary>
        private double referenceMinimum;
        private double referenceMaximum;
        /// <summary>
        /// Lower bounds that ArrangeLayout applies to any requested size.
        /// </summary>
        private double minimumWidth = 100;
        private double minimumHeight = 30;
        private double[] xAxisValues = null;
        private double[] yAxisValues = null;
        /// <summary>
        /// The cell grid is the transpose of this table: cells[i, j] shows values[j, i].
        /// </summary>
        private double[,] values = null;
        private double[,] referenceValues = null;
        /// <summary>
        /// Entries 0-89 serve values below the mean and entries 90-180 serve values at or above it,
        /// so the maximum lands on entry 180.
        /// </summary>
        private Brush[] palette = null;
        private string valueFormat = "#FFFFFF";
        private string xAxisFormat = "#FFFFFF";
        private string yAxisFormat = "#FFFFFF";
        private ValueCell[,] cells;
        private FontFamily cellFont = FontHelper.GetFontFamily(Localizer.GetString(2071437826));
        private int cellFontSize = 10;
        private FontFamily labelFont = FontHelper.GetFontFamily(Localizer.GetString(2071437879));
        private int labelFontSize = 10;

        /// <summary>
        /// Raised by OnMouseMove and OnMouseUp; they may stay null, since the forwarders check for
        /// that.
        /// </summary>
        public MouseEventHandler CellMouseMove;
        public MouseButtonEventHandler CellMouseUp;

        public HeatMapControl(Tune tune, string characteristicName, double[,] data, double[] xValues, string xLabel, double[] yValues, string yLabel)
        {
            InitializeComponent();

            if (!String.IsNullOrWhiteSpace(characteristicName))
            {
                Characteristic2 characteristic = tune.FindCharacteristic(characteristicName);
                UnitDefinition preferredUnit = UnitConverter.ResolveUnit(MainWindow2.GetUserPreferences().GetPreferredUnit(characteristicName), true);
                if (characteristic != null)
                {
                    UnitDefinition sourceUnit = UnitConverter.ResolveUnit(characteristic.Unit, false);
                    referenceMinimum = UnitConverter.ConvertValue(characteristic.Minimum, sourceUnit, preferredUnit);
                    referenceMaximum = UnitConverter.ConvertValue(characteristic.Maximum, sourceUnit, preferredUnit);
                }
            }

            // Dimensions are swapped, so a 3 by 5 table gives 5 by 3 cells; SetData later accepts
            // only tables whose shape matches this one.
            cells = new ValueCell[data.GetLength(1), data.GetLength(0)];
            if (xValues != null)
            {
                XAxisLabel.Text = xLabel;
            }
            if (yValues != null)
            {
                YAxisLabel.Text = yLabel;
            }

            // One flat batch is laid out row by row: with 5 columns, cell [2, 1] takes element 2 *
            // 5 + 1 = 11.
            ValueCell[] rentedCells = ValueCell.RentRange(cells.GetLength(0) * cells.GetLength(1));
            for (int row = 0; row < cells.GetLength(0); row++)
            {
                for (int column = 0; column < cells.GetLength(1); column++)
                {
                    cells[row, column] = rentedCells[row * cells.GetLength(1) + column];
                    cells[row, column].ApplyStyle(ThemeBrushes.GetTransparentBrush(), Brushes.Black, cellFont, cellFontSize, HorizontalAlignment.Right, false);
                    cells[row, column].SetFormattedNumber(valueFormat, null, null);
                }
            }
            // The grid gets the cells before any data is applied, so SetData below updates cells
            // that are already attached to it.
            HeatGrid.SetCells(cells);
            if (palette == null)
            {
                // Default palette: the first half raises red from 0 to 252 at full green; the
                // second half keeps full red while green drops by one per step from 255 to 166.
                // Entry 180 repeats entry 179.
                palette = new Brush[181];
                for (int step = 0; step < 90; step++)
                {
                    palette[step] = new SolidColorBrush(Color.FromRgb((byte)(step * 255 / 90), 255, 0));
                    palette[90 + step] = new SolidColorBrush(Color.FromRgb(255, (byte)(255 - (step * 90 / 90)), 0));
                }
                palette[180] = palette[179];
            }

            SetData(data, valueFormat, xValues, xAxisFormat, yValues, yAxisFormat);

            HeatGrid.SetColumnAxisData(this);
        }

        /// <summary>
        /// Only stored; it affects colors at the next ApplyColors call with useReference set, which
        /// BuildPalette(true) makes and RefreshCells does not.
        /// </summary>
        public void SetReferenceValues(double[,] reference)
        {
            this.referenceValues = reference;
        }

        public void BuildPalette(bool useReference)
        {
            this.palette = new Brush[181];
            for (int step = 0; step < 90; step++)
            {
                this.palette[step] = new SolidColorBrush(Color.FromRgb((byte)(step * 255 / 90), 255, 0));
                this.palette[90 + step] = new SolidColorBrush(Color.FromRgb(255, (byte)(255 - (step * 90 / 90)), 0));
            }
            this.palette[180] = this.palette[179];
            ApplyColors(useReference);
        }

        /// <summary>
        /// Writes into the existing palette array, so it depends on the array the constructor
        /// created. Each half blends linearly between two colors, entry 180 is exactly high, and
        /// recoloring ignores reference values.
        /// </summary>
        public void BuildGradientPalette(Color low, Color middle, Color high)
        {
            for (int step = 0; step < 90; step++)
            {
                this.palette[step] = new SolidColorBrush(low * (1 - (float)step / 90) + middle * ((float)step / 90));
                this.palette[90 + step] = new SolidColorBrush(middle * (1 - (float)step / 90) + high * ((float)step / 90));
            }
            this.palette[180] = new SolidColorBrush(high);
            ApplyColors(false);
        }

        public void SetData(double[,] data, string dataFormat, double[] xValues, string xFormat, double[] yValues, string yFormat)
        {
            // A table whose shape doesn't match the cell grid is ignored along with its format,
            // but the axis arrays are still replaced; null axis arrays keep the previous ones.
            if (data != null && data.GetLength(1) == cells.GetLength(0) && data.GetLength(0) == cells.GetLength(1))
            {
                this.values = data;
                this.valueFormat = dataFormat;
            }
            if (xValues != null)
            {
                this.xAxisValues = xValues;
                this.xAxisFormat = xFormat;
            }
            if (yValues != null)
            {
                this.yAxisValues = yValues;
                this.yAxisFormat = yFormat;
            }
            RefreshCells();
        }

        public void RefreshCells()
        {
            // Any exception inside the block ends the refresh without reporting it, so later cells
            // and labels keep their old state.
            try
            {
                for (int row = 0; row < cells.GetLength(0); row++)
                {
                    for (int column = 0; column < cells.GetLength(1); column++)
                    {
                        cells[row, column].ApplyValue(values[column, row]);
                        cells[row, column].ApplyFormat(valueFormat);
                    }
                }
                if (xAxisValues != null)
                {
                    string[] labels = new string[xAxisValues.Length];
                    for (int index = 0; index < xAxisValues.Length; index++)
                    {
                        labels[index] = xAxisValues[index].ToString(xAxisFormat);
                    }
                    // X values become the grid's row labels and Y values its column labels, and
                    // the raw numbers are passed along with the text.
                    HeatGrid.SetRowLabels(true, labels, ThemeBrushes.GetTransparentBrush(), ThemeBrushes.HighlightBrush, labelFont, labelFontSize, HorizontalAlignment.Right, xAxisValues);
                }
                if (yAxisValues != null)
                {
                    string[] labels = new string[yAxisValues.Length];
                    for (int index = 0; index < yAxisValues.Length; index++)
                    {
                        labels[index] = yAxisValues[index].ToString(yAxisFormat);
                    }
                    HeatGrid.SetColumnLabels(true, labels, ThemeBrushes.GetTransparentBrush(), ThemeBrushes.HighlightBrush, labelFont, labelFontSize, HorizontalAlignment.Right, yAxisValues);
                }
                // Here the colors always come from the palette alone.
                ApplyColors(false);
            }
            catch { }
        }

        /// <summary>
        /// Passes the original sender and arguments on to CellMouseMove, if it is set.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            CellMouseMove?.Invoke(sender, e);
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            CellMouseUp?.Invoke(sender, e);
        }

        public void ArrangeLayout(double left, double top, double width, double height)
        {
            try
            {
                // Small sizes are raised rather than rejected: a request of 60 by 20 becomes 100
                // by 30.
                if (width < minimumWidth)
                {
                    width = minimumWidth;
                }
                if (height < minimumHeight)
                {
                    height = minimumHeight;
                }

                Width = width; Height = height;
                // The X label is centred when the width exceeds its width by more than 40 and is
                // otherwise pinned at 20: a width of 300 with a 100-wide label gives left 100.
                if (width - (XAxisLabel.ActualWidth + 40d) > 0)
                {
                    Canvas.SetLeft(XAxisLabel, (width - XAxisLabel.ActualWidth) / 2d);
                }
                else
                {
                    Canvas.SetLeft(XAxisLabel, 20);
                }

                // The Y label's width is measured along the vertical: with height 200 and label
                // width 80, 200 - 140 > 0, so its top is (200 + 80) / 2 = 140; otherwise it goes
                // to 30 plus its width.
                if (height - (YAxisLabel.ActualWidth + 60d) > 0)
                {
                    Canvas.SetTop(YAxisLabel, (height + YAxisLabel.ActualWidth) / 2d);
                }
                else
                {
                    Canvas.SetTop(YAxisLabel, 30 + YAxisLabel.ActualWidth);
                }

                // The grid's height loses the X label's Height and its width loses the Y label's
                // Height.
                HeatGrid.Height = height - XAxisLabel.Height;
                HeatGrid.Width = width - YAxisLabel.Height;
                HeatGrid.SetAllColumnWidths(10);
                HeatGrid.SetAllRowHeights(10);

                // A synchronous layout pass refreshes the ActualWidth values that the next call
                // reads when placing the labels.
                UpdateLayout();
                XAxisLabel.UpdateLayout();
                YAxisLabel.UpdateLayout();
            }
            catch { }
        }

        /// <summary>
        /// Reads every value back from the cells; the values table supplies only the loop bounds.
        /// </summary>
        private void ApplyColors(bool useReference)
        {
            double average;
            double min = double.MaxValue;
            double max = double.MinValue;
            average = 0;
            {
                double value;
                for (int row = 0; row < values.GetLength(0); row++)
                {
                    for (int column = 0; column < values.GetLength(1); column++)
                    {
                        value = (double)cells[column, row].GetValue();
                        average += value;
                        if (value > max)
                        {
                            max = value;
                        }
                        if (value < min)
                        {
                            min = value;
                        }
                    }
                }
            }
            // When all values are equal, widening max avoids a division by zero. Every position
            // and the normalised mean are then 0, so each cell takes the at-or-above branch and
            // gets entry 90.
            if (min == max)
            {
                max += 0.01;
            }
            // The mean is normalised to 0-1 like each position: values 0, 10, 20 and 30 give a
            // mean of 15, normalised to 0.5.
            average = (average / (values.GetLength(0) * values.GetLength(1)) - min) / (max - min);
            for (int row = 0; row < values.GetLength(0); row++)
            {
                for (int column = 0; column < values.GetLength(1); column++)
                {
                    double value = (double)cells[column, row].GetValue();
                    if (useReference)
                    {
                        // Only cells that differ from the reference get a difference color built
                        // from the converted limits; equal cells, and all cells when no reference
                        // is set, use the palette. The reference is indexed in the values table's
                        // orientation.
                        if (referenceValues != null && referenceValues[row, column] != value)
                        {
                            Color difference = BrushFactory.CreateDifferenceColor(referenceValues[row, column], value, referenceMinimum, referenceMaximum);
                            cells[column, row].SetColor(difference);
                        }
                        else
                        {
                            double position = (value - min) / (max - min);
                            // Positions below the mean stretch over entries 0-89 and the rest over
                            // 90-180: in the example above, 0 maps to 0, 20 to about 120, and 30
                            // to 90 + 0.5 * 90 / 0.5 = 180.
                            if (position < average)
                            {
                                cells[column, row].SetBackground(palette[(int)(position * 90 / average)]);
                            }
                            else
                            {
                                cells[column, row].SetBackground(palette[90 + (int)((position - average) * 90 / (1 - average))]);
                            }
                        }
                    }
                    else
                    {
                        double position = (value - min) / (max - min);
                        if (position < average)
                        {
                            cells[column, row].SetBackground(palette[(int)(position * 90 / average)]);
                        }
                        else
                        {
                            cells[column, row].SetBackground(palette[90 + (int)((position - average) * 90 / (1 - average))]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only detaches the grid's mouse handlers; nothing is redrawn.
        /// </summary>
        public void RefreshGrid()
        {
            this.HeatGrid.DetachMouseHandlers();
        }
    }
}
