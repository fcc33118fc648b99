/*
 * Winner list rows holding a name and a content string, drawn synchronously, with WinnerListMgr as
 * the list component for them.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using com.syvanex;

public class WinnerListData
{
      public string name ;
      public string content;

      /// <summary>
      /// The desc argument is stored in content.
      /// </summary>
      public WinnerListData( string name, string desc )
      {
            this.name = name;
            this.content = desc;
      }
}

public class WinnerListItem : BaseListItem<WinnerListData>
{
      public UILabel winnerName;
      public UILabel winnerReward;

      public override void ForceRender()
      {
            winnerName.text = data.name;
            winnerReward.text = data.content;
      }

      /// <summary>
      /// Rendering fills both labels at once and returns null, so there is no coroutine to wait on;
      /// RenderTask is sealed and empty.
      /// </summary>
      public override Coroutine Render( MonoBehaviour coMgr )
      {
            ForceRender();
            return null;
      }

      protected sealed override IEnumerator RenderTask()
      {
            yield break;
      }
}

public class WinnerListMgr : ListComponent<WinnerListData>
{
      public WinnerListMgr()
      {
      }
}
