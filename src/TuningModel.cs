/*
 * Turns logged samples into weighted training rows for a small model. Each log that has every
 * named column is binned into 0.1-wide slots by averaging; short gaps are held or bridged, and
 * runs of usable rows become segments. Each segment is then smoothed, columns 9 and 10 are merged,
 * and every row is scored over a stretch of following rows to get a corrected airflow (column 14)
 * and a quality (column 15), counting each accepted row. The constructor must finish before
 * amid(TrainingMode) scales qualifying rows into 4-wide tensors split into training and held-out
 * sets, which amid(), amie() and bmuk() return.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class TuningModel
{
    /// <summary>
    /// Each row holds 20 floats: the 17 named columns averaged from the log, with columns 14 to 16
    /// later overwritten by the scoring passes, and three more entries that stay 0.
    /// </summary>
    public TuningModel(List<LogTable> logs, CharacteristicBase config, TuningModel.FuelMixture mixture)
    {
        this.amid(new List<List<float[]>>());
        this.scale = bmul();
        foreach (LogTable log in logs)
        {
            // A log lacking any named column is skipped whole; the missing names are collected,
            // but only their count is used.
            List<string> missing = new List<string>();
            int[] columns = new int[TuningModel.ColumnNames.Count];
            for (int i = 0; i < TuningModel.ColumnNames.Count; i++)
            {
                if (log.ColumnIndex.ContainsKey(TuningModel.ColumnNames[i]))
                {
                    columns[i] = log.ColumnIndex[TuningModel.ColumnNames[i]];
                }
                else
                {
                    missing.Add(TuningModel.ColumnNames[i]);
                }
            }
            if (missing.Count <= 0)
            {
                List<float[]> rows = new List<float[]>();
                int[] counts = new int[TuningModel.ColumnNames.Count];
                foreach (double[] sample in log.bleh())
                {
                    // The value is divided by 0.1f widened to double, and 0.01 is added before
                    // truncation so that float error cannot drop a slot: 0.3 / 0.10000000149 =
                    // 2.99999996, plus 0.01 gives slot 3, not 2.
                    int slot = (int)(sample[log.ValueColumn] / 0.10000000149011612 + 0.01);
                    // Opening a newer slot first turns the previous row's sums into means, then
                    // appends rows of NaN until the slot exists. On the first sample rows is
                    // empty, but every count is 0, so no row is read. Slots that are skipped stay
                    // NaN because the counts were already reset. Counts belong to the newest row
                    // only, so samples are expected in non-decreasing slot order.
                    while (slot >= rows.Count)
                    {
                        for (int j = 0; j < TuningModel.ColumnNames.Count; j++)
                        {
                            if (counts[j] > 0)
                            {
                                rows[rows.Count - 1][j] /= (float)counts[j];
                            }
                            counts[j] = 0;
                        }
                        float[] row = new float[TuningModel.ColumnNames.Count + 3];
                        for (int k = 0; k < TuningModel.ColumnNames.Count; k++)
                        {
                            row[k] = float.NaN;
                        }
                        rows.Add(row);
                    }
                    for (int l = 0; l < TuningModel.ColumnNames.Count; l++)
                    {
                        int column = columns[l];
                        if (!double.IsNaN(sample[column]))
                        {
                            if (counts[l] == 0)
                            {
                                // The first value of a column in a slot replaces the NaN
                                // placeholder with 0 before summing.
                                rows[slot][l] = 0f;
                            }
                            counts[l]++;
                            rows[slot][l] += (float)sample[column];
                        }
                    }
                }
                // Closes the last row, which no newer slot finalized.
                if (rows.Count > 0)
                {
                    for (int j = 0; j < TuningModel.ColumnNames.Count; j++)
                    {
                        if (counts[j] > 0)
                        {
                            rows[rows.Count - 1][j] /= (float)counts[j];
                        }
                    }
                }
                for (int m = 0; m < TuningModel.ColumnNames.Count; m++)
                {
                    // A column with a hold count of 1 or less gets no filling; here that is column
                    // 15 alone.
                    if (TuningModel.HoldCounts[m] <= 1)
                    {
                        continue;
                    }
                    int hold = -1;
                    float lastValue = 0f;
                    for (int n = 0; n < rows.Count; n++)
                    {
                        if (float.IsNaN(rows[n][m]))
                        {
                            // A value is carried into up to HoldCounts[m] NaN rows after it: with
                            // a count of 2, hold goes 2 to 1 and 1 to 0 (both rows filled), then
                            // to -1 (left NaN). NaNs before the first value stay, as hold starts
                            // at -1.
                            hold--;
                            if (hold >= 0)
                            {
                                rows[n][m] = lastValue;
                            }
                            continue;
                        }
                        lastValue = rows[n][m];
                        hold = TuningModel.HoldCounts[m];
                    }
                }
                int segmentStart = -1;
                int index = 0;
                while (index < rows.Count)
                {
                    // A usable row opens a segment if none is open.
                    if (this.amid(rows[index]))
                    {
                        if (segmentStart < 0)
                        {
                            segmentStart = index;
                        }
                    }
                    else if (segmentStart >= 0)
                    {
                        // A single unusable row between usable rows is replaced by the mean of its
                        // neighbours in all 17 columns and kept in the segment; a longer gap, or
                        // one at the end, closes the segment before this row. With usable flags U
                        // U X U X X U, row 2 is bridged, rows 0 to 3 form one segment and row 6
                        // starts the next.
                        if (index < rows.Count - 1 && this.amid(rows[index + 1]))
                        {
                            for (int c = 0; c < TuningModel.ColumnNames.Count; c++)
                            {
                                rows[index][c] = (rows[index - 1][c] + rows[index + 1][c]) / 2f;
                            }
                        }
                        else
                        {
                            // GetRange copies the list but not the rows, so every segment shares
                            // its float arrays with rows.
                            this.bmui().Add(rows.GetRange(segmentStart, index - segmentStart));
                            segmentStart = -1;
                        }
                    }
                    index++;
                }
                if (segmentStart >= 0)
                {
                    this.bmui().Add(rows.GetRange(segmentStart, rows.Count - segmentStart));
                }
            }
        }
        // A three-point moving average (radius 1) of columns 9, 10 and 2 is written through
        // scratch arrays, so each mean uses unsmoothed neighbours; the first and last rows keep
        // their values. For example, 1, 2, 6 gives 3 in the middle.
        int radius = 1;
        foreach (List<float[]> segment in this.bmui())
        {
            float[] primary = new float[segment.Count];
            float[] secondary = new float[segment.Count];
            float[] third = new float[segment.Count];
            for (int r = radius; r < segment.Count - radius; r++)
            {
                for (int w = r - radius; w <= r + radius; w++)
                {
                    primary[r] += segment[w][9];
                    secondary[r] += segment[w][10];
                    third[r] += segment[w][2];
                }
                primary[r] /= (float)(radius * 2 + 1);
                secondary[r] /= (float)(radius * 2 + 1);
                third[r] /= (float)(radius * 2 + 1);
            }
            for (int r = radius; r < segment.Count - radius; r++)
            {
                segment[r][9] = primary[r];
                segment[r][10] = secondary[r];
                segment[r][2] = third[r];
            }
            for (int r = 0; r < segment.Count; r++)
            {
                // Column 9 becomes the chosen reading. Lambda1 has no case and keeps column 9,
                // Lambda2 takes column 10, and Leanest, Average and Richest take the larger, the
                // mean and the smaller of the two.
                switch (mixture)
                {
                    case TuningModel.FuelMixture.Lambda2:
                        segment[r][9] = segment[r][10];
                        break;
                    case TuningModel.FuelMixture.Leanest:
                        segment[r][9] = Math.Max(segment[r][9], segment[r][10]);
                        break;
                    case TuningModel.FuelMixture.Average:
                        segment[r][9] = (segment[r][9] + segment[r][10]) / 2f;
                        break;
                    case TuningModel.FuelMixture.Richest:
                        segment[r][9] = Math.Min(segment[r][9], segment[r][10]);
                        break;
                }
            }
            for (int r = 0; r < segment.Count; r++)
            {
                // The step in slots is aixr's value divided by the 0.1 slot width, at least 2.01.
                // A row with fewer than two steps left in its segment gets -2 instead: a value of
                // 0.5 gives a step of 5, kept at row 0 of 12 rows because 0 + 10 < 12.
                float step = Math.Max(2.01f, (float)(ChartHelper.aixr(config, (double)segment[r][0], (double)segment[r][3]) / 0.10000000149011612));
                if (r + step * 2f < (float)segment.Count)
                {
                    segment[r][16] = step;
                }
                else
                {
                    segment[r][16] = -2f;
                }
            }
        }
        foreach (List<float[]> segment in this.bmui())
        {
            for (int start = 0; start < segment.Count; start++)
            {
                // Walks forward from start, taking 0.1 / aixr per row, until the total reaches 1.
                // With aixr at 0.25 each row takes 0.4, so remaining goes 0.6, 0.2, -0.2 and end
                // stops at start + 3. If the segment ends first, the row is left as it was.
                float remaining = 1f;
                int end = start + 1;
                while (end < segment.Count)
                {
                    remaining -= 0.1f / (float)ChartHelper.aixr(config, (double)segment[end][0], (double)segment[end][3]);
                    // The negated test also stops the walk when remaining becomes NaN.
                    if (!(remaining > 0f))
                    {
                        // The window is half the walked length, at least 2, so walking 3 rows
                        // gives 2. The row is scored only if that many rows lie before start and
                        // after end.
                        int window = Math.Max((int)((double)(end - start) * 0.5), 2);
                        if (start - window >= 0 && end + window < segment.Count)
                        {
                            // Quality is the smallest of three margins: the relative range of
                            // column 7 around start against 0.2, the range of column 3 there
                            // against 3, and the range of column 9 from start to end + window
                            // against 0.1. Ranges of 0.05, 0.6 and 0.02 give margins of 0.75, 0.8
                            // and 0.8, so quality is 0.75; any margin at or below 0 rejects the
                            // row.
                            float spread = this.amid(segment, 7, start - window / 2, start + window / 2) / segment[start][7];
                            float change = this.amid(segment, 3, start - window / 2, start + window / 2);
                            float deviation = this.amid(segment, 9, start, end + window);
                            float quality = Enumerable.Min<float>(new float[]
                            {
                                        1f - spread / 0.2f,
                                        1f - change / 3f,
                                        1f - deviation / 0.1f
                            });
                            // Quality and length are stored even for a rejected row; GetSamples
                            // then drops the row by its quality.
                            segment[start][15] = quality;
                            segment[start][16] = Math.Max(2.01f, (float)(end - start));
                            if (quality <= 0f)
                            {
                                break;
                            }
                            // The mean of column 9 around end, clamped to 0.65 to 1.5, scales the
                            // sum of columns 7 and 8, and column 6 of the start row weights the
                            // result.
                            float factor = this.amie(segment, 9, end - window, end + window);
                            factor = Math.Clamp(factor, 0.65f, 1.5f);
                            float weight = segment[start][6];
                            segment[start][14] = (segment[start][7] + segment[start][8]) * factor * weight;
                            int count = this.bmum();
                            // Counts accepted rows; GetSampleCount returns this total.
                            this.amie(count + 1);
                        }
                        // For each start, only the first point where the total reaches 1 is tried,
                        // whether it was scored or not.
                        break;
                    }
                    else
                    {
                        end++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Training rows from the last amid(TrainingMode) call, returned by amid(); secondaryTable
    /// holds the held-out rows, returned by amie(). Both are null until that call.
    /// </summary>
    private TensorShuffler primaryTable;

    private TensorShuffler secondaryTable;

    /// <summary>
    /// Log column names in row order: entry i is column i of every binned row, and every log must
    /// contain all 17.
    /// </summary>
    public static readonly List<string> ColumnNames = new List<string>(new string[]
    {
            StringTable.vqk(2071146075),
            StringTable.vqk(2071146066),
            StringTable.vqk(2071146056),
            StringTable.vqk(2071146051),
            StringTable.vqk(2071146038),
            StringTable.vqk(2071146041),
            StringTable.vqk(2071146034),
            StringTable.vqk(2071146039),
            StringTable.vqk(2071146159),
            StringTable.vqk(2071146165),
            StringTable.vqk(2071146171),
            StringTable.vqk(2071146166),
            StringTable.vqk(2071146157),
            StringTable.vqk(2071146149),
            StringTable.vqk(2071146145),
            StringTable.vqk(2071146175),
            StringTable.vqk(2071146047)
    });

    /// <summary>
    /// Hold lengths per column, matched to ColumnNames by index.
    /// </summary>
    public static readonly List<int> HoldCounts = new List<int>(new int[]
    {
            2,
            25,
            3,
            2,
            20,
            5,
            25,
            25,
            2,
            2,
            2,
            2,
            2,
            2,
            2,
            1,
            3
    });

    private static readonly float[] Empty = new float[18];

    /// <summary>
    /// Segments of binned rows filled by the constructor; their row arrays are shared with each
    /// log's binned list.
    /// </summary>
    private List<List<float[]>> segments;

    /// <summary>
    /// Count of accepted rows, advanced through bmum and amie(int).
    /// </summary>
    private int counter;

    private int state;

    private float scale;

    public enum FuelMixture
    {
        Lambda1,
        Lambda2,
        Leanest,
        Average,
        Richest
    }

    private float[] rowWeights = new float[0];

    private void amid(List<List<float[]>> segments)
    {
        this.segments = segments;
    }

    private List<List<float[]>> bmui()
    {
        return this.segments;
    }

    /// <summary>
    /// The width of one time slot of the binned logs, in seconds.
    /// </summary>
    private float bmul()
    {
        return 0.1f;
    }

    /// <summary>
    /// A row is usable when every measured column (all before the three result columns) holds a
    /// value.
    /// </summary>
    private bool amid(float[] row)
    {
        for (int i = 0; i < TuningModel.ColumnNames.Count - 3; i++)
        {
            if (float.IsNaN(row[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The spread (largest less smallest value) of one column over the rows from first to last.
    /// </summary>
    private float amid(List<float[]> segment, int column, int first, int last)
    {
        // Both bounds are clamped to the segment, and an empty range gives 0 rather than the
        // starting extremes.
        first = Math.Max(first, 0);
        last = Math.Min(last, segment.Count - 1);
        float min = float.MaxValue;
        float max = float.MinValue;
        for (int i = first; i <= last; i++)
        {
            min = Math.Min(min, segment[i][column]);
            max = Math.Max(max, segment[i][column]);
        }
        return first <= last ? max - min : 0f;
    }

    /// <summary>
    /// The mean of one column over the rows from first to last.
    /// </summary>
    private float amie(List<float[]> segment, int column, int first, int last)
    {
        first = Math.Max(first, 0);
        last = Math.Min(last, segment.Count - 1);
        float sum = 0f;
        for (int i = first; i <= last; i++)
        {
            sum += segment[i][column];
        }
        // An empty range after clamping gives NaN.
        return first <= last ? sum / (float)(last - first + 1) : float.NaN;
    }

    private int bmum()
    {
        return this.counter;
    }

    private void amie(int count)
    {
        this.counter = count;
    }

    public int GetSampleCount()
    {
        return this.counter;
    }

    /// <summary>
    /// Rows that got a corrected airflow (column 14) with a positive quality (column 15).
    /// </summary>
    private IEnumerable<float[]> GetSamples()
    {
        // A row qualifies only with a quality in (0, 1] and a column 14 that is positive and not
        // NaN.
        return this.segments.SelectMany(segment => segment).Where(row => row[15] > 0f && row[15] <= 1f && !float.IsNaN(row[14]) && row[14] > 0f);
    }

    /// <summary>
    /// The largest magnitude of the row axis (0), slot 1, the MAF axis (2), the column axis (3)
    /// and the airflow (14): the network sees every value divided by these.
    /// </summary>
    public float[] GetScales()
    {
        int[] columns = new int[] { 0, 1, 2, 3, 14 };
        float[] scales = new float[columns.Length];
        for (int i = 0; i < scales.Length; i++)
        {
            // Starting at 1e-6 keeps every scale positive, so the divisions in amid(TrainingMode)
            // cannot be by zero; with no samples every scale stays 1e-6.
            scales[i] = 1e-6f;
        }
        foreach (float[] row in this.GetSamples())
        {
            for (int i = 0; i < columns.Length; i++)
            {
                scales[i] = Math.Max(scales[i], Math.Abs(row[columns[i]]));
            }
        }
        return scales;
    }

    /// <summary>
    /// How many samples fall nearest to each cell of a grid over the row axis (column 0) and the
    /// column axis (column 3).
    /// </summary>
    public double[,] GetSampleDensity(double[] rowAxis, double[] columnAxis)
    {
        double[,] density = new double[rowAxis.Length, columnAxis.Length];
        foreach (float[] row in this.GetSamples())
        {
            // Each sample counts once, in the cell nearest to both its column 0 and its column 3.
            density[TuningModel.Nearest(rowAxis, row[0]), TuningModel.Nearest(columnAxis, row[3])] += 1d;
        }
        return density;
    }

    /// <summary>
    /// How many samples fall nearest to each breakpoint of a MAF axis (column 2).
    /// </summary>
    public double[] GetSampleDensity(double[] axis)
    {
        double[] density = new double[axis.Length];
        foreach (float[] row in this.GetSamples())
        {
            density[TuningModel.Nearest(axis, row[2])] += 1d;
        }
        return density;
    }

    private static int Nearest(double[] axis, double value)
    {
        // Ties keep the earlier breakpoint. The axis needs at least one value whenever there are
        // samples, because index 0 is the first guess.
        int best = 0;
        for (int i = 1; i < axis.Length; i++)
        {
            if (Math.Abs(axis[i] - value) < Math.Abs(axis[best] - value))
            {
                best = i;
            }
        }
        return best;
    }

    /// <summary>
    /// Builds the network's rows for a mode: a VE row is (row axis, 0, 0, column axis) with the
    /// airflow, a MAF row (0, 0, MAF axis, 0) with the airflow times the row axis. Every fifth
    /// row is held back to measure the error.
    /// </summary>
    internal void amid(TrainingMode mode)
    {
        // Any mode other than the two named below adds both kinds of row for each sample.
        this.state = (int)mode;
        float[] scales = this.GetScales();
        List<float[]> features = new List<float[]>();
        List<float> labels = new List<float>();
        List<float> weights = new List<float>();
        foreach (float[] row in this.GetSamples())
        {
            if (mode != TrainingMode.MassAirflow)
            {
                features.Add(new float[] { row[0] / scales[0], 0f, 0f, row[3] / scales[3] });
                labels.Add(row[14] / scales[4]);
                weights.Add(row[15]);
            }
            if (mode != TrainingMode.VolumetricEfficiency)
            {
                features.Add(new float[] { 0f, 0f, row[2] / scales[2], 0f });
                labels.Add(row[14] * row[0] / (scales[4] * scales[0]));
                weights.Add(row[15]);
            }
        }
        List<int> train = new List<int>();
        List<int> hold = new List<int>();
        // Every fifth feature row (i = 4, 9, 14, ...) goes to the held-out set, so 12 rows give 10
        // for training and 2 held out. When both row kinds are built, a sample's two rows sit side
        // by side, so the split falls between rows, not between samples.
        for (int i = 0; i < features.Count; i++)
        {
            (i % 5 == 4 ? hold : train).Add(i);
        }
        this.primaryTable = TuningModel.ToShuffler(features, labels, train);
        this.secondaryTable = TuningModel.ToShuffler(features, labels, hold);
        // Weights follow the training rows in the same order as primaryTable; the held-out rows
        // keep no weights.
        this.rowWeights = train.Select(i => weights[i]).ToArray();
    }

    private static TensorShuffler ToShuffler(List<float[]> features, List<float> labels, List<int> rows)
    {
        // Four features per row, matching the 4-wide arrays built in amid(TrainingMode).
        float[] x = new float[rows.Count * 4];
        float[] y = new float[rows.Count];
        for (int i = 0; i < rows.Count; i++)
        {
            Array.Copy(features[rows[i]], 0, x, i * 4, 4);
            y[i] = labels[rows[i]];
        }
        return new TensorShuffler(TorchSharp.torch.tensor(x).reshape(rows.Count, 4), TorchSharp.torch.tensor(y).reshape(rows.Count, 1));
    }

    internal TensorShuffler amid()
    {
        // Null until amid(TrainingMode) has run; the same holds for amie().
        return this.primaryTable;
    }

    internal TensorShuffler amie()
    {
        return this.secondaryTable;
    }

    internal float[] bmuk()
    {
        // Empty until amid(TrainingMode) has run.
        return this.rowWeights;
    }
}
