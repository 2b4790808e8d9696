using App.Charting;

/// <summary>
/// The browse model's access-level check: parameters above the active access level of the user
/// preferences are kept out of the browse lists.
/// </summary>
public sealed partial class Dashboard
{
    /// <summary>
    /// Names of the tune's measurements that the active access level hides.
    /// </summary>
    private System.Collections.Generic.HashSet<string> hiddenParameters = new System.Collections.Generic.HashSet<string>();

    /// <summary>
    /// Rechecks the measurements of the tune (null: the dashboard's own) against the active access
    /// level; called when that level changes.
    /// </summary>
    public void CheckParametersMaxAccessLevelCondition(Tune source)
    {
        source ??= tune;
        System.Collections.Generic.HashSet<string> hidden = new System.Collections.Generic.HashSet<string>();
        if (source != null)
        {
            int level = MainWindow2.GetUserPreferences().ActiveAccessLevel;
            foreach (MeasurementInfo measurement in source.GetMeasurements().Values)
            {
                if (measurement.AccessLevel > level)
                {
                    hidden.Add(measurement.Name);
                }
            }
        }
        hiddenParameters = hidden;
    }
}
