internal class SecretKeyMaterial
{
}
