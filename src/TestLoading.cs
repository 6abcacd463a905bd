/*
 * A context-menu action that loads the Resources asset at path DB.
 */
using UnityEngine;

public class TestLoading : MonoBehaviour {

	[ContextMenu("Load")]
	public void Load()
	{
		Object db = Resources.Load("DB");
	}
}
