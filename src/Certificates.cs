/*
 * Gives a certificate-like key block value equality, a cached hash and a readable multi-line dump.
 * Equals takes cheap exits first: same reference, wrong type, differing cached hashes, or, when
 * either side's payload field is unset, differing file identifiers; only then does it compare the
 * encoded payload bytes. GetHashCode hashes those same encoded bytes and caches the result in
 * volatile fields, so equal blocks get equal hashes. ToString reads version, serial number,
 * issuer, validity, subject, public key, signature algorithm, signature and extensions through the
 * accessors.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed partial class KeyBlock2 : VersionBase
{
	private readonly CertificateFile _file;
	private readonly byte[] _data;
	private readonly ValueDescriptor _descriptor;
	private readonly bool[] _flags;
	private string _text;
	private KeyMaterial _keyMaterial;
	private KeyBlock2.EncodedPayload _payload;
	/// <summary>
	/// _hash means something only once this flag is true; GetHashCode sets the flag after writing
	/// _hash, so a reader that sees true also sees the stored hash.
	/// </summary>
	private volatile bool _hashValid;
	private volatile int _hash;

	public int Version => _file.Version;

	public override bool Equals(object obj)
	{
		if (ReferenceEquals(this, obj))
		{
			return true;
		}
		if (!(obj is KeyBlock2 other))
		{
			return false;
		}
		// Different cached hashes prove the encodings differ, because both come from the encoded
		// bytes; equal hashes prove nothing, so the byte comparison below still runs.
		if (_hashValid && other._hashValid)
		{
			if (_hash != other._hash)
			{
				return false;
			}
		}
		else if (_payload == null || other._payload == null)
		{
			// When either side's payload field is still unset, a differing identifier ends the
			// check early; a null identifier skips this test and leaves the decision to the bytes.
			ChangeTracker identifier = _file.GetIdentifier();
			if (identifier != null)
			{
				if (!identifier.Matches((CertificateIdentifier)other._file.GetIdentifier()))
				{
					return false;
				}
			}
		}
		byte[] encoded = GetPayload().GetEncoded();
		byte[] otherEncoded = other.GetPayload().GetEncoded();
		// A null encoding on either side counts as unequal, even when both blocks lack one.
		if (encoded != null && otherEncoded != null)
		{
			return ArrayHelper.AreEqual(encoded, otherEncoded);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Two threads may both compute the hash at once, but they work from the same bytes and
		// store the same value.
		if (!_hashValid)
		{
			byte[] encoded = GetPayload().GetEncoded();
			_hash = ArrayHelper.GetArrayHashCode(encoded);
			_hashValid = true;
		}
		return _hash;
	}

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder(StringTable.Get(2070990647));
		builder.Append(Version).AppendLine();
		builder.Append(StringTable.Get(2070990033)).Append(GetSerialNumber()).AppendLine();
		builder.Append(StringTable.Get(2070990067)).Append(GetIssuer()).AppendLine();
		builder.Append(StringTable.Get(2070989981)).Append(GetNotBefore()).AppendLine();
		builder.Append(StringTable.Get(2070990015)).Append(GetNotAfter()).AppendLine();
		builder.Append(StringTable.Get(2070989913)).Append(GetSubject()).AppendLine();
		builder.Append(StringTable.Get(2070989947)).Append(GetPublicKey()).AppendLine();
		builder.Append(StringTable.Get(2070989925)).Append(GetSignatureAlgorithmName()).AppendLine();
		byte[] signature = GetSignature();
		// The signature is printed as hex in rows of 20 bytes: a 50-byte signature gives bytes
		// 0-19 here, then 20-39 and 40-49 from the loop.
		builder.Append(StringTable.Get(2070989831)).AppendLine(ByteCodec.ToHexString(signature, 0, 20));
		for (int offset = 20; offset < signature.Length; offset += 20)
		{
			int length = Math.Min(20, signature.Length - offset);
			builder.Append(StringTable.Get(2070989857)).AppendLine(ByteCodec.ToHexString(signature, offset, length));
		}
		ExtensionTable extensions = _file.GetExtensions();
		if (extensions != null)
		{
			IEnumerator<DataNode> enumerator = extensions.GetIdentifiers().GetEnumerator();
			// The extensions heading is written only when at least one identifier exists.
			if (enumerator.MoveNext())
			{
				builder.AppendLine(StringTable.Get(2070990275));
				do
				{
					DataNode oid = enumerator.Current;
					ValueWrapper extension = extensions.GetExtension(oid);
					// An extension with no value is skipped but still gets the empty line from the
					// AppendLine after this block.
					if (extension.Value != null)
					{
						object parsed = ExtensionParser.Parse(extension.Value);
						builder.Append(StringTable.Get(2070990312)).Append(extension.IsCritical()).Append(StringTable.Get(2070990211));
						// Known identifiers get a typed rendering and any other gets a generic
						// structure dump; a failing cast or rendering is caught and replaced by
						// the identifier and fallback text, so one bad extension doesn't end the
						// dump.
						try
						{
							if (oid.Matches(ExtensionTable.ExtensionIdentifier07))
							{
								builder.Append(ValueDescriptor.GetInstance(parsed));
							}
							else if (oid.Matches(ExtensionTable.ExtensionIdentifier03))
							{
								builder.Append(ByteCodeText.GetInstance(parsed));
							}
							else if (oid.Matches(ErrorCodes.Code01))
							{
								builder.Append(new ByteToText((ChangeTracker)parsed));
							}
							else if (oid.Matches(ErrorCodes.Code03))
							{
								builder.Append(new LabelledValue((LabelBase)parsed));
							}
							else if (oid.Matches(ErrorCodes.Code10))
							{
								builder.Append(new UsageText((LabelBase)parsed));
							}
							else
							{
								builder.Append(oid.GetId());
								builder.Append(StringTable.Get(2070990264)).Append(AsnDump.DumpAsString((AdapterBase)parsed));
							}
						}
						catch (Exception)
						{
							builder.Append(oid.GetId());
							builder.Append(StringTable.Get(2070990264)).Append(StringTable.Get(2070990248));
						}
					}
					builder.AppendLine();
				} while (enumerator.MoveNext());
			}
		}
		return builder.ToString();
	}

	/// <summary>
	/// Keeps encoded bytes together with the context they were encoded in.
	/// </summary>
	private sealed class EncodedPayload
	{
		private readonly byte[] _encoded;
		private readonly EncodingContext _context;

		internal EncodedPayload(byte[] encoded, EncodingContext context)
		{
			_encoded = encoded;
			_context = context;
		}
	}
}
