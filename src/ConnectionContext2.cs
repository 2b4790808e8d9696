/*
 * Holds a set of validated, read-only values and exposes three of them under other names: Version,
 * SerialNumber and Issuer. The constructor does all the checking, and nothing can change after
 * construction.
 */
using System;

internal sealed class ConnectionContext2
    : AdapterBase
{
	private readonly NumberWrapper          type;
	private readonly NumberWrapper          isCritical;
	private readonly ProviderWrapper hashedData;
	private readonly Grammar         unhashedData;
	private readonly Pair4             keyAlgorithm;
	private readonly Grammar         fingerprint;
	private readonly ExpressionSource       publicKeyAlgorithm;
	private readonly ChangeTracker              signature;
	private readonly ChangeTracker              signatureEncoding;
	private readonly ExtensionTable                 create;
	private readonly BaseWrapper2         reserved;

    public ConnectionContext2(
		NumberWrapper            type,
		NumberWrapper            isCritical,
		ProviderWrapper        hashedData,
		Grammar    unhashedData,
		Pair4 keyAlgorithm,
		Grammar            fingerprint,
		ExpressionSource     publicKeyAlgorithm,
		ChangeTracker         signature,
		ChangeTracker              signatureEncoding,
		ExtensionTable                create)
	{
		// A null type is replaced with NumberWrapper.Zero rather than rejected, so Version then
		// reports 1.
		this.type = type ?? NumberWrapper.Zero;
		// The next six arguments, from isCritical to publicKeyAlgorithm, are required. Each null
		// one throws, named after its parameter.
		this.isCritical = isCritical ?? throw new ArgumentNullException(nameof(isCritical));
		this.hashedData = hashedData ?? throw new ArgumentNullException(nameof(hashedData));
		this.unhashedData = unhashedData ?? throw new ArgumentNullException(nameof(unhashedData));
		this.keyAlgorithm = keyAlgorithm ?? throw new ArgumentNullException(nameof(keyAlgorithm));
		this.fingerprint = fingerprint ?? throw new ArgumentNullException(nameof(fingerprint));
		this.publicKeyAlgorithm = publicKeyAlgorithm ?? throw new ArgumentNullException(nameof(publicKeyAlgorithm));
		// signature, signatureEncoding and create may be null; they are stored without a check.
		this.signature = signature;
		this.signatureEncoding = signatureEncoding;
		this.create = create;

		// This check runs after the null checks, so a null unhashedData reports
		// ArgumentNullException, not this emptiness error.
		if (this.unhashedData.IsEmpty())
			throw new ArgumentException("empty unhashed data");

		reserved = null;
	}

    public int Version
    {
		get
		{
			ConnectionContext2 self = this;

			// Adds one to the stored value, so a type of 0 gives Version 1 and a type of 2 gives
			// Version 3.
			return self.type.IntValue() + 1;
		}
    }

	/// <summary>
	/// Returns the value passed as isCritical.
	/// </summary>
	public NumberWrapper SerialNumber => isCritical;

	/// <summary>
	/// Returns the value passed as unhashedData.
	/// </summary>
	public Grammar Issuer => unhashedData;
}
