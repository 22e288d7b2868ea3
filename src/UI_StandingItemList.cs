/*
 * Builds and scrolls a vertical league table of 32 rows, seen through a clipped camera viewport.
 * Show fills the layout parameters, fits the camera to the viewport rect and calls CreateItems.
 * CreateItems instantiates one row per ranking slot, fills it from GameData and parents it under
 * this object. Update then moves only this parent. Single-finger drags that begin inside the
 * viewport move it, and after release a list pushed past MinY or MaxY slides back at constant
 * speed and snaps to that limit.
 */
using UnityEngine;

public class UI_StandingItemList : MonoBehaviour {
	
	//引用的UI组件
	public UI_Standing uiStanding;
	private TopToDownIteamPara listItemPara;
	public UI_StandingItem[] uiStandingItemList;
	
	//控制列表状态的参数
	private bool beginAccRunTrigger;	//是否开始减速运行
	private bool beginUniformRunTrigger;	//是否开始匀速运行
	private bool touchPictureArea;
	/// <summary>
	/// Adds Time.deltaTime only on Moved and Ended frames, so frames where the finger rests in
	/// place add nothing to the swipe time.
	/// </summary>
	private float touchTime;
	private Vector3 touchBeginPosition = Vector3.zero;
	private Vector3 touchEndPosition = Vector3.zero;
	
	private Vector3 accSpeed = Vector3.zero;
	/// <summary>
	/// Magnitude 0.5 per second squared. Update flips its sign opposite to accSpeed so the glide
	/// slows, and accTime is the time until the speed reaches zero.
	/// </summary>
	private Vector3 acc = new Vector3(0 , 0.5f , 0);
	private float accTime;
	private float accCurrentTime;
	/// <summary>
	/// Direction of the constant-speed return: Move_Top pulls the list down to MaxY, and Move_Down
	/// pushes it up to MinY.
	/// </summary>
	private MoveTopDownState uniformMoveState;
	
	
	// Use this for initialization
	public void Show (UI_Standing _uiStanding , Camera renderCamera) {
		listItemPara = new TopToDownIteamPara();
		listItemPara.camNormalizedViewPortRect = new Rect(0.023f , 0.13f , 0.956f , 0.65f);
		listItemPara.isRecycle = false;
		listItemPara.YSpacing = -0.18f;
		listItemPara.ItemNumber = 32;
		listItemPara.renderCamera = renderCamera;
		listItemPara.StartPostion = new Vector2(0f ,0f);
		listItemPara.MoveSpeed = 3.0f;
		listItemPara.MinY = 0f;
		// Highest scroll offset: (32 - 1) * 0.18 - 0.82 = 4.76. Raising the parent by 4.76 brings
		// the lowest rows into the viewport, while row 0 fits at offset 0.
		listItemPara.MaxY = (listItemPara.ItemNumber - 1) * (-listItemPara.YSpacing) - 0.82f;
		// While the finger is down the list may overshoot either end by 0.2; on release it glides
		// back to MinY or MaxY.
		listItemPara.MoveMinYOffset = -0.2f;
		listItemPara.MoveMaxYOffset = 0.2f;
		
		uiStanding = _uiStanding;
		// Limiting the camera to this rect clips the list, and JudgeIfTouchInCamera reads the same
		// rect to decide which touches count.
		listItemPara.renderCamera.rect = listItemPara.camNormalizedViewPortRect;
		
		uiStandingItemList = new UI_StandingItem[listItemPara.ItemNumber];
		
		CreateItems();
	}
	
