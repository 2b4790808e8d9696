/// <summary>
/// A message about a place in a parsed source.
/// </summary>
public sealed class Diagnostic
{
	public Diagnostic(SourceLocation location, App.Charting.MessageSeverity severity, string text)
	{
		Location = location;
		Severity = severity;
		Text = text;
	}

	public SourceLocation Location { get; }

	public App.Charting.MessageSeverity Severity { get; }

	public string Text { get; }

	public override string ToString()
	{
		return Location + ": " + Severity + ": " + Text;
	}
}
