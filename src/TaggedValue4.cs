/*
 * Pairs an integer tag, exposed as Type, with a required value; construction is private, and a
 * null value throws.
 */
using System;

internal sealed class TaggedValue4 : AdapterBase, ICertificateStore
{
	private readonly int tag;

	private readonly AdapterBase value;

	private TaggedValue4(int tag, AdapterBase value)
	{
		this.tag = tag;
		this.value = value ?? throw new ArgumentNullException("obj");
	}

	public int Type
	{
		get
		{
			return tag;
		}
	}

	public AdapterBase Value
	{
		get
		{
			return value;
		}
	}
}
