internal abstract class Observer
{
}