	//根据数据比赛队别数据库中的数据产生列表
	public void CreateItems () {
		int myTeamNumber = GameData.ReadMyClubTeamNumber();
		
		// These reads run before the loop, which indexes the GameData.club_mode_* arrays.
		GameData.ReadClubModeLastRanking();
		GameData.ReadClubModeTeamCurrentRanking();
		GameData.ReadClubModeCurrentRanking();
		GameData.ReadClubModeW();
		GameData.ReadClubModeD();
		GameData.ReadClubModeL();
		GameData.ReadClubModeGA();
		GameData.ReadClubModeGF();
		
		UnityEngine.Object standingItemPrefab = Resources.Load("UIPrefab/UI_StandingItem");
		
		for(int i = 0; i < listItemPara.ItemNumber; i++){
			uiStandingItemList[i] = (Object.Instantiate(standingItemPrefab) as GameObject).GetComponent<UI_StandingItem>();
			uiStandingItemList[i].renderCamera = listItemPara.renderCamera;
			// Rows are children of this object, so MoveAll, which translates only this transform,
			// scrolls all of them together.
			uiStandingItemList[i].transform.parent = this.gameObject.transform;
		
			// Slot i holds the team number ranked i + 1. The statistic arrays below are indexed by
			// that team number, not by i.
			int teamNumber = GameData.club_mode_current_ranking[i];
			//修改UI界面中相应的值
			uiStandingItemList[i].guiTeamFlag.texture = Resources.Load(ResourcesName.ClubFlagDir + ResourcesName.ClubFlagString[teamNumber]) as Texture2D;
			uiStandingItemList[i].textRanking.text = (i+1).ToString();
			uiStandingItemList[i].textTeamName.text = ResourcesName.ClubFlagString[teamNumber];
			uiStandingItemList[i].textW.text = GameData.club_mode_W[teamNumber].ToString();
			uiStandingItemList[i].textD.text = GameData.club_mode_D[teamNumber].ToString();
			uiStandingItemList[i].textL.text = GameData.club_mode_L[teamNumber].ToString();
			uiStandingItemList[i].textGD.text = (GameData.club_mode_GF[teamNumber] - GameData.club_mode_GA[teamNumber]).ToString();
			// Three points per win and one per draw: 10 W and 4 D give 34.
			uiStandingItemList[i].textPoints.text = (GameData.club_mode_W[teamNumber] * 3 + GameData.club_mode_D[teamNumber]).ToString();
			//计算增长箭头
			int compare = - (GameData.club_mode_team_current_ranking[teamNumber] - GameData.club_mode_team_last_ranking[teamNumber]);
			if(compare > 0){
				uiStandingItemList[i].showUpDown = ShowRankingUpDown.ShowUp;
				uiStandingItemList[i].textRankingLittle.text = compare.ToString();
			}
			else if(compare < 0){
				uiStandingItemList[i].showUpDown = ShowRankingUpDown.ShowDown;
				uiStandingItemList[i].textRankingLittle.text = Mathf.Abs(compare).ToString();
			}
			else{
				uiStandingItemList[i].showUpDown = ShowRankingUpDown.ShowNull;
				uiStandingItemList[i].textRankingLittle.text = string.Empty;
			}
			//是否显示背景的斑马线
			if(i % 2 == 0){
				uiStandingItemList[i].showBackground = true;
			}
			else{
				uiStandingItemList[i].showBackground = false;
			}
			//是否显示自己球队的高亮
			if(myTeamNumber == teamNumber){
				uiStandingItemList[i].ShowMyTeamBack = true;
			}
			else{
				uiStandingItemList[i].ShowMyTeamBack = false;
			}
			
			uiStandingItemList[i].ShowGameObject();
			// Each row sits 0.18 below the one before: row 0 at y 0, row 31 at -5.58. The z value
			// is kept from the prefab.
			uiStandingItemList[i].transform.position = new Vector3(listItemPara.StartPostion.x , listItemPara.StartPostion.y + listItemPara.YSpacing * i , uiStandingItemList[i].transform.position.z);
		}
	}
	
