/*
 * Builds and drives a scrollable store list of 18 training-card items, laid out two per row, where
 * each item pairs one of six capacities with one of three boost levels. CreatTrainingList must run
 * first: it sets the shared layout parameters and the render camera viewport, then CreateItems
 * instantiates the items and positions them as children of this object. Each frame, Update turns
 * single-finger touches inside the viewport into drag scrolling, a spring-back when the list is
 * released past its limits, and taps on an item's buy button. A tap, or a TV-mode click, calls
 * ClickedBuyCapacity, which charges coins or points, records the card and logs an analytics event.
 */
using UnityEngine;
using LitJson;

public class UI_Store_TrainingList : MonoBehaviour {

	public UI_Store uiParent;
	public Texture[] CapacityTypeTexture;
	
	public Texture[] CapacityBackground;
	
	public Camera renderCam;

	/// <summary>
	/// Indexed by item index / 3, so items 0–2 share the first name, items 3–5 the second, and so
	/// on.
	/// </summary>
	private string[] CapacityName = new string[6]{"Pace","Shooting","Passing","Defending","Physical","GK"};
	/// <summary>
	/// Price for each item index 0–17; the matching CapacityType entry chooses the currency.
	/// </summary>
	private int[] CapacityCost = new int[18]{50,125,2,50,125,2,50,125,2,50,125,2,50,125,2,50,125,2};
	/// <summary>
	/// Currency for each item index: 0 pays with coins and 1 with points. The value also selects
	/// the CapacityTypeTexture entry, so that array needs at least two textures.
	/// </summary>
	private int[] CapacityType = new int[18]{0,0,1,0,0,1,0,0,1,0,0,1,0,0,1,0,0,1};

	/// <summary>
	/// Shared layout and scroll limits, set in CreatTrainingList and read by the later methods.
	/// </summary>
	private TopToDownIteamPara listItemPara;
	public UI_Store_TrainingItem[] uiStoreTrainingList;
	
	private bool beginAccRunTrigger = false;
	private bool beginUniformRunTrigger  = false;
	private bool touchPictureArea = false;
	
	private Vector3 touchBeginPosition =Vector3.zero;
	private Vector3 touchEndPosition = Vector3.zero;
	private Vector3 accSpeed = Vector3.zero;
	private Vector3 acc = new Vector3(0,0.5F,0);
	
	private float accTime;
	private float accCurrentTime;
	private float touchTime;
	
	/// <summary>
	/// Records which limit the list springs back from after it is released past MinY or MaxY.
	/// </summary>
	private MoveTopDownState uniformMoveState;
	
	/// <summary>
	/// While false, Update returns at once, so neither scrolling nor buying responds.
	/// </summary>
	private bool bt_Enable = true;
	
	//觸摸偏移量
	private Vector2 touchMovePos = Vector2.zero;
	//擦碰到 PlayerItem按鈕
	private bool isTouchingPlayerItemButton;
	/// <summary>
	/// Index of the item whose buy button the current touch started on. It is bought only if the
	/// touch ends over that same button.
	/// </summary>
	private int touchingIndex;

#region Display API;
	
