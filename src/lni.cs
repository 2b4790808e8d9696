using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;

/// <summary>
/// Only the algorithm identifier is required. Every other part may be null and is then stored as
/// null.
/// </summary>
internal sealed class SignatureParameters : AdapterBase
{
    private readonly PairedBinding AlgorithmIdentifier;
    private readonly NumberWrapper PrivateKey;
    private readonly Projection Curve;
    private readonly Item3 X;
    private readonly TextValue2 PublicKey;
    private readonly Item3 KdfParameters;
    public SignatureParameters(
        PairedBinding  algorithmIdentifier,
        Org.BouncyCastle.Math.BigInteger d,
        Projection     curve,
        Item3          x,
        string         publicKey,
        Item3          kdfParameters)
    {
        this.AlgorithmIdentifier = algorithmIdentifier
            ?? throw new System.ArgumentNullException(nameof(algorithmIdentifier));
        // A null d leaves PrivateKey null instead of wrapping a null number.
        this.PrivateKey = d == null ? null : new NumberWrapper(d);
        this.X = x;
        // Every non-null public key is wrapped with the flag set to true. A null string leaves
        // PublicKey null.
        this.PublicKey = publicKey == null ? null : new TextValue2(publicKey, true);
        this.Curve = curve;
        this.KdfParameters = kdfParameters;
    }
}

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

/// <summary>
/// v, kdfParameters and context are required. The remaining parts may be null.
/// </summary>
internal sealed class ValidationContext : AdapterBase
{
    private readonly NumberWrapper V;
    private readonly ProviderWrapper W;
    private readonly Grammar PrivateKey;
    private readonly Pair4 Curve;
    private readonly Grammar PublicKey;
    private readonly ExpressionSource KdfParameters;
    private readonly ExtensionTable Param;
    private readonly ChangeTracker Context;
    public ValidationContext(
        NumberWrapper    v,
        ProviderWrapper  w,
        Grammar privateKey,
        Pair4            curve,
        Grammar publicKey,
        ExpressionSource kdfParameters,
        ExtensionTable param,
        ChangeTracker context)
    {
        this.V = v ?? throw new System.ArgumentNullException(nameof(v));
        this.W = w;
        this.PrivateKey = privateKey;
        this.Curve = curve;
        this.PublicKey = publicKey;
        this.KdfParameters = kdfParameters ?? throw new System.ArgumentNullException(nameof(kdfParameters));
        this.Param = param;
        this.Context = context ?? throw new System.ArgumentNullException(nameof(context));
    }
}

internal sealed class KeyContext2 : AdapterBase
{
    private readonly ProtocolParameters PrivateKey;
    private readonly ProviderWrapper PublicKey;
    private readonly ChangeTracker Context;
    public KeyContext2(
        ProtocolParameters privateKey,
        ProviderWrapper    publicKey,
        ChangeTracker context)
    {
        // The three arguments are checked in order, so the exception names the first null one.
        this.PrivateKey = privateKey ?? throw new System.ArgumentNullException(nameof(privateKey));
        this.PublicKey = publicKey ?? throw new System.ArgumentNullException(nameof(publicKey));
        this.Context = context ?? throw new System.ArgumentNullException(nameof(context));
    }
}

internal sealed class ResourceEntry : CodecBase
{
    #region Fields

    private string m_type;
    private bool m_dataByteArray = false;
    private bool m_dataDoubleArray = false;
    /// <summary>
    /// Starts as a shared empty array rather than null.
    /// </summary>
    private Frame[] m_sizeArrayGroup = System.Array.Empty<Frame>();
    private int m_sizeArrayRow = -1;
    private int m_sizeArrayCol = -1;

    #endregion

    public ResourceEntry()
    {
    }
}

internal sealed class ReportingTask : JobBase<Result2<int>>
{
    public System.Collections.Generic.IList<CustomerRecord> itemList;

    public ReportingTask(ILogger logger, IProgress<Tuple<int, string>> progress)
        : base(RunVirtualized, logger, progress)
    {
    }

    private static void RunVirtualized(
        ref string name,
        ref ContextHolder context,
        ref LogOptions options,
        ref ILogger logger,
        ref IProgress<Tuple<int, string>> progress,
        ILogger defaultLogger,
        IProgress<Tuple<int, string>> defaultProgress)
    {
        // Slots follow the parameter order, and the dispatcher reads and may replace them by
        // index.
        object[] arguments = new object[7];
        arguments[0] = name;
        arguments[1] = context;
        arguments[2] = options;
        arguments[3] = logger;
        arguments[4] = progress;
        arguments[5] = defaultLogger;
        arguments[6] = defaultProgress;
        DispatchTableBuilder dispatcher = LocalPool.Do();
        Stream code = LocalPool.airt();
        try
        {
            dispatcher.bolk(code, "?FI5KZEpdo", arguments);
        }
        finally
        {
            // Copying back in finally means the ref arguments reflect any changes even if the call
            // throws. Only the first five slots are copied back; the two defaults are input only.
            name = (string)arguments[0];
            context = (ContextHolder)arguments[1];
            options = (LogOptions)arguments[2];
            logger = (ILogger)arguments[3];
            progress = (IProgress<Tuple<int, string>>)arguments[4];
        }
    }
}
