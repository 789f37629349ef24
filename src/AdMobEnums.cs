/// <summary>
/// Settings that AdMobPlugin hands to the native library as ints; only the members the code names.
/// </summary>
public enum AdLimitation
{
	PerDay,
	PerSession
}

public enum AdSize
{
}

public enum AdOrientation
{
}

public enum AdHorizontalPosition
{
}

public enum AdVerticalPosition
{
	BOTTOM
}

public enum AdGender
{
}

public enum AdMonth
{
}
