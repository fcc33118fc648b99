/*
 * Fills the info label with pooled text 711 for the Honor type or 712 for the Gem type; without a
 * label nothing changes.
 */
using UnityEngine;
using com.syvanex.data;

public class CardMonthCell : MonoBehaviour {
	
	public enum Type{
		Honor,
		Gem
	}
	
	public Type type;
	
	public UILabel info;
	
	
	public void SetInfo( com.syvanex.data.Card card ){
		if( info != null ){
			switch( type ){
				case Type.Honor:
					info.text = TextPool.Get(711);
					break;
				case Type.Gem:
					info.text = TextPool.Get(712);
					break;
			}
		}
	}
}
