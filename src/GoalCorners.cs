/*
 * Converts the world positions of four goal corner transforms into screen coordinates through
 * renderCam, once at Start. The stored values do not follow later camera or transform movement.
 */
using UnityEngine;

public class GoalCorners : MonoBehaviour {

	public Transform transLeftTop;
    public Transform transLeftDown;
    public Transform transRightTop;
    public Transform transRightDown;
    public Camera renderCam;
    public Vector3 leftDownPos = new Vector3();
    public Vector3 leftTopPos = new Vector3();
    public Vector3 rightDownPos = new Vector3();
    public Vector3 rightTopPos = new Vector3();
	void Start () {
		// Screen x and y are in pixels; z is the distance from the camera.
		this.leftDownPos = this.renderCam.WorldToScreenPoint(this.transLeftDown.position);
        this.leftTopPos = this.renderCam.WorldToScreenPoint(this.transLeftTop.position);
        this.rightDownPos = this.renderCam.WorldToScreenPoint(this.transRightDown.position);
        this.rightTopPos = this.renderCam.WorldToScreenPoint(this.transRightTop.position);
	}

}
