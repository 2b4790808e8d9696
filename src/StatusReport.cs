/*
 * Describes one status event of a long-running job: a kind, a percentage, transfer counters, a
 * message and, for questions, prompt details. Every constructor except the explicit-id one takes
 * its id from a static counter and then increments it, so events get ascending ids in creation
 * order. Constructors fill every field through private setters and set unused fields to zero, null
 * or default. ToString turns the kind into display text, spells out transfer counters for progress
 * events, and puts a prefix before the message for warnings and errors.
 */
using System;

internal partial struct StatusReport
{
    /// <summary>
    /// Shared by all instances and advanced with a plain increment; the explicit-id constructor
    /// neither reads nor changes it.
    /// </summary>
    private static int nextId;
    private int id;
    private StatusKind kind;
    private double percent;
    private int index;
    private int count;
    private uint checksum;
    private int code;
    private int bytesDone;
    private int bytesTotal;
    private int attempt;
    private string message;
    private string detail;
    private PromptButtons buttons;
    private PromptIcon icon;

    /// <summary>
    /// Only the Text, Warning and Error kinds take text; any other kind is rejected with
    /// ArgumentException after the chained constructor has already used up an id.
    /// </summary>
    public StatusReport(StatusKind kind, string text) : this(kind, 0d)
    {
        switch (kind)
        {
            case StatusKind.Text:
            case StatusKind.Warning:
            case StatusKind.Error:
                Message = text;
                return;
        }
        throw new ArgumentException();
    }

    /// <summary>
    /// Sets kind and percentage only; every counter is zero, and message, detail, buttons and icon
    /// are empty.
    /// </summary>
    public StatusReport(StatusKind kind, double percent)
    {
        SetId(nextId);
        nextId++;
        SetKind(kind);
        SetPercent(percent);
        SetIndex(0);
        SetCount(0);
        SetChecksum(0u);
        SetCode(0);
        SetBytesDone(0);
        SetBytesTotal(0);
        SetAttempt(0);
        Message = null;
        SetDetail(null);
        SetButtons(default);
        SetIcon(default);
    }

    public StatusReport(int index, int count, long checksum, int code, int bytesDone, int bytesTotal, int attempt)
    {
        // The checksum comes in as a long so any 32-bit unsigned value fits; a value below 0 or
        // above 4294967295 throws before an id is used.
        if (checksum > 4294967295L || checksum < 0L)
            throw new ArgumentOutOfRangeException();
        SetId(nextId);
        nextId++;
        SetKind(StatusKind.Progress);
        // The percentage comes from the byte counts: 512 of 2048 gives 25. With bytesTotal 0, the
        // double division gives NaN for 0 of 0 and infinity otherwise, rather than throwing.
        SetPercent((double)bytesDone / (double)bytesTotal * 100d);
        SetIndex(index);
        SetCount(count);
        SetChecksum((uint)checksum);
        SetCode(code);
        SetBytesDone(bytesDone);
        SetBytesTotal(bytesTotal);
        SetAttempt(attempt);
        Message = null;
        SetDetail(null);
        SetButtons(default);
        SetIcon(default);
    }

    public StatusReport(string text, double percent)
    {
        SetId(nextId);
        nextId++;
        SetKind(StatusKind.Text);
        SetPercent(percent);
        SetIndex(0);
        SetCount(0);
        SetChecksum(0u);
        SetCode(0);
        SetBytesDone(0);
        SetBytesTotal(0);
        SetAttempt(0);
        Message = text;
        SetDetail(null);
        SetButtons(default);
        SetIcon(default);
    }

    /// <summary>
    /// A question event: percentage and counters stay 0, and detail, buttons and icon are kept for
    /// the prompt.
    /// </summary>
    public StatusReport(string text, string detail, PromptButtons buttons, PromptIcon icon)
    {
        SetId(nextId);
        nextId++;
        SetKind(StatusKind.Question);
        SetPercent(0d);
        SetIndex(0);
        SetCount(0);
        SetChecksum(0u);
        SetCode(0);
        SetBytesDone(0);
        SetBytesTotal(0);
        SetAttempt(0);
        Message = text;
        SetDetail(detail);
        SetButtons(buttons);
        SetIcon(icon);
    }

    /// <summary>
    /// Rebuilds an event from every field, so the id is taken as given and nextId is left
    /// untouched.
    /// </summary>
    public StatusReport(int id, StatusKind kind, double percent, int index, int count, uint checksum, int code, int bytesDone, int bytesTotal, int attempt, string text, string detail, PromptButtons buttons, PromptIcon icon)
    {
        SetId(id);
        SetKind(kind);
        SetPercent(percent);
        // A percentage of exactly 0 is recomputed from the byte counts when either is non-zero; 0
        // with 300 of 1200 becomes 25.
        if (percent == 0d)
        {
            if (bytesDone != 0 || bytesTotal != 0)
                SetPercent((double)bytesDone / (double)bytesTotal * 100d);
        }
        SetIndex(index);
        SetCount(count);
        SetChecksum(checksum);
        SetCode(code);
        SetBytesDone(bytesDone);
        SetBytesTotal(bytesTotal);
        SetAttempt(attempt);
        Message = text;
        SetDetail(detail);
        SetButtons(buttons);
        SetIcon(icon);
    }

