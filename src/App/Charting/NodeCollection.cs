using System;
using System.Collections.Generic;

namespace App.Charting
{
	/// <summary>
	/// The network nodes of a DBC database, keyed and ordered by name.
	/// </summary>
	internal sealed class NodeCollection : SortedDictionary<string, Database.Node>
	{
		/// <summary>
		/// The (empty) bus speed section that closes NS_, and the BU_ line that lists every node.
		/// </summary>
		public string GetNodeLine()
		{
			return "BS_:" + Environment.NewLine + Environment.NewLine + "BU_: " + string.Join(" ", Keys);
		}
	}
}
