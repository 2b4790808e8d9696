internal abstract class KeyBlob
{
}
