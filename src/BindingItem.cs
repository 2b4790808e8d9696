/// <summary>
/// One item of an ItemBinding.
/// </summary>
internal sealed class BindingItem
{
}
