using System;
using System.Collections.Generic;

internal static class Providers3
{
    private static class Providers4
    {
        public static Func<byte[]> factory;
    }

    /// <summary>
    /// One reference for each name, so every holder made with the same name shares it.
    /// </summary>
    private static readonly Dictionary<string, ObjectRef> Named = new Dictionary<string, ObjectRef>();

    public static ObjectRef Resolve(string name)
    {
        lock (Named)
        {
            if (!Named.TryGetValue(name, out ObjectRef reference))
            {
                reference = new ObjectRef();
                reference.handle = new PayloadBuffer();
                Named.Add(name, reference);
            }
            return reference;
        }
    }

    /// <summary>
    /// The sealed copy of an array of primitive values: its bytes.
    /// </summary>
    public static byte[] Seal(Array buffer)
    {
        byte[] payload = new byte[Buffer.ByteLength(buffer)];
        Buffer.BlockCopy(buffer, 0, payload, 0, payload.Length);
        return payload;
    }
}
