/// <summary>
/// A DER SET: its elements kept in the order of their encodings.
/// </summary>
internal sealed class DefaultHandler : KeyParser
{
	public DefaultHandler(AdapterBase element)
		: base(element)
	{
	}

	public DefaultHandler(AdapterBase[] elements)
		: base(elements, true)
	{
	}

	private DefaultHandler(NameCollection elements)
		: base(elements, true)
	{
	}

	public static DefaultHandler zaz(NameCollection elements)
	{
		return new DefaultHandler(elements);
	}
}
