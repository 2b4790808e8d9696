/*
 * Holds an endpoint, a version and extensions. Only the endpoint is required, so a null endpoint
 * throws at construction, while the other two may be null.
 */
using System;

internal sealed class ConnectionInfo : AdapterBase
{
	private readonly EndpointAddress endpoint;

	private readonly NumberWrapper version;

	private readonly Collection extensions;

	public ConnectionInfo(EndpointAddress endpoint, NumberWrapper version, Collection extensions)
	{
		this.endpoint = endpoint ?? throw new ArgumentNullException(StringTable.Decode(2071174080));
		this.version = version;
		this.extensions = extensions;
	}
}
