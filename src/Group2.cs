/// <summary>
/// A group of members resolved through a filter resolver, built from a single member or from
/// several.
/// </summary>
internal sealed class Group2 : AdapterBase
{
    private readonly BaseWrapper2 members;
    private Group2(BaseWrapper2 members)
    {
        this.members = members;
    }
    public Group2(GroupMember member)
    {
        this.members = new FilterResolver(member);
    }
    public Group2(params GroupMember[] members)
    {
        this.members = new FilterResolver(members);
    }
}
