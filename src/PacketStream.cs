/*
 * Holds an identity and a list of entries, each built from a certificate status and its times. A
 * PacketEntry turns a null status into an empty StatusWrapper, and an UnknownStatus into one built
 * from 2 and the shared null value. Any other status becomes a revocation record with a time and
 * an optional reason. The times are converted, and a missing expiry stays null.
 */
using System;
using System.Collections.Generic;

internal sealed class PacketStream
{
	private ExtensionTable extensions;

	private IdentityKey identity;

	private readonly List<PacketEntry> entries = new List<PacketEntry>();

	public PacketStream(IdentityKey identity)
	{
		this.identity = identity;
	}

	public PacketStream(KeyMaterial material)
	{
		identity = new IdentityKey(material);
	}

	private sealed class PacketEntry
	{
		internal PublicKey Tag;

		internal StatusWrapper Body;

		internal TimeValue CreatedAt;

		internal TimeValue ExpiresAt;

		internal ExtensionTable Key;

		internal PacketEntry(PublicKey tag, CertificateStatus status, DateTime createdAt, DateTime? expiresAt, ExtensionTable key)
		{
			Tag = tag;
			if (status == null)
			{
				Body = new StatusWrapper();
			}
			else if ((object)status is UnknownStatus)
			{
				Body = new StatusWrapper(2, (AdapterBase)NullValues.Instance);
			}
			else
			{
				// Any status that is neither null nor UnknownStatus must be a TimestampWrapper;
				// otherwise this cast throws InvalidCastException.
				TimestampWrapper revoked = (TimestampWrapper)(object)status;
				StateName reason = revoked.HasReason() ? new StateName(revoked.GetReason()) : null;
				KeyedSource2 source = new KeyedSource2((Projection)TimeConverter2.ToTime(revoked.GetRevocationTime()), reason);
				Body = new StatusWrapper(source);
			}
			CreatedAt = TimeConverter2.ToTime(createdAt);
			ExpiresAt = expiresAt.HasValue ? TimeConverter2.ToTime(expiresAt.Value) : null;
			Key = key;
		}
	}
}
