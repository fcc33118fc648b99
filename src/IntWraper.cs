/// <summary>
/// Wraps an int in a struct that converts implicitly to and from int, so either can be passed where
/// the other is expected.
/// </summary>
public struct IntWraper
{
    public int intVal;

    private IntWraper(int i)
	{
        intVal = i;
    }

    public static implicit operator int(IntWraper m)
	{
        return m.intVal;
    }

    public static implicit operator IntWraper(int m)
	{
        return new IntWraper(m);
    }
}
