/*
 * Stores a read-only flag given at construction, plus an exception field that starts as null.
 */
using System;

internal sealed class FailureState
{
	private readonly bool isGenerateCodeAction;

	private Exception error;

	internal FailureState(bool isGenerateCodeAction)
	{
		this.isGenerateCodeAction = isGenerateCodeAction;
	}
}
