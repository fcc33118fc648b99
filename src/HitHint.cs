/*
 * Hit marker whose four sliders grow to a grade taken from the hit value. SetHit stores the grade.
 * OnEnable animates the sliders up to it one tenth per frame, and OnDisable resets them to zero.
 */
using UnityEngine;
using System.Collections;

public class HitHint : MonoBehaviour {

	public UISlider hit0;

	public UISlider hit1;

	public UISlider hit2;

	public UISlider hit3;

	private int grade;

	private int hitIndex;

	public void SetHit(int hitVal){
		// Grade is a tenth of the hit value, kept between 1 and 10: 25 gives 2, 5 gives 1 and 250
		// gives 10.
		grade = Mathf.Clamp(hitVal / 10, 1, 10);
	}

	public void OnEnable(){
		if (grade == 0)
			Grade(0);
		else
			StartCoroutine(Grading(grade));
	}

	public void OnDisable(){
		Grade(0);
	}

	/// <summary>
	/// Sets all four sliders to grade tenths, so grade 10 fills them.
	/// </summary>
	private void Grade(int grade){
		float grad = grade * 0.1f;
		hit0.sliderValue = grad;
		hit1.sliderValue = grad;
		hit2.sliderValue = grad;
		hit3.sliderValue = grad;
	}

	private IEnumerator Grading(int grade){
		// Each run takes a new token. If another run starts, hitIndex moves on and this one stops
		// without writing the final grade.
		int tmpIndex = ++hitIndex;
		int times = 1;
		while(tmpIndex == hitIndex && times < grade){
			Grade(times);
			yield return 0;
			++times;
		}
		if(tmpIndex == hitIndex)
			Grade(grade);
	}
}
