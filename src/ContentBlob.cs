/*
 * Pairs a content-type node with content bytes, keeping both references as passed without checks;
 * the obsolete Type property returns the node.
 */
using System;

internal sealed class ContentBlob : IDefinitionProvider, IDefinition, IStreamSource2
{
	private readonly DataNode contentType;

	private readonly byte[] content;

	public ContentBlob(DataNode contentType, byte[] content)
	{
		this.contentType = contentType;
		this.content = content;
	}

	[Obsolete("Use 'ContentType' instead")]
	public DataNode Type
	{
		get
		{
			return contentType;
		}
	}
}
