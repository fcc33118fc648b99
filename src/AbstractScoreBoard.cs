/*
 * Drives a Countdown timer from whatever data is assigned, acting only when render runs with a
 * client.CountDown value. A job counter invalidates delayed restarts, so only the latest render's
 * delay can resume the timer.
 */
using UnityEngine;
using System.Collections;

public abstract class AbstractScoreBoard : MonoBehaviour, IRender {
	public Countdown timer;
	
	private object mData = null;
	
	private uint jobIndex = 0;
	
	public object data {
		get { return mData; }
		set { mData = value; }
	}
	
	public virtual void render() {
		if(data is client.CountDown) {
			client.CountDown countDown = (client.CountDown)data;
			timer.StopJob();
			// Bumping the counter here makes any pending StartJob coroutine see a mismatch and
			// skip its restart.
			jobIndex++;
		
			switch(countDown.mode) {
			case client.CountDownMode.Run:
				timer.Reset(countDown.duration);
				timer.StartJob();
				break;
				
			case client.CountDownMode.Pause:
				timer.Reset(countDown.duration);
				break;
				
			case client.CountDownMode.AddAndRun:
				timer.Reset(countDown.duration + timer.leftTime);
				timer.StartJob();
				break;
				
			case client.CountDownMode.PauseAndRun:
				StartCoroutine(StartJob(countDown.duration));
				break;
			}
		}
	}
	
	/// <summary>
	/// Resumes from the timer's current left time after delay seconds, unless a later render or
	/// delayed start changed jobIndex meanwhile.
	/// </summary>
	private IEnumerator StartJob(float delay) {
		var tmpJobIndex = ++jobIndex;
		
		yield return new WaitForSeconds(delay);
		
		if(tmpJobIndex == jobIndex) {
			timer.Reset(timer.leftTime);
			timer.StartJob();
		}
	}
}
