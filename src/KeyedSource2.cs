/*
 * Pairs a required Projection with an optional StateName. GetInstance returns null for null and
 * returns an existing instance unchanged. Otherwise it reads a sequence whose first element
 * becomes the projection and whose optional second element yields the reason.
 */
using System;

internal sealed class KeyedSource2 : AdapterBase
{
	private readonly Projection projection;

	private readonly StateName state;

	public KeyedSource2(Projection projection, StateName state)
	{
		this.projection = projection ?? throw new ArgumentNullException(StringTable.Get(2071145004));
		this.state = state;
	}

	/// <summary>
	/// A KeyedSource2, or the SEQUENCE { time, [0] EXPLICIT reason OPTIONAL } it is written as.
	/// </summary>
	public static KeyedSource2 GetInstance(object obj)
	{
		switch (obj)
		{
			case null:
				return null;
			case KeyedSource2 source:
				return source;
		}
		BaseWrapper2 sequence = BaseWrapper2.GetInstance(obj);
		// With a single element the reason stays null; otherwise the second element is read
		// through CertificateReader and GetBaseObject(true, 0x0A), and its key is taken as the
		// reason.
		StateName reason = sequence.Count > 1 ? (StateName)CertificateReader.GetInstance(sequence[1]).GetBaseObject(true, 0x0A).GetKey() : null;
		return new KeyedSource2(Projection.GetInstance(sequence[0]), reason);
	}
}
