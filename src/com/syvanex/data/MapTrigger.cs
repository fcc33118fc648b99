using System;
using System.Collections.Generic;

namespace com.syvanex.data
{
	/// <summary>
	/// One row of the map trigger table. All fields are public so the serializer can fill them
	/// directly.
	/// </summary>
	[Serializable] 
		public class MapTrigger				//game MapTrigger header
	{
	  public int id;		//id
	  public string name;		//name
	  public string resource;		//resource path
	  public int stageid;		//stage id
	  /// <summary>
	  /// Position list. It stays null when the row gives no value, so index only after checking
	  /// Count.
	  /// </summary>
	  public IList<float> pos;		//position
	  public IList<float> size;		//size
	  /// <summary>
	  /// Direction as an int list, while dest_dir below is a float list. Keep the two types apart
	  /// when copying values between them.
	  /// </summary>
	  public IList<int> dir;		//direction
	  /// <summary>
	  /// The codes 0 to 6 are listed here. A new trigger kind needs a new code and matching
	  /// handling wherever type is read.
	  /// </summary>
	  public int type;		//trigger type:0 npc,1 elevator,2 wall,3 item,4 effect,5 antiPrison,6 trap
	  public int camp;		//camop
	  public int actived;		//activated by ...
	  /// <summary>
	  /// May be null or empty, which callers should treat as no activation targets.
	  /// </summary>
	  public IList<int> activeId;		//activat id
	  public int enter_global;		//trigger tip show
	  public int enter_times;		//trigger times
	  public string activeFx;		//activated effect
	  /// <summary>
	  /// Dropped item ids. A null list means the trigger drops nothing.
	  /// </summary>
	  public IList<int> itemId;		//item ids dropped
	  public string tip;		//trigger tip
	  public int tip_camp;		//camp tip
	  public string fx;		//effect's path
	  public int audioid;		//audio
	  public int stepAudio;     //stepping audio
	  
	  public int skipWait;		//seconds to skip
	  
	  /// <summary>
	  /// Destination fields are separate from pos, size and dir, so a trigger can place things away
	  /// from itself.
	  /// </summary>
	  public IList<float> dest_pos;		//destination position
	  public IList<float> dest_size;		//destination size
	  public IList<float> dest_dir;		//destination direction
   
	  /// <summary>
	  /// An int, so a fractional per-second reduction cannot be stored here.
	  /// </summary>
	  public int hpReduce;		//HP reduce per second
	  public int speedrate_police;		//speedrate for police
	  public int speedrate_terrist;		//speedrate for terrist
	  /// <summary>
	  /// Whole seconds, held as an int.
	  /// </summary>
	  public int transmitWait;		//wait seconds transmit
	 
	}

}
