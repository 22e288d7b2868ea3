using UnityEngine;

public class UI_GameOver_Test : MonoBehaviour {
	
	public MyButton bt_Exit;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The flag is cleared so the click is handled only once. Application.Quit has no effect in
		// the editor.
		if(bt_Exit.isClick)
		{
			bt_Exit.isClick = false;
			Application.Quit();
		}
	}
}
