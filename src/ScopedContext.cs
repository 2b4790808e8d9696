using System;
using System.Collections.Generic;

internal sealed partial class ScopedContext : ServiceBase
{
	protected IVisitor Owner;

	protected Command command;

	protected IKeyLoader keyLoader;

	private ScopedContext(int id, IVisitor owner, Command scopeCommand)
		: base(CreateScope(id))
	{
		Owner = owner;
		command = scopeCommand;
	}
}
