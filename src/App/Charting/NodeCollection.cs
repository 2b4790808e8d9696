using System.Collections.Generic;

namespace App.Charting
{
	/// <summary>
	/// The network nodes of a DBC database, keyed and ordered by name.
	/// </summary>
	internal sealed class NodeCollection : SortedDictionary<string, Database.Node>
	{
		/// <summary>
		/// The BU_ line that lists every node.
		/// </summary>
		public string GetNodeLine()
		{
			return "BU_: " + string.Join(" ", Keys);
		}
	}
}
