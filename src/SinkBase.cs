internal abstract class SinkBase
{
}
