using UnityEngine;

/// <summary>
/// One row of the league table; UI_StandingItemList fills it and then calls ShowGameObject.
/// </summary>
public class UI_StandingItem : MonoBehaviour
{
	public Camera renderCamera;

	public GUITexture guiTeamFlag;
	public GUIText textRanking;
	public GUIText textRankingLittle;	//change since the last round
	public GUIText textTeamName;
	public GUIText textW;
	public GUIText textD;
	public GUIText textL;
	public GUIText textGD;
	public GUIText textPoints;

	public GameObject objectUp;	//arrow up
	public GameObject objectDown;	//arrow down
	public GameObject objectBackground;	//zebra background
	public GameObject objectMyTeamBack;	//own team highlight

	public ShowRankingUpDown showUpDown;
	public bool showBackground;
	public bool ShowMyTeamBack;

	public void ShowGameObject()
	{
		// Turns the whole row on first, then sets each optional part. SetActiveRecursively(true)
		// also turns on every child, so the order matters.
		gameObject.SetActiveRecursively(true);
		// Neither arrow shows when showUpDown is ShowNull.
		objectUp.SetActiveRecursively(showUpDown == ShowRankingUpDown.ShowUp);
		objectDown.SetActiveRecursively(showUpDown == ShowRankingUpDown.ShowDown);
		objectBackground.SetActiveRecursively(showBackground);
		objectMyTeamBack.SetActiveRecursively(ShowMyTeamBack);
	}
}
