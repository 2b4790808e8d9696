using System;

namespace App.Charting
{
	/// <summary>
	/// The stage (order) of a layout group kind.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class StageAttribute : Attribute
	{
		public StageAttribute(int stage)
		{
			Stage = stage;
		}

		public int Stage { get; }
	}
}
