/// <summary>
/// Base of the named-parameter handlers that the identifier registries hand out, one shared
/// instance per handler class.
/// </summary>
internal abstract class ProfileHandlerBase
{
}
