internal abstract class SingletonBase
{
}
