internal abstract class KeyMaterial
{
}
