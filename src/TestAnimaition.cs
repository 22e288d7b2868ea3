using UnityEngine;

/// <summary>
/// Holds head and upper-body references only; Start and Update are empty.
/// </summary>
public class TestAnimaition : MonoBehaviour 
{
	public Transform head;
	public Transform upBodyTransform;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
