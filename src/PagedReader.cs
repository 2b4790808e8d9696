/*
 * Binds a required TokenKind to a key, passing 256 to the base.
 */
using System;

internal sealed class PagedReader : KeyBase
{
	private readonly TokenKind kind;

	public PagedReader(KeyBuffer key, TokenKind kind)
		: base(key, 256)
	{
		this.kind = kind ?? throw new ArgumentNullException("aad");
	}
}
