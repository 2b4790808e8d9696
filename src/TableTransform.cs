using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed class TableTransform : TransformBase
{
    private static readonly int[] lookupTable;

    protected readonly ITransformHandler handler;

    public TableTransform(IValidator validator, ITransformHandler handler) : base(validator)
    {
        this.handler = handler;
    }
}
