internal abstract class PayloadBase
{
}
