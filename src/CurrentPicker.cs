/*
 * Holds one shared tab, position and equip group value, created the first time instance is read.
 */
using com.syvanex.user;

public class CurrentPicker
{
	private static CurrentPicker mCurrentPicker;

	public int tab;
	public int position ;
	public int equipGroup;
	
	public static CurrentPicker instance
	{
		get
		{
			return mCurrentPicker ?? (mCurrentPicker = new CurrentPicker());
		}
	}
}
