using System;

static class TimeConstants
{
    /// <summary>
    /// 0x7b2 is 1970. Kind is Utc so conversions apply no local offset.
    /// </summary>
    public static readonly DateTime UnixEpoch = new DateTime(0x7b2, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static readonly DateTime Epoch = UnixEpoch;
}
