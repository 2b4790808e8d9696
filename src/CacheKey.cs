/*
 * Wraps a name source as a hashable, comparable key and renders it, with its attributes, as
 * multi-line text. Equality and the hash depend only on the source; the strict flag and the
 * grammars take no part. The hash is computed on first request and cached. Equals uses the cached
 * hashes as a quick reject when both sides have one.
 */
using System;

internal sealed partial class CacheKey : VersionBase
{
	private NameSource source;

	private bool strict;

	private Grammar grammar;

	private Grammar effectiveGrammar;

	/// <summary>
	/// Both fields are volatile and this flag is written after the hash, so a reader that sees true
	/// also sees the value; a race only recomputes the hash.
	/// </summary>
	private volatile bool hashComputed;

	private volatile int hashCode;

	public CacheKey(NameSource source)
	{
		this.source = source;
		// Runs last in both constructors, so CreateGrammar sees whatever fields were set above it.
		effectiveGrammar = CreateGrammar();
	}

	public CacheKey(NameSource source, bool strict, Grammar grammar)
	{
		this.source = source;
		this.strict = strict;
		this.grammar = grammar;
		effectiveGrammar = CreateGrammar();
	}

	public override bool Equals(object obj)
	{
		if ((object)this == obj)
		{
			return true;
		}
		CacheKey other = obj as CacheKey;
		if (other == null)
		{
			return false;
		}
		// Differing cached hashes prove inequality without comparing sources; equal or uncached
		// hashes fall through to source.Equals.
		if (hashComputed && other.hashComputed && hashCode != other.hashCode)
		{
			return false;
		}
		return source.Equals(other.source);
	}

	public override int GetHashCode()
	{
		if (!hashComputed)
		{
			hashCode = source.GetHashCode();
			hashComputed = true;
		}
		return hashCode;
	}

	public override string ToString()
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(StringTable.Get(2070988937));
		stringBuilder.Append(DescribeVersion()).AppendLine();
		stringBuilder.Append(StringTable.Get(2070988969)).Append(DescribeKind()).AppendLine();
		stringBuilder.Append(StringTable.Get(2070988873)).Append(DescribeGrammar()).AppendLine();
		AttributeSet attributes = source.GetAttributes();
		if (attributes != null)
		{
			System.Collections.Generic.IEnumerator<DataNode> enumerator = attributes.GetKeys().GetEnumerator();
			// Attribute lines are written only when the set has at least one key, and the header
			// line comes before the first of them.
			if (enumerator.MoveNext())
			{
				stringBuilder.AppendLine(StringTable.Get(2070988905));
				do
				{
					DataNode current = enumerator.Current;
					ValueWrapper wrapper = attributes.GetValue(current);
					// An entry with no value adds only an empty line.
					if (wrapper.Value != null)
					{
						CertificateIdentifier identifier = IdentifierFactory.Create(wrapper.Value);
						stringBuilder.Append(StringTable.Get(2070990312)).Append(wrapper.GetLabel()).Append(StringTable.Get(2070990211));
						// A failure while decoding or formatting one value writes the attribute id
						// and a fixed placeholder instead of ending the whole text.
						try
						{
							// Primary and secondary keys get their own renderings; any other
							// attribute shows its id and a generically formatted value.
							if (current.Matches(AttributeSet.PrimaryKey))
							{
								stringBuilder.Append(new DecodedIdentifier(IdentifierDecoder.Decode(identifier)));
							}
							else if (current.Matches(AttributeSet.SecondaryKey))
							{
								stringBuilder.Append(StringTable.Get(2070988810)).Append(NameResolver.Resolve((BaseWrapper2)(object)identifier));
							}
							else
							{
								stringBuilder.Append(current.GetId());
								stringBuilder.Append(StringTable.Get(2070990264)).Append(ValueFormatter.Format(identifier));
							}
							stringBuilder.AppendLine();
						}
						catch (Exception)
						{
							stringBuilder.Append(current.GetId());
							stringBuilder.Append(StringTable.Get(2070990264)).Append(StringTable.Get(2070990248)).AppendLine();
						}
					}
					else
					{
						stringBuilder.AppendLine();
					}
				}
				while (enumerator.MoveNext());
			}
		}
		return stringBuilder.ToString();
	}
}
