using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using App.Charting;

/// <summary>
/// Register layout of a data set of a parameter.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public sealed partial class RegisterMap : DescribedBase
{
    #region Fields

    private int[] m_Indexes;
    private List<RegisterBase> m_Registers;
    private int[] m_Dimensions;
    private BlockRegister m_AxisRegister;
    private ArrayRegister[] m_ArrayRegisters;
    private TypedRegister[] m_TypedRegisters;
    private int[] m_Counts;
    private TypedRegister[] m_SizeRegisters;
    private ScalarRegister m_DataRegister;
    private TypedRegister m_LengthRegister;
    private TypedRegister[] m_Offset;
    private TypedRegister[] m_LowerRegisters;
    private TypedRegister[] m_UpperRegisters;
    private TypedRegister[] m_StepRegisters;
    private List<TypedRegister> m_PendingRegisters;
    private TypedRegister m_HeaderRegister;
    private TypedRegister m_TrailerRegister;
    private bool m_Initialized;
    private bool m_Changed;

    #endregion
    #region inner classes

    #region array register

    /// <summary>
    /// Register with index mode and physical value.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public partial class ArrayRegister : RegisterBase
    {
        private IndexMode m_IndexMode;
        private Measure2 m_PhysicalValue;

        public IndexMode IndexMode
        {
            get { return m_IndexMode; }
            set { m_IndexMode = value; }
        }

        public Measure2 PhysicalValue
        {
            get { return m_PhysicalValue; }
            set { m_PhysicalValue = value; }
        }

        protected ArrayRegister()
        {
        }

        /// <summary>
        /// General constructor.
        /// </summary>
        /// <param name="name">Name of the register.</param>
        /// <param name="offsetAddress">Raw data offset.</param>
        /// <param name="dataType">Data type.</param>
        /// <param name="indexMode">Index mode.</param>
        /// <param name="physicalValue">Physical value.</param>
        /// <param name="elementCount">Number of elements.</param>
        public ArrayRegister(string name, int offsetAddress, A2LDataType dataType, IndexMode indexMode, Measure2 physicalValue, int elementCount)
            : base(name, offsetAddress, dataType, elementCount)
        {
            this.IndexMode = indexMode;
            this.PhysicalValue = physicalValue;
        }

        /// <summary>
        /// Returns the name and properties.
        /// </summary>
        /// <returns>String containing properties.</returns>
        public override string ToString()
        {
            return String.Format(StringTable.vqk(2071397611)
                                , this.Name, this.OffsetAddress, this.DataType, this.IndexMode, this.PhysicalValue);
        }
    }

    #endregion
    #region register base

    /// <summary>
    /// Common base of all registers.
    /// </summary>
    public abstract partial class RegisterBase
    {
        private string m_Name;
        private int m_OffsetAddress;
        private A2LDataType m_DataType;
        /// <summary>
        /// -1 is the default when no count is given; BlockRegister and TypedRegister always pass
        /// -1.
        /// </summary>
        private int m_ElementCount = -1;

        public abstract override string ToString();

        protected RegisterBase()
        {
        }

        /// <summary>
        /// General constructor.
        /// </summary>
        /// <param name="name">Name of the register.</param>
        /// <param name="offsetAddress">Raw data offset.</param>
        /// <param name="dataType">Data type.</param>
        /// <param name="elementCount">Number of elements.</param>
        public RegisterBase(string name, int offsetAddress, A2LDataType dataType, int elementCount = -1)
        {
            // Assigned through the properties, so any setter logic runs during construction.
            Name = name;
            OffsetAddress = offsetAddress;
            DataType = dataType;
            ElementCount = elementCount;
        }

        /// <summary>
        /// Serialized as an XML attribute, so renaming the property changes the stored attribute
        /// name.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        [XmlAttribute]
        public int OffsetAddress
        {
            get { return m_OffsetAddress; }
            set { m_OffsetAddress = value; }
        }

        [XmlAttribute]
        public A2LDataType DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }

        [XmlAttribute]
        public int ElementCount
        {
            get { return m_ElementCount; }
            set { m_ElementCount = value; }
        }

        /// <summary>
        /// The size in bytes of one value of DataType.
        /// </summary>
        public int DataLength => (int)DataType < CharacteristicInfo.PrimaryLengths.Length ? CharacteristicInfo.PrimaryLengths[(int)DataType] : 0;
    }

    #endregion
    #region data source

    /// <summary>
    /// Data source for a trace/formula.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [DefaultValue(null)]
    public sealed partial class ScalarRegister : ArrayRegister
    {
        private int m_Length;

        public int Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        /// <summary>
        /// Global constructor.
        /// </summary>
        /// <param name="offsetAddress">Raw data offset.</param>
        /// <param name="dataType">Address type</param>
        /// <param name="size">Number of values.</param>
        /// <param name="indexMode">Index mode.</param>
        /// <param name="physicalValue">Physical value.</param>
        /// <param name="elementCount">Number of elements.</param>
        public ScalarRegister(int offsetAddress, A2LDataType dataType, int size, IndexMode indexMode, Measure2 physicalValue, int elementCount)
            : base("#D", offsetAddress, dataType, indexMode, physicalValue, elementCount)
        {
            // Length is independent of the element count passed to the base.
            this.Length = size;
        }

        /// <summary>
        /// Get name and properties.
        /// </summary>
        /// <returns>Return name and properties.</returns>
        public override string ToString()
        {
            return String.Format(StringTable.vqk(2071397562),
                                 this.Name, this.OffsetAddress, this.DataType, this.Length, this.IndexMode, this.PhysicalValue);
        }
    }

    #endregion
    #region X-Axis

    /// <summary>
    /// X-Axis properties.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public sealed partial class BlockRegister : RegisterBase
    {
        private PlotDirection m_ConvertToValue;
        private Measure2 m_PhysicalValue;

        public PlotDirection ConvertToValue
        {
            get { return m_ConvertToValue; }
            set { m_ConvertToValue = value; }
        }

        public Measure2 PhysicalValue
        {
            get { return m_PhysicalValue; }
            set { m_PhysicalValue = value; }
        }

        /// <summary>
        /// General constructor.
        /// </summary>
        /// <param name="offsetAddress">Raw data offset address</param>
        /// <param name="dataType">Data type</param>
        /// <param name="convertToValue">Axis conversion properties.</param>
        /// <param name="physicalValue">phisical measurement properties for axis.</param>
        public BlockRegister(int offsetAddress, A2LDataType dataType, PlotDirection convertToValue, Measure2 physicalValue)
            : base("#X", offsetAddress, dataType, -1)
        {
            this.ConvertToValue = convertToValue;
            this.PhysicalValue = physicalValue;
        }

        /// <summary>
        /// Returns the name and properties.
        /// </summary>
        /// <returns>String containing properties.</returns>
        public override string ToString()
        {
            // Shares the ArrayRegister format string, with ConvertToValue in the slot that
            // ArrayRegister fills with IndexMode.
            return String.Format(StringTable.vqk(2071397611)
                                , this.Name, this.OffsetAddress, this.DataType, this.ConvertToValue, this.PhysicalValue);
        }
    }

    #endregion
    #region typed register

    /// <summary>
    /// Register of a fixed size.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [DefaultValue(null)]
    public sealed partial class TypedRegister : RegisterBase
    {
        /// <summary>
        /// Gereral constructor.
        /// </summary>
        /// <param name="offsetAddress">Raw data offset.</param>
        /// <param name="size">Size.</param>
        public TypedRegister(int offsetAddress, DataSize size)
            : base(StringTable.vqk(2071397461), offsetAddress, A2LDataType.UBYTE, -1)
        {
            // The base has already set UBYTE. Only WORD and LONG override it; any other size keeps
            // UBYTE.
            switch (size)
            {
            case DataSize.BYTE: DataType = A2LDataType.UBYTE; break;
            case DataSize.WORD: DataType = A2LDataType.UWORD; break;
            case DataSize.LONG: DataType = A2LDataType.ULONG; break;
            }
        }

        /// <summary>
        /// Get the name, offset and type or length.
        /// </summary>
        /// <returns>Returns a container entry.</returns>
        public override string ToString()
        {
            // A register with a changed name shows its DataType, and one that keeps the default
            // name shows DataLength.
            if (Name != StringTable.vqk(2071397461))
            {
                return String.Format("{0};  type:{1};  size:{2}", (object)Name, (object)OffsetAddress, (object)DataType);
            }
            return String.Format("{0};  type:{1};  size:{2}", (object)Name, (object)OffsetAddress, (object)DataLength);
        }
    }

    #endregion
    #endregion
    #region Properties

    /// <summary>
    /// Get or set all parameter offset addresses in order of dataset definition.
    /// Indizes mapped to: X=0, Y=1, Z=2, _4=3, _5=4.
    /// </summary>
    [System.ComponentModel.Category("Data"),
     System.ComponentModel.ReadOnly(true),
     System.ComponentModel.Description("Indizes mapped to: X=0, Y=1, Z=2, _4=3, _5=4.")
    ]
    public TypedRegister[] Offset
    {
        get { return m_Offset; }
        set { m_Offset = value; }
    }

    #endregion
}
