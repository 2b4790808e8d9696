/*
 * Collects column bindings, each tying a content catalog to a type node, a context, a provider and
 * attribute stores; the nested binding checks the type node against three known groups before
 * anything is kept.
 */
#nullable enable
using System.Collections.Generic;

internal sealed class QueryBuilder : ContentCatalog
{
	public QueryBuilder()
	{
		// Both constructors start with an empty list, and isLocked starts false.
		columns = new List<QueryBuilder.ColumnBinding>();
	}

	public QueryBuilder(KeyBuffer keyBuffer) : base(keyBuffer)
	{
		columns = new List<QueryBuilder.ColumnBinding>();
	}

	internal bool isLocked;

	private readonly IList<QueryBuilder.ColumnBinding> columns;

	private sealed class ColumnBinding
	{
		/// <summary>
		/// Classifies typeNode in turn: if it passes the ThirdChild check, aid must pass the babn
		/// check; if it is a key in Sink.kag, the sink is refused when kal() is true and aid must
		/// pass the babn or babw check; if it is a key in ExternalDescriptor.ueh, the descriptor is
		/// refused when uem() is true and aid must pass the check against
		/// OidRegistry.bmts(typeNode). Any failure throws ConfigException before a field is set.
		/// </summary>
		internal ColumnBinding(ContentCatalog catalog, KeyMaterial keyMaterial, KeyBuffer keyBuffer, KeyIdentifierExtension attributeAndValue, DataNode aid, DataNode typeNode, PropertyStore2 attributes, PropertyStore2 unprotectedAttributes, NodeCollection nodes)
		{
			ParserContext item2;
			if (NodeDefinitions.ThirdChild.aymn(typeNode))
			{
				if (!CatalogNodes.babn.aymn(aid))
				{
					throw new ConfigException("Name type in X500Name should be RFC2253Name");
				}
				item2 = new SourceDescriptor(new ProviderWrapper(typeNode), keyMaterial, keyBuffer);
			}
			else
			{
				Sink sink;
				if (Sink.kag.TryGetValue(typeNode, out sink))
				{
					if (sink.kal())
					{
						throw new ConfigException(string.Format("digest algorithm is not allowed: {0} (oid: {1})", sink, typeNode));
					}
					if (!CatalogNodes.babn.aymn(aid) && !CatalogNodes.babw.aymn(aid))
					{
						throw new ConfigException(string.Format("digest algorithm {0} (oid: {1}) is not allowed in Unicode RFC5280 X500Name, must be SM3 in Chinese RFC6962 X500Name", sink, typeNode));
					}
					item2 = new SourceDescriptor(new ProviderWrapper(typeNode), keyMaterial, keyBuffer);
				}
				else
				{
					ExternalDescriptor descriptor;
					if (ExternalDescriptor.ueh.TryGetValue(typeNode, out descriptor))
					{
						if (descriptor.uem())
						{
							throw new ConfigException(string.Format("signature algorithm is not allowed: {0} (oid: {1})", descriptor, typeNode));
						}
						if (!OidRegistry.bmts(typeNode).aymn(aid))
						{
							throw new ConfigException(string.Format("signature algorithm {0} (oid: {1}) is not allowed in Unicode RFC5280 X500Name, allowed signature algorithm type must be signatureAlgorithmMap[{1}].oidClass or signatureAlgorithmMap[{1}].oidClass.parentOidClass", descriptor, typeNode));
						}
						// Here the descriptor is built from the node that bmts maps typeNode to,
						// not from typeNode itself.
						item2 = new SourceDescriptor(new ProviderWrapper(OidRegistry.bmts(typeNode)), keyMaterial, keyBuffer);
					}
					else
					{
						// An unknown typeNode does not throw; it gets a descriptor built from a
						// message naming aid and typeNode.
						item2 = new SourceDescriptor(OidRegistry.amaa(aid) + " not implemented for " + OidRegistry.amab(typeNode), keyMaterial, keyBuffer);
					}
				}
			}
			this.catalog = catalog;
			context = item2;
			this.attributeAndValue = attributeAndValue;
			// The provider comes from the catalog for aid, whichever branch built the context.
			provider = catalog.ukg().__ne15328b61057de52e0548c29(aid);
			this.typeNode = typeNode;
			this.attributes = attributes;
			this.unprotectedAttributes = unprotectedAttributes;
			this.nodes = nodes;
		}

		/// <summary>
		/// Works the other way round: the context is given, and the provider is derived from the
		/// wrapper's type node and parameters.
		/// </summary>
		internal ColumnBinding(ContentCatalog catalog, ParserContext value, KeyIdentifierExtension attributeAndValue, PropertyStore2 attributes, PropertyStore2 unprotectedAttributes, NodeCollection nodes)
		{
			// The cast throws InvalidCastException if the value's result is not a ProviderWrapper.
			ProviderWrapper wrapper = (ProviderWrapper)value.__n18dc669838dfb00fcc3a349a();
			DataNode typeNode = wrapper.__nf713d530b0511590e4847cfa();
			AdapterBase parameters = wrapper.__ne1148d256ef5d4e6074143ec();
			ProviderWrapper item;
			if (NodeDefinitions.ThirdChild.aymn(typeNode))
			{
				// In the ThirdChild, Sink and ExternalDescriptor cases the parameters must be
				// null, otherwise ConfigException is thrown.
				if (parameters != null)
				{
					throw new ConfigException("attribute 'value' of type RFC2253Name must be hava null parameters");
				}
				item = new ProviderWrapper(CatalogNodes.babn);
			}
			else
			{
				Sink sink;
				if (Sink.kag.TryGetValue(typeNode, out sink))
				{
					if (sink.kal())
					{
						throw new ConfigException(string.Format("digest algorithm is not allowed: {0} (oid: {1})", sink, typeNode));
					}
					if (parameters != null)
					{
						throw new ConfigException(string.Format("attribute 'value' of type RFC2253Name must be hava null parameters in {0} case", sink));
					}
					item = new ProviderWrapper(CatalogNodes.babn);
				}
				else
				{
					ExternalDescriptor descriptor;
					if (ExternalDescriptor.ueh.TryGetValue(typeNode, out descriptor))
					{
						if (descriptor.uem())
						{
							throw new ConfigException(string.Format("signature algorithm is not allowed: {0} (oid: {1})", descriptor, typeNode));
						}
						if (parameters != null)
						{
							throw new ConfigException(string.Format("attribute 'value' of type RFC2253Name must be hava null parameters in {0} case", descriptor));
						}
						item = new ProviderWrapper(OidRegistry.bmts(typeNode));
					}
					else
					{
						// An unknown type node is left to the catalog, which maps the whole
						// wrapper to a provider.
						item = catalog.ukg().__ne15328b61057de52e0548c29(wrapper);
					}
				}
			}
			this.catalog = catalog;
			context = value;
			this.attributeAndValue = attributeAndValue;
			provider = item;
			this.typeNode = typeNode;
			this.attributes = attributes;
			this.unprotectedAttributes = unprotectedAttributes;
			this.nodes = nodes;
		}

		private readonly ContentCatalog catalog;

		private readonly ParserContext context;

		private readonly KeyIdentifierExtension attributeAndValue;

		private readonly ProviderWrapper provider;

		private readonly DataNode typeNode;

		private readonly PropertyStore2 attributes;

		private readonly PropertyStore2 unprotectedAttributes;

		private readonly NodeCollection nodes;
	}
}