    /// <summary>
    /// Set only by the constructors and readable on a readonly instance.
    /// </summary>
    public string Message
    {
        readonly get { return message; }
        private set { message = value; }
    }

    public override string ToString()
    {
        switch (GetKind())
        {
            case StatusKind.Started:
                return TextTables.Get(1937487015);
            case StatusKind.Connecting:
                return TextTables.Get(1856405057);
            case StatusKind.Connected:
                return TextTables.Get(34445111);
            case StatusKind.Disconnected:
                return TextTables.Get(1243746708);
            case StatusKind.Finished:
                return TextTables.Get(1060843786);
            case StatusKind.Downloading:
                return TextTables.Get(628428687);
            case StatusKind.Installing:
                return TextTables.Get(669281501);
            case StatusKind.Installed:
                return TextTables.Get(1530578672);
            case StatusKind.Verifying:
                return TextTables.Get(3280651);
            case StatusKind.Cancelled:
                return TextTables.Get(111223214);
            case StatusKind.Extracting:
                return TextTables.Get(1819768568);
            case StatusKind.Progress:
                // A positive attempt selects the longer form, which adds the code and the attempt
                // number; both forms show byte counts divided by 1024, each with its own number
                // formats.
                if (GetAttempt() > 0)
                {
                    return string.Concat(new string[]
                    {
                        TextTables.Get(1274966765), GetIndex().ToString(),
                        TextTables.Get(1499092056), GetCount().ToString(),
                        TextTables.Get(976579342), GetChecksum().ToString(TextTables.Get(1775378775)),
                        TextTables.Get(1029441144), GetCode().ToString(),
                        TextTables.Get(2067554812), (GetBytesDone() / 1024d).ToString(TextTables.Get(168542877)),
                        TextTables.Get(1301911684), (GetBytesTotal() / 1024d).ToString(TextTables.Get(1949535468)),
                        TextTables.Get(1684318917), GetAttempt().ToString()
                    });
                }
                return string.Concat(new string[]
                {
                    TextTables.Get(670495870), GetIndex().ToString(),
                    TextTables.Get(496260615), GetCount().ToString(),
                    TextTables.Get(1428463062), GetChecksum().ToString(TextTables.Get(1964885909)),
                    TextTables.Get(1863259683), (GetBytesDone() / 1024d).ToString(TextTables.Get(524976341)),
                    TextTables.Get(1910031857), (GetBytesTotal() / 1024d).ToString(TextTables.Get(1427379180)),
                    TextTables.Get(1899749279)
                });
            case StatusKind.Waiting:
                return TextTables.Get(233559525);
            case StatusKind.Idle:
                return TextTables.Get(1007040694);
            case StatusKind.Text:
                // The message alone, which may be null.
                return Message;
            case StatusKind.Question:
                return TextTables.Get(893380328);
            case StatusKind.Failed:
                return TextTables.Get(1491455688);
            case StatusKind.Timeout:
                return TextTables.Get(621569854);
            case StatusKind.NotFound:
                return TextTables.Get(2026140166);
            case StatusKind.AccessDenied:
                return TextTables.Get(1848588502);
            case StatusKind.Warning:
                return TextTables.Get(1129768210) + Message;
            case StatusKind.Error:
                return TextTables.Get(1947740894) + Message;
            // Any kind not listed above throws NotSupportedException.
            default:
                throw new NotSupportedException();
        }
    }

    private void SetId(int value)
    {
        id = value;
    }

    private void SetKind(StatusKind value)
    {
        kind = value;
    }

    public readonly StatusKind GetKind()
    {
        return kind;
    }

    private void SetPercent(double value)
    {
        percent = value;
    }

    private void SetIndex(int value)
    {
        index = value;
    }

    public readonly int GetIndex()
    {
        return index;
    }

    private void SetCount(int value)
    {
        count = value;
    }

    public readonly int GetCount()
    {
        return count;
    }

    private void SetChecksum(uint value)
    {
        checksum = value;
    }

    public readonly uint GetChecksum()
    {
        return checksum;
    }

    private void SetCode(int value)
    {
        code = value;
    }

    public readonly int GetCode()
    {
        return code;
    }

    private void SetBytesDone(int value)
    {
        bytesDone = value;
    }

    public readonly int GetBytesDone()
    {
        return bytesDone;
    }

    private void SetBytesTotal(int value)
    {
        bytesTotal = value;
    }

    public readonly int GetBytesTotal()
    {
        return bytesTotal;
    }

    private void SetAttempt(int value)
    {
        attempt = value;
    }

    public readonly int GetAttempt()
    {
        return attempt;
    }

    private void SetDetail(string value)
    {
        detail = value;
    }

    private void SetButtons(PromptButtons value)
    {
        buttons = value;
    }

    private void SetIcon(PromptIcon value)
    {
        icon = value;
    }
}
