internal sealed partial class KeyExchangeState : CipherBase, IReleasable
{
	private readonly Owner _owner;
	private readonly eyl _first;
	private readonly eyl _second;
	private readonly byte[] _firstBuffer;
	private readonly byte[] _secondBuffer;

	public KeyExchangeState(Owner owner, eyl first, eyl second)
	{
		// Throws fux with code 80 for an owner that fails guk.aylj, before any field is set.
		if (!guk.aylj(owner))
			throw new fux((short)80);

		_owner = owner;
		_first = first;
		_second = second;
		// Each buffer matches its digest's output size, and both exist before InitializeFirst and
		// InitializeSecond run.
		_firstBuffer = new byte[((IDigest2)_first).GetSize()];
		_secondBuffer = new byte[((IDigest2)_second).GetSize()];
		InitializeFirst();
		InitializeSecond();
	}
}
