/*
 * Stores itself as a static instance and maps each inspector material by name for lookups; a later
 * material with the same name replaces an earlier one.
 */
using UnityEngine;
using System.Collections.Generic;

public class FindingMat : MonoBehaviour {
	
	public Material[] normalMats;
	
	public readonly Dictionary< string, Material > normalDics = new Dictionary<string, Material>();
	

    public static FindingMat Instance { get; private set; }

	// Use this for initialization
	public void Awake () {
		Instance = this;
		foreach (Material mat in normalMats) {
			normalDics[mat.name] = mat;
		}
	}
	

}
