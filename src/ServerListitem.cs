/*
 * Shows one server entry in a list: its name, identifier, whether a role exists, and a status icon
 * and colour. Rendering happens at once: Render calls ForceRender and returns no coroutine, and
 * RenderTask ends immediately.
 */
using UnityEngine;
using System.Collections;

public class ServerListitem : BaseListItem<ServerData>
{
	public UILabel serverName, serverIdentifier;
	public UISprite serverStatusSprite;
	public UISprite hasRole;

	public override Coroutine Render(MonoBehaviour coMgr)
	{
		ForceRender();
		return null;
	}

	public override void ForceRender()
	{
		hasRole.gameObject.SetActive(data.hasRole);
		serverName.text = data.serverName;
		serverIdentifier.text = data.serverIdentifier;
		// ChenHE changes only the icon, and statuses without a case leave icon and colour as they
		// were.
		switch(data.status)
		{
		case ServerData.Lower:
			this.serverStatusSprite.spriteName = "Icon_Green";
			serverIdentifier.color = Color.green;
			break;
			
		case ServerData.High:
			this.serverStatusSprite.spriteName = "Icon_Red";
			serverIdentifier.color = Color.red;
			break;
			
		case ServerData.Down:
			this.serverStatusSprite.spriteName = "Icon_Yellow";
			serverIdentifier.color = Color.gray;
			break;
		case ServerData.ChenHE:
			this.serverStatusSprite.spriteName = "Icon_ChenChichi";
			break;
		}
	}

	protected override IEnumerator RenderTask()
	{
		yield break;
	}
}
