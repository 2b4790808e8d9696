using System;

/// <summary>
/// Nonce and tag lengths of the OpenPGP AEAD modes: EAX uses a 16-byte nonce, OCB 15, GCM 12; all
/// use a 16-byte tag.
/// </summary>
internal static class AeadLengths
{
    internal static int GetIvLength(CipherParameters2 mode)
    {
        switch (mode)
        {
            case CipherParameters2.Eax:
                return 16;
            case CipherParameters2.Ocb:
                return 15;
            case CipherParameters2.Gcm:
                return 12;
            default:
                throw new ArgumentException("unknown AEAD algorithm: " + mode, nameof(mode));
        }
    }

    internal static int GetTagLength(CipherParameters2 mode)
    {
        switch (mode)
        {
            case CipherParameters2.Eax:
            case CipherParameters2.Ocb:
            case CipherParameters2.Gcm:
                return 16;
            default:
                throw new ArgumentException("unknown AEAD algorithm: " + mode, nameof(mode));
        }
    }
}