	void Update () {
		// Each phase of touch 0 is checked on its own. A Began touch counts only inside the
		// viewport, and touchPictureArea then gates Moved and Ended, so drags that start outside
		// are ignored. Clearing both triggers stops any slide in progress.
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				//根据当前触摸的位置判断是否触摸到相机中展示图片的范围内
				if(JudgeIfTouchInCamera(Input.GetTouch(0).position)){
					touchTime = 0;
					touchPictureArea = true;
					touchBeginPosition = Input.GetTouch(0).position;
					beginAccRunTrigger = false;
					beginUniformRunTrigger = false;
				}
			}
		}
		
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved && touchPictureArea){
				touchTime += Time.deltaTime;
				// Pixel delta divided by screen height, times MoveSpeed 3: dragging the full
				// screen height moves the list 3 units.
				float moveDeltaY = Input.GetTouch(0).deltaPosition.y / Screen.height;
				if(Mathf.Abs(moveDeltaY) > 0){
					if(moveDeltaY > 0){
						// The limit is checked before moving, so one frame's move can carry the
						// list a little past MaxY + 0.2, or past MinY - 0.2 on the other side.
						if(transform.position.y < (listItemPara.MaxY + listItemPara.MoveMaxYOffset)){
							MoveAll(0 , listItemPara.MoveSpeed * moveDeltaY , 0);
						}
					}
					else{
						if(transform.position.y > (listItemPara.MinY + listItemPara.MoveMinYOffset)){
							MoveAll(0 , listItemPara.MoveSpeed * moveDeltaY , 0);
						}
					}
				}
			}
		}
		
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended && touchPictureArea){
				touchTime += Time.deltaTime;
				touchPictureArea = false;
				touchEndPosition = Input.GetTouch(0).position;
				//首地断超边界越界回弹
				if(transform.position.y > listItemPara.MaxY){
					uniformMoveState = MoveTopDownState.Move_Top;
					beginUniformRunTrigger = true;
					beginAccRunTrigger = false;
				}
				else if(transform.position.y < listItemPara.MinY){
					uniformMoveState = MoveTopDownState.Move_Down;
					beginUniformRunTrigger = true;
					beginAccRunTrigger = false;
				}
				else{
					// A floor of 0.1 s keeps the speed division from blowing up on very short
					// swipes.
					if(touchTime <= 0.1f){
						touchTime = 0.1f;
					}
					// Swipe distance in screen heights per second. For example, 540 px on a 1080
					// px screen over 0.25 s gives 2, which is over the 1.0 threshold, so
					// accSpeed.y = 0.5 + 2 / 10 = 0.7, acc.y = -0.5 and accTime = 1.4 s.
					float speed = Mathf.Abs(touchEndPosition.y - touchBeginPosition.y) / Screen.height / touchTime;
					if(speed > 1.0f){
						accSpeed.y = (touchEndPosition.y - touchBeginPosition.y) > 0 ? (0.5f + speed / 10.0f) : (-(0.5f + speed / 10.0f));
						if(accSpeed.y < 0){
							acc.y = Mathf.Abs(acc.y);
						}
						else{
							acc.y = -Mathf.Abs(acc.y);
						}
						accTime = Mathf.Abs(accSpeed.y / acc.y);
						accCurrentTime = 0.0f;
						beginAccRunTrigger = true;
						beginAccRunTrigger = false;
					}
				}
			}
		}
		//运动限制部分
		//匀速运动
		if(beginUniformRunTrigger){
			switch(uniformMoveState){
			case MoveTopDownState.Move_Top :
				// Moves 3 units per second toward MaxY. Once it passes MaxY, the extra move lands
				// it exactly on MaxY and ends the slide.
				MoveAll(0 , -listItemPara.MoveSpeed * Time.deltaTime , 0);
				//判断是否超过边界，超过则回弹
				if(transform.position.y < listItemPara.MaxY){
					MoveAll(0 , listItemPara.MaxY - transform.position.y , 0);
					beginUniformRunTrigger = false;
				}
				break;
			case MoveTopDownState.Move_Down :
				MoveAll(0 , listItemPara.MoveSpeed * Time.deltaTime , 0);
				//判断是否超过边界，超过则回弹
				if(transform.position.y > listItemPara.MinY){
					MoveAll(0 , listItemPara.MinY - transform.position.y , 0);
					beginUniformRunTrigger = false;
				}
				break;
			}
		}
		//减速运动
		if(beginAccRunTrigger){
			// While this flag is set, accSpeed.y moves the list and acc changes it each frame
			// until accTime has passed or a limit is crossed, where the list is snapped onto that
			// limit.
			accCurrentTime += Time.deltaTime;
			if(accCurrentTime < accTime){
				if(acc.y > 0.0f){
					MoveAll(0 , accSpeed.y * Time.deltaTime , 0);
					if(transform.position.y < listItemPara.MinY){
						MoveAll(0 , listItemPara.MinY - transform.position.y , 0);
						beginAccRunTrigger = false;
					}
				}
				else{
					MoveAll(0 , accSpeed.y * Time.deltaTime , 0);
					if(transform.position.y > listItemPara.MaxY){
						MoveAll(0 , listItemPara.MaxY - transform.position.y , 0);
						beginAccRunTrigger = false;
					}
				}
				accSpeed.y += acc.y * Time.deltaTime;
			}
			else{
				beginAccRunTrigger = false;
			}
		}
	}
	
	void MoveAll(float dx , float dy , float dz){
		this.transform.Translate(new Vector3(dx , dy , dz));
	}
	
	//判断是否触摸到相机中展示图片的范围内
	public bool JudgeIfTouchInCamera(Vector3 pos){
		// Converts the viewport rect to pixels. On a 1920 x 1080 screen, touches count for x from
		// 44.16 to 1879.68 and y from 140.4 to 842.4, edges included.
		Vector2 camLeftDownPoint = new Vector2(listItemPara.renderCamera.rect.x * Screen.width , listItemPara.renderCamera.rect.y * Screen.height);
		Vector2 camRightTopPoint = new Vector2((listItemPara.renderCamera.rect.x + listItemPara.renderCamera.rect.width) * Screen.width , (listItemPara.renderCamera.rect.y + listItemPara.renderCamera.rect.height) * Screen.height);
		if(pos.x < camLeftDownPoint.x) return false;
		if(pos.x > camRightTopPoint.x) return false;
		if(pos.y < camLeftDownPoint.y) return false;
		if(pos.y > camRightTopPoint.y) return false;
		return true;
	}
}
