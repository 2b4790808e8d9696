/*
 * Error record with a code, time, level and message; only the message is exposed, marked with a
 * 65535-character length limit.
 */
using System;
using System.ComponentModel.DataAnnotations;

internal sealed class ErrorInfo
{
	private int code;

	private DateTimeOffset timestamp;

	private short level;

	private string message;

	[StringLength(65535)]
	public string Message
	{
		get
		{
			return message;
		}
		set
		{
			message = value;
		}
	}
}
