/*
 * Holds a key package in one of two forms. One is a key block alone; the other is a key plus its
 * algorithm, given as a Grammar or a name. Each constructor fills one form and leaves the other's
 * fields null. Optional parameters are copied, and ToString prints whichever form is set.
 */
using System;
using System.Text;

internal sealed partial class KeyPackage2
{
    private readonly KeyMaterial key;
    private readonly string algorithmName;
    private readonly Grammar algorithmId;
    private readonly KeyBlock2 keyBlock;
    private byte[] parameters;
    private SubtreePair extra;

    public KeyPackage2(KeyBlock2 keyBlock, byte[] parameters)
    {
        // The block form needs only a non-null block. The key and algorithm fields stay null, and
        // ToString then prints the block.
        this.keyBlock = keyBlock ?? throw new ArgumentNullException(nameof(keyBlock));
        key = null;
        algorithmName = null;
        algorithmId = null;
        SetParameters(parameters);
    }

    public KeyPackage2(Grammar algorithmId, KeyMaterial key, byte[] parameters)
    {
        keyBlock = null;
        // The algorithm is checked before the key, so when both are null the error names
        // algorithmId.
        if (algorithmId == null)
            throw new ArgumentNullException(nameof(algorithmId));

        this.algorithmId = algorithmId;
        // The name comes from the Grammar's text, so ToString shows that form of the identifier.
        algorithmName = algorithmId.ToString();

        if (key == null)
            throw new ArgumentNullException(nameof(key));

        this.key = key;
        SetParameters(parameters);
    }

    public KeyPackage2(string algorithmName, KeyMaterial key, byte[] parameters)
    {
        if (algorithmName == null)
            throw new ArgumentNullException(nameof(algorithmName));
        if (key == null)
            throw new ArgumentNullException(nameof(key));
        // Null checks for the name and the key come first; an empty name fails only after both
        // pass.
        if (algorithmName.Length == 0)
            throw new ArgumentException("Algorithm name is empty", nameof(algorithmName));

        // Builds the identifier from the name, so both forms end up with algorithmId and
        // algorithmName set.
        algorithmId = new Grammar(algorithmName);
        this.key = key;
        this.algorithmName = algorithmName;
        keyBlock = null;
        SetParameters(parameters);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("Key package");
        // A non-null key decides the form; otherwise the block is printed, null or not.
        if (key != null)
        {
            sb.Append("  key: ").Append(key).AppendLine();
            sb.Append("  algorithm: ").Append(algorithmName).AppendLine();
        }
        else
        {
            sb.Append("  block: ").Append(GetKeyBlock()).AppendLine();
        }
        // The extra line is printed only when extra is non-null.
        if (extra != null)
        {
            sb.Append("  extra: ").Append(extra).AppendLine();
        }
        return sb.ToString();
    }

    /// <summary>
    /// Keeps a copy of the parameters, so later changes by the caller do not reach the package.
    /// </summary>
    private void SetParameters(byte[] parameters)
    {
        // A null argument stays null. Otherwise Clone makes a new byte array with the same
        // contents.
        this.parameters = parameters == null ? null : (byte[])parameters.Clone();
    }

    public KeyBlock2 GetKeyBlock()
    {
        return keyBlock;
    }
}
