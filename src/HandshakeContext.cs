/*
 * Keeps, in a nested parameter bag, the values a handshake gathers: cipher, hash, key share and
 * exchange, certificate, suite list, read and write key maps per index, a resumption flag and
 * signing helpers.
 */
using System.Collections.Generic;

internal sealed class HandshakeContext : ContextBase
{
	protected internal sealed class HandshakeParameters
	{
		internal Channel cipher;

		internal Service hash;

		internal KeyShare keyShare;

		internal KeyBlob exchange;

		internal CertificateData certificate;

		internal IByteBuffer serverHelloInfo;

		internal CertificateData.Kind certificateType;

		internal int[] cipherSuites;

		internal IDictionary<int, byte[]> clientReadKeys;

		internal IDictionary<int, byte[]> clientWriteKeys;

		internal bool resumed;

		internal IDictionary<int, IKeyLoader> keyLoaders;

		internal SegmentSet2.SegmentBlock signature;

		internal IStreamWriter verifier;

		internal IMessageHandler keyAgreement;

		internal RequestHandler2 compression;

		internal Options signer;

		internal CurveDescriptor curve;

		/// <summary>
		/// This is the only field with an initializer, so it starts at 2 while every other field
		/// starts at its type's default.
		/// </summary>
		internal short maxFragmentLength = 2;
	}
}
