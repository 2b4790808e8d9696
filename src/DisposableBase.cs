internal abstract class DisposableBase
{
}
