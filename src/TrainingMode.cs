/// <summary>
/// Which tables a training job learns from the logs: the VE grid, the MAF curve, or both at once.
/// </summary>
internal enum TrainingMode
{
    VolumetricEfficiency,
    MassAirflow,
    Combined
}
