/*
 * Base for loggers that report progress and post content over HTTP, holding output channels, a
 * logger and a progress sink. The type's static setup and each instance's setup both go through
 * the same LocalPool dispatch call, which is passed a stream and a key string.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using IxroTec.UI.Eldevo;
using Microsoft.Extensions.Logging;

internal abstract class ProgressLoggerBase
{
	private static readonly HttpClient PrimaryClient;

	private static readonly HttpClient SecondaryClient;

	public readonly OutputChannel Primary;

	public OutputChannel Secondary;

	public ParsedId OutputSettings;

	public readonly OutputChannel Fallback;

	public OutputChannel Alternate;

	protected readonly ILogger Logger;

	protected readonly IProgress<Tuple<int, string>> Progress;

	protected OptionalId Handler;

	public OptionalId Dispatcher;

	static ProgressLoggerBase()
	{
		DispatchTableBuilder builder = LocalPool.Do();
		Stream stream = LocalPool.OpenStream();
		string text = ">ILoHZEpdb";
		builder.Invoke(stream, text, null);
	}

	protected ProgressLoggerBase(string source, string target, int level, string title, ILogger logger, IProgress<Tuple<int, string>> progress)
	{
		Initialize(source, target, level, title, logger, progress);
	}

	private void Initialize(string source, string target, int level, string title, ILogger logger, IProgress<Tuple<int, string>> progress)
	{
		// Packs this instance first, then every constructor argument in order, so the receiver
		// gets all seven values in one array.
		object[] arguments = new object[7] { this, source, target, level, title, logger, progress };
		LocalPool.Do().Invoke(LocalPool.OpenStream(), "S[Po5ZEpdd", arguments);
	}

	/// <summary>
	/// Posts the content through the primary client to the primary channel's address.
	/// </summary>
	protected Task<HttpResponseMessage> PostAsync(HttpContent content)
	{
		// Uses the shared static client, so every instance goes through the same client.
		return PrimaryClient.PostAsync(Primary.Address, content);
	}
}
