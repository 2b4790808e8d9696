internal class Settings2
{
}
