internal abstract class CharacteristicInfo
{
}
