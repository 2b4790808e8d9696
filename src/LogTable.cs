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
