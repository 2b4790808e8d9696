using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal struct SectionEntry
{
	public SessionOptions Key;
	public CertificateData Certificate;

	public SectionEntry(SessionOptions key, CertificateData certificate)
	{
		Key = key;
		Certificate = certificate;
	}
}
