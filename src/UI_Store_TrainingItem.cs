using UnityEngine;

/// <summary>
/// One training card of the store; UI_Store_TrainingList fills it and handles its buy button.
/// </summary>
public class UI_Store_TrainingItem : MonoBehaviour
{
	public Camera renderCamera;

	public MyButton bt_Buy;

	public GUITexture capacityType;	//coin or point icon
	public GUITexture capacityBackground;

	public GUIText guiTextCapacityName;
	public GUIText guiTextCapacityADD;
	public GUIText guiTextCost;
}
