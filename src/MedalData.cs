/*
 * A plain pair of a medal id and a count.
 */
using com.syvanex.user;

public class MedalData
{
    public int id;
    public int count;
}
