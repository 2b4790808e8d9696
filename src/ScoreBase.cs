using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using App.Charting;

public abstract class ScoreBase : AxisInfo
{
    private string m_Name;
    private string m_Description;
    private App.Charting.ByteOrder2 m_ByteOrder;
    private double m_Minimum;
    private double m_Maximum;
    private string m_Unit;

    protected ScoreBase()
    {
    }

    protected ScoreBase(int position)
        : base(position)
    {
    }

    /// <summary>
    /// Written as an XML attribute and limited to fixed values in the property grid.
    /// </summary>
    [XmlAttribute]
    [Category("Data")]
    [TypeConverter(typeof(FixedValuesConverter))]
    public App.Charting.ByteOrder2 ByteOrder
    {
        get { return m_ByteOrder; }
        set { m_ByteOrder = value; }
    }
}
