/*
 * Binds a required guard target to its options. A null target throws ArgumentNullException, while
 * the options are stored without a check.
 */
using System;

internal sealed class GuardedHandle : AdapterBase
{
    private readonly GuardTarget target;
    private readonly GuardOptions options;

    public GuardedHandle(GuardTarget target, GuardOptions options)
    {
        this.target = target ?? throw new ArgumentNullException(StringTable.Get(2071188297));
        this.options = options;
    }
}
