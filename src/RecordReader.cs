internal class RecordReader
{
}
