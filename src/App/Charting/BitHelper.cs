using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace App.Charting
{
	/// <summary>
	/// Byte-order reversal of header fields and reading of byte-packed records from raw bytes.
	/// </summary>
	internal static class BitHelper
	{
		public static ushort lpv(ushort value) => BinaryPrimitives.ReverseEndianness(value);

		public static uint lpv(uint value) => BinaryPrimitives.ReverseEndianness(value);

		public static ulong lpv(ulong value) => BinaryPrimitives.ReverseEndianness(value);

		/// <summary>
		/// Fills a new record of the sequential layout T from the start of bytes. Returns false
		/// when there are fewer bytes than the record holds.
		/// </summary>
		public static bool lpw<T>(byte[] bytes, out T record) where T : class, new()
		{
			record = null;
			int size = Marshal.SizeOf(typeof(T));
			if (bytes == null || bytes.Length < size)
			{
				return false;
			}
			GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			try
			{
				record = new T();
				Marshal.PtrToStructure(handle.AddrOfPinnedObject(), record);
				return true;
			}
			finally
			{
				handle.Free();
			}
		}
	}
}
