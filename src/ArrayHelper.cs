internal class ArrayHelper
{
}
