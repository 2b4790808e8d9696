using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

internal sealed partial class FormattedArrayDescriber : CharacteristicValue
{
	public override string ToString()
	{
		// The output starts with a header that includes the unit name only when one is set.
		StringBuilder stringBuilder = new StringBuilder(string.IsNullOrEmpty(UnitName) ? StringTable.Get(2071421324) : (StringTable.Get(2071421412) + UnitName + StringTable.Get(2071421334)));
		if (RawValue is string[])
		{
			string[] array = GetTextValues();
			for (int i = 0; i < array.Length; i++)
			{
				stringBuilder.Append(array[i] + StringTable.Get(2071054359));
				// After every 8th value, the trailing separator character is replaced with a line
				// break. For example, 10 values print 8 on the first line and 2 on the second.
				if ((i + 1) % 8 == 0)
				{
					stringBuilder.Remove(stringBuilder.Length - 1, 1);
					stringBuilder.Append('\n');
				}
			}
		}
		else
		{
			double[] array2 = GetNumericValues();
			// Invariant culture keeps the decimal point the same whatever the user's locale. The
			// number of decimals comes from Precision.
			NumberFormatInfo format = CultureInfo.InvariantCulture.NumberFormat;
			string format2 = string.Format(StringTable.Get(2071412139), Precision);
			for (int i = 0; i < array2.Length; i++)
			{
				stringBuilder.Append(array2[i].ToString(format2, format) + StringTable.Get(2071054359));
				if ((i + 1) % 8 == 0)
				{
					stringBuilder.Remove(stringBuilder.Length - 1, 1);
					stringBuilder.Append('\n');
				}
			}
		}
		// Drops the one character left after the last value, whether that is a separator or a line
		// break.
		stringBuilder.Remove(stringBuilder.Length - 1, 1);
		return stringBuilder.ToString();
	}
}
