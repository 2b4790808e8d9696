using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;

internal sealed class ResourceEntry : CodecBase
{
    #region Fields

    private string m_type;
    private bool m_dataByteArray = false;
    private bool m_dataDoubleArray = false;
    /// <summary>
    /// Starts as a shared empty array rather than null.
    /// </summary>
    private Frame[] m_sizeArrayGroup = System.Array.Empty<Frame>();
    private int m_sizeArrayRow = -1;
    private int m_sizeArrayCol = -1;

    #endregion

    public ResourceEntry()
    {
    }

    /// <summary>The kind code of this record in a Frame; the codes are this runtime's own.</summary>
    public override byte ReadByte()
    {
        return 4;
    }
}
