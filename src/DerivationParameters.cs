internal class DerivationParameters
{
}
