/*
 * Copies another instance's settings field by field through its accessors, and Clone uses that
 * copy to make a new instance.
 */
using System;
using System.Collections.Generic;
using Org.BouncyCastle.Math;

internal sealed partial class CloneableParameters : KeyedBase<CertificateSummary>, ICloneable, chr
{
    private KeyBlock2 keyBlock;

    private DateTime? timestamp;

    private IList<Grammar> grammars;

    private BigInteger firstNumber;

    private BigInteger secondNumber;

    private Builder builder;

    private bool firstFlag;

    private bool secondFlag;

    private byte[] data;

    private bool thirdFlag;

    private BigInteger thirdNumber;

    /// <summary>
    /// Sets all eleven fields, each from one accessor of other. Values are stored exactly as the
    /// accessors return them, and nothing here copies them further.
    /// </summary>
    public CloneableParameters(CloneableParameters other)
    {
        keyBlock = other.__ne50fdcd5da3a6ae4a9e4ef5e();
        timestamp = other.azzl();
        grammars = other.bnns();
        firstNumber = other.bnnt();
        secondNumber = other.azzm();
        secondFlag = other.bnnx();
        firstFlag = other.bnnv();
        thirdNumber = other.bnny();
        builder = other.bnnu();
        thirdFlag = other.azzn();
        data = other.bnnw();
    }

    /// <summary>
    /// A field added to the class must also be set in the copy constructor, or clones will leave it
    /// at its default.
    /// </summary>
    public object Clone()
    {
        return new CloneableParameters(this);
    }
}
