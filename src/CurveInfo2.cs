internal class CurveInfo2
{
}
