internal interface IKeyMaterial
{
}
