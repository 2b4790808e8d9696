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

internal sealed partial class SynchronizedRandom : KeyBuffer
{
	private readonly bool _predictionResistant;
	private readonly KeyBuffer _inner;
	private readonly CipherState _state;

	internal SynchronizedRandom(KeyBuffer inner, CipherState state, bool predictionResistant) : base((CounterStreamBase)null)
	{
		_inner = inner;
		_state = state;
		_predictionResistant = predictionResistant;
	}

	public override void NextBytes(byte[] buffer)
	{
		NextBytes(buffer, 0, buffer.Length);
	}

	public override void NextBytes(Span<byte> buffer)
	{
		// Generation and reseeding run under one lock so that no other caller can draw between
		// them.
		lock (this)
		{
			// A negative result means the state needs a reseed, and generation then runs once
			// more.
			if (_state.Generate(buffer, _predictionResistant) < 0)
			{
				_state.Reseed();
				_state.Generate(buffer, _predictionResistant);
			}
		}
	}
}
