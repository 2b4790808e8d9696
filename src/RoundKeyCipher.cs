using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal sealed class RoundKeyCipher : btw
{
    public RoundKeyCipher(byte[] key)
    {
        // 640 bytes is 10 rounds of 64 bytes.
        byte[] array = new byte[640];
        this.nwx(key, 0, key.Length);
        this.bker(array, 0, array.Length);
        this.slx = new ulong[10][];
        this.sly = new uint[10][];
        for (int i = 0; i < 10; i++)
        {
            this.slx[i] = new ulong[8];
            this.sly[i] = new uint[8];
            // Round i reads 8 uints, which is 32 bytes, starting at i * 32, so these tables come
            // only from the first 320 bytes.
            btw.smb(this.sly[i], array, i << 5);
            // Round i reads 8 ulongs, which is 64 bytes, starting at i * 64. Together they span
            // the whole 640-byte array.
            btw.smb(this.slx[i], array, i << 6);
        }
    }
}
