/*
 * Stores a context and a configuration, and builds its key factory from that configuration once at
 * construction, so the factory stays fixed for the handler's lifetime.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Cryptography.X509Certificates;

internal sealed partial class SessionHandler2 : Handle
{
	protected readonly Context store;
	protected readonly ConfigValue config;
	protected readonly KeyFactory handler;
	public SessionHandler2(Context context, ConfigValue config)
	{
		store = context;
		this.config = config;
		handler = CreateHandler(config);
	}
}
