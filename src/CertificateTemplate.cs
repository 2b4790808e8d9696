using System;
using System.Collections.Generic;
using System.Text;

internal sealed class CertificateTemplate : KeyedBase<Builder>, ICloneable
{
	private Builder _builder;
	private DateTime? _validAt;
	private PackedBlob _blob;
	private CloneableHandle _handle;
	private Org.BouncyCastle.Math.BigInteger _serial;
	private ISet<FilterFactory> _firstFilters = new HashSet<FilterFactory>();
	private ISet<FilterFactory> _secondFilters = new HashSet<FilterFactory>();

	public CertificateTemplate()
	{
	}

	private CertificateTemplate(CertificateTemplate other)
	{
		_builder = other._builder;
		_validAt = other._validAt;
		_blob = other._blob;
		_handle = other._handle;
		_serial = other._serial;
		// The filter sets are copied so that adding to a clone leaves the original alone; the
		// other fields are shared references.
		_secondFilters = new HashSet<FilterFactory>(other._secondFilters);
		_firstFilters = new HashSet<FilterFactory>(other._firstFilters);
	}

	public object Clone()
	{
		return new CertificateTemplate(this);
	}
}
