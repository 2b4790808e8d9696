internal abstract class AddressBase
{
}
