internal abstract class ModeBase
{
}
