/*
 * Holds a CAN database in memory and reads and writes it as DBC text. Parse reads a stream line by
 * line and picks a handler by the first word of each line. It builds nodes, messages with their
 * signals, value tables, environment variables, attribute definitions with their per-object
 * values, signal groups and comments, and keeps a local ID-to-message map so later VAL_,
 * SIG_VALTYPE_, BA_ and CM_ lines can find earlier BO_ messages. Save walks the same object graph
 * in a fixed section order and asks each entry for its own text through INamedEntry, ICommentable,
 * IDefinitionBlock and ISignalEntry. Renames of nodes, messages and signals go through
 * ValidateName and raise the shared changed event, and ApplyFrame routes received frames to
 * messages by ID, where the multiplexer signal's raw bits pick the slot for the latest payload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace App.Charting
{
	internal sealed partial class Database
	{
		/// <summary>
		/// Keywords recognised at the start of a line. Parse turns the first word into a member
		/// with Enum.TryParse, so member names must spell the keywords exactly, and Save and the
		/// collections use ToString() to write them back.
		/// </summary>
		private enum DbcKeyword
		{
			Unknown = 0x7FFFFFFF,
			VERSION = 2147483646,
			NS_ = 2147483645,
			BS_ = 2147483644,
			BU_ = 2147483643,
			BO_ = 2147483642,
			SG_ = 2147483641,
			EV_ = 2147483640,
			CM_ = 2147483638,
			BA_ = 2147483637,
			BA_DEF_ = 2147483636,
			BA_DEF_REL_ = 2147483635,
			BA_DEF_DEF_ = 2147483634,
			BA_DEF_DEF_REL_ = 2147483633,
			VAL_ = 2147483632,
			VAL_TABLE_ = 2147483631,
			SIG_GROUP_ = 2147483630,
			SIG_VALTYPE_ = 2147483629
		}

		/// <summary>
		/// An entry that can write its own CM_ line and BA_ lines; GetCommentLine returns null when
		/// there is no comment, and Save skips null or empty results.
		/// </summary>
		public interface ICommentable : INamedEntry
		{
			string GetCommentLine();

			string GetAttributeLine();
		}

		/// <summary>
		/// Common shape of every database entry. GetDeclaration returns the entry's DBC text; for
		/// the collection types it is all member lines joined by newlines.
		/// </summary>
		public interface INamedEntry
		{
			string Name
			{
				get;
				set;
			}

			object Tag
			{
				get;
				set;
			}

			string GetDeclaration();
		}

		/// <summary>
		/// Signal-only addition whose line Save writes after all attribute values.
		/// </summary>
		public interface ISignalEntry : ICommentable, INamedEntry
		{
			string GetValueTypeLine();
		}

		public sealed partial class AttributeDefinitionCollection : SortedDictionary<string, AttributeDefinition>, IDefinitionBlock, INamedEntry
		{
			private object tag;

			[Browsable(false)]
			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}
		}

		/// <summary>
		/// An entry that can also write BA_DEF_DEF_ default lines; a null or empty result means
		/// there is no default to write.
		/// </summary>
		public interface IDefinitionBlock : INamedEntry
		{
			string GetDefaultLine();
		}

		public sealed partial class Node : ICommentable, INamedEntry
		{
			private string name;

			/// <summary>
			/// Owning database; Name's setter re-keys the node in its Nodes collection and raises
			/// that database's changed event, so this must be set before any rename.
			/// </summary>
			private Database database;

			private string comment;

			/// <summary>
			/// Messages this node transmits. Save, the counters, ApplyFrame's lookup and
			/// ValidateName reach messages only through these lists.
			/// </summary>
			private List<Message> messages = new List<Message>();

			private AttributeValueCollection attributes = new AttributeValueCollection();

			/// <summary>
			/// Free slot for caller data; nothing in the database reads it.
			/// </summary>
			private object tag;

			[Category("Data")]
			[Description("The object identifier")]
			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					// ValidateName returns false for an empty or over-long name and the rename is
					// then silently ignored; a bad pattern or a clash throws ApplicationException
					// and also leaves the name unchanged.
					if (ValidateName(GetDatabase(), this, value))
					{
						// The collection is keyed by name, so the old key is removed before the
						// name changes and the node is stored again under the new one.
						GetDatabase().Nodes.Remove(name);
						name = value;
						GetDatabase().Nodes[name] = this;
						// Raised only after the collection is consistent again, so handlers find
						// the node under its new key.
						GetDatabase().changed?.Invoke(this, EventArgs.Empty);
					}
				}
			}

			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}

			/// <summary>
			/// Doesn't add itself to the database's Nodes; Parse's BU_ case and the parsing Message
			/// constructor do that.
			/// </summary>
			public Node(string name, Database database)
			{
				this.name = name;
				SetDatabase(database);
			}

			public override string ToString()
			{
				return name;
			}
		}

		public enum AccessType
		{
			Unrestricted = 0,
			Write = 2,
			ReadWrite = 3,
			Read = 8001
		}

		/// <summary>
		/// Latest payload of one message or one multiplexed variant, stored as an unsigned
		/// little-endian integer with its byte count and receive time.
		/// </summary>
		internal sealed class RawValue
		{
			private readonly BigInteger value;

			private readonly int length;

			private readonly DateTime timestamp;

			public RawValue(BigInteger value, int length, DateTime timestamp)
			{
				this.value = value;
				this.length = length;
				this.timestamp = timestamp;
			}

			public BigInteger Value
			{
				get
				{
					return value;
				}
			}

			public int Length
			{
				get
				{
					return length;
				}
			}
		}

		public sealed partial class EnvironmentVariableCollection : SortedDictionary<string, EnvironmentVariable>, INamedEntry
		{
			private object tag;

			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}
		}

		public sealed partial class AttributeDefinition : IDefinitionBlock, INamedEntry
		{
			/// <summary>
			/// Both regexes are static and shared by every definition; RangeRegex supplies min and
			/// max in groups 1 and 2, EnumRegex one enum name per match in group 1.
			/// </summary>
			private static Regex RangeRegex = new Regex(Resources3.RangePattern());

			private static Regex EnumRegex = new Regex(Resources3.EnumValuePattern());

			private Database database;

			private string name;

			private ObjectKind scope;

			private AttributeKind kind;

			private double min;

			private double max;

			private List<string> enumValues;

			/// <summary>
			/// Default value from BA_DEF_DEF_, already converted by ParseValue into a long, double
			/// or string; null means no default, and then no default line is written.
			/// </summary>
			private object value;

			private object tag;

			[Category("Data")]
			[Description("The object identifier")]
			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					if (ValidateName(database, this, value))
					{
						name = value;
					}
				}
			}

			[Category("Data")]
			[Description("Gets or sets the minimum value of the attribute.")]
			public double Min
			{
				get
				{
					return min;
				}
				set
				{
					min = value;
				}
			}

			[Category("Data")]
			[Description("Gets or sets the maximum value of the attribute.")]
			public double Max
			{
				get
				{
					return max;
				}
				set
				{
					max = value;
				}
			}

			[Category("Data")]
			[Description("Gets or sets the default value of the attribute.")]
			public object Value
			{
				get
				{
					return value;
				}
				set
				{
					this.value = value;
				}
			}

			[Browsable(false)]
			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}

			/// <summary>
			/// Builds a definition from a BA_DEF_ or BA_DEF_REL_ body: group 1 is the name, group 2
			/// the kind, and whatever follows the match holds the range or the enum list.
			/// </summary>
			internal AttributeDefinition(Database database, string line, Match match)
			{
				this.database = database;
				name = match.Groups[1].Value;
				// Kind text that names no AttributeKind leaves kind at its default, STRING, so no
				// range or enum list is read.
				Enum.TryParse<AttributeKind>(match.Groups[2].Value, out kind);
				string text = line.Substring(match.Index + match.Length);
				switch (kind)
				{
				case AttributeKind.INT:
				case AttributeKind.FLOAT:
				case AttributeKind.HEX:
				{
					// Only the first range match is used; when it fails Min and Max stay 0. The
					// invariant culture makes '0.5' read as one half on any machine.
					Match rangeMatch = RangeRegex.Match(text);
					if (rangeMatch.Success)
					{
						Min = double.Parse(rangeMatch.Groups[1].Value, CultureInfo.InvariantCulture);
						Max = double.Parse(rangeMatch.Groups[2].Value, CultureInfo.InvariantCulture);
					}
					break;
				}
				case AttributeKind.ENUM:
				{
					Match enumMatch = EnumRegex.Match(text);
					if (enumMatch.Success)
					{
						// The list is created lazily, so an ENUM definition whose text holds no
						// enum values keeps EnumValues null.
						if (EnumValues == null)
						{
							EnumValues = new List<string>();
						}
						EnumValues.Add(enumMatch.Groups[1].Value);
						// NextMatch continues after the previous match, so every value in the tail
						// is appended in file order; three values give a list indexed 0 to 2.
						while ((enumMatch = enumMatch.NextMatch()).Success)
						{
							EnumValues.Add(enumMatch.Groups[1].Value);
						}
					}
					break;
				}
				}
				// Text in front of the match names the object kind; a match at index 0 means the
				// attribute belongs to the whole network.
				if (match.Index == 0)
				{
					scope = ObjectKind.Network;
				}
				else
				{
					// E.g. 'BO_ ' before the match trims to BO_ and sets message scope; text that
					// names no ObjectKind leaves scope at its default, Network.
					Enum.TryParse<ObjectKind>(line.Substring(0, match.Index).Trim(SeparatorChars), out scope);
				}
			}

			/// <summary>
			/// Creates a bare definition with no database, kind STRING and scope Network.
			/// </summary>
			public AttributeDefinition(string name)
			{
				this.name = name;
			}

			public override string ToString()
			{
				return Name;
			}
		}

		public sealed partial class ValueTable : INamedEntry
		{
			private string name;

			private ValueDescriptionMap descriptions;

			private object tag;

			[Category("Data")]
			[Description("The object identifier")]
			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}

			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}

			/// <summary>
			/// Starts with an empty description map so VAL_TABLE_ parsing can add to it right away.
			/// </summary>
			public ValueTable(string name)
			{
				Name = name;
				Descriptions = new ValueDescriptionMap();
			}

			public override string ToString()
			{
				return Name;
			}
		}

		/// <summary>
		/// Names are parsed from and written into BA_DEF_ lines as they stand; STRING is what a
		/// failed parse leaves.
		/// </summary>
		public enum AttributeKind
		{
			STRING,
			INT,
			FLOAT,
			HEX,
			ENUM
		}

		public sealed partial class SignalGroupCollection : Dictionary<uint, SignalGroup>, INamedEntry
		{
			private object tag;

			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}
		}

		public sealed partial class EnvironmentVariable : ICommentable, INamedEntry
		{
			/// <summary>
			/// Used only by Name's setter for ValidateName; the parsing constructor sets it and the
			/// public one leaves it null.
			/// </summary>
			private Database database;

			private string name;

			private EnvironmentValueType type;

			private double min;

			private double max;

			private string unit;

			private double initialValue;

			private int id;

			private AccessType access;

			/// <summary>
			/// Node names after the access token; null when the line lists none, in which case
			/// GetDeclaration writes a placeholder token.
			/// </summary>
			private List<string> accessNodes;

			private string comment;

			/// <summary>
			/// Only the parsing constructor creates this collection, which is why GetAttributeLine
			/// checks for null.
			/// </summary>
			private AttributeValueCollection attributes;

			private object tag;

			[Category("Data")]
			[Description("The object identifier")]
			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					if (ValidateName(database, this, value))
					{
						name = value;
					}
				}
			}

			[Category("Data")]
			[Description("Gets or sets the type of the environment.")]
			public EnvironmentValueType Type
			{
				get
				{
					return type;
				}
				set
				{
					type = value;
				}
			}

			[Category("Data")]
			[Description("The physical minimum of the environment.")]
			public double Min
			{
				get
				{
					return min;
				}
				set
				{
					min = value;
				}
			}

			[Category("Data")]
			[Description("The physical maximum of the environment.")]
			public double Max
			{
				get
				{
					return max;
				}
				set
				{
					max = value;
				}
			}

			[Category("Data")]
			[Description("The environment's unit")]
			public string Unit
			{
				get
				{
					return unit;
				}
				set
				{
					unit = value;
				}
			}

			[Browsable(false)]
			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}

			public EnvironmentVariable(string name, string comment)
			{
				this.name = name;
				Comment = comment;
			}

			/// <summary>
			/// Reads an EV_ body whose regex yields groups 1 to 8: name, value type, min, max,
			/// unit, initial value, id and access token. Numbers use TryParse, so a bad field
			/// leaves zero instead of throwing.
			/// </summary>
			internal EnvironmentVariable(Database database, string line, Match match)
			{
				Attributes = new AttributeValueCollection();
				this.database = database;
				name = match.Groups[1].Value;
				// Type text is parsed by enum name or number, e.g. '1' becomes Float; unknown text
				// leaves Integer.
				Enum.TryParse<EnvironmentValueType>(match.Groups[2].Value, out type);
				double.TryParse(match.Groups[3].Value, NumberStyle, CultureInfo.InvariantCulture, out min);
				double.TryParse(match.Groups[4].Value, NumberStyle, CultureInfo.InvariantCulture, out max);
				unit = match.Groups[5].Value;
				double.TryParse(match.Groups[6].Value, NumberStyle, CultureInfo.InvariantCulture, out initialValue);
				int.TryParse(match.Groups[7].Value, NumberStyle, CultureInfo.InvariantCulture, out id);
				// Commas are dropped from the access token before it is compared with the four
				// string-table tokens.
				string text = match.Groups[8].Value.Replace(",", string.Empty);
				if (text == StringTable.Get(2071179138))
				{
					access = AccessType.Unrestricted;
				}
				else if (text == StringTable.Get(2071172274))
				{
					access = AccessType.Write;
				}
				else if (text == StringTable.Get(2071172170))
				{
					access = AccessType.ReadWrite;
				}
				else if (text == StringTable.Get(2071427562))
				{
					access = AccessType.Read;
				}
				else
				{
					// A token matching none of them falls back to Unrestricted, the same result as
					// the first token.
					access = AccessType.Unrestricted;
				}
				// The rest of the line, stripped of spaces, tabs, colons and the closing ';',
				// lists the access nodes. The offset is the match's length, which equals its end
				// only when the match starts at index 0.
				string text2 = line.Substring(match.Value.Length).Trim(SeparatorChars).Trim(';');
				if (!string.IsNullOrEmpty(text2))
				{
					// E.g. 'ECU1, ECU2' splits on commas, spaces and tabs with empty pieces
					// removed, giving ECU1 and ECU2.
					accessNodes = new List<string>(text2.Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries));
				}
			}

			public override string ToString()
			{
				return Name;
			}
		}

		/// <summary>
		/// Written as its number in EV_ lines and parsed back from either its name or its number.
		/// </summary>
		public enum EnvironmentValueType
		{
			Integer = 0,
			Float = 1
		}

		public sealed partial class ValueTableCollection : Dictionary<string, ValueTable>, INamedEntry
		{
			private object tag;

			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}
		}

		public sealed partial class SignalGroup : INamedEntry
		{
			private uint id;

			private string name;

			private int repetitions;

			/// <summary>
			/// Member signal names as a set, so a name listed twice is kept once and the written
			/// order is the set's enumeration order.
			/// </summary>
			private HashSet<string> signalNames;

			private object tag;

			[Category("Data")]
			[ReadOnly(true)]
			public uint ID
			{
				get
				{
					return id;
				}
				set
				{
					id = value;
				}
			}

			[Category("Data")]
			[Description("The object identifier")]
			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}

			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}

			/// <summary>
			/// Builds a group from a whole SIG_GROUP_ body: group 1 the numeric ID, group 2 the
			/// name, group 3 the repetition count. These use Parse, so non-numeric text throws
			/// FormatException or OverflowException out of the database parse.
			/// </summary>
			internal SignalGroup(string line, Match match)
			{
				ID = uint.Parse(match.Groups[1].Value);
				Name = match.Groups[2].Value;
				Repetitions = int.Parse(match.Groups[3].Value);
				// The text after the match holds the member names; splitting on space, tab and ';'
				// also drops the closing semicolon, e.g. ' Speed Rpm;' gives Speed and Rpm.
				string text = line.Substring(match.Value.Length);
				SignalNames = new HashSet<string>();
				if (!string.IsNullOrEmpty(text))
				{
					string[] array = text.Split(TokenSeparators, StringSplitOptions.RemoveEmptyEntries);
					foreach (string item in array)
					{
						SignalNames.Add(item);
					}
				}
			}
		}

		public sealed partial class Message : ICommentable, INamedEntry
		{
			private uint id;

			private string name;

			/// <summary>
			/// Frame length in bytes; 8 until a BO_ line or a caller sets another value.
			/// </summary>
			private byte length = 8;

			/// <summary>
			/// Sending node; Name's setter reaches the database through it, so a message without a
			/// transmitter can't be renamed.
			/// </summary>
			private Node transmitter;

			private List<Signal> signals = new List<Signal>();

			private string comment;

			private AttributeValueCollection attributes = new AttributeValueCollection();

			private object tag;

			private string label;

			/// <summary>
			/// Latest payload per multiplexer value, written under a lock by ApplyFrame.
			/// </summary>
			private readonly Dictionary<ulong, RawValue> rawValues = new Dictionary<ulong, RawValue>();

			[Category("Data")]
			[TypeConverter(typeof(HexValueConverter))]
			[Description("The raw CAN ID may contain the extended CAN ID flag (0x80000000).")]
			public uint ID
			{
				get
				{
					return id;
				}
				set
				{
					id = value;
				}
			}

			[Category("Data")]
			[Description("The object identifier")]
			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					// Validation spans the whole database the transmitter belongs to; on success
					// handlers of its changed event are notified.
					if (ValidateName(transmitter.GetDatabase(), this, value))
					{
						name = value;
						transmitter.GetDatabase().changed?.Invoke(this, EventArgs.Empty);
					}
				}
			}

			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}

			/// <summary>
			/// Leaves the transmitter null, so Name cannot be set until Transmitter is assigned.
			/// </summary>
			public Message(string name, string comment)
			{
				this.name = name;
				Comment = comment;
			}

			/// <summary>
			/// Reads a BO_ body from groups 1 to 4: ID, name, byte length and transmitter name. A
			/// failed TryParse sets the ID or the length to 0; the length does not keep its initial
			/// 8.
			/// </summary>
			internal Message(Match match, Database database)
			{
				uint.TryParse(match.Groups[1].Value, out id);
				name = match.Groups[2].Value;
				byte.TryParse(match.Groups[3].Value, out length);
				string text = match.Groups[4].Value;
				// An unknown transmitter name creates and registers a new node, so messages from
				// nodes missing in BU_ still get an owner; the caller must still add the message
				// to that node's Messages.
				if (!database.Nodes.TryGetValue(text, out transmitter))
				{
					transmitter = new Node(text, database);
					database.Nodes[text] = transmitter;
				}
			}

			public override string ToString()
			{
				// E.g. name Engine and ID 0x1A give 'Engine[0x001A]'; X4 pads to four digits but
				// doesn't cut longer IDs.
				return $"{name}[0x{id:X4}]";
			}
		}

		public sealed partial class AttributeValue
		{
			/// <summary>
			/// Definition this value belongs to; its Kind decides quoting in GetLine and the enum
			/// lookup in ToString.
			/// </summary>
			private AttributeDefinition definition;

			/// <summary>
			/// Value text as Parse stored it, with outer quotes and semicolons already trimmed.
			/// </summary>
			private string value;

			public string Value
			{
				get
				{
					return value;
				}
				set
				{
					this.value = value;
				}
			}

			public AttributeValue(AttributeDefinition definition, string value)
			{
				SetDefinition(definition);
				Value = value;
			}

			/// <summary>
			/// For ENUM definitions a stored index is shown as its name: with EnumValues Off and
			/// On, the text '1' prints On and '5' prints 5. Other kinds return the stored text.
			/// </summary>
			public override string ToString()
			{
				if (GetDefinition().Kind == AttributeKind.ENUM)
				{
					int result = 0;
					if (int.TryParse(Value, out result) && result < GetDefinition().EnumValues.Count)
					{
						return GetDefinition().EnumValues[result];
					}
				}
				return Value;
			}
		}

		public sealed partial class Signal : ISignalEntry, ICommentable, INamedEntry
		{
			private string name;

			/// <summary>
			/// Least significant bit of the signal inside the frame for both byte orders; Parse
			/// converts big-endian file values with NormalizeStartBit and GetDeclaration converts
			/// them back.
			/// </summary>
			private ushort startBit;

			private byte length;

			/// <summary>
			/// Value the multiplexer signal must carry for this member to be present; written after
			/// 'm' in the declaration.
			/// </summary>
			private uint multiplexerValue;

			/// <summary>
			/// Scale factor; stays 1.0 for signals made with the public constructor, while the
			/// parsing constructor overwrites it and leaves 0 when the text isn't a number.
			/// </summary>
			private double factor = 1.0;

			private double offset;

			private double min;

			private double max;

			private string unit;

			private string comment;

			private List<string> receivers;

			private ulong rawMask;

			/// <summary>
			/// Float kind set from SIG_VALTYPE_; DataType reports a float type for Single or Double
			/// and an integer type otherwise.
			/// </summary>
			private FloatEncoding valueEncoding;

			/// <summary>
			/// Owning message, set by Message.AddSignal; Name, the comment, attribute and VAL_
			/// lines all read the message or its ID through it.
			/// </summary>
			private Message message;

			private SignalFlags flags;

			private ValueDescriptionMap valueDescriptions;

			private AttributeValueCollection attributes = new AttributeValueCollection();

			private object tag;

			[Category("Data")]
			[Description("The object identifier")]
			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					// Renaming needs the message and its transmitter attached. ValidateName
					// compares with value tables, environment variables, attribute definitions,
					// nodes and messages, but not with other signals.
					if (ValidateName(this.Message.Transmitter.GetDatabase(), this, value))
					{
						name = value;
						this.Message.Transmitter.GetDatabase().changed?.Invoke(this, EventArgs.Empty);
					}
				}
			}

			[Category("Data")]
			[DefaultValue(0.0)]
			[Description("The physical offset to add to the raw value.")]
			public double Offset
			{
				get
				{
					return offset;
				}
				set
				{
					offset = value;
				}
			}

			[Category("Value")]
			[Description("The physical minimum of the signal.")]
			public double Min
			{
				get
				{
					return min;
				}
				set
				{
					min = value;
				}
			}

			[Category("Value")]
			[Description("The physical maximum of the signal.")]
			public double Max
			{
				get
				{
					return max;
				}
				set
				{
					max = value;
				}
			}

			[Category("Value")]
			[Description("The signal's unit")]
			public string Unit
			{
				get
				{
					return unit;
				}
				set
				{
					unit = value;
				}
			}

			[Category("Data")]
			[Description("Gets or sets a reference to a user object.")]
			public object Tag
			{
				get
				{
					return tag;
				}
				set
				{
					tag = value;
				}
			}

			/// <summary>
			/// Builds a detached signal; Message stays null until AddSignal, and length 0 makes
			/// both start-bit conversions return the bit unchanged.
			/// </summary>
			public Signal(string name, string comment)
			{
				this.name = name;
				this.comment = comment;
			}

			/// <summary>
			/// Reads an SG_ body. Groups 2 to 10 hold start bit, length, byte-order token, sign
			/// token, factor, offset, min, max and unit; the text after the match lists the
			/// receivers.
			/// </summary>
			internal Signal(string line, Match match)
			{
				Group group = match.Groups[1];
				string value = group.Value;
				// When the match starts after the beginning of the line, group 1 is the
				// multiplexer marker and the name is the text before it: 'M' marks the
				// multiplexer, 'm' plus digits a member, e.g. m3 gives MultiplexerValue 3.
				// Otherwise group 1 is the name itself.
				if (match.Index > 0)
				{
					switch (value[0])
					{
					case 'M':
						this.Flags |= SignalFlags.Multiplexer;
						break;
					case 'm':
						// A marker whose tail isn't a number leaves MultiplexerValue 0 but still
						// flags the member.
						uint.TryParse(value.Substring(1), out multiplexerValue);
						this.Flags |= SignalFlags.MultiplexedMember;
						break;
					}
					name = line.Substring(0, group.Index).Trim(WhitespaceChars);
				}
				else
				{
					name = value;
				}
				ushort.TryParse(match.Groups[2].Value, out startBit);
				byte.TryParse(match.Groups[3].Value, out length);
				// Each token is compared with a string-table entry; a match sets LittleEndian or
				// Signed, otherwise the signal stays big-endian or unsigned.
				if (match.Groups[4].Value == StringTable.Get(2071179138))
				{
					this.Flags |= SignalFlags.LittleEndian;
				}
				if (match.Groups[5].Value == StringTable.Get(2071097950))
				{
					this.Flags |= SignalFlags.Signed;
				}
				// Must come after the byte-order flag and the length are set, since
				// NormalizeStartBit reads both.
				startBit = NormalizeStartBit();
				double.TryParse(match.Groups[6].Value, NumberStyle, CultureInfo.InvariantCulture, out factor);
				double.TryParse(match.Groups[7].Value, NumberStyle, CultureInfo.InvariantCulture, out offset);
				double.TryParse(match.Groups[8].Value, NumberStyle, CultureInfo.InvariantCulture, out min);
				double.TryParse(match.Groups[9].Value, NumberStyle, CultureInfo.InvariantCulture, out max);
				unit = match.Groups[10].Value;
				// The offset runs to the end of the match, so what remains after the unit is the
				// receiver list, e.g. 'ECU1,ECU2'.
				string text = line.Substring(match.Index + match.Value.Length).Trim(SeparatorChars);
				if (!string.IsNullOrEmpty(text))
				{
					receivers = new List<string>(text.Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries));
				}
			}

			public override string ToString()
			{
				return name;
			}
		}

		/// <summary>
		/// Object scopes of attributes. The three relation kinds must stay last: GetDeclaration and
		/// GetDefaultLine pick the _REL_ keyword for any scope at or after BU_BO_REL_.
		/// </summary>
		public enum ObjectKind
		{
			[Description("Network")]
			Network,
			[Description("Node")]
			BU_,
			[Description("Message")]
			BO_,
			[Description("Signal")]
			SG_,
			[Description("Environment value")]
			EV_,
			[Description("Node - TxMessage")]
			BU_BO_REL_,
			[Description("Node - Mapped RxSignal")]
			BU_SG_REL_,
			[Description("Device - Environment value")]
			BU_EV_REL_
		}

		/// <summary>
		/// Only space and tab; used to trim raw lines and to find where the keyword ends.
		/// </summary>
		private static readonly char[] WhitespaceChars;

		private static readonly object SyncRoot;

		/// <summary>
		/// Checked against the whole candidate name by ValidateName.
		/// </summary>
		private static Regex NameRegex;

		private static Regex MessageRegex;

		private static Regex SignalRegex;

		private static Regex ValueDescriptionRegex;

		private static Regex EnvironmentVariableRegex;

		private static Regex EnvironmentCommentRegex;

		private static Regex AttributeValueRegex;

		/// <summary>
		/// Regexes that read the object reference at the start of a BA_ value, one each for nodes,
		/// messages, signals and environment variables; Parse looks these up only for those four
		/// scopes.
		/// </summary>
		private static Dictionary<ObjectKind, Regex> ObjectRegexes;

		private static Regex AttributeDefinitionRegex;

		private static Regex AttributeDefaultRegex;

		private static Regex SignalGroupRegex;

		private static Regex MessageCommentRegex;

		private static Regex NodeCommentRegex;

		private static Regex AuxiliaryRegex;

		private static Regex SignalCommentRegex;

		private static Regex SignalValueRegex;

		private static Regex SignalValueTypeRegex;

		/// <summary>
		/// Space, tab and colon; trims keyword bodies so 'BU_: A B' yields the body 'A B'.
		/// </summary>
		private static readonly char[] SeparatorChars;

		/// <summary>
		/// Comma, space and tab; splits receiver and access-node lists and ends a VAL_TABLE_ name.
		/// </summary>
		private static readonly char[] ListSeparators;

		private static readonly char[] TokenSeparators;

		/// <summary>
		/// Stripped from both ends of comment and attribute value text, e.g. '"Hello";' becomes
		/// Hello.
		/// </summary>
		private static readonly char[] QuoteChars;

		/// <summary>
		/// Sign, decimal point and exponent only: '-1.5E3' parses, while '1,000', ' 1' with a
		/// leading space or '0x10' do not.
		/// </summary>
		private static NumberStyles NumberStyle;

		/// <summary>
		/// ID-to-message map built on the first ApplyFrame call and reused afterwards; messages
		/// added or renumbered later are not in it.
		/// </summary>
		private Dictionary<uint, Message> messageLookup;

		/// <summary>
		/// Combined rename handlers; the Node, Message and Signal name setters raise it after a
		/// valid rename. Changed only through the compare-exchange loops below.
		/// </summary>
		private EventHandler changed;

		/// <summary>
		/// Set by Parse and after a successful Save; read-only to callers.
		/// </summary>
		private string sourcePath;

		private string version;

		private string comment;

		/// <summary>
		/// NS_ section lines as Parse read them; Save doesn't write them back.
		/// </summary>
		private List<string> keywords;

		private NodeCollection nodes;

		private ValueTableCollection valueTables;

		private EnvironmentVariableCollection environmentVariables;

		private AttributeDefinitionCollection attributeDefinitions;

		private SignalGroupCollection signalGroups;

		private AttributeValueCollection networkAttributes;

		/// <summary>
		/// Builds every shared regex once per process from the pattern resources; the instances are
		/// reused by all parses.
		/// </summary>
		static Database()
		{
			WhitespaceChars = new char[] { ' ', '\t' };
			SyncRoot = new object();
			NameRegex = new Regex(StringTable.Get(2071413864), RegexOptions.IgnoreCase);
			MessageRegex = new Regex(Resources3.MessagePattern());
			SignalRegex = new Regex(Resources3.SignalPattern(), RegexOptions.IgnoreCase);
			ValueDescriptionRegex = new Regex(Resources3.ValueDescriptionPattern(), RegexOptions.IgnoreCase);
			EnvironmentVariableRegex = new Regex(Resources3.EnvironmentVariablePattern(), RegexOptions.IgnoreCase);
			EnvironmentCommentRegex = new Regex(Resources3.EnvironmentCommentPattern());
			AttributeValueRegex = new Regex(Resources3.AttributeValuePattern());
			AttributeDefinitionRegex = new Regex(Resources3.AttributeDefinitionPattern());
			AttributeDefaultRegex = new Regex(Resources3.AttributeDefaultPattern());
			SignalGroupRegex = new Regex(Resources3.SignalGroupPattern(), RegexOptions.IgnoreCase);
			MessageCommentRegex = new Regex(Resources3.MessageCommentPattern());
			NodeCommentRegex = new Regex(Resources3.NodeCommentPattern());
			AuxiliaryRegex = new Regex(Resources3.AuxiliaryPattern());
			SignalCommentRegex = new Regex(Resources3.SignalCommentPattern());
			SignalValueRegex = new Regex(Resources3.SignalValuePattern());
			SignalValueTypeRegex = new Regex(Resources3.SignalValueTypePattern());
			SeparatorChars = new char[] { ' ', '\t', ':' };
			ListSeparators = new char[] { ',', ' ', '\t' };
			TokenSeparators = new char[] { ' ', '\t', ';' };
			QuoteChars = new char[] { '"', ';' };
			NumberStyle = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent;
			// Only these four scopes get a reference regex; the BA_ handler uses the map solely in
			// the matching cases.
			ObjectRegexes = new Dictionary<ObjectKind, Regex>();
			ObjectRegexes[ObjectKind.BU_] = new Regex(Resources3.NodeReferencePattern());
			ObjectRegexes[ObjectKind.BO_] = new Regex(Resources3.MessageReferencePattern());
			ObjectRegexes[ObjectKind.SG_] = new Regex(Resources3.SignalReferencePattern());
			ObjectRegexes[ObjectKind.EV_] = new Regex(Resources3.EnvironmentReferencePattern());
		}

		[Category("Data")]
		[ReadOnly(true)]
		[Description("Source file path.")]
		public string SourcePath
		{
			get
			{
				return sourcePath;
			}
			private set
			{
				sourcePath = value;
			}
		}

		[Category("Data")]
		[Description("The content version string.")]
		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		[Category("Data")]
		[Description("The object's description.")]
		public string Comment
		{
			get
			{
				return comment;
			}
			set
			{
				comment = value;
			}
		}

		[Category("Data")]
		[Description("The collection of supported keywords.")]
		public List<string> Keywords
		{
			get
			{
				return keywords;
			}
			set
			{
				keywords = value;
			}
		}

		[Category("Data")]
		[Description("The set of network devices.")]
		public NodeCollection Nodes
		{
			get
			{
				return nodes;
			}
			set
			{
				nodes = value;
			}
		}

		[Category("Data")]
		public ValueTableCollection ValueTables
		{
			get
			{
				return valueTables;
			}
			set
			{
				valueTables = value;
			}
		}

		[Category("Data")]
		public EnvironmentVariableCollection EnvironmentVariables
		{
			get
			{
				return environmentVariables;
			}
			set
			{
				environmentVariables = value;
			}
		}

		[Category("Data")]
		public AttributeDefinitionCollection AttributeDefinitions
		{
			get
			{
				return attributeDefinitions;
			}
			set
			{
				attributeDefinitions = value;
			}
		}

		[Category("Data")]
		public SignalGroupCollection SignalGroups
		{
			get
			{
				return signalGroups;
			}
			set
			{
				signalGroups = value;
			}
		}

		[Category("Data")]
		public AttributeValueCollection NetworkAttributes
		{
			get
			{
				return networkAttributes;
			}
			set
			{
				networkAttributes = value;
			}
		}

		/// <summary>
		/// Every collection starts empty and non-null, so a fresh database can be filled or saved
		/// right away; Keywords stays null until Parse assigns it.
		/// </summary>
		public Database()
		{
			Nodes = new NodeCollection();
			ValueTables = new ValueTableCollection();
			EnvironmentVariables = new EnvironmentVariableCollection();
			AttributeDefinitions = new AttributeDefinitionCollection();
			NetworkAttributes = new AttributeValueCollection();
			SignalGroups = new SignalGroupCollection();
		}

		public Database(string version)
			: this()
		{
			Version = version;
		}

		/// <summary>
		/// Opens the file read-only while letting other readers share it and hands it to Parse with
		/// the file name as SourcePath; the stream is disposed even when parsing throws, and the
		/// exception still propagates.
		/// </summary>
		public static Database LoadFile(string filename)
		{
			Database result = null;
			FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
				result = Parse(fileStream, filename);
			}
			finally
			{
				((IDisposable)fileStream)?.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Lock-free subscribe: combine the handler with the current list and publish it with
		/// CompareExchange; if another thread changed the field in between, the returned value
		/// differs and the loop retries with it.
		/// </summary>
		public void AddChangedHandler(EventHandler handler)
		{
			EventHandler eventHandler = changed;
			EventHandler location;
			do
			{
				location = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(location, handler);
				eventHandler = Interlocked.CompareExchange(ref changed, value, location);
			}
			while ((object)eventHandler != location);
		}

		/// <summary>
		/// Same retry loop as AddChangedHandler using Delegate.Remove; removing a handler that
		/// isn't subscribed leaves the list as it is.
		/// </summary>
		public void RemoveChangedHandler(EventHandler handler)
		{
			EventHandler eventHandler = changed;
			EventHandler location;
			do
			{
				location = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(location, handler);
				eventHandler = Interlocked.CompareExchange(ref changed, value, location);
			}
			while ((object)eventHandler != location);
		}

		/// <summary>
		/// Reads a whole DBC stream into a new database in one pass. Each non-empty line is split
		/// into a keyword and a body; multi-line statements are joined until their body ends with
		/// ';'. Entries that need an earlier object, such as signals, values and comments, are
		/// dropped silently when that object isn't found.
		/// </summary>
		public static Database Parse(Stream stream, string path)
		{
			Database database = new Database();
			database.SourcePath = path;
			List<string> list = new List<string>();
			// Current message: BO_ sets it and SG_ adds to it. The SIG_VALTYPE_, VAL_, BA_ and CM_
			// lookups also write into it, setting null when an ID isn't found, so an SG_ line
			// after them attaches to that message or is dropped.
			Message location = null;
			// Messages by ID for lookups from later lines; a repeated ID keeps the last message.
			Dictionary<uint, Message> dictionary = new Dictionary<uint, Message>();
			database.Version = string.Empty;
			// Uses the platform default encoding, the same one Save writes with.
			StreamReader streamReader = new StreamReader(stream, Encoding.Default);
			try
			{
				string text;
				while ((text = streamReader.ReadLine()) != null)
				{
					string text2 = text.Trim(WhitespaceChars);
					if (string.IsNullOrEmpty(text2))
					{
						continue;
					}
					// The keyword ends at the first space or tab; 'BO_ 100 Engine: 8 ECU' gives
					// target 'BO_' and body '100 Engine: 8 ECU'. A line without whitespace has no
					// target and its whole text as body.
					int num = text2.IndexOfAny(WhitespaceChars);
					string target = ((num > -1) ? text2.Substring(0, num).Trim(SeparatorChars) : null);
					string text3 = text2.Substring(num + 1).Trim(SeparatorChars);
					DbcKeyword value = DbcKeyword.Unknown;
					// A first word that names no keyword leaves a value none of the cases handle,
					// so the line is skipped.
					Enum.TryParse<DbcKeyword>(target, out value);
					Match match;
					string text4;
					switch (value)
					{
					case DbcKeyword.VERSION:
						// E.g. 'VERSION "1.0"' stores 1.0.
						database.Version = text3.Trim('"');
						break;
					case DbcKeyword.NS_:
						if (!string.IsNullOrEmpty(text3))
						{
							list.Add(target);
						}
						// The NS_ block is consumed here: following lines up to the one starting
						// with BS_ are stored as keywords and never reach the main loop, and the
						// BS_ line itself is consumed too. Without a BS_ line this reads to the
						// end of the stream.
						while ((text4 = streamReader.ReadLine()) != null)
						{
							text4 = text4.Trim(SeparatorChars);
							if (text4.StartsWith(DbcKeyword.BS_.ToString()))
							{
								break;
							}
							if (!string.IsNullOrEmpty(text4))
							{
								list.Add(text4);
							}
						}
						break;
					case DbcKeyword.BU_:
					{
						// A name already in Nodes is replaced by a fresh node with no messages.
						foreach (string item in text3.Split(SeparatorChars, StringSplitOptions.RemoveEmptyEntries))
						{
							database.Nodes[item] = new Node(item, database);
						}
						break;
					}
					case DbcKeyword.BA_DEF_:
					case DbcKeyword.BA_DEF_REL_:
					{
						match = AttributeDefinitionRegex.Match(text3);
						if (!match.Success)
						{
							break;
						}
						string name = match.Groups[1].Value;
						// Definitions are keyed by name, so a repeated definition replaces the
						// earlier one.
						database.AttributeDefinitions[name] = new AttributeDefinition(database, text3, match);
						break;
					}
					case DbcKeyword.BA_DEF_DEF_:
					case DbcKeyword.BA_DEF_DEF_REL_:
					{
						match = AttributeDefaultRegex.Match(text3);
						// A default for an attribute not yet defined is ignored, so BA_DEF_DEF_
						// lines must follow their BA_DEF_.
						if (match.Success && database.AttributeDefinitions.TryGetValue(match.Groups[1].Value, out AttributeDefinition definition))
						{
							// ParseValue converts the text by the definition's kind, e.g. INT '10'
							// becomes the long 10.
							definition.Value = AttributeDefinition.ParseValue(definition.Kind, match.Groups[2].Value);
						}
						break;
					}
					case DbcKeyword.VAL_TABLE_:
					{
						// The table name ends at the first comma, space or tab. If the body has no
						// such separator, the name runs up to any trailing ';'.
						int num3 = text3.IndexOfAny(ListSeparators);
						if (num3 < 0)
						{
							num3 = text3.TrimEnd(';').Length;
						}
						ValueTable valueTable = new ValueTable(text3.Substring(0, num3));
						// Following lines are appended with a space until the body ends with ';'.
						while (text3[text3.Length - 1] != ';')
						{
							text4 = streamReader.ReadLine();
							text3 = text3 + " " + text4.Trim(SeparatorChars);
						}
						// Only the text after the name is searched: group 1 is the number and
						// group 2 the text. Pairs with a non-numeric value are skipped, and a
						// repeated value keeps the last text.
						match = ValueDescriptionRegex.Match(text3.Substring(num3));
						while (match.Success)
						{
							if (long.TryParse(match.Groups[1].Value, NumberStyle, CultureInfo.InvariantCulture, out long result))
							{
								valueTable.Descriptions[result] = match.Groups[2].Value;
							}
							match = match.NextMatch();
						}
						// Tables are keyed by name; a repeated name replaces the earlier table.
						database.ValueTables[valueTable.Name] = valueTable;
						break;
					}
					case DbcKeyword.SIG_GROUP_:
					{
						// SIG_GROUP_ statements may span lines; they are joined with spaces before
						// matching.
						while (text3[text3.Length - 1] != ';')
						{
							text4 = streamReader.ReadLine();
							text3 = text3 + " " + text4.Trim(SeparatorChars);
						}
						match = SignalGroupRegex.Match(text3);
						if (!match.Success)
						{
							break;
						}
						SignalGroup signalGroup = new SignalGroup(text3, match);
						// Keyed by group ID; a repeated ID replaces the earlier group.
						database.SignalGroups[signalGroup.ID] = signalGroup;
						break;
					}
					case DbcKeyword.BO_:
					{
						match = MessageRegex.Match(text3);
						// Five groups are the whole match plus the four fields the Message
						// constructor reads.
						if (!match.Success || match.Groups.Count != 5)
						{
							break;
						}
						location = new Message(match, database);
						dictionary[location.ID] = location;
						// The message is reachable only through its transmitter's list, which
						// Save, the counters and ApplyFrame walk.
						location.Transmitter.Messages.Add(location);
						break;
					}
					case DbcKeyword.SG_:
					{
						match = SignalRegex.Match(text3);
						// Eleven groups are the whole match plus the ten the Signal constructor
						// reads; signals met while no message is current are dropped.
						if (location == null || !match.Success || match.Groups.Count != 11)
						{
							break;
						}
						Signal item2 = new Signal(text3, match);
						location.AddSignal(item2);
						break;
					}
					case DbcKeyword.SIG_VALTYPE_:
					{
						// Four groups: the whole match plus message ID, signal name and encoding
						// digit.
						match = SignalValueTypeRegex.Match(text3);
						if (!match.Success || match.Groups.Count != 4)
						{
							break;
						}
						uint.TryParse(match.Groups[1].Value, out uint messageId);
						if (!dictionary.TryGetValue(messageId, out location))
						{
							break;
						}
						Signal value4 = location.FindSignal(match.Groups[2].Value);
						if (value4 != null)
						{
							// '1' as the first character of group 3 selects Single and any other
							// character Double.
							value4.ValueEncoding = ((match.Groups[3].Value[0] == '1') ? FloatEncoding.Single : FloatEncoding.Double);
						}
						break;
					}
					case DbcKeyword.EV_:
					{
						// Nine groups: the whole match plus the eight fields EnvironmentVariable
						// reads.
						match = EnvironmentVariableRegex.Match(text3);
						if (!match.Success || match.Groups.Count != 9)
						{
							break;
						}
						EnvironmentVariable value5 = new EnvironmentVariable(database, text3, match);
						// Keyed by name; a repeated name replaces the earlier variable.
						database.EnvironmentVariables[value5.Name] = value5;
						break;
					}
					case DbcKeyword.VAL_:
					{
						match = SignalValueRegex.Match(text3);
						if (!match.Success)
						{
							break;
						}
						uint.TryParse(match.Groups[1].Value, out uint messageId);
						if (!dictionary.TryGetValue(messageId, out location))
						{
							break;
						}
						Signal value6 = location.FindSignal(match.Groups[2].Value);
						if (value6 != null)
						{
							// A VAL_ line replaces any descriptions the signal had, so only the
							// last VAL_ for a signal survives.
							value6.ValueDescriptions = new ValueDescriptionMap();
							// Pairs are read from the text after the match, e.g. '0 "Off" 1 "On"'
							// gives Off for 0 and On for 1.
							match = ValueDescriptionRegex.Match(text3.Substring(match.Index + match.Value.Length).Trim(SeparatorChars));
							while (match.Success)
							{
								if (long.TryParse(match.Groups[1].Value, NumberStyle, CultureInfo.InvariantCulture, out long result))
								{
									value6.ValueDescriptions[result] = match.Groups[2].Value;
								}
								match = match.NextMatch();
							}
						}
						break;
					}
					case DbcKeyword.BA_:
					{
						// BA_ values may span lines; they are joined with newlines, so a
						// multi-line string keeps its breaks.
						while (text3[text3.Length - 1] != ';')
						{
							text4 = streamReader.ReadLine();
							text3 = text3 + Environment.NewLine + text4.Trim(SeparatorChars);
						}
						match = AttributeValueRegex.Match(text3);
						if (!match.Success)
						{
							break;
						}
						string text5 = match.Groups[1].Value;
						// A value for an attribute with no BA_DEF_ seen so far is dropped, so
						// definitions must come first in the file.
						if (!database.AttributeDefinitions.TryGetValue(text5, out AttributeDefinition value7))
						{
							break;
						}
						// Text after the attribute name: the object reference, if any, followed by
						// the value.
						string text6 = text3.Substring(match.Index + match.Length);
						// Relation scopes such as BU_SG_REL_ match no case, so their values aren't
						// stored.
						switch (value7.Scope)
						{
						case ObjectKind.Network:
							// Network values have no reference; the whole rest is the value, with
							// quotes and ';' trimmed.
							database.NetworkAttributes[text5] = new AttributeValue(value7, text6.Trim(QuoteChars));
							break;
						case ObjectKind.BU_:
						{
							// The scope regex reads the node reference in group 1, and the value
							// is what follows the match.
							match = ObjectRegexes[value7.Scope].Match(text6);
							if (!match.Success)
							{
								break;
							}
							text6 = text6.Substring(match.Index + match.Length);
							if (database.Nodes.TryGetValue(match.Groups[1].Value, out Node value8))
							{
								value8.Attributes[text5] = new AttributeValue(value7, text6.Trim(QuoteChars));
							}
							break;
						}
						case ObjectKind.BO_:
						{
							match = ObjectRegexes[value7.Scope].Match(text6);
							if (!match.Success)
							{
								break;
							}
							text6 = text6.Substring(match.Index + match.Length);
							// Group 1 is the message ID; an unknown ID drops the value.
							uint.TryParse(match.Groups[1].Value, out uint messageId);
							if (dictionary.TryGetValue(messageId, out location))
							{
								location.Attributes[text5] = new AttributeValue(value7, text6.Trim(QuoteChars));
							}
							break;
						}
						case ObjectKind.SG_:
						{
							match = ObjectRegexes[value7.Scope].Match(text6);
							if (!match.Success)
							{
								break;
							}
							text6 = text6.Substring(match.Index + match.Length);
							// Group 1 gives the message ID and group 2 the signal name; both must
							// resolve or the value is dropped.
							uint.TryParse(match.Groups[1].Value, out uint messageId);
							if (!dictionary.TryGetValue(messageId, out location))
							{
								break;
							}
							Signal value9 = location.FindSignal(match.Groups[2].Value);
							if (value9 != null)
							{
								value9.Attributes[text5] = new AttributeValue(value7, text6.Trim(QuoteChars));
							}
							break;
						}
						case ObjectKind.EV_:
						{
							match = ObjectRegexes[value7.Scope].Match(text6);
							if (!match.Success)
							{
								break;
							}
							text6 = text6.Substring(match.Index + match.Length);
							if (database.EnvironmentVariables.TryGetValue(match.Groups[1].Value, out EnvironmentVariable value10))
							{
								value10.Attributes[text5] = new AttributeValue(value7, text6.Trim(QuoteChars));
							}
							break;
						}
						}
						break;
					}
					case DbcKeyword.CM_:
					{
						// CM_ bodies may span lines and are joined with newlines.
						while (text3[text3.Length - 1] != ';')
						{
							text4 = streamReader.ReadLine();
							text3 = text3 + Environment.NewLine + text4.Trim(SeparatorChars);
						}
						string text7;
						uint commentMessageId;
						// The forms are tried in a fixed order: signal, message, environment
						// variable, node; text matching none becomes the database comment. A
						// matched form whose target isn't found is dropped and doesn't fall
						// through.
						if ((match = SignalCommentRegex.Match(text3)).Success)
						{
							text7 = text3.Substring(match.Index + match.Length);
							if (uint.TryParse(match.Groups[1].Value, out commentMessageId) && dictionary.TryGetValue(commentMessageId, out location))
							{
								Signal signal = location.FindSignal(match.Groups[2].Value);
								if (signal != null)
								{
									signal.Comment = text7.Trim(QuoteChars);
								}
							}
						}
						else if ((match = MessageCommentRegex.Match(text3)).Success)
						{
							text7 = text3.Substring(match.Index + match.Length);
							if (uint.TryParse(match.Groups[1].Value, out commentMessageId) && dictionary.TryGetValue(commentMessageId, out location))
							{
								location.Comment = text7.Trim(QuoteChars);
							}
						}
						else if ((match = EnvironmentCommentRegex.Match(text3)).Success)
						{
							text7 = text3.Substring(match.Index + match.Length);
							if (database.EnvironmentVariables.TryGetValue(match.Groups[1].Value, out EnvironmentVariable variable))
							{
								variable.Comment = text7.Trim(QuoteChars);
							}
						}
						else if ((match = NodeCommentRegex.Match(text3)).Success)
						{
							text7 = text3.Substring(match.Index + match.Length);
							if (database.Nodes.TryGetValue(match.Groups[1].Value, out Node node))
							{
								node.Comment = text7.Trim(QuoteChars);
							}
						}
						else
						{
							database.Comment = text3.Trim(QuoteChars);
						}
						break;
					}
					}
				}
				// Keywords are assigned only after the whole stream is read; a parse that throws
				// returns no database.
				database.Keywords = list;
			}
			finally
			{
				((IDisposable)streamReader)?.Dispose();
			}
			return database;
		}

		/// <summary>
		/// Writes the database as DBC text, overwriting the file, in this order: version and NS_
		/// header, value tables, messages each with its signals, environment variables, comments,
		/// attribute definitions and defaults, attribute values, VAL_ lines, SIG_VALTYPE_ lines and
		/// signal groups.
		/// </summary>
		public void Save(string path)
		{
			// Default encoding to match Parse, with a 1 MiB buffer.
			StreamWriter streamWriter = new StreamWriter(path, append: false, Encoding.Default, 1048576);
			try
			{
				streamWriter.WriteLine(string.Format("{0} \"{1}\"", DbcKeyword.VERSION, Version));
				streamWriter.WriteLine("NS_ :");
				streamWriter.WriteLine(Nodes.GetNodeLine());
				streamWriter.WriteLine();
				streamWriter.WriteLine(((INamedEntry)ValueTables).GetDeclaration());
				// Messages are written node by node through each transmitter's Messages list, so a
				// message in no node's list isn't saved.
				foreach (KeyValuePair<string, Node> item in Nodes)
				{
					foreach (Message item2 in item.Value.Messages)
					{
						streamWriter.WriteLine();
						streamWriter.WriteLine(((INamedEntry)item2).GetDeclaration());
						foreach (Signal item3 in item2.Signals)
						{
							streamWriter.WriteLine(((INamedEntry)item3).GetDeclaration());
						}
					}
				}
				streamWriter.WriteLine();
				streamWriter.WriteLine(((INamedEntry)EnvironmentVariables).GetDeclaration());
				// Database comment first, then node, message and signal comments; this part writes
				// no environment variable comments.
				if (!string.IsNullOrEmpty(Comment))
				{
					streamWriter.WriteLine("CM_ \"" + Comment + "\";");
				}
				foreach (Node value in Nodes.Values)
				{
					string text = ((ICommentable)value).GetCommentLine();
					if (!string.IsNullOrEmpty(text))
					{
						streamWriter.WriteLine(text);
					}
					foreach (Message message in value.Messages)
					{
						text = ((ICommentable)message).GetCommentLine();
						if (!string.IsNullOrEmpty(text))
						{
							streamWriter.WriteLine(text);
						}
						foreach (Signal signal in message.Signals)
						{
							text = ((ICommentable)signal).GetCommentLine();
							if (!string.IsNullOrEmpty(text))
							{
								streamWriter.WriteLine(text);
							}
						}
					}
				}
				streamWriter.WriteLine();
				streamWriter.WriteLine(((INamedEntry)AttributeDefinitions).GetDeclaration());
				streamWriter.WriteLine(((IDefinitionBlock)AttributeDefinitions).GetDefaultLine());
				// Network values get no reference, then node, message and signal values each carry
				// their owner's reference.
				foreach (AttributeValue value2 in NetworkAttributes.Values)
				{
					streamWriter.WriteLine(value2.GetLine(null));
				}
				foreach (Node value3 in Nodes.Values)
				{
					foreach (AttributeValue value4 in value3.Attributes.Values)
					{
						streamWriter.WriteLine(value4.GetLine(value3));
					}
					foreach (Message message2 in value3.Messages)
					{
						foreach (AttributeValue value5 in message2.Attributes.Values)
						{
							streamWriter.WriteLine(value5.GetLine(message2));
						}
						foreach (Signal signal2 in message2.Signals)
						{
							foreach (AttributeValue value6 in signal2.Attributes.Values)
							{
								streamWriter.WriteLine(value6.GetLine(signal2));
							}
						}
					}
				}
				foreach (Node value7 in Nodes.Values)
				{
					foreach (Message message3 in value7.Messages)
					{
						foreach (Signal signal3 in message3.Signals)
						{
							// GetValueTypeLine returns the VAL_ description line, or null when the
							// signal has none.
							string text2 = ((ISignalEntry)signal3).GetValueTypeLine();
							if (!string.IsNullOrEmpty(text2))
							{
								streamWriter.WriteLine(text2);
							}
						}
					}
				}
				foreach (Node value8 in Nodes.Values)
				{
					foreach (Message message4 in value8.Messages)
					{
						foreach (Signal signal4 in message4.Signals)
						{
							// Float signals get a SIG_VALTYPE_ line, 1 for single and 2 for
							// double; integer types write nothing, and Parse reads 1 back as
							// Single and 2 as Double.
							switch (signal4.DataType)
							{
							case A2LDataType.FLOAT32_IEEE:
								streamWriter.WriteLine($"SIG_VALTYPE_ {message4.ID} {signal4.Name} : 1;");
								break;
							case A2LDataType.FLOAT64_IEEE:
								streamWriter.WriteLine($"SIG_VALTYPE_ {message4.ID} {signal4.Name} : 2;");
								break;
							}
						}
					}
				}
				streamWriter.WriteLine();
				streamWriter.WriteLine(((INamedEntry)SignalGroups).GetDeclaration());
			}
			finally
			{
				((IDisposable)streamWriter)?.Dispose();
			}
			// Only reached when writing finished without an exception.
			SourcePath = path;
		}

		public int CountNodes()
		{
			return Nodes.Count;
		}

		/// <summary>
		/// Counts messages held in node lists, the same set Save writes.
		/// </summary>
		public int CountMessages()
		{
			int num = 0;
			foreach (KeyValuePair<string, Node> item in Nodes)
			{
				num += item.Value.Messages.Count;
			}
			return num;
		}

		/// <summary>
		/// Sums signals over the messages in node lists.
		/// </summary>
		public int CountSignals()
		{
			int num = 0;
			foreach (KeyValuePair<string, Node> item in Nodes)
			{
				foreach (Message message in item.Value.Messages)
				{
					num += message.Signals.Count;
				}
			}
			return num;
		}

		/// <summary>
		/// Routes a received frame to the message with the same ID; frames with unknown IDs are
		/// ignored.
		/// </summary>
		public void ApplyFrame(NamedRecord record)
		{
			if (messageLookup == null)
			{
				messageLookup = new Dictionary<uint, Message>();
				foreach (Node value in Nodes.Values)
				{
					foreach (Message message in value.Messages)
					{
						messageLookup[message.ID] = message;
					}
				}
			}
			if (messageLookup.TryGetValue(record.ID, out var value2))
			{
				value2.ApplyFrame(record);
			}
		}

		/// <summary>
		/// Checks every signal for Min above Max and every message for multiplexing consistency.
		/// The result has entries only for signals and messages with at least one warning, each
		/// list holding its texts in the order found.
		/// </summary>
		public Dictionary<INamedEntry, List<string>> CollectWarnings()
		{
			Dictionary<INamedEntry, List<string>> dictionary = new Dictionary<INamedEntry, List<string>>();
			List<string> value = null;
			foreach (Node value2 in Nodes.Values)
			{
				foreach (Message message in value2.Messages)
				{
					bool flag = false;
					foreach (Signal signal in message.Signals)
					{
						if (signal.IsMultiplexer)
						{
							flag = true;
						}
						// Reuses any list already recorded for this signal; TryGetValue also
						// resets value to null when there is none, so one signal's list never
						// carries over to the next.
						dictionary.TryGetValue(signal, out value);
						if (signal.Min > signal.Max)
						{
							if (value == null)
							{
								value = new List<string>();
							}
							value.Add("Min value of the signal is greater than Max value");
						}
						if (value != null)
						{
							dictionary[signal] = value;
						}
					}
					// A message with a multiplexer must also have at least one member signal;
					// nothing else is checked for it.
					if (flag)
					{
						if (message.FindMultiplexedSignal() == null)
						{
							dictionary.TryGetValue(message, out value);
							if (value == null)
							{
								value = new List<string>();
								dictionary[message] = value;
							}
							value.Add("Missing signal definition for the multiplexer member");
						}
						continue;
					}
					// Without a multiplexer, any member signal is reported, naming the first one
					// found.
					Signal member = message.FindMultiplexedSignal();
					if (member != null)
					{
						dictionary.TryGetValue(message, out value);
						if (value == null)
						{
							value = new List<string>();
							dictionary[message] = value;
						}
						value.Add("The message contains the Multiplexer member signal but does not contain the Multiplexer signal: " + member.Name);
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Checks a new name for an entry. Empty text or more than 255 characters returns false, so
		/// the setters ignore it; a pattern mismatch or a clash throws ApplicationException. Nodes
		/// and messages are compared except the entry being renamed, and signals aren't compared.
		/// </summary>
		public static bool ValidateName(Database database, INamedEntry entry, string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}
			if (name.Length > 255)
			{
				return false;
			}
			Match match = NameRegex.Match(name);
			// A match covering only part of the name counts as a mismatch.
			if (!match.Success || match.Groups[0].Value != name)
			{
				throw new ApplicationException(StringTable.Get(2071414176));
			}
			foreach (ValueTable value in database.ValueTables.Values)
			{
				if (value.Name == name)
				{
					throw new ApplicationException(Resources3.DuplicateNameMessage());
				}
			}
			foreach (EnvironmentVariable value2 in database.EnvironmentVariables.Values)
			{
				if (value2.Name == name)
				{
					throw new ApplicationException(Resources3.DuplicateNameMessage());
				}
			}
			foreach (AttributeDefinition value3 in database.AttributeDefinitions.Values)
			{
				if (value3.Name == name)
				{
					throw new ApplicationException(Resources3.DuplicateNameMessage());
				}
			}
			foreach (Node value4 in database.Nodes.Values)
			{
				if (entry != value4 && value4.Name == name)
				{
					throw new ApplicationException(Resources3.DuplicateNameMessage());
				}
				foreach (Message message in value4.Messages)
				{
					if (entry != message && message.Name == name)
					{
						throw new ApplicationException(Resources3.DuplicateNameMessage());
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Round-trip format with the invariant culture, so 0.1 writes as 0.1 and reading it back
		/// gives the same double.
		/// </summary>
		internal static string FormatNumber(double value)
		{
			return value.ToString("R", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Only STRING values get double quotes; numbers and enum indexes are written bare. A null
		/// value becomes empty text, so a null STRING writes as "".
		/// </summary>
		internal static string Quote(object value, AttributeKind kind)
		{
			string text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
			return (kind == AttributeKind.STRING) ? ("\"" + text + "\"") : text;
		}

		public sealed partial class AttributeDefinitionCollection
		{
			/// <summary>
			/// Fixed to the keyword text; the setter ignores any value.
			/// </summary>
			public string Name
			{
				get { return DbcKeyword.BA_DEF_.ToString(); }
				set { }
			}

			/// <summary>
			/// All definitions, sorted by name with the dictionary's comparer, one line each.
			/// </summary>
			string INamedEntry.GetDeclaration()
			{
				List<string> lines = new List<string>();
				foreach (AttributeDefinition value in Values)
				{
					lines.Add(((INamedEntry)value).GetDeclaration());
				}
				return string.Join(Environment.NewLine, lines);
			}

			/// <summary>
			/// Default lines only for definitions that have a default; an empty result still leaves
			/// a blank line in Save.
			/// </summary>
			string IDefinitionBlock.GetDefaultLine()
			{
				List<string> lines = new List<string>();
				foreach (AttributeDefinition value in Values)
				{
					string text = ((IDefinitionBlock)value).GetDefaultLine();
					if (!string.IsNullOrEmpty(text))
					{
						lines.Add(text);
					}
				}
				return string.Join(Environment.NewLine, lines);
			}
		}

		public sealed partial class Node
		{
			[Category("Data")]
			[Description("The object's description.")]
			public string Comment
			{
				get { return comment; }
				set { comment = value; }
			}

			[Browsable(false)]
			public List<Message> Messages
			{
				get { return messages; }
			}

			[Browsable(false)]
			public AttributeValueCollection Attributes
			{
				get { return attributes; }
			}

			public Database GetDatabase()
			{
				return database;
			}

			public void SetDatabase(Database database)
			{
				this.database = database;
			}

			string INamedEntry.GetDeclaration()
			{
				return name;
			}

			string ICommentable.GetCommentLine()
			{
				// E.g. node ECU1 with comment Gateway gives CM_ BU_ ECU1 "Gateway";.
				return string.IsNullOrEmpty(comment) ? null : $"CM_ BU_ {name} \"{comment}\";";
			}

			string ICommentable.GetAttributeLine()
			{
				// Delegates to the attribute collection, passing this node as the owner.
				return attributes.GetLines(this);
			}
		}

		public sealed partial class EnvironmentVariableCollection
		{
			public string Name
			{
				get { return DbcKeyword.EV_.ToString(); }
				set { }
			}

			/// <summary>
			/// Declarations of all variables sorted by name, one per line.
			/// </summary>
			string INamedEntry.GetDeclaration()
			{
				List<string> lines = new List<string>();
				foreach (EnvironmentVariable value in Values)
				{
					lines.Add(((INamedEntry)value).GetDeclaration());
				}
				return string.Join(Environment.NewLine, lines);
			}
		}

		public sealed partial class AttributeDefinition
		{
			[Category("Data")]
			public ObjectKind Scope
			{
				get { return scope; }
				set { scope = value; }
			}

			[Category("Data")]
			public AttributeKind Kind
			{
				get { return kind; }
				set { kind = value; }
			}

			[Category("Data")]
			public List<string> EnumValues
			{
				get { return enumValues; }
				set { enumValues = value; }
			}

			/// <summary>
			/// Reads a default value in the form the kind implies: numbers for INT, HEX and FLOAT,
			/// the index of the named value for ENUM (kept as text when the list is unknown),
			/// the unquoted text for STRING.
			/// </summary>
			public static object ParseValue(AttributeKind kind, string text)
			{
				// Surrounding whitespace and quotes are removed first; null is treated as empty
				// text.
				text = (text ?? string.Empty).Trim().Trim('"');
				switch (kind)
				{
				case AttributeKind.INT:
				case AttributeKind.HEX:
					// INT and HEX text is read as a decimal long, e.g. '100' gives 100L; text that
					// doesn't parse, such as '0x10', is kept as a string.
					if (long.TryParse(text, NumberStyle, CultureInfo.InvariantCulture, out long integer))
					{
						return integer;
					}
					break;
				case AttributeKind.FLOAT:
					// FLOAT text gives a double, e.g. '2.5E1' gives 25.0.
					if (double.TryParse(text, NumberStyle, CultureInfo.InvariantCulture, out double real))
					{
						return real;
					}
					break;
				}
				// STRING, ENUM and unparsed text come back as the trimmed string.
				return text;
			}

			string INamedEntry.GetDeclaration()
			{
				// E.g. scope BO_, kind INT, range 0 to 100 and name Cycle give BA_DEF_ BO_ "Cycle"
				// INT 0 100;. Network scope writes no scope word, and relation scopes switch to
				// BA_DEF_REL_.
				string keyword = (scope >= ObjectKind.BU_BO_REL_) ? DbcKeyword.BA_DEF_REL_.ToString() : DbcKeyword.BA_DEF_.ToString();
				string prefix = (scope == ObjectKind.Network) ? string.Empty : (scope + " ");
				string text = $"{keyword} {prefix}\"{name}\" {kind}";
				switch (kind)
				{
				case AttributeKind.INT:
				case AttributeKind.FLOAT:
				case AttributeKind.HEX:
					text += $" {FormatNumber(min)} {FormatNumber(max)}";
					break;
				case AttributeKind.ENUM:
					if (enumValues != null)
					{
						// Enum names are quoted and comma-joined, e.g. "Off","On"; a null list
						// writes none.
						text += " " + string.Join(",", enumValues.ConvertAll((string v) => "\"" + v + "\""));
					}
					break;
				}
				return text + ";";
			}

			string IDefinitionBlock.GetDefaultLine()
			{
				if (value == null)
				{
					return null;
				}
				string keyword = (scope >= ObjectKind.BU_BO_REL_) ? DbcKeyword.BA_DEF_DEF_REL_.ToString() : DbcKeyword.BA_DEF_DEF_.ToString();
				// An ENUM default kept as text is quoted like a string, while a numeric one is
				// written bare.
				return $"{keyword} \"{name}\" {Quote(value, (kind == AttributeKind.ENUM && value is string) ? AttributeKind.STRING : kind)};";
			}
		}

		public sealed partial class ValueTable
		{
			public ValueDescriptionMap Descriptions
			{
				get { return descriptions; }
				set { descriptions = value; }
			}

			string INamedEntry.GetDeclaration()
			{
				// The table name followed by the map's own declaration text and a closing ';'.
				return $"VAL_TABLE_ {name} {descriptions.GetDeclaration()};";
			}
		}

		public sealed partial class SignalGroupCollection
		{
			public string Name
			{
				get { return DbcKeyword.SIG_GROUP_.ToString(); }
				set { }
			}

			string INamedEntry.GetDeclaration()
			{
				List<string> lines = new List<string>();
				foreach (SignalGroup value in Values)
				{
					lines.Add(((INamedEntry)value).GetDeclaration());
				}
				return string.Join(Environment.NewLine, lines);
			}
		}

		public sealed partial class EnvironmentVariable
		{
			[Category("Data")]
			[Description("The object's description.")]
			public string Comment
			{
				get { return comment; }
				set { comment = value; }
			}

			[Browsable(false)]
			public AttributeValueCollection Attributes
			{
				get { return attributes; }
				set { attributes = value; }
			}

			string INamedEntry.GetDeclaration()
			{
				// Access nodes joined by commas, or a fixed placeholder token when there are none.
				string nodes = (accessNodes == null || accessNodes.Count == 0) ? "Vector__XXX" : string.Join(",", accessNodes);
				// Access is written as its numeric enum value after DUMMY_NODE_VECTOR, e.g.
				// ReadWrite gives DUMMY_NODE_VECTOR3, and the type as 0 or 1.
				return $"EV_ {name}: {(int)type} [{FormatNumber(min)}|{FormatNumber(max)}] \"{unit}\" {FormatNumber(initialValue)} {id} DUMMY_NODE_VECTOR{(int)access} {nodes};";
			}

			string ICommentable.GetCommentLine()
			{
				return string.IsNullOrEmpty(comment) ? null : $"CM_ EV_ {name} \"{comment}\";";
			}

			string ICommentable.GetAttributeLine()
			{
				// Null when the variable was built without an attribute collection.
				return (attributes == null) ? null : attributes.GetLines(this);
			}
		}

		public sealed partial class ValueTableCollection
		{
			public string Name
			{
				get { return DbcKeyword.VAL_TABLE_.ToString(); }
				set { }
			}

			/// <summary>
			/// Value table declarations one per line, in dictionary enumeration order.
			/// </summary>
			string INamedEntry.GetDeclaration()
			{
				List<string> lines = new List<string>();
				foreach (ValueTable value in Values)
				{
					lines.Add(((INamedEntry)value).GetDeclaration());
				}
				return string.Join(Environment.NewLine, lines);
			}
		}

		public sealed partial class SignalGroup
		{
			public int Repetitions
			{
				get { return repetitions; }
				set { repetitions = value; }
			}

			public HashSet<string> SignalNames
			{
				get { return signalNames; }
				set { signalNames = value; }
			}

			string INamedEntry.GetDeclaration()
			{
				// E.g. ID 5, name Grp, one repetition and members A and B give SIG_GROUP_ 5 Grp 1
				// : A B;.
				return $"SIG_GROUP_ {id} {name} {repetitions} : {string.Join(" ", signalNames)};";
			}
		}

		public sealed partial class Message
		{
			public byte Length
			{
				get { return length; }
				set { length = value; }
			}

			[Browsable(false)]
			public Node Transmitter
			{
				get { return transmitter; }
				set { transmitter = value; }
			}

			[Browsable(false)]
			public List<Signal> Signals
			{
				get { return signals; }
			}

			[Category("Data")]
			[Description("The object's description.")]
			public string Comment
			{
				get { return comment; }
				set { comment = value; }
			}

			[Browsable(false)]
			public AttributeValueCollection Attributes
			{
				get { return attributes; }
			}

			/// <summary>
			/// Sets the back-reference before adding; Signal.Name, its comment, attribute and VAL_
			/// lines all read the owner through it.
			/// </summary>
			public void AddSignal(Signal signal)
			{
				signal.Message = this;
				signals.Add(signal);
			}

			/// <summary>
			/// First signal with exactly this name, compared case-sensitively, or null.
			/// </summary>
			public Signal FindSignal(string name)
			{
				return signals.Find((Signal s) => s.Name == name);
			}

			/// <summary>
			/// First signal flagged as a multiplexed member, or null; CollectWarnings uses it to
			/// check multiplexing.
			/// </summary>
			public Signal FindMultiplexedSignal()
			{
				return signals.Find((Signal s) => (s.Flags & SignalFlags.MultiplexedMember) != 0);
			}

			/// <summary>
			/// Keeps the frame's payload as the latest raw value, keyed by the multiplexer value
			/// when the message has a multiplexer signal (0 otherwise).
			/// </summary>
			public void ApplyFrame(NamedRecord record)
			{
				// A null payload counts as empty, giving value 0 and length 0.
				byte[] data = record.Data ?? new byte[0];
				// Bytes are read little-endian and unsigned, so data 0x34, 0x12 gives 0x1234 and
				// bit n sits in byte n/8 at position n%8, the layout ExtractRaw expects.
				BigInteger value = new BigInteger(data, isUnsigned: true, isBigEndian: false);
				ulong key = 0;
				Signal multiplexer = signals.Find((Signal s) => s.IsMultiplexer);
				if (multiplexer != null)
				{
					// With a multiplexer, each of its values keeps its own latest frame; a
					// multiplexer reading 2 stores the frame under key 2.
					key = multiplexer.ExtractRaw(value);
				}
				// The lock guards the dictionary against frames applied from several threads at
				// once.
				lock (rawValues)
				{
					rawValues[key] = new RawValue(value, data.Length, record.Timestamp);
				}
			}

			string INamedEntry.GetDeclaration()
			{
				// Header line only; Save writes the signal lines after it. Without a transmitter a
				// placeholder token is written.
				return $"BO_ {id} {name}: {length} {transmitter?.Name ?? "Vector__XXX"}";
			}

			string ICommentable.GetCommentLine()
			{
				// Messages are referenced by numeric ID, e.g. CM_ BO_ 256 "text";.
				return string.IsNullOrEmpty(comment) ? null : $"CM_ BO_ {id} \"{comment}\";";
			}

			string ICommentable.GetAttributeLine()
			{
				return attributes.GetLines(this);
			}
		}

		public sealed partial class AttributeValue
		{
			public AttributeDefinition GetDefinition()
			{
				return definition;
			}

			public void SetDefinition(AttributeDefinition definition)
			{
				this.definition = definition;
			}

			/// <summary>
			/// The BA_ line of this value for its owner: none for the network, else the owner's
			/// object reference.
			/// </summary>
			public string GetLine(INamedEntry owner)
			{
				// Network values, or a null or unknown owner, get no object reference.
				string reference = string.Empty;
				switch (owner)
				{
				case Node node:
					reference = $"BU_ {node.Name} ";
					break;
				case Message message:
					reference = $"BO_ {message.ID} ";
					break;
				case Signal signal:
					reference = $"SG_ {signal.Message.ID} {signal.Name} ";
					break;
				case EnvironmentVariable variable:
					reference = $"EV_ {variable.Name} ";
					break;
				}
				// E.g. an INT definition Cycle on message 256 with value 100 gives BA_ "Cycle" BO_
				// 256 100;.
				return $"BA_ \"{definition.Name}\" {reference}{Quote(value, definition.Kind)};";
			}
		}

		public sealed partial class Signal
		{
			public ushort StartBit
			{
				get { return startBit; }
				set { startBit = value; }
			}

			public byte Length
			{
				get { return length; }
				set { length = value; }
			}

			public double Factor
			{
				get { return factor; }
				set { factor = value; }
			}

			public uint MultiplexerValue
			{
				get { return multiplexerValue; }
				set { multiplexerValue = value; }
			}

			[Category("Data")]
			[Description("The object's description.")]
			public string Comment
			{
				get { return comment; }
				set { comment = value; }
			}

			[Browsable(false)]
			public List<string> Receivers
			{
				get { return receivers; }
				set { receivers = value; }
			}

			[Browsable(false)]
			public Message Message
			{
				get { return message; }
				set { message = value; }
			}

			[Browsable(false)]
			public SignalFlags Flags
			{
				get { return flags; }
				set { flags = value; }
			}

			public FloatEncoding ValueEncoding
			{
				get { return valueEncoding; }
				set { valueEncoding = value; }
			}

			[Browsable(false)]
			public ValueDescriptionMap ValueDescriptions
			{
				get { return valueDescriptions; }
				set { valueDescriptions = value; }
			}

			[Browsable(false)]
			public AttributeValueCollection Attributes
			{
				get { return attributes; }
			}

			public bool IsMultiplexer
			{
				get { return (flags & SignalFlags.Multiplexer) != 0; }
			}

			public bool IsLittleEndian
			{
				get { return (flags & SignalFlags.LittleEndian) != 0; }
			}

			/// <summary>
			/// The value type the raw bits hold: a float when SIG_VALTYPE_ said so, else the
			/// smallest integer type that holds the length, signed when the signal is.
			/// </summary>
			public A2LDataType DataType
			{
				get
				{
					// A float kind from SIG_VALTYPE_ wins over the bit length.
					if (valueEncoding == FloatEncoding.Single)
					{
						return A2LDataType.FLOAT32_IEEE;
					}
					if (valueEncoding == FloatEncoding.Double)
					{
						return A2LDataType.FLOAT64_IEEE;
					}
					bool signed = (flags & SignalFlags.Signed) != 0;
					// Otherwise the length picks the smallest width that holds it, e.g. 12 bits
					// signed gives SWORD and 40 bits unsigned A_UINT64.
					if (length <= 8)
					{
						return signed ? A2LDataType.SBYTE : A2LDataType.UBYTE;
					}
					if (length <= 16)
					{
						return signed ? A2LDataType.SWORD : A2LDataType.UWORD;
					}
					if (length <= 32)
					{
						return signed ? A2LDataType.SLONG : A2LDataType.ULONG;
					}
					return signed ? A2LDataType.SignedInt64 : A2LDataType.A_UINT64;
				}
			}

			/// <summary>
			/// Big-endian (Motorola) signals name their most significant bit in the file; inside
			/// the database every start bit is the least significant bit, so both orders extract
			/// alike. Little-endian start bits stay as they are.
			/// </summary>
			public ushort NormalizeStartBit()
			{
				// Little-endian start bits already name the least significant bit, and a zero
				// length has no span to move across.
				if (IsLittleEndian || length == 0)
				{
					return startBit;
				}
				// Bit numbers are mapped to a sequential order where each byte runs from bit 7
				// down to bit 0, moved length-1 places forward and mapped back. E.g. start bit 7
				// with length 16: 7 maps to 0, plus 15 is 15, which maps back to bit 8, bit 0 of
				// byte 1.
				int index = startBit / 8 * 8 + (7 - startBit % 8) + length - 1;
				return (ushort)(index / 8 * 8 + (7 - index % 8));
			}

			/// <summary>
			/// The start bit as the file writes it: the most significant bit for big-endian.
			/// </summary>
			public ushort GetFileStartBit()
			{
				if (IsLittleEndian || length == 0)
				{
					return startBit;
				}
				// The inverse of NormalizeStartBit, moving length-1 places back in the same order:
				// bit 8 with length 16 maps to 15, minus 15 gives 0, which maps back to bit 7.
				int index = startBit / 8 * 8 + (7 - startBit % 8) - length + 1;
				return (ushort)(index / 8 * 8 + (7 - index % 8));
			}

			/// <summary>
			/// The raw bits of this signal in a little-endian frame value.
			/// </summary>
			public ulong ExtractRaw(BigInteger frame)
			{
				ulong result = 0;
				if (IsLittleEndian)
				{
					// Result bit i is frame bit startBit+i, filled from the top down; e.g. start
					// bit 4 and length 8 take bits 4 to 11.
					for (int i = length - 1; i >= 0; i--)
					{
						result = (result << 1) | (ulong)(int)((frame >> (startBit + i)) & BigInteger.One);
					}
					return result;
				}
				// Big-endian: start at the least significant bit and climb within a byte; after
				// bit 7, bit-15 lands on bit 0 of the byte before. E.g. start bit 8 and length 16
				// read bits 8 to 15 as result bits 0 to 7, then bits 0 to 7 as bits 8 to 15, so
				// byte 0 is the high byte.
				int bit = startBit;
				for (int i = 0; i < length; i++)
				{
					result |= (ulong)(int)((frame >> bit) & BigInteger.One) << i;
					bit = (bit % 8 == 7) ? (bit - 15) : (bit + 1);
				}
				return result;
			}

			string INamedEntry.GetDeclaration()
			{
				string marker = string.Empty;
				if ((flags & SignalFlags.Multiplexer) != 0)
				{
					marker = " M";
				}
				else if ((flags & SignalFlags.MultiplexedMember) != 0)
				{
					marker = " m" + multiplexerValue;
				}
				// Receivers joined by commas, or the placeholder token when there are none.
				string nodes = (receivers == null || receivers.Count == 0) ? "Vector__XXX" : string.Join(",", receivers);
				return $" SG_ {name}{marker} : {GetFileStartBit()}|{length}@{(IsLittleEndian ? 1 : 0)}{(((flags & SignalFlags.Signed) != 0) ? "-" : "+")} ({FormatNumber(factor)},{FormatNumber(offset)}) [{FormatNumber(min)}|{FormatNumber(max)}] \"{unit}\" {nodes}";
			}

			string ICommentable.GetCommentLine()
			{
				// Needs Message set, since the line names the owning message's ID.
				return string.IsNullOrEmpty(comment) ? null : $"CM_ SG_ {message.ID} {name} \"{comment}\";";
			}

			string ICommentable.GetAttributeLine()
			{
				// Delegates to the attribute collection, passing this signal as the owner.
				return attributes.GetLines(this);
			}

			/// <summary>
			/// The VAL_ line of the signal's value descriptions, or null without any.
			/// </summary>
			string ISignalEntry.GetValueTypeLine()
			{
				if (valueDescriptions == null || valueDescriptions.Count == 0)
				{
					return null;
				}
				return $"VAL_ {message.ID} {name} {valueDescriptions.GetDeclaration()};";
			}
		}
	}
}
