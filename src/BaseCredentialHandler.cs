using System.Collections.Generic;

internal class BaseCredentialHandler : ServiceBase2, IServiceBase
{
    protected readonly Owner Store;
    protected readonly Descriptor Credential;
    protected readonly StatusCode2 Policy;
    protected readonly TokenResolver Resolver;
    public BaseCredentialHandler(Owner store, TokenResolver resolver, Descriptor credential, StatusCode2 policy)
    {
        if (credential == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2070970589));
        }
        // An empty credential is rejected as well as a null one. store and policy are not checked.
        if (credential.IsEmpty())
        {
            throw new System.ArgumentException(StringTable.Get(2071187157), StringTable.Get(2070970568));
        }
        if (resolver == null)
        {
            throw new System.ArgumentNullException(StringTable.Get(2070970567));
        }
        Store = store;
        Credential = credential;
        Policy = policy;
        Resolver = resolver;
    }
}
