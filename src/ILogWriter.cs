using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Extensions.Logging;

/// <summary>
/// Extends ILogger, so an implementation must also satisfy the Microsoft.Extensions.Logging
/// contract alongside these convenience overloads.
/// </summary>
internal interface ILogWriter : ILogger
{
    void Log(LogLevel level, object message);
    void Log(LogLevel level, DateTime time, object message);
    void Log(LogLevel level, object message, string category);
    void Log(object message);
    void Log(DateTime time, object message);
    void Log(object message, string category);
    void LogInfo(object message);
    void LogInfo(object message, string category);
    void LogDebug(object message);
    void LogDebug(object message, string category);
    void LogTrace(object message);
    void LogTrace(object message, string category);
    void LogWarning(object message);
    void LogWarning(object message, string category);
    void LogError(object message);
    void LogError(object message, string category);
}
