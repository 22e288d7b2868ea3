/*
 * Holds the match camera's working values: state, orbit radius and angle limits, field of view,
 * target pose and the fixed end pose used in the offside view. The copy constructor gives a
 * separate snapshot of these values.
 */
using UnityEngine;

public class MainCameraData
{
    public Vector3 CameraPos = Vector3.zero;
	
    public CameraRunState currentCamState;
    public float radius;
    public float minAngle;
    public float maxAngle;
    public float targetFieldOfView;
	public Vector3 toBall = Vector3.zero;

    //for girl camera end position
    public Vector3 offsideEndPosition = new Vector3(49.04102f, 20.15369f, 17.6406f);
    public Vector3 offsideEndRotation = new Vector3(33.12086f, 270f, 0);
    public float offsideFieldOfView = 42f;

    public Vector3 soccerPos = Vector3.zero;
    public float tempAngle;
    public Vector3 targetPosition = Vector3.zero;
    public Quaternion targetRotation = Quaternion.identity;

    public MainCameraData()
    {
    }
	
    /// <summary>
    /// Copies all 14 fields. The Vector3 and Quaternion fields are structs, so later changes to the
    /// source do not reach the copy.
    /// </summary>
    public MainCameraData(MainCameraData copy)
    {
        this.currentCamState = copy.currentCamState;
        this.CameraPos = copy.CameraPos;
        this.radius = copy.radius;
        this.minAngle = copy.minAngle;
        this.maxAngle = copy.maxAngle;
        this.toBall = copy.toBall;
        this.offsideEndPosition = copy.offsideEndPosition;
        this.offsideEndRotation = copy.offsideEndRotation;
        this.offsideFieldOfView = copy.offsideFieldOfView;
        this.soccerPos = copy.soccerPos;
        this.tempAngle = copy.tempAngle;
        this.targetPosition = copy.targetPosition;
        this.targetRotation = copy.targetRotation;
        this.targetFieldOfView = copy.targetFieldOfView;
    }

	public void ResumeStateAndStaticData()
	{
	}
}
