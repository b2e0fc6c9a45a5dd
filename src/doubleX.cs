/// <summary>
/// The monster's HP: a double that converts to and from double implicitly.
/// </summary>
public struct doubleX
{
	double value;

	public static implicit operator double(doubleX x)
	{
		return x.value;
	}

	public static implicit operator doubleX(double d)
	{
		doubleX x;
		x.value = d;
		return x;
	}
}
