/*
 * Handler contract: one Handle overload consumes a Message, another returns an IServiceBase for
 * Options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

internal interface IMessageHandler
{
    void Handle(Message message);
    IServiceBase Handle(Options options);
}
