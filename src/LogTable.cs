using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public sealed partial class LogTable
{
    /// <summary>
    /// The rows of the log, one value per header.
    /// </summary>
    public List<double[]> bleh()
    {
        return this.rows;
    }

    /// <summary>
    /// Remembers the file the log was read from.
    /// </summary>
    private void vuo(string fileName)
    {
        this.sourceName = fileName;
    }

    private string vup()
    {
        return System.IO.Path.GetFileName(this.sourceName);
    }
}

public sealed partial class LogTable
{
	public int ValueColumn;

	public double LastValue;

	private string sourceName = ResponseCacheTables.zeu(510045218);

	private System.Collections.Generic.List<double[]> rows = new System.Collections.Generic.List<double[]>();

	public string[] Headers = new string[0];

	public System.Collections.Generic.Dictionary<string, int> ColumnIndex = new System.Collections.Generic.Dictionary<string, int>();

	public object SyncRoot = new object();

	public LogTable()
	{
	}

	/// <summary>
	/// Loads a log from disk and builds the column index, the row table and LastValue. Every
	/// failure throws, so a constructed instance always holds at least one row.
	/// </summary>
	public LogTable(string dsvPath)
	{
		int i;
		string[] array;
		int j;
		int num;
		// The file type is chosen by extension only, compared after lower-casing; any other
		// extension reaches the default case and throws.
		if (dsvPath.ToLower().EndsWith(ResponseCacheTables.zeu(1738364212)))
		{
			num = 1;
		}
		else if (dsvPath.ToLower().EndsWith(ResponseCacheTables.zeu(1391681430)))
		{
			num = 2;
		}
		else
		{
			num = 0;
		}
		switch (num)
		{
		case 1:
			array = File.ReadAllLines(dsvPath);
			break;
		case 2:
			using (FileStream fileStream = new FileStream(dsvPath, FileMode.Open, FileAccess.Read))
			{
				using (ICSharpCode.SharpZipLib.GZip.GZipInputStream gzipInputStream = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(fileStream))
				{
					ICSharpCode.SharpZipLib.Tar.TarInputStream tarInputStream = new ICSharpCode.SharpZipLib.Tar.TarInputStream(gzipInputStream);
					ICSharpCode.SharpZipLib.Tar.TarEntry nextEntry = tarInputStream.GetNextEntry();
					// Only the first entry of the archive is read, and it must carry the expected
					// name ending; a later matching entry is never looked at.
					if (nextEntry == null || !nextEntry.Name.EndsWith(ResponseCacheTables.zeu(1261452585)))
					{
						throw new Exception(ResponseCacheTables.zeu(1581902666));
					}
					using (MemoryStream memoryStream = new MemoryStream())
					{
						tarInputStream.CopyEntryContents(memoryStream);
						// The entry is decoded as ASCII, so bytes above 127 become replacement
						// characters before splitting into lines.
						array = System.Text.RegularExpressions.Regex.Split(System.Text.Encoding.ASCII.GetString(memoryStream.ToArray()), ResponseCacheTables.zeu(694356604));
					}
					tarInputStream.Close();
				}
			}
			// Runs only for the archive case, after the streams above have been closed.
			vuo(dsvPath);
			break;
		default:
			throw new Exception(ResponseCacheTables.zeu(1486062819));
		}
		// Lines before the header marker are preamble and are skipped; if the marker is never
		// found the constructor throws.
		for (i = 0; i < array.Length && !array[i].StartsWith(ResponseCacheTables.zeu(34321196)); i++)
		{
		}
		if (i >= array.Length)
		{
			throw new Exception();
		}
		ValueColumn = -1;
		// The header list is the line directly after the header marker, so a marker on the last
		// line throws IndexOutOfRangeException. Leading and trailing commas are trimmed first, so
		// a trailing comma does not create an empty column name.
		Headers = array[i + 1].Trim(',').Split(',');
		ColumnIndex = new System.Collections.Generic.Dictionary<string, int>();
		for (j = 0; j < Headers.Length; j++)
		{
			if (Headers[j] == ResponseCacheTables.zeu(806795279))
			{
				ValueColumn = j;
			}
			// Duplicate column names are rejected, which keeps every name in ColumnIndex mapped to
			// exactly one position in each row.
			if (ColumnIndex.ContainsKey(Headers[j]))
			{
				ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(1453920262));
				throw new Exception();
			}
			ColumnIndex.Add(Headers[j], j);
		}
		// A log without the value column is refused outright, so after construction ValueColumn is
		// always a valid index into every row.
		if (ValueColumn == -1)
		{
			ErrorLog.ErrorLogger.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(424587110));
			throw new Exception();
		}
		// This second scan resumes from the header marker rather than from the top, so the data
		// marker must come after it in the file.
		while (i < array.Length && !array[i].StartsWith(ResponseCacheTables.zeu(603888697)))
		{
			i++;
		}
		if (i >= array.Length)
		{
			throw new Exception();
		}
		// Parsing starts on the line after the data marker; blank lines are skipped and never
		// become rows.
		for (i++; i < array.Length; i++)
		{
			if (!string.IsNullOrEmpty(array[i]))
			{
				double[] array2 = new double[Headers.Length];
				string[] array3 = array[i].Split(',');
				for (int j2 = 0; j2 < Headers.Length; j2++)
				{
					// A row with fewer fields than Headers throws IndexOutOfRangeException here
					// rather than being padded; extra fields past Headers.Length are ignored.
					// Unparsable fields become NaN so one bad cell keeps the row.
					if (!double.TryParse(array3[j2], out array2[j2]))
					{
						array2[j2] = double.NaN;
					}
				}
				rows.Add(array2);
			}
		}
		// The last parsed row supplies LastValue; if no non-empty line follows the data marker,
		// rows is empty and the index -1 throws ArgumentOutOfRangeException.
		LastValue = rows[rows.Count - 1][ValueColumn];
	}

	public string LogFileName
	{
		get
		{
			return vup();
		}
	}
}
