namespace App.Charting
{
	/// <summary>
	/// How a DBC signal's raw bits are read (SIG_VALTYPE_): as an integer, or as an IEEE float.
	/// </summary>
	internal enum FloatEncoding
	{
		Integer,
		Single,
		Double
	}
}
