/*
 * Key derivation that prefers Rfc2898DeriveBytes and switches to CounterKeyDerivation, over the
 * same password, salt and iterations, when the former cannot be built or its GetBytes throws. The
 * switch is recorded in a static volatile flag shared by all instances, so after one failure every
 * later instance and every later call goes straight to the fallback. Reset is not supported.
 */
using System;
using System.Security.Cryptography;

internal sealed class FallbackDeriveBytes : System.Security.Cryptography.DeriveBytes {
    private static volatile bool fallbackOnly;
    private System.Security.Cryptography.DeriveBytes inner;
    private readonly byte[] password;
    private readonly byte[] salt;
    private readonly int iterations;
    public FallbackDeriveBytes(byte[] password, byte[] salt, int iterations) {
        this.password = password;
        this.salt = salt;
        this.iterations = iterations;
        if (!fallbackOnly) {
            try {
                inner = new System.Security.Cryptography.Rfc2898DeriveBytes(password, salt, iterations);
            } catch {
                fallbackOnly = true;
            }
        }
        // This is reached when construction just threw, or when the flag was already set so no
        // attempt was made.
        if (inner == null) {
            inner = new CounterKeyDerivation(password, salt, iterations);
        }
    }
    public override byte[] GetBytes(int count) {
        byte[] result = null;
        if (!fallbackOnly) {
            try {
                result = inner.GetBytes(count);
            } catch {
                fallbackOnly = true;
            }
        }
        // On the switch the fallback is built from the original password, salt and iterations, so
        // its output starts from the beginning; later calls continue from it.
        if (result == null) {
            // An instance created before another instance set the flag still holds
            // Rfc2898DeriveBytes at this point and is switched here.
            if (!(inner is CounterKeyDerivation)) {
                inner = new CounterKeyDerivation(password, salt, iterations);
            }
            result = inner.GetBytes(count);
        }
        return result;
    }
    public override void Reset() {
        throw new System.NotSupportedException();
    }
}
