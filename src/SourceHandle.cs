internal abstract class SourceHandle
{
}
