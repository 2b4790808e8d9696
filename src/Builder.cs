/*
 * Wraps a bzn source, reading two DateTime values from it once at construction and Version on each
 * access. Equality and hashing use only the source, so two Builders over equal sources compare
 * equal.
 */
using System;
using System.IO;

internal sealed class Builder : VersionBase
{
    public Builder(bzn source)
    {
        this.source = source;
        try
        {
            notAfter = source.tqx().bllc().jkw().bmps();
            notBefore = source.tqx().bllc().jkv().bmps();
        }
        catch (Exception ex)
        {
            throw new IOException(StringTable.vqk(2070989223), ex);
        }
    }

    /// <summary>
    /// Adds one to the value zve returns, so a stored 0 reads as version 1.
    /// </summary>
    public int Version => source.tqx().Version.zve() + 1;

    private readonly bzn source;

    private readonly DateTime notBefore;

    private readonly DateTime notAfter;

    public override bool Equals(object other)
    {
        if (other == this)
        {
            return true;
        }
        Builder builder = other as Builder;
        return builder != null && source.Equals(builder.source);
    }

    public override int GetHashCode()
    {
        return source.GetHashCode();
    }
}
