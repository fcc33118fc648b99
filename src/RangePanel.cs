/*
 * Shows one of three out-of-resource notices: no HP, no ammo or no time. Each public method goes
 * through Show, which activates the chosen notice and deactivates the others.
 */
using System;
using UnityEngine;

[Serializable]
public class RangePanel : MonoBehaviour
{
	public static RangePanel Instance
	{
		get;
		private set;
	}

	public GameObject noHP;
	public GameObject noAmmo;
	public GameObject noTime;

	public void Awake()
	{
		Instance = this;
	}

	public void ShowNoHP()
	{
		Show(noHP);
	}

	public void ShowNoAmmo()
	{
		Show(noAmmo);
	}

	public void ShowNoTime()
	{
		Show(noTime);
	}

	/// <summary>
	/// The chosen object is activated and every other assigned notice is deactivated. Fields that
	/// are null are skipped.
	/// </summary>
	void Show(GameObject exp)
	{
		if (noHP != null)
		{
			noHP.SetActive(exp == noHP);
		}

		if (noAmmo != null)
		{
			noAmmo.SetActive(exp == noAmmo);
		}

		if (noTime != null)
		{
			noTime.SetActive(exp == noTime);
		}
	}
}