	//創建訓練列表
	public void CreatTrainingList(UI_Store _uiParent,Camera _renderCam)
	{
		uiParent = _uiParent;
		renderCam = _renderCam;
		
		listItemPara = new TopToDownIteamPara();
		// JudgeIfTouchInCamera converts this normalized rect back to pixels to decide which
		// touches to accept.
		listItemPara.camNormalizedViewPortRect = new Rect(0.028f,0.13f,0.953F,0.67f);
		listItemPara.isRecycle = false;
		listItemPara.XItemNumber = 2;
		listItemPara.ItemNumber = 18;	
		listItemPara.renderCamera = renderCam;	
		listItemPara.StartPostion = new Vector2(0,0.83F);
		
		listItemPara.renderCamera.rect =  listItemPara.camNormalizedViewPortRect;
		
		listItemPara.XSpacing = 0.52F;
		listItemPara.YSpacing = -0.21F;
		
		listItemPara.MoveSpeed = 3.0F;
		listItemPara.MinY = 0.0F;
		// Scroll range for the list's y position. With 18 items in 2 columns there are 9 rows, so
		// MaxY = (9 - 1) * 0.21 - 0.83 = 0.85. The 0.0001 floor keeps the range positive when all
		// rows fit.
		listItemPara.MaxY = Mathf.Max(((listItemPara.ItemNumber / listItemPara.XItemNumber) -1 ) * (-listItemPara.YSpacing) - listItemPara.StartPostion.y ,0.0001F);
		listItemPara.MoveMinYOffset = -0.2F;
		listItemPara.MoveMaxYOffset = 0.2F;
			
		uiStoreTrainingList = new UI_Store_TrainingItem[listItemPara.ItemNumber];
		// The array must be allocated before CreateItems fills it.
		CreateItems();
	}
	
