/*
 * Defines a fixed registry of error entries, each with a numeric code, a name, a label, a
 * FieldDescriptor category and an IUnitProvider of details. The static constructor builds every
 * entry once, in a set order, and each private constructor appends its entry to AllValues, so that
 * collection lists entries in creation order rather than by code. Some entries are children of
 * another entry: they copy the parent's category and details, extend its name and label with a
 * suffix, and add themselves to the parent's Children. Only NoError has code 0; every other code
 * lies between 50000 and 59999.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

internal sealed class ErrorCodeEntry
{
	/// <summary>
	/// Zero only for NoError; any other value outside 50000–59999, such as 49999 or 60000, makes a
	/// constructor throw ArgumentOutOfRangeException.
	/// </summary>
	public readonly int Code;
	/// <summary>
	/// Null for NoError; for a child, it is the parent's Name, then a text-table string, then the
	/// suffix.
	/// </summary>
	public readonly string Name;
	/// <summary>
	/// Built like Name, but a child's label puts a different text-table string between the parent's
	/// label and the suffix.
	/// </summary>
	public readonly string Label;
	/// <summary>
	/// A child holds the same Category object as its parent rather than its own.
	/// </summary>
	public readonly FieldDescriptor Category;
	/// <summary>
	/// Never null: the root constructor throws ArgumentNullException for null, and a child copies
	/// its parent's value.
	/// </summary>
	public readonly IUnitProvider Details;

	/// <summary>
	/// Within this class, entries are added only by the two private constructors and only while the
	/// static constructor runs, so the collection ends with 70 entries, NoError first.
	/// </summary>
	public static readonly ICollection<ErrorCodeEntry> AllValues;

	/// <summary>
	/// Name and label are null here, so ToString on this entry returns null.
	/// </summary>
	public static readonly ErrorCodeEntry NoError;
	/// <summary>
	/// ErrorCode50070 is the second entry in AllValues, right after NoError, even though several
	/// lower codes exist: the order follows the static constructor, not the numbers.
	/// </summary>
	public static readonly ErrorCodeEntry ErrorCode50070;
	public static readonly ErrorCodeEntry ErrorCode50010;
	public static readonly ErrorCodeEntry ErrorCode50017;
	public static readonly ErrorCodeEntry ErrorCode50031;
	public static readonly ErrorCodeEntry ErrorCode50060;
	public static readonly ErrorCodeEntry ErrorCode50062;
	public static readonly ErrorCodeEntry ErrorCode50106;
	public static readonly ErrorCodeEntry ErrorCode50108;
	public static readonly ErrorCodeEntry ErrorCode50109;
	public static readonly ErrorCodeEntry ErrorCode50091;
	public static readonly ErrorCodeEntry ErrorCode50090;
	public static readonly ErrorCodeEntry ErrorCode50055;
	public static readonly ErrorCodeEntry ErrorCode50011;
	public static readonly ErrorCodeEntry ErrorCode50040;
	public static readonly ErrorCodeEntry ErrorCode50053;
	public static readonly ErrorCodeEntry ErrorCode50080;
	public static readonly ErrorCodeEntry ErrorCode50030;
	public static readonly ErrorCodeEntry ErrorCode50033;
	public static readonly ErrorCodeEntry ErrorCode50041;
	public static readonly ErrorCodeEntry ErrorCode50042;
	public static readonly ErrorCodeEntry ErrorCode50110;
	public static readonly ErrorCodeEntry ErrorCode50111;
	public static readonly ErrorCodeEntry ErrorCode50118;
	public static readonly ErrorCodeEntry ErrorCode50121;
	public static readonly ErrorCodeEntry ErrorCode50034;
	public static readonly ErrorCodeEntry ErrorCode50029;
	public static readonly ErrorCodeEntry ErrorCode50112;
	public static readonly ErrorCodeEntry ErrorCode50151;
	public static readonly ErrorCodeEntry ErrorCode50152;
	public static readonly ErrorCodeEntry ErrorCode50135;
	public static readonly ErrorCodeEntry ErrorCode50137;
	public static readonly ErrorCodeEntry ErrorCode50134;
	public static readonly ErrorCodeEntry ErrorCode50136;
	public static readonly ErrorCodeEntry ErrorCode50051;
	public static readonly ErrorCodeEntry ErrorCode50153;
	public static readonly ErrorCodeEntry ErrorCode50154;
	public static readonly ErrorCodeEntry ErrorCode50120;
	public static readonly ErrorCodeEntry ErrorCode50125;
	public static readonly ErrorCodeEntry ErrorCode50126;
	public static readonly ErrorCodeEntry ErrorCode50119;
	public static readonly ErrorCodeEntry ErrorCode50127;
	public static readonly ErrorCodeEntry ErrorCode50128;
	public static readonly ErrorCodeEntry ErrorCode50116;
	public static readonly ErrorCodeEntry ErrorCode50156;
	public static readonly ErrorCodeEntry ErrorCode50158;
	public static readonly ErrorCodeEntry ErrorCode50114;
	public static readonly ErrorCodeEntry ErrorCode50155;
	public static readonly ErrorCodeEntry ErrorCode50157;
	public static readonly ErrorCodeEntry ErrorCode50122;
	public static readonly ErrorCodeEntry ErrorCode50072;
	public static readonly ErrorCodeEntry ErrorCode50073;
	public static readonly ErrorCodeEntry ErrorCode50012;
	public static readonly ErrorCodeEntry ErrorCode50013;
	public static readonly ErrorCodeEntry ErrorCode50014;
	public static readonly ErrorCodeEntry ErrorCode50015;
	public static readonly ErrorCodeEntry ErrorCode50133;
	public static readonly ErrorCodeEntry ErrorCode50160;
	public static readonly ErrorCodeEntry ErrorCode50161;
	public static readonly ErrorCodeEntry ErrorCode50162;
	public static readonly ErrorCodeEntry ErrorCode50020;
	public static readonly ErrorCodeEntry ErrorCode50054;
	public static readonly ErrorCodeEntry ErrorCode50050;
	public static readonly ErrorCodeEntry ErrorCode50052;
	public static readonly ErrorCodeEntry ErrorCode50008;
	public static readonly ErrorCodeEntry ErrorCode50140;
	public static readonly ErrorCodeEntry ErrorCode50143;
	public static readonly ErrorCodeEntry ErrorCode50141;
	public static readonly ErrorCodeEntry ErrorCode50032;
	public static readonly ErrorCodeEntry ErrorCode50035;

	/// <summary>
	/// The initializer runs before either constructor body, so a root entry keeps NoError and a
	/// child overwrites it. While NoError itself is being built, the NoError field is still null,
	/// so NoError.Parent stays null.
	/// </summary>
	public readonly ErrorCodeEntry Parent = NoError;
	/// <summary>
	/// Filled only by the child constructor, in creation order; a root entry with no children keeps
	/// an empty list.
	/// </summary>
	public readonly IList<ErrorCodeEntry> Children = new List<ErrorCodeEntry>();

	/// <summary>
	/// The checks come before AllValues.Add, so an entry that fails one is never listed. Name,
	/// label and category are not checked and may be null, as they are for NoError.
	/// </summary>
	private ErrorCodeEntry(string name, string label, int code, FieldDescriptor category, IUnitProvider details)
	{
		// Code 0 skips the range check, which is the only way NoError's code passes.
		if (code != 0)
		{
			if (code < 50000 || code > 59999)
				throw new ArgumentOutOfRangeException();
		}
		if (details == null)
			throw new ArgumentNullException();

		Name = name;
		Label = label;
		Code = code;
		Category = category;
		Details = details;
		// Registering from inside the constructor means that building an entry is enough to list
		// it; the caller does no separate step.
		AllValues.Add(this);
	}

	/// <summary>
	/// This constructor has no code-0 exception, so a child's code must lie in 50000–59999. A null
	/// parent throws NullReferenceException at the Name line, before anything is registered.
	/// </summary>
	private ErrorCodeEntry(ErrorCodeEntry parent, string suffix, int code)
	{
		if (code < 50000 || code > 59999)
			throw new ArgumentOutOfRangeException();

		// For a parent named P and suffix S, Name becomes P, then a text-table string, then S;
		// Label uses another text-table entry in the middle.
		Name = parent.Name + TextTables.wfg(266484042) + suffix;
		Label = parent.Label + TextTables.wfg(1888907250) + suffix;
		Code = code;
		Category = parent.Category;
		Details = parent.Details;
		// Parent is set after the inherited fields are copied. The child then joins the parent's
		// Children and AllValues, so both lists hold children in the same relative order.
		Parent = parent;
		parent.Children.Add(this);
		AllValues.Add(this);
	}

	/// <summary>
	/// The runtime runs this once, before first use of any static member. Order matters: AllValues
	/// comes first because every constructor adds to it, and each parent comes before its children
	/// because a child reads the parent's fields and a still-null parent would throw. An exception
	/// here makes the type fail with TypeInitializationException. The 69 nonzero codes built below
	/// are all distinct.
	/// </summary>
	static ErrorCodeEntry()
	{
		AllValues = new Collection<ErrorCodeEntry>();
		// For a struct type, default(KindTime) boxes to a non-null IUnitProvider, so the null
		// check passes; the same applies to each default(...) below, while a class type there
		// would make the check throw.
		NoError = new ErrorCodeEntry(null, null, 0, FieldDescriptor.akab, default(KindTime));
		// Each root category comes from FieldDescriptor.akad with a text-table string and the
		// character '/', except for ErrorCode50118 and ErrorCode50121, which pass '|'.
		ErrorCode50070 = new ErrorCodeEntry(TextTables.wfg(474897982), TextTables.wfg(1801453752), 50070, FieldDescriptor.akad(TextTables.wfg(259912794), '/'), default(CipherMode2));
		ErrorCode50010 = new ErrorCodeEntry(TextTables.wfg(767269474), TextTables.wfg(1198316161), 50010, FieldDescriptor.akad(TextTables.wfg(830605991), '/'), default(KindGuid));
		ErrorCode50017 = new ErrorCodeEntry(TextTables.wfg(1712037281), TextTables.wfg(1425967722), 50017, FieldDescriptor.akad(TextTables.wfg(1891499137), '/'), default(KindGuid));
		ErrorCode50031 = new ErrorCodeEntry(TextTables.wfg(2124537207), TextTables.wfg(1866671223), 50031, FieldDescriptor.akad(TextTables.wfg(1999431206), '/'), default(PressureUnit));
		ErrorCode50060 = new ErrorCodeEntry(TextTables.wfg(459817470), TextTables.wfg(195160743), 50060, FieldDescriptor.akad(TextTables.wfg(1592823086), '/'), default(EventSource));
		ErrorCode50062 = new ErrorCodeEntry(TextTables.wfg(1275048050), TextTables.wfg(1265568911), 50062, FieldDescriptor.akad(TextTables.wfg(312839109), '/'), default(EventSource));
		ErrorCode50106 = new ErrorCodeEntry(TextTables.wfg(766690600), TextTables.wfg(1152298048), 50106, FieldDescriptor.akad(TextTables.wfg(105080729), '/'), default(ErrorCode));
		ErrorCode50108 = new ErrorCodeEntry(TextTables.wfg(1567285981), TextTables.wfg(457926460), 50108, FieldDescriptor.akad(TextTables.wfg(147031764), '/'), default(CipherSuiteKind));
		ErrorCode50109 = new ErrorCodeEntry(TextTables.wfg(1675699558), TextTables.wfg(901770972), 50109, FieldDescriptor.akad(TextTables.wfg(1696325001), '/'), default(KindFloat));
		ErrorCode50091 = new ErrorCodeEntry(TextTables.wfg(418899631), TextTables.wfg(575168808), 50091, FieldDescriptor.akad(TextTables.wfg(1571915534), '/'), default(KindFloat));
		ErrorCode50090 = new ErrorCodeEntry(TextTables.wfg(1175835411), TextTables.wfg(1197502054), 50090, FieldDescriptor.akad(TextTables.wfg(1962166476), '/'), default(KindFloat));
		ErrorCode50055 = new ErrorCodeEntry(TextTables.wfg(27104980), TextTables.wfg(321072514), 50055, FieldDescriptor.akad(TextTables.wfg(1904058294), '/'), default(CertificateType));
		ErrorCode50011 = new ErrorCodeEntry(TextTables.wfg(1508027668), TextTables.wfg(38455309), 50011, FieldDescriptor.akad(TextTables.wfg(88651698), '/'), default(KindGuid));
		ErrorCode50040 = new ErrorCodeEntry(TextTables.wfg(2090882214), TextTables.wfg(1948682277), 50040, FieldDescriptor.akad(TextTables.wfg(1881306383), '/'), default(KindBinary));
		ErrorCode50053 = new ErrorCodeEntry(TextTables.wfg(110542721), TextTables.wfg(1609692315), 50053, FieldDescriptor.akad(TextTables.wfg(229424735), '/'), default(CertificateType));
		ErrorCode50080 = new ErrorCodeEntry(TextTables.wfg(53938537), TextTables.wfg(1648326421), 50080, FieldDescriptor.akad(TextTables.wfg(982104766), '/'), default(KindAlt));
		ErrorCode50030 = new ErrorCodeEntry(TextTables.wfg(527003614), TextTables.wfg(1523062775), 50030, FieldDescriptor.akad(TextTables.wfg(1059924502), '/'), default(PressureUnit));
		ErrorCode50033 = new ErrorCodeEntry(TextTables.wfg(175106478), TextTables.wfg(1377207622), 50033, FieldDescriptor.akad(TextTables.wfg(1025170091), '/'), default(PressureUnit));
		ErrorCode50041 = new ErrorCodeEntry(TextTables.wfg(86642994), TextTables.wfg(1297972890), 50041, FieldDescriptor.akad(TextTables.wfg(2020838681), '/'), default(KindChar));
		ErrorCode50042 = new ErrorCodeEntry(TextTables.wfg(1924581732), TextTables.wfg(1568412795), 50042, FieldDescriptor.akad(TextTables.wfg(81564622), '/'), default(PressureUnit));
		ErrorCode50110 = new ErrorCodeEntry(TextTables.wfg(1902861933), TextTables.wfg(737246132), 50110, FieldDescriptor.akad(TextTables.wfg(324739607), '/'), default(KindUnsigned));
		ErrorCode50111 = new ErrorCodeEntry(TextTables.wfg(1705688579), TextTables.wfg(105403087), 50111, FieldDescriptor.akad(TextTables.wfg(1557507476), '/'), default(KindUnsigned));
		// One of the two roots whose category is built with '|' instead of '/'.
		ErrorCode50118 = new ErrorCodeEntry(TextTables.wfg(1328712309), TextTables.wfg(1976166081), 50118, FieldDescriptor.akad(TextTables.wfg(354185316), '|'), default(EasingCurve));
		ErrorCode50121 = new ErrorCodeEntry(TextTables.wfg(217456633), TextTables.wfg(721282380), 50121, FieldDescriptor.akad(TextTables.wfg(1555926619), '|'), default(KindTime));
		ErrorCode50034 = new ErrorCodeEntry(TextTables.wfg(1029998837), TextTables.wfg(323699898), 50034, FieldDescriptor.akad(TextTables.wfg(1384686353), '/'), default(PressureUnit));
		ErrorCode50029 = new ErrorCodeEntry(TextTables.wfg(79185562), TextTables.wfg(782168100), 50029, FieldDescriptor.akad(TextTables.wfg(44401920), '/'), default(PressureUnit));
		// Must be assigned before the next two lines, which build its children ErrorCode50151 and
		// ErrorCode50152 from it.
		ErrorCode50112 = new ErrorCodeEntry(TextTables.wfg(732441081), TextTables.wfg(1965388211), 50112, FieldDescriptor.akad(TextTables.wfg(1748789548), '/'), default(EventSource));
		// A child passes only a suffix and a code because it inherits Category and Details from
		// ErrorCode50112; it enters AllValues right after its parent, ahead of later roots.
		ErrorCode50151 = new ErrorCodeEntry(ErrorCode50112, TextTables.wfg(1028819772), 50151);
		ErrorCode50152 = new ErrorCodeEntry(ErrorCode50112, TextTables.wfg(1461380088), 50152);
		ErrorCode50135 = new ErrorCodeEntry(TextTables.wfg(334033374), TextTables.wfg(1634239544), 50135, FieldDescriptor.akad(TextTables.wfg(727247003), '/'), default(KindBytes));
		ErrorCode50137 = new ErrorCodeEntry(TextTables.wfg(117694059), TextTables.wfg(1875908795), 50137, FieldDescriptor.akad(TextTables.wfg(783722287), '/'), default(KindDate));
		ErrorCode50134 = new ErrorCodeEntry(TextTables.wfg(260575284), TextTables.wfg(1549980809), 50134, FieldDescriptor.akad(TextTables.wfg(1726581531), '/'), default(KindChar));
		ErrorCode50136 = new ErrorCodeEntry(TextTables.wfg(925868846), TextTables.wfg(713814304), 50136, FieldDescriptor.akad(TextTables.wfg(1861004748), '/'), default(KindBinary));
		// Parent of ErrorCode50153 and ErrorCode50154, which are built right after it.
		ErrorCode50051 = new ErrorCodeEntry(TextTables.wfg(776099120), TextTables.wfg(2046132058), 50051, FieldDescriptor.akad(TextTables.wfg(342583936), '/'), default(CertificateType));
		ErrorCode50153 = new ErrorCodeEntry(ErrorCode50051, TextTables.wfg(396106133), 50153);
		ErrorCode50154 = new ErrorCodeEntry(ErrorCode50051, TextTables.wfg(616750018), 50154);
		// Parent of ErrorCode50125 and ErrorCode50126; ErrorCode50121 above also has KindTime
		// details but is a separate root, not a child.
		ErrorCode50120 = new ErrorCodeEntry(TextTables.wfg(784799783), TextTables.wfg(157759296), 50120, FieldDescriptor.akad(TextTables.wfg(482620064), '/'), default(KindTime));
		ErrorCode50125 = new ErrorCodeEntry(ErrorCode50120, TextTables.wfg(2028991211), 50125);
		ErrorCode50126 = new ErrorCodeEntry(ErrorCode50120, TextTables.wfg(480996339), 50126);
		// Parent of ErrorCode50127 and ErrorCode50128, which share its '/' category and
		// EasingCurve details.
		ErrorCode50119 = new ErrorCodeEntry(TextTables.wfg(1111613577), TextTables.wfg(294100989), 50119, FieldDescriptor.akad(TextTables.wfg(987677105), '/'), default(EasingCurve));
		ErrorCode50127 = new ErrorCodeEntry(ErrorCode50119, TextTables.wfg(47712556), 50127);
		ErrorCode50128 = new ErrorCodeEntry(ErrorCode50119, TextTables.wfg(1320369119), 50128);
		// Parent of ErrorCode50156 and ErrorCode50158.
		ErrorCode50116 = new ErrorCodeEntry(TextTables.wfg(1043209940), TextTables.wfg(1505812961), 50116, FieldDescriptor.akad(TextTables.wfg(1640921799), '/'), default(KindFloat));
		ErrorCode50156 = new ErrorCodeEntry(ErrorCode50116, TextTables.wfg(1306276339), 50156);
		ErrorCode50158 = new ErrorCodeEntry(ErrorCode50116, TextTables.wfg(1541648648), 50158);
		// Parent of ErrorCode50155 and ErrorCode50157; its children's codes interleave with those
		// of ErrorCode50116's children, so a code alone does not show which parent an entry has.
		ErrorCode50114 = new ErrorCodeEntry(TextTables.wfg(1176666604), TextTables.wfg(974595762), 50114, FieldDescriptor.akad(TextTables.wfg(1700612685), '/'), default(KindFloat));
		ErrorCode50155 = new ErrorCodeEntry(ErrorCode50114, TextTables.wfg(107477394), 50155);
		ErrorCode50157 = new ErrorCodeEntry(ErrorCode50114, TextTables.wfg(1966045631), 50157);
		ErrorCode50122 = new ErrorCodeEntry(TextTables.wfg(1436307198), TextTables.wfg(2141200141), 50122, FieldDescriptor.akad(TextTables.wfg(1394121427), '/'), default(KindGuid));
		ErrorCode50072 = new ErrorCodeEntry(TextTables.wfg(890302752), TextTables.wfg(802374164), 50072, FieldDescriptor.akad(TextTables.wfg(2014363947), '/'), default(KindTime));
		ErrorCode50073 = new ErrorCodeEntry(TextTables.wfg(1376780794), TextTables.wfg(740389712), 50073, FieldDescriptor.akad(TextTables.wfg(1956674435), '/'), default(KindTime));
		ErrorCode50012 = new ErrorCodeEntry(TextTables.wfg(817210226), TextTables.wfg(133231868), 50012, FieldDescriptor.akad(TextTables.wfg(323416214), '/'), default(KindGuid));
		ErrorCode50013 = new ErrorCodeEntry(TextTables.wfg(1190162958), TextTables.wfg(1961116487), 50013, FieldDescriptor.akad(TextTables.wfg(414066619), '/'), default(KindBytes));
		ErrorCode50014 = new ErrorCodeEntry(TextTables.wfg(1538395556), TextTables.wfg(295250032), 50014, FieldDescriptor.akad(TextTables.wfg(103480860), '/'), default(KindFloat));
		ErrorCode50015 = new ErrorCodeEntry(TextTables.wfg(849426097), TextTables.wfg(283316820), 50015, FieldDescriptor.akad(TextTables.wfg(1065701105), '/'), default(KindGuid));
		ErrorCode50133 = new ErrorCodeEntry(TextTables.wfg(273118011), TextTables.wfg(1139069863), 50133, FieldDescriptor.akad(TextTables.wfg(1497838146), '/'), default(KindFloat));
		// Parent of ErrorCode50161 and ErrorCode50162.
		ErrorCode50160 = new ErrorCodeEntry(TextTables.wfg(713112402), TextTables.wfg(64740614), 50160, FieldDescriptor.akad(TextTables.wfg(1615701126), '/'), default(PressureUnit));
		ErrorCode50161 = new ErrorCodeEntry(ErrorCode50160, TextTables.wfg(1068316801), 50161);
		ErrorCode50162 = new ErrorCodeEntry(ErrorCode50160, TextTables.wfg(652228486), 50162);
		ErrorCode50020 = new ErrorCodeEntry(TextTables.wfg(942438586), TextTables.wfg(1321553636), 50020, FieldDescriptor.akad(TextTables.wfg(124346774), '/'), default(SpeedUnit));
		// Parent of ErrorCode50050 and ErrorCode50052, whose codes are lower than its own; only
		// Parent and Children record the link, not the numbers.
		ErrorCode50054 = new ErrorCodeEntry(TextTables.wfg(1576076908), TextTables.wfg(1480130736), 50054, FieldDescriptor.akad(TextTables.wfg(719797498), '/'), default(CertificateType));
		ErrorCode50050 = new ErrorCodeEntry(ErrorCode50054, TextTables.wfg(2122185414), 50050);
		ErrorCode50052 = new ErrorCodeEntry(ErrorCode50054, TextTables.wfg(2140186681), 50052);
		ErrorCode50008 = new ErrorCodeEntry(TextTables.wfg(620878264), TextTables.wfg(1957613833), 50008, FieldDescriptor.akad(TextTables.wfg(540285978), '/'), default(KindGuid));
		ErrorCode50140 = new ErrorCodeEntry(TextTables.wfg(242132158), TextTables.wfg(1008305604), 50140, FieldDescriptor.akad(TextTables.wfg(1570080422), '/'), default(KindFloat));
		ErrorCode50143 = new ErrorCodeEntry(TextTables.wfg(1524221382), TextTables.wfg(33094819), 50143, FieldDescriptor.akad(TextTables.wfg(2077904790), '/'), default(KindFloat));
		ErrorCode50141 = new ErrorCodeEntry(TextTables.wfg(283208339), TextTables.wfg(1710823016), 50141, FieldDescriptor.akad(TextTables.wfg(186207914), '/'), default(CompressionMethod));
		ErrorCode50032 = new ErrorCodeEntry(TextTables.wfg(1447038872), TextTables.wfg(747222549), 50032, FieldDescriptor.akad(TextTables.wfg(2028491663), '/'), default(PressureUnit));
		ErrorCode50035 = new ErrorCodeEntry(TextTables.wfg(2131499006), TextTables.wfg(196866759), 50035, FieldDescriptor.akad(TextTables.wfg(637549468), '/'), default(KindLong));
	}

	/// <summary>
	/// For NoError this returns null, so string interpolation of that entry produces an empty
	/// string.
	/// </summary>
	public override string ToString()
	{
		return Name;
	}
}
