using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IStateHolder
{
    void SetState(KeyBase key);
    KeyState GetState();
}
