using System;
using Microsoft.Extensions.Logging;

internal abstract class JobBase<TResponse> : ApiClientBase<TResponse> where TResponse : UnlockResponse, new()
{
    public string Label;
    public string Location;
    public string Checksum;
    public string Note;
    public uint? Revision;
    public byte[] Payload;
    public byte[] Signature;

    /// <summary>
    /// The shape of each job's own constructor prologue (its static Run, Execute, Dispatch...): it
    /// works out the request name, context, options, logger and progress sink from the logger and
    /// sink given to the constructor.
    /// </summary>
    protected delegate void Prologue(ref string name, ref ContextHolder context, ref LogOptions options, ref ILogger logger, ref IProgress<Tuple<int, string>> progress, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress);

    /// <summary>
    /// For the jobs that hold no prologue of their own.
    /// </summary>
    protected JobBase()
        : this(null, null, null)
    {
    }

    protected JobBase(Prologue prologue, ILogger logger, IProgress<Tuple<int, string>> progress)
        : this(Prepare(prologue, logger, progress))
    {
    }

    private JobBase(object[] state)
        : base((string)state[0], (string)state[1], (string)state[2], (ContextHolder)state[3], (LogOptions)state[4], (ILogger)state[5], (IProgress<Tuple<int, string>>)state[6])
    {
    }

    /// <summary>
    /// Runs the job's prologue, then this base's own, and returns the base constructor's arguments
    /// in order: label, location, checksum, context, options, logger, progress.
    /// </summary>
    private static object[] Prepare(Prologue prologue, ILogger fallbackLogger, IProgress<Tuple<int, string>> fallbackProgress)
    {
        string name = null;
        ContextHolder context = null;
        LogOptions options = default;
        ILogger logger = null;
        IProgress<Tuple<int, string>> progress = null;
        if (prologue != null)
        {
            prologue(ref name, ref context, ref options, ref logger, ref progress, fallbackLogger, fallbackProgress);
        }
        else
        {
            logger = fallbackLogger;
            progress = fallbackProgress;
        }
        string label = null;
        string location = null;
        string checksum = null;
        InitializeState(ref label, ref location, ref checksum, ref context, ref options, ref logger, ref progress, name, context, options, logger, progress);
        return new object[] { label, location, checksum, context, options, logger, progress };
    }

    private void AddStringEntries(System.Collections.Generic.Dictionary<string, object> map)
    {
        object[] args = new object[2];
        args[0] = this;
        args[1] = map;
        System.Type[] typeArgs = new System.Type[1];
        typeArgs[0] = typeof(TResponse);
        LocalPool.Do().BuildDispatchTable(LocalPool.GetStream(), ")Rm)]ZEpbt", args, (System.Type[])null, typeArgs, (object[])null);
    }
    protected override System.Collections.Generic.Dictionary<string, object> CreateStringMap()
    {
        System.Collections.Generic.Dictionary<string, object> map = base.CreateStringMap();
        AddStringEntries(map);
        return map;
    }
    private void AddKeyEntries(System.Collections.Generic.Dictionary<ConfigKey, object> map)
    {
        object[] args = new object[2];
        args[0] = this;
        args[1] = map;
        System.Type[] typeArgs = new System.Type[1];
        typeArgs[0] = typeof(TResponse);
        LocalPool.Do().BuildDispatchTable(LocalPool.GetStream(), "#.LtIZEpb[", args, (System.Type[])null, typeArgs, (object[])null);
    }
    protected override System.Collections.Generic.Dictionary<ConfigKey, object> CreateKeyMap()
    {
        System.Collections.Generic.Dictionary<ConfigKey, object> map = base.CreateKeyMap();
        AddKeyEntries(map);
        return map;
    }
    private static void InitializeState(ref string label, ref string location, ref string checksum, ref ContextHolder context, ref LogOptions options, ref Microsoft.Extensions.Logging.ILogger logger, ref System.IProgress<System.Tuple<int, string>> progress, string note, ContextHolder defaultContext, LogOptions defaultOptions, Microsoft.Extensions.Logging.ILogger defaultLogger, System.IProgress<System.Tuple<int, string>> defaultProgress)
    {
        object[] args = new object[12];
        args[0] = label;
        args[1] = location;
        args[2] = checksum;
        args[3] = context;
        args[4] = options;
        args[5] = logger;
        args[6] = progress;
        args[7] = note;
        args[8] = defaultContext;
        args[9] = defaultOptions;
        args[10] = defaultLogger;
        args[11] = defaultProgress;
        System.Type[] typeArgs = new System.Type[1];
        typeArgs[0] = typeof(TResponse);
        DispatchTableBuilder builder = LocalPool.Do();
        System.IO.Stream stream = LocalPool.GetStream();
        // Only the first seven arguments are by-reference. The finally copies them back even when
        // building throws, so callers see whatever was written before the failure.
        try
        {
            builder.BuildDispatchTable(stream, "ijZ;&ZEpbq", args, (System.Type[])null, typeArgs, (object[])null);
        }
        finally
        {
            // The casts assume the builder left values of the original types in these slots.
            // Anything else throws InvalidCastException here.
            label = (string)args[0];
            location = (string)args[1];
            checksum = (string)args[2];
            context = (ContextHolder)args[3];
            options = (LogOptions)args[4];
            logger = (Microsoft.Extensions.Logging.ILogger)args[5];
            progress = (System.IProgress<System.Tuple<int, string>>)args[6];
        }
    }
}
