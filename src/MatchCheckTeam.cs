/*
 * Dialog that shows a read-only summary of the team in MatchManager.CurrentDetail. OnShowDialog
 * fills the labels and hands a member list to the list component. OnDisable blanks the labels and
 * calls MatchManager.ViewTeamEnd.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.society;

public class MatchCheckTeam : CloseDialog {
	public UILabel Name;
	public UILabel Date;
	public UILabel Captain;
	public UILabel Score;
	public UILabel Person;
	public MatchCheckMemberMgr members;
	public override void OnDisable() {
		base.OnDisable();
		Name.text = string.Empty;
		Date.text = string.Empty;
		Captain.text = string.Empty;
		Score.text = string.Empty;
		Person.text = string.Empty;
		MatchManager.ViewTeamEnd();
	}
	public void OnShowDialog() {
		var detail = MatchManager.CurrentDetail;
		// With no current detail there is nothing to show, so the dialog hides itself at once.
		if (detail == null) {
			DialogMgr.Hide(this);
			return;
		}
		Name.text = detail.detail.name;
		Date.text = Formatter.ToDayDate(CalendarUtil.timeToServer(detail.createtime));
		// The first node of members is shown as the captain, so the list must not be empty here.
		Captain.text = detail.members.First.Value.name;
		Score.text = detail.point.ToString(CultureInfo.InvariantCulture);
		// Shows the member count against capacity, for example 3 members with capacity 5 gives
		// "3/5".
		Person.text = string.Format("{0}/{1}", detail.members.Count, detail.capacity);
		var list = new List<MatchCheckMemberData>();
		foreach(var info in detail.members) {
			var data = new MatchCheckMemberData();
			data.roleid = info.id;
			data.rank = info.rank;
			data.name = info.name;
			list.Add(data);
		}
		members.SetDataSouce(list);
		StartCoroutine(members.RenderTask());
	}
}
