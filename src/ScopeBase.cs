internal abstract class ScopeBase
{
}
