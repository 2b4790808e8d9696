internal class LabelBase
{
}
