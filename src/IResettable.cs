/// <summary>
/// A generator of an OpenPGP output stream: Reset closes the stream it opened (finishing its
/// packet) so the generator can open another.
/// </summary>
internal interface IResettable
{
    void Reset();
}
