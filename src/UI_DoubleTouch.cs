/*
 * In-match touch controls: a virtual joystick made of a back plate and a knob, plus two buttons
 * whose presses are forwarded to the pitch's InputEntity. Start caches texture sizes, moves the
 * joystick to its default place and publishes the joystick radius to GlobalDefine. MyUpdate is
 * driven from outside, not by Unity; it ticks the buttons and, outside TV mode, swaps the attack
 * and defence labels when ball control changes.
 */
using UnityEngine;

public class UI_DoubleTouch : MonoInstance<UI_DoubleTouch>, UIBase {
    
	/// <summary>
	/// Input sink fetched from the pitch data in Start; every button callback forwards to it.
	/// </summary>
	private InputEntity inputEntity;
    public SoccerTeam blueTeam;
    
    /// <summary>
    /// Tracks which label set is visible, so labels are toggled only when control actually changes.
    /// </summary>
    public bool isAttack ;
    
    public MyButtonForCalTime btButtonA ;
    public MyButtonLogicUpdate btButtonB ;
    
    public GameObject rockBack ;
    public GameObject rockButton ;
    public GameObject nameShoot ;
    public GameObject namePass ;
    public GameObject nameSlide ;
    public GameObject nameSwitch ;
    
    public GUITextureScaleQuare rockBackScale ;
    public GUITextureScaleQuare rockButtonScale ;
    
    public GameObject objectIJC;
    
    private Vector3 rockBackHalfVec = Vector3.zero ;
    private Vector3 rockButtonHalfVec = Vector3.zero ; 
    
    private Vector3 rockBackInitPos = Vector3.zero ;
    private Vector3 rockButtonInitPos = Vector3.zero ;
    
    /// <summary>
    /// Centre of the joystick, set by SetRockStartPosition and used as the origin when the knob is
    /// clamped to the circle.
    /// </summary>
    private Vector2 rockButtonStartPos = Vector3.zero;
    
    private float widthRadioHeight ;
	
	/// <summary>
	/// Default joystick centre in the same units as the transform positions, used by Start.
	/// </summary>
	public static Vector2 RockStartPosition = new Vector2(0.2f,0.3f) ;

    // Use this for initialization
    void Start () {
        
        blueTeam = SoccerPitch.GetInstance().GetBlueTeam();
		
        rockBackHalfVec = rockBackScale.GetHalfWidthAndHeight();
        rockButtonHalfVec = rockButtonScale.GetHalfWidthAndHeight();
		
        //移动到标准位置
        SetRockStartPosition(RockStartPosition);

        rockButtonInitPos = rockButton.transform.position;
        rockBackInitPos = rockBack.transform.position ;

        widthRadioHeight = GlobalDefine.widthHeightRadio ;
		
		// The joystick radius is the back plate's half width; its square is stored alongside it.
		GlobalDefine.rockButtonRadioWidth = rockBackHalfVec.x ;
		GlobalDefine.rockButtonRadioWidthSqr = Mathf.Pow(GlobalDefine.rockButtonRadioWidth , 2f);
		
		inputEntity = SoccerPitch.GetInstance().m_dSoccerPitchData.inputEntity;
	}
	
	public void MyUpdate () {

        // Buttons are ticked on every call, TV mode included.
        btButtonA.MyUpdate();
        btButtonB.MyUpdate();
        
      
        if(!AndroidUnityInteract.IsTVModeGame )
        {
            //--当球权变化时改变攻防显示按钮异常情况
            if(blueTeam.InControl() )
            {
                if(!isAttack)
                {
                    nameSwitch.active = false;
                    nameSlide.active = false;

                    namePass.active = true;
                    nameShoot.active = true;

                    isAttack = true;
                }
            }
            else
            {
                if(isAttack)
                {
                    isAttack = false;

                    nameSwitch.active = true;
                    nameSlide.active = true;

                    namePass.active = false;
                    nameShoot.active = false;
                }

            }  
        }
        
	}
    
    public void Show(UI_DoubleTouch_Creator uiCreator)
    {
        gameObject.SetActiveRecursively(true);

        // SetActiveRecursively has just activated every label, so hiding switch and slide leaves
        // the attack set showing, which matches isAttack.
        isAttack = true;
        nameSwitch.active = false;
        nameSlide.active = false;

        if (AndroidUnityInteract.IsTVModeGame)
        {

            // In TV mode the objectIJC subtree is turned off after the whole panel was activated.
            objectIJC.SetActiveRecursively(false);
        }
    }

    public void Hide()
    {

        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
    }

    public void DisableButtons()
    {
    }

    public bool IsShowing()
    {
        return gameObject.active ;
    }

    public void AButtonOnClicked(float time)
    {
        inputEntity.ButtonAClicked(time);
    }

    public void BButtonOnClicked()
    {
        inputEntity.ButtonBClicked();
    }

    /// <summary>
    /// 方向键第一次被按
    /// </summary>
    public void ButtonAFirstTouch()
    {
        inputEntity.ButtonAFirstTouched() ;
    }

    /// <summary>
    /// 持续按
    /// </summary>
    public void ButtonAContinueTouched(float touchTime)
    {
        inputEntity.ButtonAContinueTouched(touchTime) ;
    }

    public void ButtonAFinishedTouched()
    {
        inputEntity.ButtonAFinishedTouched() ;
    }

    //设置方向盘到起始位置
    public void SetRockStartPosition(Vector2 relPosition)
    {
        // relPosition is a centre; subtracting each texture's half size gives the position it is
        // placed by. For example, centre (0.2, 0.3) with half size (0.1, 0.15) gives (0.1, 0.15).
        rockBack.transform.position = new Vector3(relPosition.x - rockBackHalfVec.x  ,
                                                  relPosition.y - rockBackHalfVec.y,
                                                  rockBack.transform.position.z);
        
        rockButton.transform.position = new Vector3(relPosition.x - rockButtonHalfVec.x ,
                                                    relPosition.y - rockButtonHalfVec.y,
                                                    rockButton.transform.position.z);

        rockButtonStartPos = relPosition ;
    }
    
    public void InitRockPosition() {
        rockBack.transform.position = rockBackInitPos;
        rockButton.transform.position = rockButtonInitPos;
    }



    public void SetRockPosition(Vector2 relPosition , Vector2 realDistance , bool rockOut)
    {
        if(rockOut)
        {
            // Finger beyond the radius: the knob sits on the circle in the drag direction. For
            // example, distance (3, 4) normalises to (0.6, 0.8), times a radius of 0.1 gives
            // (0.06, 0.08), and then y is scaled by the width/height ratio so the circle is not
            // squashed.
            relPosition = realDistance.normalized * GlobalDefine.rockButtonRadioWidth  ;
            relPosition.y *= widthRadioHeight ;

            rockButton.transform.position = new Vector3(rockButtonStartPos.x + relPosition.x - rockButtonHalfVec.x ,
                                                        rockButtonStartPos.y +  relPosition.y - rockButtonHalfVec.y,
                                                        rockButton.transform.position.z);
        }
        else
        {
            // Inside the radius, the knob centre follows relPosition directly.
            rockButton.transform.position = new Vector3(relPosition.x - rockButtonHalfVec.x ,
                                                        relPosition.y - rockButtonHalfVec.y,
                                                        rockButton.transform.position.z);
        }
        
    }
}
