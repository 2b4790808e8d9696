internal abstract class ParameterSetBase
{
}
