/*
 * Renders one mail summary row. The icon depends on mail type, then come the title, sender, time
 * left until endtime, and an attachment count shown only when it is above zero. The list manager
 * adds nothing to ListComponent.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.mail;
using System.Collections.Generic;

public class MailListItem : BaseListItem<MailSummuryInfo>
{
	protected const string Mail = "Icon_Message";
	protected const string ItemMail = "Icon_Attached";
	protected const string Message = "Icon_Message";

	public UISprite icon;

	public UILabel title;
	public UILabel sender;
	public UILabel date;

	public GameObject attachs;
	public UILabel attach_num;

	protected override IEnumerator RenderTask()
	{
		// Mail, Message and any unknown type share one sprite name; only ItemMail shows a
		// different icon.
		switch ((MailType)data.mailtype)
		{
		case MailType.Mail: icon.spriteName = Mail; break;
		case MailType.ItemMail: icon.spriteName = ItemMail; break;
		case MailType.Message: icon.spriteName = Message; break;
		default: icon.spriteName = Message; break;
		}

		title.text = data.title;
		sender.text = data.sender;
		date.text = TextPool.Get(729, ActivityManager.FormatLeftTime(data.endtime));

		attachs.SetActive(data.attachnum > 0);
		attach_num.text = string.Format("x{0}", data.attachnum);

		yield break;
	}
}

public class MailListMgr : ListComponent<MailSummuryInfo>
{
}
