/*
 * A job with an integer result that exposes a public, settable list of tracked records.
 */
using System.Collections.Generic;

internal sealed class ProgressReporter : JobBase<Result2<int>>
{
    public IList<TrackedRecord> Items;
}
