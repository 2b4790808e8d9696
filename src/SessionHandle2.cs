using System;
using System.IO;
using System.Text;

internal sealed class SessionHandle2 : AdapterBase
{
	private readonly cit controller;

	private readonly hrp exceptionHandler;

	public SessionHandle2(cit aircraftSocketsController, hrp whenException)
	{
		// A null controller throws, but a null exception handler is accepted and stored as is.
		controller = aircraftSocketsController ?? throw new ArgumentNullException(StringTable.vqk(2071145116));
		exceptionHandler = whenException;
	}
}
