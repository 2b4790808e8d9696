using System;
using System.Collections.Generic;

namespace App.Charting
{
	/// <summary>
	/// Attribute values of one DBC object, keyed by attribute name.
	/// </summary>
	internal sealed class AttributeValueCollection : SortedDictionary<string, Database.AttributeValue>
	{
		/// <summary>
		/// The BA_ lines of every value for the given owner.
		/// </summary>
		public string GetLines(Database.INamedEntry owner)
		{
			List<string> lines = new List<string>();
			foreach (Database.AttributeValue value in Values)
			{
				lines.Add(value.GetLine(owner));
			}
			return string.Join(Environment.NewLine, lines);
		}
	}
}
