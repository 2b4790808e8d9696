	/*
	 * Wraps one typed value or an array of them in a default handler and keeps it as the key
	 * parser; a private constructor takes a parser directly.
	 */
	using System.IO.Compression;

	internal sealed class ConcatenatedKey : AdapterBase
	{
		private readonly KeyParser parser;

		private ConcatenatedKey(KeyParser parser)
			: base()
		{
			this.parser = parser;
		}

		public ConcatenatedKey(TypedValue2 value)
		{
			parser = new DefaultHandler((AdapterBase)value);
		}

		public ConcatenatedKey(TypedValue2[] values)
		{
			AdapterBase[] keys = values;
			parser = new DefaultHandler(keys);
		}
	}
