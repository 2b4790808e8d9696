internal class KeyBlobHolder
{
}
