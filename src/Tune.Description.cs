/// <summary>
/// The tune's description (ASAP2) data series and writer.
/// </summary>
public sealed partial class Tune
{
    private NamedDataSeries series1;

    private NamedDataSeries series2;

    private NamedDataSeries series3;

    private NamedDataSeries series4;

    private NamedDataSeries series5;

    private NamedDataSeries series6;

    private NamedDataSeries series7;

    private NamedDataSeries series8;

    private NamedDataSeries series9;

    private NamedDataSeries series10;

    private NamedDataSeries series11;

    private NamedDataSeries series12;

    private PackageWriter packageWriter;
}
