internal abstract class DataSource2
{
}
