/// <summary>
/// Wraps a ParameterHolder and exposes its status as an int. Equality and hashing defer entirely to
/// the wrapped holder, so two wrappers of equal holders are equal.
/// </summary>
internal sealed class StatusHolder
{
	private readonly ParameterHolder parameters;

	public int Status => parameters.GetStatus().ToInt32();

	public StatusHolder(ParameterHolder parameters)
	{
		this.parameters = parameters;
	}

	public override bool Equals(object obj)
	{
		if (obj == this)
		{
			return true;
		}
		if (!(obj is StatusHolder other))
		{
			return false;
		}
		return parameters.Equals(other.parameters);
	}

	public override int GetHashCode()
	{
		return parameters.GetHashCode();
	}
}
