using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class StateHolder3
{
	private StateTable _state;

	internal StateHolder3()
	{
		_state = new StateTable();
	}

	internal StateHolder3(StateTable state)
	{
		_state = state;
	}
}
