using System;
using System.Collections.Generic;

internal sealed class HandleAdapter : HandleBase, IPosition
{
	private readonly BoundedReadStream stream;

	private int position;

	internal HandleAdapter(BoundedReadStream boundedStream)
	{
		stream = boundedStream;
	}
}
