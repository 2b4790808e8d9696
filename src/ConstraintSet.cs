/*
 * Three public collections that stay null until a caller assigns them.
 */
using System.Collections.Generic;

internal sealed class ConstraintSet : JobBase<RequestArgs>
{
    public ICollection<string> RequiredNames;
    public ICollection<string> ExcludedNames;
    public ICollection<ushort> RequiredCodes;
}
