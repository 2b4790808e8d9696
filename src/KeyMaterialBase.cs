internal abstract class KeyMaterialBase
{
}
