/*
 * Holds a data source, lower and upper bounds, a step and a limit; every one of these except the
 * limit is rejected when null.
 */
using System;

#nullable enable
internal sealed class BoundedRange : AdapterBase
{
    private readonly DataSource2 source;

    private readonly NumberWrapper lower;

    private readonly NumberWrapper upper;

    private readonly NumberWrapper? step;

    private readonly NumberWrapper? limit;

    public BoundedRange(DataSource2 source, NumberWrapper lower, NumberWrapper upper, NumberWrapper step, NumberWrapper limit)
    {
        // The checks run in argument order, so when several arguments are null the exception comes
        // from the first null among source, lower, upper and step.
        if (source == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071146079));
        }

        this.source = source;
        if (lower == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071146058));
        }

        this.lower = lower;
        if (upper == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071146049));
        }

        this.upper = upper;
        if (step == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071146108));
        }

        this.step = step;
        // The limit is stored without a check and may be null.
        this.limit = limit;
    }
}
