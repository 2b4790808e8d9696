/// <summary>
/// Wraps one data provider; its private constructor lets only this class create instances.
/// </summary>
internal sealed class WrappedSource : AdapterBase
{
	private readonly DataProvider dataProvider;

	private WrappedSource(DataProvider dataProvider)
	{
		this.dataProvider = dataProvider;
	}
}
