/*
 * Builds a fixed set of named data nodes once. Each name is made by appending a table string to a
 * parent node's name, so the nodes form a small naming tree rooted at Base, with a standalone
 * Default beside it.
 */
using System;

internal abstract class DefinitionSet
{
	public static readonly DataNode Base;

	public static readonly DataNode Previous;

	public static readonly DataNode Next;

	public static readonly DataNode Current;

	public static readonly DataNode Offset;

	public static readonly DataNode Length;

	public static readonly DataNode Limit;

	public static readonly DataNode Tail;

	public static readonly DataNode Size;

	public static readonly DataNode Min;

	public static readonly DataNode Max;

	public static readonly DataNode Step;

	public static readonly DataNode Scale;

	public static readonly DataNode Bias;

	public static readonly DataNode Flags;

	public static readonly DataNode Mode;

	public static readonly DataNode Kind;

	public static readonly DataNode Extra;

	public static readonly DataNode Label;

	public static readonly DataNode Default;

	/// <summary>
	/// Order matters: each node reads its parent's ToString, so a parent must be assigned before
	/// its children. Moving Previous below Next, or Current below its children, would read a null
	/// field; the ?. then yields null, and concatenation treats it as empty.
	/// </summary>
	static DefinitionSet()
	{
		Base = new DataNode(StringTable.Get(2071143711));
		Previous = new DataNode(Base?.ToString() + StringTable.Get(2071188910));
		Next = new DataNode(Previous?.ToString() + StringTable.Get(2071188910));
		// Current and every node after it hang off Base, not off Next; Previous and Next form a
		// separate chain.
		Current = new DataNode(Base?.ToString() + StringTable.Get(2071188858));
		Offset = new DataNode(Current?.ToString() + StringTable.Get(2071188910));
		Length = new DataNode(Current?.ToString() + StringTable.Get(2071188903));
		Limit = new DataNode(Current?.ToString() + StringTable.Get(2071188858));
		Tail = new DataNode(Current?.ToString() + StringTable.Get(2071188851));
		Size = new DataNode(Current?.ToString() + StringTable.Get(2071188840));
		Min = new DataNode(Current?.ToString() + StringTable.Get(2071143694));
		Max = new DataNode(Current?.ToString() + StringTable.Get(2071143687));
		Step = new DataNode(Current?.ToString() + StringTable.Get(2071143740));
		Scale = new DataNode(Current?.ToString() + StringTable.Get(2071143733));
		Bias = new DataNode(Current?.ToString() + StringTable.Get(2071143714));
		Flags = new DataNode(Current?.ToString() + StringTable.Get(2071143128));
		Mode = new DataNode(Current?.ToString() + StringTable.Get(2071143126));
		Kind = new DataNode(Current?.ToString() + StringTable.Get(2071143116));
		Extra = new DataNode(Current?.ToString() + StringTable.Get(2071143162));
		Label = new DataNode(Current?.ToString() + StringTable.Get(2071143152));
		// Default is not derived from Base.
		Default = new DataNode(StringTable.Get(2071143150));
	}
}
