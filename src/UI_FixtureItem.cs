/*
 * One fixture row in the scrolling list. Start measures the row's inset as a fraction of the
 * screen or of the render camera. Update hides the row's children once it scrolls outside the 0 to
 * 1 range and shows them again when it returns, using guiTextName1's active flag to know the
 * current state.
 */
using UnityEngine;
public class UI_FixtureItem : MonoBehaviour {

    public GameObject objectBackGround ;

    public GUITexture mainChildTexture ;

    public Camera renderCamera ;
	
	private Vector2 relativeWidthHeight ;

    //-------------------编辑器内部添加的guitext 内部是guitext,-------------
    public GUIText guiRoundNumber;   //轮文字
    public GUIText guiTextName1 ;   //球队名字
	public GUIText guiTextName2;    //球队名字

    public GUITexture guiTeamFlag1;   //球队国旗1
	public GUITexture guiTeamFlag2;  //球队国旗2

    public GUIText guiTextScore1;    //主队得分
    public GUIText guiTextScore2;  //客队得分

	// Use this for initialization
	void Start ()
    {	if(mainChildTexture == null)
            mainChildTexture = guiTexture;

        if (mainChildTexture == null)
        {
            Debug.LogError("add guitexture to " + this.name);
            return;
        }
        if (mainChildTexture.pixelInset.width < 0 ||
            mainChildTexture.pixelInset.height < 0)
        {
            Debug.LogWarning(mainChildTexture.name + "'s  pixelInset.width or height could't < 0");
        }

        // Converts the pixel inset to screen-relative units; for example, a 200-pixel-wide inset
        // on an 800-pixel camera gives 0.25.
        if (renderCamera == null)
        {
            relativeWidthHeight = new Vector2(
                mainChildTexture.pixelInset.width / Screen.width,
                mainChildTexture.pixelInset.height / Screen.height);
        }
        else
        {
            relativeWidthHeight = new Vector2(
                  mainChildTexture.pixelInset.width / renderCamera.pixelWidth,
                  mainChildTexture.pixelInset.height / renderCamera.pixelHeight);
        }


	}
	
	// Update is called once per frame
	void Update ()
    {
        if (isInScreen())
        {
            // Activation is toggled only when the on-screen state changes, not every frame.
            if(!guiTextName1.gameObject.active )
                ShowGameObject();
        }
        else
        {
            if(guiTextName1.gameObject.active )
                HideGameObject();
        }
	}

    private void ShowGameObject()
    {
        gameObject.SetActiveRecursively(true) ;
    }
    
    public void HideGameObject()
    {
        // Deactivating everything and then reactivating only the root keeps this Update running,
        // so the row can reappear.
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
    }

    private bool isInScreen()
    {
        float halfWidth = mainChildTexture.transform.localScale.x * 0.5f ;
        float halfHeight = mainChildTexture.transform.localScale.y * 0.5f ;

        // Off-screen to the right or above when the near edge is past 1.
        if ( mainChildTexture.transform.position.x - halfWidth > 1f || mainChildTexture.transform.position.y - halfHeight > 1f)
        {
            return false;
        }

        // Off-screen to the left or below when the far edge, position plus relative inset plus
        // half scale, is under 0.
        if(mainChildTexture.transform.position.x + relativeWidthHeight.x  +  halfWidth  < 0f ||
            mainChildTexture.transform.position.y + relativeWidthHeight.y + halfHeight < 0f)
        {
            return false ;
        }
        return true ;
    }

  
}
