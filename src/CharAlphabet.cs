using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class CharAlphabet : AlphabetBase
{
	private readonly IDictionary<char, int> _indices = new Dictionary<char, int>();
	private readonly IList<char> _characters = new List<char>();

	public CharAlphabet(char[] alphabet)
	{
		for (int i = 0; i != alphabet.Length; i++)
		{
			// A repeated character throws, so each character maps to exactly one index: its
			// position in the input.
			if (_indices.ContainsKey(alphabet[i]))
			{
				throw new ArgumentException(StringTable.Get(2071063524) + alphabet[i].ToString());
			}
			_indices.Add(alphabet[i], i);
			_characters.Add(alphabet[i]);
		}
	}
}
