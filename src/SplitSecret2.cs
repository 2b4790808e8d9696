internal class SplitSecret2
{
}
