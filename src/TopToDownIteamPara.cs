using UnityEngine;

/// <summary>
/// Layout and scroll bounds of a vertical item list.
/// </summary>
public class TopToDownIteamPara
{
	public Rect camNormalizedViewPortRect;
	public bool isRecycle;
	public int XItemNumber;
	public int ItemNumber;
	public Camera renderCamera;
	public Vector2 StartPostion;
	public float XSpacing;
	public float YSpacing;
	public float MoveSpeed;
	public float MinY;
	public float MaxY;
	public float MoveMinYOffset;
	public float MoveMaxYOffset;
}
