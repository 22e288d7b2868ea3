using UnityEngine;

/// <summary>
/// Tutorial overlay drawn over the current screen: a dark back with one clear area, four lines of
/// StringName.PromptTutorials, and a finger, circle, blue frame and arrows, all as the static
/// uiTutorialParameter says when Show is called.
/// </summary>
public class UI_Tutorial : MonoBehaviour
{
	public class TutorialParameter
	{
		public UITurialShowMode CurrentShowMode;
		public Vector2 ShowingArea1LeftDownPosition;
		public Vector2 ShowingArea1RightTopPosition;
		public float guiBackAlpha;
		public int textNumber;
		public Vector2 textPosition;
		public bool FingerShow;
		public int FingerAnimationType;
		public Vector2 FingerPosition;
		public bool CircleShow;
		public Vector2 CirclePosition;
		public bool BlueFrameShow;
		public Vector2 BlueFrameLeftDownPosition;
		public Vector2 BlueFrameRightTopPosition;
		public bool ArrowCurveShow;
		public Vector2 ArrowCurvePosition;
		public bool ArrowStraightShow;
		public Vector2 ArrowStraightPosition;
	}

	public static TutorialParameter uiTutorialParameter = new TutorialParameter();

	public GUITexture[] guiBack;	//bottom, top, left, right of the clear area
	public GameObject objectText;	//parent of the four lines
	public GUIText[] textLines;
	public GUITexture guiFinger;
	public GUITexture guiCircle;
	public GUITexture guiBlueFrame;
	public GUITexture guiArrowCurve;
	public GUITexture guiArrowStraight;

	public void Show()
	{
		TutorialParameter p = uiTutorialParameter;
		gameObject.SetActiveRecursively(true);

		// The back is four dark pieces around the clear area, in viewport units.
		Vector2 ld = p.ShowingArea1LeftDownPosition;
		Vector2 rt = p.ShowingArea1RightTopPosition;
		SetArea(guiBack[0], new Vector2(0f, 0f), new Vector2(1f, ld.y));
		SetArea(guiBack[1], new Vector2(0f, rt.y), new Vector2(1f, 1f));
		SetArea(guiBack[2], new Vector2(0f, ld.y), new Vector2(ld.x, rt.y));
		SetArea(guiBack[3], new Vector2(rt.x, ld.y), new Vector2(1f, rt.y));
		for(int i = 0; i < guiBack.Length; i++)
		{
			guiBack[i].color = new Color(0f, 0f, 0f, p.guiBackAlpha);
		}

		for(int i = 0; i < textLines.Length; i++)
		{
			textLines[i].text = StringName.PromptTutorials[p.textNumber, i];
		}
		SetPosition(objectText, p.textPosition);

		SetPosition(guiFinger.gameObject, p.FingerPosition);
		guiFinger.gameObject.SetActiveRecursively(p.FingerShow);
		SetPosition(guiCircle.gameObject, p.CirclePosition);
		guiCircle.gameObject.SetActiveRecursively(p.CircleShow);
		SetArea(guiBlueFrame, p.BlueFrameLeftDownPosition, p.BlueFrameRightTopPosition);
		guiBlueFrame.gameObject.SetActiveRecursively(p.BlueFrameShow);
		SetPosition(guiArrowCurve.gameObject, p.ArrowCurvePosition);
		guiArrowCurve.gameObject.SetActiveRecursively(p.ArrowCurveShow);
		SetPosition(guiArrowStraight.gameObject, p.ArrowStraightPosition);
		guiArrowStraight.gameObject.SetActiveRecursively(p.ArrowStraightShow);
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	// A GUITexture with a zero pixel inset covers its scale, centred on its position.
	void SetArea(GUITexture texture, Vector2 leftDown, Vector2 rightTop)
	{
		texture.pixelInset = new Rect(0f, 0f, 0f, 0f);
		texture.transform.position = new Vector3((leftDown.x + rightTop.x) * 0.5f, (leftDown.y + rightTop.y) * 0.5f, texture.transform.position.z);
		texture.transform.localScale = new Vector3(rightTop.x - leftDown.x, rightTop.y - leftDown.y, 1f);
	}

	void SetPosition(GameObject obj, Vector2 position)
	{
		obj.transform.position = new Vector3(position.x, position.y, obj.transform.position.z);
	}
}
