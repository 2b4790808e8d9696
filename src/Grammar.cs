using System;

/// <summary>
/// The name of an algorithm as it stands in a key package or certificate.
/// </summary>
internal sealed class Grammar
{
    private readonly string name;

    internal Grammar(string name)
    {
        this.name = name ?? throw new ArgumentNullException(nameof(name));
    }

    /// <summary>
    /// The object itself if it is a name already, a name built from a string, null for null.
    /// </summary>
    internal static Grammar rxs(object obj)
    {
        if (obj == null || obj is Grammar)
        {
            return (Grammar)obj;
        }
        if (obj is string text)
        {
            return new Grammar(text);
        }
        throw new ArgumentException("unknown object: " + obj.GetType().FullName, nameof(obj));
    }

    public override string ToString()
    {
        return name;
    }

    public override bool Equals(object obj)
    {
        return obj is Grammar other && other.name == name;
    }

    public override int GetHashCode()
    {
        return name.GetHashCode();
    }
}
