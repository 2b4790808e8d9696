/*
 * Adapts a given random number generator to a random source: each NextBytes overload fills the
 * buffer from it, the seeding methods ignore their input, and Dispose disposes the generator.
 */
using System;
using System.Security.Cryptography;

internal sealed class RandomSourceHolder : CounterStreamBase, IDisposable
{
	public void AddSeedMaterial(byte[] seed)
	{
		// The system generator seeds itself.
	}

	public void AddSeedMaterial(ReadOnlySpan<byte> seed)
	{
	}

	public void AddSeedMaterial(long seed)
	{
	}

	public void NextBytes(byte[] bytes) => _generator.GetBytes(bytes);

	/// <summary>
	/// start and len choose the part of bytes that gets filled.
	/// </summary>
	public void NextBytes(byte[] bytes, int start, int len) => _generator.GetBytes(bytes, start, len);

	public void NextBytes(Span<byte> bytes) => _generator.GetBytes(bytes);

	private readonly RandomNumberGenerator _generator;

	public RandomSourceHolder(RandomNumberGenerator generator)
	{
		_generator = generator ?? throw new ArgumentNullException(StringTable.Get(2071043333));
	}

	public void Dispose()
	{
		_generator.Dispose();
		GC.SuppressFinalize(this);
	}
}
