/*
 * Builds a registry entry from a type name, grammar, expression source and parser. The name is
 * resolved to a node, a provider is chosen for that node, and the other three are wrapped in a
 * versioned primitive.
 */
using System;

internal sealed class RegisteredTypeEntry : TypeRegistry
{
    public RegisteredTypeEntry(string name, Grammar grammar, ExpressionSource source, KeyParser parser)
    {
        if (name == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071058970));
        }
        if (grammar == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071058961));
        }
        if (source == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071058956));
        }

        DataNode node;
        // The name is looked up in the registry first and parsed only when it is not found; if
        // both fail, ArgumentException.
        if (!TypeRegistry.typeByName.TryGetValue(name, out node) && !DataNode.TryParse(name, out node))
        {
            throw new ArgumentException(StringTable.Get(2071059003));
        }

        // Restricted nodes get a provider without parameters. Others get the parameters registered
        // under the name, or NullValues.Instance when there are none.
        if (TypeRegistry.restrictedTypes.Contains(node))
        {
            provider = new ProviderWrapper(node);
        }
        else
        {
            AdapterBase parameters;
            if (TypeRegistry.paramsByName.TryGetValue(name, out parameters))
            {
                provider = new ProviderWrapper(node, parameters);
            }
            else
            {
                provider = new ProviderWrapper(node, NullValues.Instance);
            }
        }

        primitive = new VersionedPrimitive(grammar, source, parser);
    }
}
