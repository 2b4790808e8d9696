using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using System.Windows.Media;
using App.Charting;
using Microsoft.Extensions.Logging;

public sealed class TaggedValue3
{
	public ProgressWindow Kind;

	public uint Id;

	public int Size;

	public byte[] Payload;

	public bool IsInline;

	public TaggedValue3(ProgressWindow kind, uint id, int size)
	{
		Kind = kind;
		Id = id;
		Size = size;
	}

	/// <summary>
	/// With this constructor Size stays 0. With the other one Payload stays null, and IsInline is
	/// false in both.
	/// </summary>
	public TaggedValue3(ProgressWindow kind, uint id, byte[] payload)
	{
		Kind = kind;
		Id = id;
		Payload = payload;
	}
}
