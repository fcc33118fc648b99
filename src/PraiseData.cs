/*
 * Pairs a friend praise record with a timestamp.
 */
using System;
using com.syvanex.friend;

public class PraiseData
{
	public DateTime time;
	public PraiseInfo praiseInfo;
}
