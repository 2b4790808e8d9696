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
}
