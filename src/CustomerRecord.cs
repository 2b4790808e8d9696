/*
 * Holds one customer's data in private fields: a Guid, a status number, name and contact details,
 * three timestamps and seven child collections. No shown member reads or sets them; the empty
 * constructor leaves them at their defaults apart from the collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using App.Charting;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

internal sealed class CustomerRecord
{
    public CustomerRecord()
    {
    }

    private Guid id;

    private short status;

    private string name;

    private bool isActive;

    private string code;

    private string company;

    private string contact;

    private string email;

    private string phone;

    private string street;

    private string city;

    private string country;

    private DateTimeOffset created;

    private DateTimeOffset modified;

    /// <summary>
    /// Nullable, unlike created and modified, so this timestamp can hold no value at all.
    /// </summary>
    private DateTimeOffset? deleted;

    /// <summary>
    /// Each collection field starts as an empty list, so a new record has no null collections.
    /// </summary>
    private ICollection<PayloadBox> payloads = new List<PayloadBox>();

    private ICollection<Measurement2> measurements = new List<Measurement2>();

    private ICollection<Notice> notices = new List<Notice>();

    private ICollection<aje> entries = new List<aje>();

    private ICollection<ValueHolder> values = new List<ValueHolder>();

    private ICollection<GeoPoint> locations = new List<GeoPoint>();

    private ICollection<Header> headers = new List<Header>();
}
