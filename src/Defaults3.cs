/*
 * Holds shared statics: the number 65537 as a large number, and a registry cache.
 */
using System.Net.Security;

internal static class Defaults3
{
	private static readonly LargeNumber defaultExponent = LargeNumber.ValueOf(65537L);
	private static readonly RegistryCache cache = new RegistryCache();
}
