using System;
using System.IO;
using System.Text;

public static class Disposables
{
	/// <summary>
	/// A scope that runs action once when it is disposed.
	/// </summary>
	public static IDisposable Create(Action action) => new ActionDisposable(action);

	public static IDisposable vtp(Action action) => Create(action);

	private sealed class ActionDisposable : IDisposable
	{
		private readonly Action action;

		private bool disposed;

		public ActionDisposable(Action action)
		{
			this.action = action;
		}

		public void Dispose()
		{
			// Repeated Dispose calls run the action at most once; the flag is set before the call,
			// so an action that throws is still not retried.
			if (disposed)
			{
				return;
			}
			disposed = true;
			action?.Invoke();
		}
	}
}