	public void CreateItems()
	{
		GameObject prefabItem = Resources.Load("UIPrefab/UI_Store_PlayerTrainingItem") as GameObject;
		
		// Item i goes to column i % 2 and row i / 2. For example, item 5 lands at x = 0.52 * 1 =
		// 0.52 and y = 0.83 - 0.21 * 2 = 0.41.
		for(int i = 0 ; i < listItemPara.ItemNumber ;i ++)
		{
			// Each item is parented to this object, so moving this transform scrolls all items
			// together.
			uiStoreTrainingList[i] = (Instantiate(prefabItem) as GameObject).GetComponent<UI_Store_TrainingItem>();
			uiStoreTrainingList[i].renderCamera = listItemPara.renderCamera;
			uiStoreTrainingList[i].transform.parent = gameObject.transform;
			
			uiStoreTrainingList[i].bt_Buy.renderCam = listItemPara.renderCamera;
			
			uiStoreTrainingList[i].capacityType.texture = CapacityTypeTexture[CapacityType[i]];
			
			// CapacityBackground needs six entries, one per capacity group (i / 3 gives 0–5).
			uiStoreTrainingList[i].capacityBackground.texture = CapacityBackground[i / 3 ];
			uiStoreTrainingList[i].guiTextCapacityName.text = CapacityName[i / 3];
			// The boost shown is +1, +3 or +5 for i % 3 = 0, 1 or 2.
			uiStoreTrainingList[i].guiTextCapacityADD.text = "+" + ( 2 * (i % 3) +1 ).ToString();
			
			uiStoreTrainingList[i].guiTextCost.text = CapacityCost[i].ToString();
			
			// 設置到正確的位置
			uiStoreTrainingList[i].transform.position = new Vector3(listItemPara.StartPostion.x + listItemPara.XSpacing * (i % listItemPara.XItemNumber),
																	listItemPara.StartPostion.y + listItemPara.YSpacing * (i / listItemPara.XItemNumber),
																	uiStoreTrainingList[i].transform.position.z);
		}
	}
#endregion;
	void Update () 
	{
		if(!bt_Enable)
			return;
		
		// In TV mode, buy buttons report clicks through isClick instead of touches. The flag is
		// cleared before buying, so one click buys once.
		if(AndroidUnityInteract.IsTVModeGame)
		{
			for( int i = 0 ; i < uiStoreTrainingList.Length ; i++)
			{
				if(uiStoreTrainingList[i].bt_Buy.isClick)
				{
					uiStoreTrainingList[i].bt_Buy.isClick = false;
					touchingIndex = i;
					
					ClickedBuyCapacity( touchingIndex );
				}
			}
		}
		
		// 獲取觸摸開始
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				// Only touches that begin inside the list viewport start a scroll or a tap.
				// touchPictureArea ties the later Moved and Ended phases to that start.
				if(JudgeIfTouchInCamera(Input.GetTouch(0).position))
				{
					touchTime = 0;
					
					//表示 當前此次觸摸發生在 縱滾動範圍內
					touchPictureArea = true;
					
					touchBeginPosition = Input.GetTouch(0).position;	
					
					beginAccRunTrigger = false;
					beginUniformRunTrigger = false;
					
					isTouchingPlayerItemButton = false;
					
					// Clears stale clicks and records the last item whose button contains the
					// touch point.
					for(int i = 0 ; i < uiStoreTrainingList.Length ; i++)
					{
						uiStoreTrainingList[i].bt_Buy.isClick = false;
						//判斷是否 擦碰到 按鈕
						if(uiStoreTrainingList[i].bt_Buy.IsPosIn(Input.GetTouch(0).position) )
						{
							isTouchingPlayerItemButton = true;
							touchingIndex = i;
						}
					}
				}
			}
		}
		
		// 移動
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				if(touchPictureArea)// 表示 當前觸摸發生在 縱滾動範圍內
				{
					touchTime += Time.deltaTime;
					
					touchEndPosition = Input.GetTouch(0).position;
					
					// The drag is scaled by screen height so scroll speed does not depend on
					// resolution. A 100 px move on a 1000 px screen moves the list 3.0 * 0.1 = 0.3
					// units.
					float diff = Input.GetTouch(0).deltaPosition.y / Screen.height;
					
					//如果有滑動
					if(Mathf.Abs(diff) > 0 )
					{
						if(diff > 0)
						{
							// Dragging may overshoot the range by up to 0.2 on either side. Past
							// that band, further drag in the same direction is ignored.
							if(transform.position.y < listItemPara.MaxY + listItemPara.MoveMaxYOffset)
								MoveAll(0,listItemPara.MoveSpeed * diff,0);
						}
						else//向下
						{
							if(transform.position.y > listItemPara.MinY + listItemPara.MoveMinYOffset)
								MoveAll(0,listItemPara.MoveSpeed * diff,0);
						}
					}
					
					touchMovePos = touchEndPosition - touchBeginPosition;
					
					touchMovePos.x /= Screen.width;
					touchMovePos.y /= Screen.height;
					
					// The tap is dropped once the finger has moved more than 5% of the screen on
					// either axis, so a scroll buys nothing.
					if(Mathf.Abs(touchMovePos.x) > 0.05f || Mathf.Abs(touchMovePos.y) > 0.05f)
					{
						//表示此次 可能是 一次滚动UI
						isTouchingPlayerItemButton = false;
					}
				}
			}
		}			
		
		// 彈起
		if(Input.touchCount > 0)
		{
			//獲取觸摸結束
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if(touchPictureArea)// 表示 當前觸摸發生在 縱滾動範圍內
				{
					touchTime += Time.deltaTime;
					
					touchPictureArea = false;
						
					touchEndPosition = Input.GetTouch(0).position;					
									
					// When released past a limit, the list springs back at a constant speed
					// instead of flinging.
					if(transform.position.y > listItemPara.MaxY)
					{
						uniformMoveState = MoveTopDownState.Move_Top;
						beginUniformRunTrigger = true;
						beginAccRunTrigger = false;
					}
					else if(transform.position.y < listItemPara.MinY)
					{
						uniformMoveState = MoveTopDownState.Move_Down;
						beginUniformRunTrigger = true;
						beginAccRunTrigger = false;
					}
					else
					{
						// The 0.1 s floor keeps a very quick flick from dividing by a near-zero
						// time.
						if(touchTime <= 0.1f)
							touchTime = 0.1f;
						
						// Release speed in screen heights per second. For example, 300 px on a
						// 1000 px screen over 0.2 s gives 1.5, which is above the 1.0 threshold.
						float diff = Mathf.Abs(touchEndPosition.y - touchBeginPosition.y) / Screen.height / touchTime;
						
						if(diff > 1.0F)
						{
							// For that example, accSpeed.y = 0.5 + 0.15 = 0.65 upward, acc.y
							// becomes -0.5 to slow it, and accTime = 0.65 / 0.5 = 1.3 s.
							accSpeed.y = (touchEndPosition.y - touchBeginPosition.y) > 0?(0.5F + (diff / 10)): -(0.5F + (diff / 10));
							if(accSpeed.y < 0)
								acc.y = Mathf.Abs(acc.y);
							else
								acc.y = - Mathf.Abs(acc.y);
							
							accTime = Mathf.Abs(accSpeed.y / acc.y);
							accCurrentTime = 0.0F;
							
							beginAccRunTrigger = true;
							beginAccRunTrigger = false;
						}
					}	
					
					if(isTouchingPlayerItemButton)
					{
						// A purchase needs the touch to end over the button it began on, without
						// having moved more than 5% of the screen.
						if(uiStoreTrainingList[touchingIndex].bt_Buy.IsPosIn(Input.GetTouch(0).position ))
						{
							ClickedBuyCapacity( touchingIndex );
						}
					}
				}
			}
		}
		
		// The spring-back moves at MoveSpeed units per second toward the crossed limit, then snaps
		// exactly onto it so no overshoot remains.
		if(beginUniformRunTrigger)
			switch(uniformMoveState)
			{
				case MoveTopDownState.Move_Top :
					MoveAll(0,-listItemPara.MoveSpeed * Time.deltaTime,0);
					if(transform.position.y < listItemPara.MaxY)
					{
						MoveAll(0,listItemPara.MaxY - transform.position.y,0);
						beginUniformRunTrigger = false;
					}
					break;
					
				case MoveTopDownState.Move_Down :
					MoveAll(0,listItemPara.MoveSpeed * Time.deltaTime,0);
					if(transform.position.y > listItemPara.MinY)
					{
						MoveAll(0,listItemPara.MinY - transform.position.y,0);
						beginUniformRunTrigger = false;
					}
					break;
			}
		
		// While active, the list moves at accSpeed.y, and acc.y reduces that speed toward zero
		// each frame. Motion stops when accTime runs out, or when the list passes MinY or MaxY,
		// where it is snapped to the limit.
		if(beginAccRunTrigger)
		{
			accCurrentTime += Time.deltaTime;
			if(accCurrentTime < accTime)
			{
				if(acc.y > 0 )
				{
					MoveAll(0,accSpeed.y * Time.deltaTime,0);
					if(transform.position.y < listItemPara.MinY)
					{
						MoveAll(0,listItemPara.MinY - transform.position.y,0);
						beginAccRunTrigger = false;
				
					}
				}
				else
				{
					MoveAll(0,accSpeed.y * Time.deltaTime,0);
					if(transform.position.y > listItemPara.MaxY)
					{
						MoveAll(0,listItemPara.MaxY - transform.position.y,0);
						beginAccRunTrigger = false;
				
					}
				}
					
				accSpeed.y += acc.y * Time.deltaTime;
			}
			else
			{
				beginAccRunTrigger = false;
			}
		}
	}
	
	public void Show()
	{
		// SetActiveRecursively also shows or hides the child items.
		gameObject.SetActiveRecursively(true);
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Also sets bt_Enable back to true, so Update resumes handling input.
	/// </summary>
	public void EnableButtons()
	{
		bt_Enable = true;
		for(int i = 0 ; i < uiStoreTrainingList.Length ; i++)
		{
			uiStoreTrainingList[i].bt_Buy.buttonState = ButtonState.Normal;
		}
	}
	
	public void DisableButtons()
	{
		bt_Enable = false;
		for(int i = 0 ; i < uiStoreTrainingList.Length ; i++)
		{
			uiStoreTrainingList[i].bt_Buy.buttonState = ButtonState.Disable;
		}
	}
	
	public void HasChooseItem(int Index)
	{
		
	}
	
	/// <summary>
	/// Translate works in the object's own space by default, and the items follow because they are
	/// its children.
	/// </summary>
	private void MoveAll(float dx, float dy, float dz)
	{
		transform.Translate(new Vector3(dx, dy, dz));
	}
	
	public bool JudgeIfTouchInCamera(Vector3 pos)
	{
		// Converts the normalized camera rect to pixels. On a 1000 x 500 screen with rect (0.028,
		// 0.13, 0.953, 0.67), the accepted area is x 28–981 and y 65–400, with the edges included.
		Vector2 dp0 = new Vector2(listItemPara.renderCamera.rect.x * Screen.width, listItemPara.renderCamera.rect.y * Screen.height);
		Vector2 dp1 = new Vector2((listItemPara.renderCamera.rect.x + listItemPara.renderCamera.rect.width) * Screen.width, 
							   	  (listItemPara.renderCamera.rect.y + listItemPara.renderCamera.rect.height) * Screen.height);
		
		if(pos.x >= dp0.x && pos.x <= dp1.x && pos.y >= dp0.y && pos.y <= dp1.y)
		{
			return true;
		}
		else
		{
			return false;
		}
		
	}
		
	/// 購買某項 值加成項目。
	private void ClickedBuyCapacity(int touchingIndex)
	{
		bool IsBuy = false;
		//當前擁有的數量
		int price=0;		
		
		// Reads the balance in the item's currency. If it is below the price, the parent store
		// opens the matching top-up window and nothing is bought.
		switch(CapacityType[touchingIndex])
		{
			//金幣
			case 0 :
				price = GameData.ReadMySumCoins();
				if(price < CapacityCost[touchingIndex])
				{
					uiParent.ShowWindow(StoreShowWhich.Gold);
					return;
				}
				else 
				{
					IsBuy = true;
					GameData.SaveMySumCoins( price - CapacityCost[touchingIndex] );
					
					// The stored card counts are read before the slot for this item index (0–17)
					// is incremented, and then saved.
					GameData.ReadMyBuyedCapicityCard();
					GameData.My_Buyed_Capicity_Card[touchingIndex]  += 1;
					GameData.SaveMyBuyedCapicityCard();
					
					UI_Manage.GetInstance().uiGameMoneyShow.UpdateCoins();
				}
				break;
				
			//星星
			case 1 :
				price = GameData.ReadMySumPoints();
				if(price < CapacityCost[touchingIndex])
				{
					uiParent.ShowWindow(StoreShowWhich.Points);
					return;
				}
				else 
				{
					IsBuy = true;
					GameData.SaveMySumPoints( price - CapacityCost[touchingIndex] );
					
					GameData.ReadMyBuyedCapicityCard();
					GameData.My_Buyed_Capicity_Card[touchingIndex]  += 1;
					GameData.SaveMyBuyedCapicityCard();
					
					UI_Manage.GetInstance().uiGameMoneyShow.UpdateCoins();
				}
				break;
		}
		
		if(IsBuy)
		{
			AndroidUnityInteract.FlurryType flurryType =  AndroidUnityInteract.FlurryType.buyItem_defending;
			
			int quality = 1;
			
			// The analytics group follows the capacity group i / 3, in the same order as
			// CapacityName.
			switch(touchingIndex / 3 )
			{
			case 0:
				flurryType = AndroidUnityInteract.FlurryType.buyItem_pace;
				break;
			case 1:
				flurryType = AndroidUnityInteract.FlurryType.buyItem_shooting;
				break;
			case 2:
				flurryType = AndroidUnityInteract.FlurryType.buyItem_passing;
				break;
			case 3:
				flurryType = AndroidUnityInteract.FlurryType.buyItem_defending;
				break;
			case 4:
				flurryType = AndroidUnityInteract.FlurryType.buyItem_physical;
				break;
			case 5:
				flurryType = AndroidUnityInteract.FlurryType.buyItem_gk;
				break;	
			}
			
			// Quality comes from (i + 1) % 3. Item 0 gives 1, so quality 2; item 1 gives 2, so
			// quality 3; item 2 gives 0, so quality 1.
			switch((touchingIndex + 1) % 3)
			{
			case 0:
				quality = 1;
				break;
			case 1:
				quality = 2;
				break;
			case 2:
				quality = 3;
				break;	
			}
			
			AndroidUnityInteract.FlurryTouched(flurryType, quality );
		}
	}
	
}
