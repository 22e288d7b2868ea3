using System;
using UnityEngine;

/// <summary>
/// Builds a screen prefab under its creator and destroys it again.
/// </summary>
[Serializable]
public class UICreator
{
	public bool willDestroy;
	
	private GameObject uiObject;
	
	public void createUI(Transform parent, string path)
	{
		uiObject = UnityEngine.Object.Instantiate(Resources.Load(path)) as GameObject;
		uiObject.transform.parent = parent;
	}
	
	public void destroyUI()
	{
		UnityEngine.Object.Destroy(uiObject);
	}
}
