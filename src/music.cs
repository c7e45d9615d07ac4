/*
 * Marks this object with DontDestroyOnLoad so that it survives scene loads.
 */
using UnityEngine;

public class music : MonoBehaviour {
	void Start() {
		DontDestroyOnLoad (this);
	}
}
