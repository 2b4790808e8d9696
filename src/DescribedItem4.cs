/*
 * Holds a described item's header, common data, two parameter lists and tables for attributes,
 * measurements, sorted entries, functions, groups, frames, record layouts, conversions and units.
 * It also holds variant coding, configuration and a progress event. Only Description is exposed
 * here, as an XML attribute.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

public sealed partial class DescribedItem4 : DescribedBase, IDisplayInfo, IImageHeader
{
    private EventHandler<ProgressEventArgs> progressChanged;
    private string description;
    private ModuleHeader header;
    private ModuleCommon common;
    private ParameterList firstParameters;
    private ParameterList secondParameters;
    private NamedValueDictionary namedValues;
    private AttributeMap attributes;
    private MeasurementTable measurements;
    private SortedEntryMap sortedEntries;
    private FunctionTable functions;
    private GroupTable groups;
    private FrameTable frames;
    private RecordLayoutTable recordLayouts;
    private ConversionTable conversions;
    private UnitTable units;
    private VariantCoding variantCoding;
    private ConfigurationDictionary configuration;

    [XmlAttribute]
    [Category("Data")]
    public string Description
    {
        get { return description; }
        set { description = value; }
    }
}
