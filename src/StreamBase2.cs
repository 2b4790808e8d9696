using System.IO;

/// <summary>
/// Stream base that keeps the wrapped stream open to subclasses through Inner.
/// </summary>
internal abstract class StreamBase2 : StreamBase3
{
	protected readonly Stream Inner;

	private int mode;

	internal StreamBase2(Stream inner, int mode)
	{
		Inner = inner;
		this.mode = mode;
	}

	/// <summary>
	/// The wrapped stream, under the names the subclasses read it by.
	/// </summary>
	protected Stream InnerStream => Inner;

	protected Stream ahfu => Inner;

	/// <summary>
	/// At the end of this element: an enclosing indefinite-length stream watches for its
	/// end-of-contents marker again.
	/// </summary>
	protected void MarkEnd()
	{
		if (Inner is LookAheadStream outer)
		{
			outer.SetEndOnZero(true);
		}
	}
}
