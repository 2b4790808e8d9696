using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class SessionRecord2 : SessionRecordBase
{
    private KeyBuffer key;
}
