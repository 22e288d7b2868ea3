/*
 * Static screen values; the ratio divides as float, so 1920x1080 gives 1.78, not 1.
 */
using UnityEngine;

public class GlobalDefine
{
	public static float widthHeightRadio
	{
		get { return (float)Screen.width / Screen.height; }
	}
	
	public static float rockButtonRadioWidth;
	public static float rockButtonRadioWidthSqr;
}
