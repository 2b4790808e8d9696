/*
 * Wraps one of three certificate forms (a whole certificate file, or tagged data where tag 0 is
 * public-key data and tag 1 is attribute data) and reports its kind, encoded bytes and key.
 * FromCertificate turns any AdapterBase into this wrapper, reusing an existing instance, trying a
 * certificate file first, then a tagged reader, and returning null otherwise. Each constructor
 * assigns only one of the three fields, and Type, GetData and GetKey branch on which field is
 * non-null.
 */
using System;
using System.IO;

namespace App.Charting
{
	internal sealed class CertificateReference : AdapterBase, ICertificateStore
	{
		private readonly CertificateFile certificate;

		private readonly DataSource2 publicKeyData;

		private readonly DataSource2 attributeData;

		/// <summary>
		/// Reads the tag to choose the field to fill; any tag other than 0 or 1 throws
		/// ArgumentException with the tag appended to the message.
		/// </summary>
		private CertificateReference(CertificateReader reader)
		{
			int tag = reader.GetTagNumber();
			if (tag == 0)
			{
				publicKeyData = DataSource2.FromReader(reader, true);
				return;
			}
			if (tag == 1)
			{
				attributeData = DataSource2.FromReader(reader, true);
				return;
			}
			throw new ArgumentException(Localizer.GetString(2071173201) + reader.GetTagNumber().ToString());
		}

		public CertificateReference(CertificateFile certificate)
		{
			this.certificate = certificate;
		}

		public static CertificateReference FromCertificate(AdapterBase source)
		{
			if (source == null)
			{
				throw new ArgumentNullException(Localizer.GetString(2071143095));
			}
			CertificateReference existing = source as CertificateReference;
			if (existing != null)
			{
				return existing;
			}
			CertificateFile file = CertificateFile.FromObject(source);
			if (file != null)
			{
				return new CertificateReference(file);
			}
			CertificateReader reader = CertificateReader.FromObject(source);
			// Checking the tag here keeps the private constructor's exception out of this factory,
			// so readers with other tags fall through to null.
			if (reader != null && (reader.GetTagNumber() == 0 || reader.GetTagNumber() == 1))
			{
				return new CertificateReference(reader);
			}
			return null;
		}

		public CertificateKind Type
		{
			get
			{
				// The order of checks matters: a reference with neither certificate nor public-key
				// data is reported as an attribute certificate.
				if (certificate != null)
				{
					return CertificateKind.Certificate;
				}
				if (publicKeyData != null)
				{
					return CertificateKind.PublicKeyCertificate;
				}
				return CertificateKind.AttributeCertificate;
			}
		}

		public byte[] GetData()
		{
			if (certificate != null)
			{
				try
				{
					return certificate.GetEncoded();
				}
				catch (IOException exception)
				{
					string message = Localizer.GetString(2071143074);
					// Rethrows as InvalidOperationException, joining the localized message with
					// the IOException's text.
					throw new InvalidOperationException(message + exception?.ToString());
				}
			}
			if (publicKeyData != null)
			{
				return publicKeyData.GetEncoded();
			}
			return attributeData.GetEncoded();
		}

		public override CertificateIdentifier GetKey()
		{
			if (publicKeyData != null)
			{
				// Tagged forms pair their data with the tag number (0 or 1), while a whole
				// certificate supplies its own key.
				return new CertificateKeyValue(0, publicKeyData);
			}
			if (attributeData != null)
			{
				return new CertificateKeyValue(1, attributeData);
			}
			return certificate.GetKey();
		}

		/// <summary>
		/// The tagged kinds reuse the tag numbers as values, and -1 marks the untagged certificate.
		/// </summary>
		public enum CertificateKind
		{
			Certificate = -1,
			PublicKeyCertificate = 0,
			AttributeCertificate = 1
		}
	}
}
