/// <summary>
/// The ASAP2 conversion types (COMPU_METHOD): how a raw value becomes a physical one.
/// </summary>
public enum InterpolationMode
{
	IDENTICAL = 0,
	FORM = 1,
	LINEAR = 2,
	RAT_FUNC = 3,
	TAB_INTP = 4,
	TAB_NOINTP = 5,
	TAB_VERB = 6
}
