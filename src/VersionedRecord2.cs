	/*
	 * Holds an immutable record of two ints, two strings, two byte arrays, six counts and two
	 * timestamps, with value equality, hashing and text output. Equality compares all fourteen
	 * fields in declaration order and requires the same record type, and the hash folds in the
	 * same fields in the same order, so equal records hash alike. ToString wraps the name = value
	 * list that PrintMembers writes.
	 */
	using System;
	using System.Collections.Generic;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Runtime.Versioning;
	using System.Text;

	internal sealed partial class VersionedRecord2 : IEquatable<VersionedRecord2>
	{
		private readonly int kind;

		private readonly string name;

		private readonly string label;

		private readonly int flags;

		/// <summary>
		/// Byte arrays are compared and hashed by reference, so two records whose arrays hold equal
		/// contents in different array objects are unequal.
		/// </summary>
		private readonly byte[] firstData;

		private readonly byte[] secondData;

		private readonly int firstCount;

		private readonly int secondCount;

		private readonly int thirdCount;

		private readonly int fourthCount;

		private readonly int fifthCount;

		private readonly int sixthCount;

		private readonly DateTimeOffset firstTime;

		private readonly DateTimeOffset secondTime;

		/// <summary>
		/// Copies every field one to one; the byte arrays are shared with the original, not cloned.
		/// </summary>
		protected VersionedRecord2(VersionedRecord2 original)
		{
			kind = original.kind;
			name = original.name;
			label = original.label;
			flags = original.flags;
			firstData = original.firstData;
			secondData = original.secondData;
			firstCount = original.firstCount;
			secondCount = original.secondCount;
			thirdCount = original.thirdCount;
			fourthCount = original.fourthCount;
			fifthCount = original.fifthCount;
			sixthCount = original.sixthCount;
			firstTime = original.firstTime;
			secondTime = original.secondTime;
		}

		public sealed override string ToString()
		{
			// The text starts with two table strings, then the members, a space and a closing
			// brace.
			StringBuilder builder = new StringBuilder(StringTable.Get(2071183296));
			builder.Append(StringTable.Get(2071183339));
			if (PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}

		public static bool operator !=(VersionedRecord2 left, VersionedRecord2 right)
		{
			// Defined through ==, so the two operators always agree.
			return !(left == right);
		}

		public static bool operator ==(VersionedRecord2 left, VersionedRecord2 right)
		{
			// The same reference, including both being null, is equal; a null left with a non-null
			// right is unequal; otherwise Equals decides, and it handles a null right.
			if ((object)left == (object)right)
			{
				return true;
			}
			if ((object)left == null)
			{
				return false;
			}
			return left.Equals(right);
		}

		public sealed override int GetHashCode()
		{
			// Starting from the type's hash, each step multiplies the running value by -1521134295
			// and adds the next field's hash, so two fields with hashes h0 and h1 give h0 *
			// -1521134295 + h1, and field order matters; null strings and arrays contribute 0.
			return (((((((((((((EqualityComparer<Type>.Default.GetHashCode(EqualityContract) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(kind)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(label)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(flags)) * -1521134295 + EqualityComparer<byte[]>.Default.GetHashCode(firstData)) * -1521134295 + EqualityComparer<byte[]>.Default.GetHashCode(secondData)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(firstCount)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(secondCount)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(thirdCount)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(fourthCount)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(fifthCount)) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(sixthCount)) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(firstTime)) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(secondTime);
		}

		public sealed override bool Equals(object obj)
		{
			// Any object that is not a VersionedRecord2 becomes null and so compares unequal.
			return Equals(obj as VersionedRecord2);
		}

		public bool Equals(VersionedRecord2 other)
		{
			if ((object)this == (object)other)
			{
				return true;
			}
			if ((object)other == null)
			{
				return false;
			}
			// Fields are compared in declaration order, stopping at the first difference; strings
			// compare by value, and timestamps compare by instant, ignoring the offset, so 12:00
			// at +01:00 equals 11:00 at +00:00.
			if (EqualityContract == other.EqualityContract && EqualityComparer<int>.Default.Equals(kind, other.kind) && EqualityComparer<string>.Default.Equals(name, other.name) && EqualityComparer<string>.Default.Equals(label, other.label) && EqualityComparer<int>.Default.Equals(flags, other.flags) && EqualityComparer<byte[]>.Default.Equals(firstData, other.firstData) && EqualityComparer<byte[]>.Default.Equals(secondData, other.secondData) && EqualityComparer<int>.Default.Equals(firstCount, other.firstCount) && EqualityComparer<int>.Default.Equals(secondCount, other.secondCount) && EqualityComparer<int>.Default.Equals(thirdCount, other.thirdCount) && EqualityComparer<int>.Default.Equals(fourthCount, other.fourthCount) && EqualityComparer<int>.Default.Equals(fifthCount, other.fifthCount) && EqualityComparer<int>.Default.Equals(sixthCount, other.sixthCount) && EqualityComparer<DateTimeOffset>.Default.Equals(firstTime, other.firstTime))
			{
				return EqualityComparer<DateTimeOffset>.Default.Equals(secondTime, other.secondTime);
			}
			return false;
		}

		/// <summary>
		/// The record's own type; records of different types are never equal.
		/// </summary>
		private Type EqualityContract => typeof(VersionedRecord2);

		/// <summary>
		/// Writes each field as name = value, separated by commas, as a record's ToString does.
		/// </summary>
		private bool PrintMembers(StringBuilder builder)
		{
			// Byte arrays are appended as objects, so their type name is printed rather than their
			// contents, and null strings add nothing.
			builder.Append("kind = ");
			builder.Append(kind);
			builder.Append(", name = ");
			builder.Append(name);
			builder.Append(", label = ");
			builder.Append(label);
			builder.Append(", flags = ");
			builder.Append(flags);
			builder.Append(", firstData = ");
			builder.Append(firstData);
			builder.Append(", secondData = ");
			builder.Append(secondData);
			builder.Append(", firstCount = ");
			builder.Append(firstCount);
			builder.Append(", secondCount = ");
			builder.Append(secondCount);
			builder.Append(", thirdCount = ");
			builder.Append(thirdCount);
			builder.Append(", fourthCount = ");
			builder.Append(fourthCount);
			builder.Append(", fifthCount = ");
			builder.Append(fifthCount);
			builder.Append(", sixthCount = ");
			builder.Append(sixthCount);
			builder.Append(", firstTime = ");
			builder.Append(firstTime);
			builder.Append(", secondTime = ");
			builder.Append(secondTime);
			// Always true, so ToString always adds the space before the closing brace.
			return true;
		}
	}
