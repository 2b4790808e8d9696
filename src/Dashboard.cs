/// <summary>
/// The browse model of the open tune (the parameter browser's node lists), made for each tune
/// the main window opens. Only the constructor the main window calls is written here.
/// </summary>
public sealed partial class Dashboard
{
    private readonly Tune tune;

    public Dashboard(Tune tune)
    {
        this.tune = tune;
    }
}
