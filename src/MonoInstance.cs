using UnityEngine;

/// <summary>
/// MonoBehaviour singleton base: the last Awake sets instance; it is cleared when that one is destroyed.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance;
	
	protected virtual void Awake()
	{
		instance = this as T;
	}
	
	protected virtual void OnDestroy()
	{
		if(instance == this)
		{
			instance = null;
		}
	}
}
