/// <summary>
/// Holds two algorithm nodes with set flags. Both start flagged as default and take the
/// ConstantTypes first and second defaults.
/// </summary>
internal sealed class DomainParameterPair
{
    private DataNode firstAlgorithm;
    private DataNode secondAlgorithm;
    private bool firstSet;
    private bool secondSet;
    private DataNode firstDefault = ConstantTypes.FirstDefault;
    private DataNode secondDefault = ConstantTypes.SecondDefault;
    private bool firstIsDefault = true;
    private bool secondIsDefault = true;

    public DomainParameterPair()
    {
    }
}
