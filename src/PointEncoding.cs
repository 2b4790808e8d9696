internal class PointEncoding
{
}
