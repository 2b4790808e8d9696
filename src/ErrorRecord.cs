/*
 * Holds an error's code, timestamp, severity and message. The message carries a validation limit
 * of 65535 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

internal sealed class ErrorRecord
{
    private int code;
    private DateTimeOffset timestamp;
    private short severity;
    private string message;

    [StringLength(65535)]
    public string Message
    {
        get { return message; }
        set { message = value; }
    }
}
