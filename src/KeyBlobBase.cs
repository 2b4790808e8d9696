/*
 * Abstract key material that forwards the flag to its base and keeps the given parameter set.
 */
using System.Collections.Generic;
using System.IO;
using App.Charting;

internal abstract class KeyBlobBase : KeyMaterial
{
    private readonly ParameterSet parameters;

    internal KeyBlobBase(bool flag, ParameterSet parameters) : base(flag)
    {
        this.parameters = parameters;
    }
}
