/*
 * Wraps a required handshake message and an optional key parser. The version is Extended when a
 * parser is given and Basic when it is null.
 */
using System;

internal sealed class HandshakeState : AdapterBase
{
	private readonly NumberWrapper version;

	private readonly HandshakeMessage message;

	private readonly KeyParser keyParser;

	public HandshakeState(HandshakeMessage message, KeyParser keyParser)
	{
		// The version is chosen before the null check, but a null message still throws, so no
		// object escapes.
		version = keyParser == null ? NumberWrapper.Basic : NumberWrapper.Extended;
		if (message == null)
		{
			throw new ArgumentNullException(StringTable.Decode(2071192248));
		}
		this.message = message;
		this.keyParser = keyParser;
	}

	public NumberWrapper Version
	{
		get
		{
			return version;
		}
	}
}
