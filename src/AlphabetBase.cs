/// <summary>
/// Base of CharAlphabet.
/// </summary>
internal abstract class AlphabetBase
{
}
