/*
 * Pairs a seek prop with a status value; the list item shows its status mark when status is above
 * zero.
 */
using com.syvanex.data;
using UnityEngine;

public class SeekRewardDetailData
{
    public SeekProp prop;
    public int status;
}
