/*
 * A job whose result is an integer result, carrying a list of device records.
 */
using System.Collections.Generic;

internal sealed class ProgressJob2 : JobBase<Result2<int>>
{
    public IList<DeviceRecord> itemList;
}
