using System;
using System.Security.Cryptography;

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
