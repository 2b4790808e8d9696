using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using Org.BouncyCastle.Math;

public sealed partial class NativeMemoryBlock : ICloneable, IDisposable
{
	private uint id;

	private int length;

	private bool ownsMemory;

	private nint pointer;

	private RecordKind kind;

	private IRecord record;

	private long timestamp;

	/// <summary>
	/// The bytes at source are copied into a newly allocated block of length bytes, so later
	/// changes at source do not show up here.
	/// </summary>
	internal NativeMemoryBlock(uint id, int length, nint source, bool ownsMemory)
	{
		Set(id);
		Set(length);
		Set(Marshal.AllocHGlobal(GetLength()));
		ByteOrder2.Copy(GetPointer(), source, (uint)length);
		Set(ownsMemory);
	}

	/// <summary>
	/// The list is passed by ref and cleared after its bytes are copied into native memory. Callers
	/// get it back empty. A zero-length list allocates but skips the copy.
	/// </summary>
	internal NativeMemoryBlock(IRecord record, uint id, ref List<byte> data)
	{
		Set(RecordKind.DATA);
		Set(record);
		Set(id);
		Set(data.Count);
		Set(Marshal.AllocHGlobal(GetLength()));
		Set(true);
		if (GetLength() > 0)
		{
			Marshal.Copy(data.ToArray(), 0, GetPointer(), GetLength());
		}
		data.Clear();
	}

	public NativeMemoryBlock(uint id, uint length, RecordKind kind)
	{
		Set(id);
		Set(kind);
		Set((int)length);
		Set(Marshal.AllocHGlobal(GetLength()));
		Set((byte)255);
	}

	public override string ToString()
	{
		object[] array = new object[6];
		array[0] = GetKind();
		array[1] = GetId();
		array[2] = GetLength();
		// A checksum is computed only over memory this block owns. Otherwise 0 is shown in its
		// place.
		array[3] = (OwnsMemory() ? ((uint)CrcTables.Compute(GetPointer(), 0, GetLength())) : 0u);
		array[4] = (OwnsMemory() ? StringTable.Get(2071399701) : StringTable.Get(2071399779));
		array[5] = ((GetRecord() != null && GetRecord().IsModified()) ? StringTable.Get(2071399723) : StringTable.Get(2071399739));
		return string.Format(Resources3.GetMemoryBlockFormat(), array);
	}

	/// <summary>
	/// The clone gets its own native allocation holding a copy of the bytes. The record, kind and
	/// timestamp are carried over, and the record is the same instance, not a copy.
	/// </summary>
	public object Clone()
	{
		uint blockId = GetId();
		int blockLength = GetLength();
		NativeMemoryBlock copy = new NativeMemoryBlock(blockId, blockLength, GetPointer(), OwnsMemory());
		copy.Set(GetRecord());
		copy.Set(GetKind());
		copy.Set(GetTimestamp());
		return copy;
	}

	/// <summary>
	/// Suppressing finalization after Release means the native memory is not handled a second time
	/// by a finalizer.
	/// </summary>
	public void Dispose()
	{
		Release();
		GC.SuppressFinalize(this);
	}
}
