/// <summary>
/// A place in a parsed source: file and line.
/// </summary>
public sealed class SourceLocation
{
	public SourceLocation(string file, int line)
	{
		File = file;
		Line = line;
	}

	public string File { get; }

	public int Line { get; }

	public override string ToString()
	{
		return File + "(" + Line + ")";
	}
}
