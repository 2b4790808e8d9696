using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;

internal sealed class KeyPairEntry : Entry
{
    /// <summary>
    /// Construct a key pair from separately encoded public and private key info.
    /// </summary>
    internal KeyPairEntry(
        IFieldFactory  privateKey,
        CurvePoint privateEncoding,
        CurvePoint publicEncoding)
            : base(privateKey, privateEncoding, publicEncoding)
    {
        // The encodings are all-or-nothing. Passing exactly one of them throws before any
        // consistency check runs.
        if ((privateEncoding == null) != (publicEncoding == null))
            throw new System.ArgumentException($"'{nameof(privateEncoding)}' and '{nameof(publicEncoding)}' must both be null, or both be non-null");
        if (privateEncoding != null)
        {
            // The pair is checked against each other only when both are present. The private key
            // is checked as well only when it is also given.
            ArrayKeyWrapper.jjm(privateEncoding, publicEncoding);
            if (privateKey != null)
            {
                ArrayKeyWrapper.jjm(privateEncoding, privateKey.__nf7df4dcdb31145ab83df9766());
            }
        }
    }
}
