/*
 * Career fixtures screen. Show activates the panel, fills the scrolling fixture list with fixed
 * layout parameters and, in TV mode, builds key navigation. Update, while enabled, runs the TV
 * helper and returns to the career screen through UI_Manage on Back or Escape.
 */
using UnityEngine;

public class UI_Fixture : MonoInstance<UI_Fixture>, UIBase
{
    public UI_FixtureItemList uiFixtureList;

    public MyButton bt_Back;

    public UI_Fixture_IJC uiFixtureIJC;

    private bool bt_Enable = true;

    public void Show(UI_Fixture_Creator _uiParent)
    {
        gameObject.SetActiveRecursively(true);

        // Lists 31 items, 4 per row, so 8 rows with 3 in the last. The list is drawn by the camera
        // tagged CameraLayer2 inside the given normalised viewport rect and does not recycle
        // items.
        TopToDownIteamPara para = new TopToDownIteamPara();
        para.camNormalizedViewPortRect = new Rect(0.02f, 0.13f, 0.96f, 0.74f);
        para.isRecycle = false;
        para.XItemNumber = 4;
        para.ItemNumber = 31;
        para.renderCamera = GameObject.FindWithTag("CameraLayer2").camera;
        para.XSpacing = 0.25f;
        para.YSpacing = 0.47f;

        uiFixtureList.Show(para);

		if(AndroidUnityInteract.IsTVModeGame)
		{
			uiFixtureIJC.CreateButtonRelative();
		}
		else
		{
			uiFixtureIJC.SetGameobjectActive(false);
		}
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // When disabled, the TV helper, Back and Escape are all ignored.
        if (!bt_Enable)
        {
            return;
        }

		if(AndroidUnityInteract.IsTVModeGame)
		{
			uiFixtureIJC.MyUpdate();
		}

        if(bt_Back.isClick || Input.GetKeyDown(KeyCode.Escape))
        {
            bt_Back.isClick = false;
			
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Fixtures,UI_Manage_Message.UMM_Show_UICareer );
        }

    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Only gates Update; unlike the other panels, the buttons' visual state is left unchanged.
    /// </summary>
    public void EnableButtons()
    {
        bt_Enable = true;

    }

    public void DisableButtons()
    {
        bt_Enable = false;

    }

    public bool IsShowing()
    {
        return gameObject.active;
    }
}
