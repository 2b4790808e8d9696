internal class ModelSource
{
}
