using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class GeoPoint
{
    private short degrees;
    private short minutes;
    private short seconds;
    private double latitude;
    private double longitude;
    private double altitude;
    private short satellites;
    private TimeSpan time;
}
