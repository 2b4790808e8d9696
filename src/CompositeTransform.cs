/*
 * Combines a validator, two key loaders and a count. None of the three objects may be null, while
 * the count is stored without checks.
 */
using System;

internal sealed class CompositeTransform : IKeyLoader
{
    private readonly IValidator _validator;
    private readonly IKeyLoader _first;
    private readonly IKeyLoader _second;
    private readonly int _count;

    public CompositeTransform(IValidator validator, IKeyLoader first, IKeyLoader second, int count)
    {
        // Each missing argument throws at once, before any later field is assigned.
        _validator = validator ?? throw new ArgumentNullException(StringTable.GetString(2070971153));
        _first = first ?? throw new ArgumentNullException(StringTable.GetString(2070971148));
        _second = second ?? throw new ArgumentNullException(StringTable.GetString(2070971195));
        _count = count;
    }
}
