/*
 * Holds an array through weak references so it can be collected, then rebuilt from a byte payload
 * kept beside it. Each array instance gets one entry in a static weak table, so holders given the
 * same array share its reference and payload. Assign, Store and Reset all run under one lock, and
 * a read rebuilds the array once its weak reference is dead.
 */
using System;
using System.Runtime.CompilerServices;

internal partial struct WeakArrayHolder<T0>
{
	private OwnerHolder holder;

	private static readonly ConditionalWeakTable<T0[], SecureArrayHolder> Entries = new ConditionalWeakTable<T0[], SecureArrayHolder>();

	private static readonly object SyncRoot = new object();

	public WeakArrayHolder(string name)
	{
		OwnerHolder created = new OwnerHolder();
		created.reference = Providers3.Resolve(name);
		holder = created;
	}

	private bool TryGetTarget(out T0[] array)
	{
		array = null;
		ObjectRef reference = holder?.reference;
		if (reference == null)
		{
			// A missing holder or reference counts as success with a null array, so an unassigned
			// or reset holder reads as null.
			return true;
		}
		array = reference.owner?.Target as T0[];
		if (array != null)
		{
			return true;
		}
		return false;
	}

	public T0[] GetArray()
	{
		return ReadArray();
	}

	/// <summary>
	/// The assigned array; once it has been collected, a new array made from its sealed copy, which
	/// is then assigned in its place.
	/// </summary>
	private T0[] ReadArray()
	{
		if (TryGetTarget(out T0[] array))
		{
			return array;
		}
		PayloadBuffer handle = holder.reference.handle;
		byte[] payload;
		lock (handle.SyncRoot)
		{
			payload = handle.Payload;
		}
		if (payload == null)
		{
			return null;
		}
		// E.g. T0 as int with a 16-byte payload: 16 / 4 = 4 elements; Buffer.ByteLength throws for
		// non-primitive element types.
		array = new T0[payload.Length / Buffer.ByteLength(new T0[1])];
		Buffer.BlockCopy(payload, 0, array, 0, payload.Length);
		Assign(array);
		return array;
	}

	private void Attach(T0[] array)
	{
		if (!Entries.TryGetValue(array, out var entry))
		{
			ObjectRef reference = new ObjectRef();
			reference.handle = new PayloadBuffer();
			reference.owner = new System.WeakReference(array);
			reference.target = new System.WeakReference(array, trackResurrection: true);
			entry = new SecureArrayHolder(array, reference, reference.handle);
			Entries.Add(array, entry);
		}
		holder.reference = entry.owner;
	}

	public void Assign(T0[] array)
	{
		// The lock is static, shared by every holder of the same element type.
		object syncRoot = SyncRoot;
		bool lockTaken = false;
		try
		{
			System.Threading.Monitor.Enter(syncRoot, ref lockTaken);
			if (array == null)
			{
				holder = null;
				return;
			}
			// As this is a struct, only this copy's holder is replaced; other copies keep their
			// old reference.
			holder = new OwnerHolder();
			Attach(array);
		}
		finally
		{
			if (lockTaken)
			{
				System.Threading.Monitor.Exit(syncRoot);
			}
		}
	}

	public void Store(T0[] array)
	{
		Assign(array);
	}

	public void Reset()
	{
		Assign(null);
	}
}
