internal abstract class VersionBase
{
}
