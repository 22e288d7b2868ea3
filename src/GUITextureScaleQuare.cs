using UnityEngine;

/// <summary>
/// Size helper of the GUITexture on this object.
/// </summary>
public class GUITextureScaleQuare : MonoBehaviour
{
	/// <summary>
	/// Half the texture's width and height in viewport units (scale plus pixel inset).
	/// </summary>
	public Vector3 GetHalfWidthAndHeight()
	{
		Rect inset = guiTexture.pixelInset;
		return new Vector3((transform.localScale.x + inset.width / Screen.width) / 2f,
		                   (transform.localScale.y + inset.height / Screen.height) / 2f, 0f);
	}
}
