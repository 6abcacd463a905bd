using UnityEngine;

/// <summary>
/// Renames its GameObject to a fixed string when the scene starts it.
/// </summary>
public class EmptyMonoBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		this.gameObject.name = "PleaseRemoveMeLater!";
	}
}
