using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace App.Charting
{
	/// <summary>
	/// Raw values and their descriptions (VAL_ and VAL_TABLE_ entries), in value order.
	/// </summary>
	internal sealed class ValueDescriptionMap : SortedDictionary<long, string>
	{
		/// <summary>
		/// The entries as the DBC file writes them: value "description" pairs.
		/// </summary>
		public string GetDeclaration()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<long, string> item in this)
			{
				sb.Append(item.Key.ToString(CultureInfo.InvariantCulture)).Append(" \"").Append(item.Value).Append("\" ");
			}
			return sb.ToString().TrimEnd();
		}
	}
}
