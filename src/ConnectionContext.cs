using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class ConnectionContext : DescriptorBase
{
	private readonly SourceDescriptor _source;
	private readonly DataSource2 _data;

	internal ConnectionContext(SourceDescriptor source, BufferSource buffer, DataSource2 data, IStreamFactory factory) : base(source.GetName(), factory)
	{
		_source = source;
		Buffer = buffer;
		_data = data;
	}
}
