/*
 * Base for password-based derivation that stores a password, a salt and an iteration count, either
 * given directly or read from an algorithm identifier's parameters; subclasses supply the member
 * that turns a string into a CodeBase.
 */
#nullable enable
using System;

internal abstract class KeyDerivationBase : KeyInfo
{
	public KeyDerivationBase(char[] array, byte[] array2, int timeCost)
	{
		// Cloned so that clearing or changing the caller's array later does not alter the stored
		// password.
		passwordChars = (char[])array.Clone();
		salt = ArrayHelper.bkyb(array2);
		iterations = timeCost;
	}

	public KeyDerivationBase(char[] array, ProviderWrapper algorithmIdentifier)
	{
		// Identifiers whose algorithm node fails the aymn check against ConstantTypes.rhp are
		// rejected before any parameters are parsed.
		if (!algorithmIdentifier.__nf713d530b0511590e4847cfa().aymn(ConstantTypes.rhp))
		{
			throw new ArgumentException("Algorithm identifier has incorrect parameters set in " + algorithmIdentifier.__nf713d530b0511590e4847cfa()?.ToString());
		}
		ByteRangeReader reader = ByteRangeReader.abns(algorithmIdentifier.__ne1148d256ef5d4e6074143ec().GetKey());
		passwordChars = (char[])array.Clone();
		// The salt is read first and the iteration count second, in the order the parameters hold
		// them.
		salt = reader.abns();
		iterations = BlockCount.ayet(reader.blwn());
	}

	public KeyDerivationBase(ReadOnlySpan<char> password, ReadOnlySpan<byte> salt, int timeCost)
	{
		passwordChars = password.ToArray();
		this.salt = salt.ToArray();
		iterations = timeCost;
	}

	public KeyDerivationBase(ReadOnlySpan<char> password, ProviderWrapper algorithmIdentifier)
	{
		if (!algorithmIdentifier.__nf713d530b0511590e4847cfa().aymn(ConstantTypes.rhp))
		{
			throw new ArgumentException("Algorithm identifier has incorrect parameters set in " + algorithmIdentifier.__nf713d530b0511590e4847cfa()?.ToString());
		}
		ByteRangeReader reader = ByteRangeReader.abns(algorithmIdentifier.__ne1148d256ef5d4e6074143ec().GetKey());
		passwordChars = password.ToArray();
		salt = reader.abns();
		iterations = BlockCount.ayet(reader.blwn());
	}

	internal abstract CodeBase __n084eafbe35712a7b0d14e4f0(string str);

	internal readonly char[] passwordChars;

	internal readonly byte[] salt;

	internal readonly int iterations;
}
