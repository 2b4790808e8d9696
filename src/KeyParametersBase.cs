internal abstract class KeyParametersBase
{
}
