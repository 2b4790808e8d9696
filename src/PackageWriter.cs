/*
 * Collects the many tables of a package and holds a working file path and a backup file path;
 * Dispose deletes both files if they exist. Progress and status go out through two public handler
 * fields. A static constructor builds the Version text once from the executing assembly's version.
 * The nested Frame pairs a reader with its nesting depth and a text builder, and has one shared
 * sentinel instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

public sealed partial class PackageWriter : IDisposable
{
    /// <summary>
    /// These are public delegate fields rather than events, so any holder can invoke them, and
    /// assigning with = replaces every handler added before.
    /// </summary>
    public EventHandler<RangeEventArgs> ProgressChanged;

    public EventHandler<StatusEventArgs> StatusChanged;

    private DescribedItem4 currentItem;

    private int itemCount;

    private string workingPath;

    private string backupPath;

    private int bufferSize = 65536;

    private ItemTable items = new ItemTable();

    private GroupTable groups = new GroupTable();

    private EntryTable entries = new EntryTable();

    private EntryTable otherEntries = new EntryTable();

    private NamedValueDictionary namedValues = new NamedValueDictionary();

    private AttributeMap attributes = new AttributeMap();

    private FunctionTable functions = new FunctionTable();

    private SortedEntryMap sortedEntries = new SortedEntryMap();

    private AxisTable axes = new AxisTable();

    private MeasurementTable measurements = new MeasurementTable();

    private CompuTable compuTables = new CompuTable();

    private LayoutTable layouts = new LayoutTable();

    private ModuleTable modules = new ModuleTable();

    private FormulaTable formulas = new FormulaTable();

    private ReferenceTable references = new ReferenceTable();

    private ConfigurationDictionary configuration = new ConfigurationDictionary();

    private int firstIndex = -1;

    private int lastIndex = -1;

    private List<string> fileNames;

    private static string version;

    private string fileName;

    public static string Version
    {
        get
        {
            return version;
        }
        private set
        {
            version = value;
        }
    }

    public string FileName
    {
        get
        {
            return fileName;
        }
        private set
        {
            fileName = value;
        }
    }

    private int stepIndex;

    private int stepCount;

    static PackageWriter()
    {
        Version version = Assembly.GetExecutingAssembly().GetName().Version;
        Version = string.Format(StringTable.Get(2071398332), version.Major, version.MajorRevision, version.Build);
    }

    public PackageWriter()
    {
        // Starts with an empty list, so the file-name list is never null after construction.
        SetFileNames(new List<string>());
    }

    /// <summary>
    /// Disposal never throws: each delete has its own catch and the outer catch swallows anything
    /// else, so a file that cannot be deleted simply stays on disk.
    /// </summary>
    public void Dispose()
    {
        try
        {
            if (!string.IsNullOrEmpty(GetWorkingPath()) && File.Exists(GetWorkingPath()))
            {
                try
                {
                    File.Delete(GetWorkingPath());
                }
                catch
                {
                }
            }
            // Returns early when no backup path is set or the file is gone; the working file has
            // already been handled above it.
            if (string.IsNullOrEmpty(GetBackupPath()) || !File.Exists(GetBackupPath()))
            {
                return;
            }
            try
            {
                File.Delete(GetBackupPath());
            }
            catch
            {
            }
        }
        catch
        {
        }
    }

    private string GetWorkingPath()
    {
        return workingPath;
    }

    private string GetBackupPath()
    {
        return backupPath;
    }

    private void SetFileNames(List<string> names)
    {
        fileNames = names;
    }

    private sealed partial class Frame
    {
        /// <summary>
        /// Neither constructor sets builder, so it starts null in every frame.
        /// </summary>
        internal CharacteristicInfo reader;

        internal StringBuilder builder;

        internal int depth;

        internal Frame(CharacteristicInfo reader, int depth)
        {
            this.reader = reader;
            this.depth = depth;
        }

        private Frame()
        {
        }

        /// <summary>
        /// One shared instance made by the private constructor, with null reader and builder and
        /// depth zero.
        /// </summary>
        internal static Frame Sentinel = new Frame();
    }
}
