/*
 * Fixes the parameters of a signature scheme over vectors of polynomials for one of three
 * strengths, 2, 3 or 5, and picks one of two digests. The constructor first sets the per-strength
 * constants in a switch, then derives the packed byte sizes of the public key, secret key and
 * signature from them, and last counts the digest blocks that cover a gamma1-sized buffer. The
 * setters are private and the constructor calls them; other code reads the values through the
 * internal getters and the aliases at the end.
 */
using System;

internal sealed partial class Config
{
	private int mode;

	private KeyBuffer random;

	private int k;

	private int l;

	private int eta;

	private int tau;

	private int beta;

	private int gamma1;

	private int gamma2;

	private int omega;

	private int cTildeBytes;

	private int polyVecHPackedBytes;

	private int polyZPackedBytes;

	private int polyW1PackedBytes;

	private int polyEtaPackedBytes;

	private int publicKeyBytes;

	private int secretKeyBytes;

	private int signatureBytes;

	private int gamma1Blocks;

	private DigestBase2 digest;

	internal Config(int mode, KeyBuffer random, bool useAlternate)
	{
		// Mode is stored first because the switch reads it back through GetMode.
		SetMode(mode);
		SetRandom(random);
		switch (GetMode())
		{
		// Any mode other than 2, 3 or 5 throws before a digest is chosen.
		default:
			throw new ArgumentException("Unsupported key strength: " + mode);
		case 2:
			SetK(4);
			SetL(4);
			SetEta(2);
			SetTau(39);
			SetBeta(78);
			SetGamma1(131072);
			SetGamma2(95232);
			SetOmega(80);
			SetPolyZPackedBytes(576);
			SetPolyW1PackedBytes(192);
			SetPolyEtaPackedBytes(96);
			SetCTildeBytes(32);
			break;
		case 3:
			SetK(6);
			SetL(5);
			SetEta(4);
			SetTau(49);
			SetBeta(196);
			SetGamma1(524288);
			SetGamma2(261888);
			SetOmega(55);
			SetPolyZPackedBytes(640);
			SetPolyW1PackedBytes(128);
			SetPolyEtaPackedBytes(128);
			SetCTildeBytes(48);
			break;
		case 5:
			SetK(8);
			SetL(7);
			SetEta(2);
			SetTau(60);
			SetBeta(120);
			SetGamma1(524288);
			SetGamma2(261888);
			SetOmega(75);
			SetPolyZPackedBytes(640);
			SetPolyW1PackedBytes(128);
			SetPolyEtaPackedBytes(96);
			SetCTildeBytes(64);
			break;
		}
		// The digest must exist before the block count below, which divides by its stream block
		// size.
		if (useAlternate)
		{
			SetDigest(new DigestBase2.SecondaryDigest());
		}
		else
		{
			SetDigest(new DigestBase2.PrimaryDigest());
		}
		// Omega bytes plus one per row: mode 2 gives 80 + 4 = 84, mode 3 gives 55 + 6 = 61.
		SetPolyVecHPackedBytes(GetOmega() + GetK());
		// Mode 2 gives 32 + 4 × 320 = 1312 bytes; mode 5 gives 32 + 8 × 320 = 2592.
		SetPublicKeyBytes(32 + GetK() * 320);
		// Mode 2 gives 128 + 4 × 96 + 4 × 96 + 4 × 416 = 2560 bytes; mode 3 gives 128 + 5 × 128 +
		// 6 × 128 + 6 × 416 = 4032.
		SetSecretKeyBytes(128 + GetL() * GetPolyEtaPackedBytes() + GetK() * GetPolyEtaPackedBytes() + GetK() * 416);
		// Uses the H size set just above, so that line must come first; mode 2 gives 32 + 4 × 576
		// + 84 = 2420 bytes, mode 3 gives 48 + 5 × 640 + 61 = 3309.
		SetSignatureBytes(GetCTildeBytes() + GetL() * GetPolyZPackedBytes() + GetPolyVecHPackedBytes());
		// Ceiling division counts the stream blocks needed to cover 576 or 640 bytes, the packed z
		// sizes for the two gamma1 values; with 100-byte blocks, (640 + 99) / 100 = 7, the last
		// block partly used.
		if (GetGamma1() == 131072)
		{
			SetGamma1Blocks((576 + GetDigest().StreamBlockBytes - 1) / GetDigest().StreamBlockBytes);
		}
		else if (GetGamma1() == 524288)
		{
			SetGamma1Blocks((640 + GetDigest().StreamBlockBytes - 1) / GetDigest().StreamBlockBytes);
		}
		else
		{
			throw new ArgumentException("unknown buffer size for JH");
		}
	}

	private void SetMode(int value)
	{
		mode = value;
	}

	internal int GetMode()
	{
		return mode;
	}

	private void SetRandom(KeyBuffer value)
	{
		random = value;
	}

	private void SetK(int value)
	{
		k = value;
	}

	internal int GetK()
	{
		return k;
	}

	private void SetL(int value)
	{
		l = value;
	}

	internal int GetL()
	{
		return l;
	}

	private void SetEta(int value)
	{
		eta = value;
	}

	private void SetTau(int value)
	{
		tau = value;
	}

	private void SetBeta(int value)
	{
		beta = value;
	}

	private void SetGamma1(int value)
	{
		gamma1 = value;
	}

	internal int GetGamma1()
	{
		return gamma1;
	}

	private void SetGamma2(int value)
	{
		gamma2 = value;
	}

	private void SetOmega(int value)
	{
		omega = value;
	}

	internal int GetOmega()
	{
		return omega;
	}

	private void SetCTildeBytes(int value)
	{
		cTildeBytes = value;
	}

	internal int GetCTildeBytes()
	{
		return cTildeBytes;
	}

	private void SetPolyVecHPackedBytes(int value)
	{
		polyVecHPackedBytes = value;
	}

	internal int GetPolyVecHPackedBytes()
	{
		return polyVecHPackedBytes;
	}

	private void SetPolyZPackedBytes(int value)
	{
		polyZPackedBytes = value;
	}

	internal int GetPolyZPackedBytes()
	{
		return polyZPackedBytes;
	}

	private void SetPolyW1PackedBytes(int value)
	{
		polyW1PackedBytes = value;
	}

	private void SetPolyEtaPackedBytes(int value)
	{
		polyEtaPackedBytes = value;
	}

	internal int GetPolyEtaPackedBytes()
	{
		return polyEtaPackedBytes;
	}

	private void SetPublicKeyBytes(int value)
	{
		publicKeyBytes = value;
	}

	private void SetSecretKeyBytes(int value)
	{
		secretKeyBytes = value;
	}

	private void SetSignatureBytes(int value)
	{
		signatureBytes = value;
	}

	private void SetGamma1Blocks(int value)
	{
		gamma1Blocks = value;
	}

	private void SetDigest(DigestBase2 value)
	{
		digest = value;
	}

	internal DigestBase2 GetDigest()
	{
		return digest;
	}

	/// <summary>
	/// Rows of the public matrix (k).
	/// </summary>
	internal int ahnn()
	{
		return k;
	}

	/// <summary>
	/// Columns of the public matrix (l).
	/// </summary>
	internal int ahno()
	{
		return l;
	}

	/// <summary>Polynomials in the secret vector s1 (l).</summary>
	internal int ColumnCount() => GetL();

	/// <summary>Polynomials in s2 and t (k).</summary>
	internal int RowCount() => GetK();

	/// <summary>Bytes of one eta-packed polynomial.</summary>
	internal int PackedEtaBytes() => GetPolyEtaPackedBytes();
}
