/*
 * Pairs a WPF color with a string value; both properties only read and write their backing fields,
 * and the constructor sets both through them.
 */
using System.Windows.Media;

public sealed class ColorItem
{
	private System.Windows.Media.Color color;
	private string enumValue;
	public ColorItem(string enumValue, System.Windows.Media.Color color)
	{
		EnumValue = enumValue;
		Color = color;
	}
	public System.Windows.Media.Color Color
	{
		get
		{
			return color;
		}
		set
		{
			color = value;
		}
	}
	public string EnumValue
	{
		get
		{
			return enumValue;
		}
		set
		{
			enumValue = value;
		}
	}
}
