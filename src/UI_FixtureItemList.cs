/*
 * Builds a grid of fixture rows from saved club-mode data and lets the player drag it up and down
 * with a touch that starts inside the render camera's viewport. Show must run before anything
 * else: it stores the parameter object, applies the camera rect and sizes the array, and
 * CreateItems then makes the rows as children of this object. Update reads only the first touch.
 * It moves this object, and with it every row, through MoveAll within MinY and MaxY plus a small
 * overshoot. When the touch is released past a bound, Update snaps the list back at constant
 * speed.
 */
using UnityEngine;

public class UI_FixtureItemList : MonoBehaviour
{
	/// <summary>
	/// Supplied by Show; CreateItems overwrites its start position, speed and bounds, so the
	/// caller's values for those fields are replaced.
	/// </summary>
	TopToDownIteamPara listItemPara;		
	
	public UI_FixtureItem[] uiFixtureItemList;
	
	Vector3 touchBeginPosition = Vector3.zero;
	
	Vector3 touchEndPosition = Vector3.zero;
	
	Vector3 accSpeed = Vector3.zero;
	
	/// <summary>
	/// Only the magnitude 0.5 is kept; its sign is reset opposite to accSpeed so the speed falls
	/// toward zero.
	/// </summary>
	Vector3 acc = new Vector3(0,0.5f,0);
	
	bool beginAccRunTrigger = false;
	
	bool beginUniformRunTrigger = false;
	
	/// <summary>
	/// Set only when the first touch began inside the viewport; the Moved and Ended handling is
	/// ignored otherwise.
	/// </summary>
	bool touchPictureArea = false;
	
	float accTime = 0.0f;

	float accCurrentTime = 0.0f;

	/// <summary>
	/// Grows only on frames where the touch is in the Moved or Ended phase, so frames where the
	/// finger rests are not counted.
	/// </summary>
	float touchTime = 0.0f;
	
	/// <summary>
	/// Chooses which bound the constant-speed snap heads for.
	/// </summary>
	MoveTopDownState uniformMoveState;

	
	public void Show(TopToDownIteamPara _listItemPara)
	{
		this.listItemPara = _listItemPara;
		// JudgeIfTouchInCamera reads this rect, so it must be set before touches are tested.
		this.listItemPara.renderCamera.rect = this.listItemPara.camNormalizedViewPortRect;
		uiFixtureItemList = new UI_FixtureItem[listItemPara.ItemNumber];
		CreateItems();
	}
	
	
	public void CreateItems()
	{
		Object itemPrefab = Resources.Load("UIPrefab/UI_FixtureItem");
		listItemPara.StartPostion = new Vector2(0,0);
		listItemPara.MoveSpeed = 3.0f;
		listItemPara.MinY = 0.0f;
		// Parsed as 8 * YSpacing - 1, so YSpacing 0.25 gives MaxY 1.0, while YSpacing 0.1 gives
		// -0.2, which is clamped to 0.001.
		listItemPara.MaxY = Mathf.Clamp(8 * listItemPara.YSpacing-1,0.001f,1000);
		listItemPara.MoveMinYOffset = -0.2f;
		listItemPara.MoveMaxYOffset = 0.2f;
		
		
		// Played count wraps every ItemNumber (31), so after 31 matches the fixture list starts again
		// with no scores shown.
		int currentClubModePlayedNmuber = GameData.ReadClubModePlayedSumNumber() % listItemPara.ItemNumber;
	
		// Their return values are discarded; the loop below indexes the GameData arrays directly.
		GameData.ReadClubWeIsHomeField();
		GameData.ReadClubWeScoreMy();
		GameData.ReadClubWeScoreOpp();
		
		// Per-round arrays are indexed by i+1, and Club_Team_Group[0] is our own team, so each
		// array needs at least ItemNumber+1 entries.
		for(int i = 0;i < listItemPara.ItemNumber;i++)
		{
			uiFixtureItemList[i] = (Instantiate(itemPrefab) as GameObject).GetComponent<UI_FixtureItem>();
			uiFixtureItemList[i].renderCamera = listItemPara.renderCamera;
			// Parenting makes one Translate on this object move every row together.
			uiFixtureItemList[i].transform.parent = this.gameObject.transform;
			uiFixtureItemList[i].guiRoundNumber.text = (i+1).ToString();
			
			// At home our flag, name and score go in slot 1 and the opponent's in slot 2; away the
			// slots swap, so the left side is always the home team.
			if(GameData.Club_We_Is_Home_Field[i+1] == true)
			{
				uiFixtureItemList[i].guiTeamFlag1.texture = Resources.Load(
				                ResourcesName.ClubFlagDir + ResourcesName.ClubFlagString[GameData.Club_Team_Group[0]]) as Texture2D;
				uiFixtureItemList[i].guiTeamFlag2.texture = Resources.Load(
				                ResourcesName.ClubFlagDir + ResourcesName.ClubFlagString[GameData.Club_Team_Group[i+1]]) as Texture2D;

				
				uiFixtureItemList[i].guiTextName1.text =  ResourcesName.ClubFlagString[GameData.Club_Team_Group[0]];
				uiFixtureItemList[i].guiTextName2.text =  ResourcesName.ClubFlagString[GameData.Club_Team_Group[i+1]];
				uiFixtureItemList[i].guiTextScore1.text = GameData.Club_We_Score_My[i+1].ToString();
				uiFixtureItemList[i].guiTextScore2.text = GameData.Club_We_Score_Opp[i+1].ToString();
			
			}
			else
			{
				uiFixtureItemList[i].guiTeamFlag1.texture = Resources.Load(
				                ResourcesName.ClubFlagDir + ResourcesName.ClubFlagString[GameData.Club_Team_Group[i+1]]) as Texture2D;
				uiFixtureItemList[i].guiTeamFlag2.texture = Resources.Load(
				                ResourcesName.ClubFlagDir + ResourcesName.ClubFlagString[GameData.Club_Team_Group[0]]) as Texture2D;
				                                          
				uiFixtureItemList[i].guiTextName1.text =  ResourcesName.ClubFlagString[GameData.Club_Team_Group[i+1]];
				uiFixtureItemList[i].guiTextName2.text =  ResourcesName.ClubFlagString[GameData.Club_Team_Group[0]];
				uiFixtureItemList[i].guiTextScore1.text = GameData.Club_We_Score_Opp[i+1].ToString();
				uiFixtureItemList[i].guiTextScore2.text = GameData.Club_We_Score_My[i+1].ToString();
			}
			
			
			// With 3 matches played, rows 0 to 2 (rounds 1 to 3) keep their scores and every later
			// row shows dashes.
			if(currentClubModePlayedNmuber <= i)
			{
				uiFixtureItemList[i].guiTextScore1.text = "-";
				uiFixtureItemList[i].guiTextScore2.text = "-";
			}
			

				
			
			// Lays items XItemNumber (four) per row, going downward from StartPostion.
			uiFixtureItemList[i].transform.position = 
			new Vector3(listItemPara.StartPostion.x+ listItemPara.XSpacing * (i%listItemPara.XItemNumber),
			            listItemPara.StartPostion.y-listItemPara.YSpacing*(i/listItemPara.XItemNumber),
			            uiFixtureItemList[i].transform.position.z);
		}
	}
	
	
	void Update ()
	{
		
		if(Input.touchCount>0)
		{
			// A new touch inside the viewport restarts timing and the start point and cancels any
			// snap or glide in progress.
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if(JudgeIfTouchInCamera(Input.GetTouch(0).position) == true)
				{

					touchTime = 0.0f;
					touchPictureArea = true;
					touchBeginPosition = Input.GetTouch(0).position;
					beginAccRunTrigger = false;
					beginUniformRunTrigger = false;
					
				}
			}
			
		}
		
		
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved && touchPictureArea == true)
			{
				touchTime+= Time.deltaTime;
				touchEndPosition = Input.GetTouch(0).position;
				
				// The finger's movement this frame as a fraction of screen height; 50 px on a 1000
				// px screen gives 0.05, and MoveSpeed 3 turns that into 0.15 units.
				float moveLittleScale = Input.GetTouch(0).deltaPosition.y/Screen.height;
				
				if(Mathf.Abs(moveLittleScale) > 0)
				{
					if(moveLittleScale >0)
					{
						// The bound is checked before moving, so the last step can pass MaxY +
						// MoveMaxYOffset by up to one frame's movement.
						if(this.transform.position.y < listItemPara.MaxY+listItemPara.MoveMaxYOffset)
						{
							MoveAll(0.0f,listItemPara.MoveSpeed*moveLittleScale,0.0f);
						}
						
					}
					else
					{
						if(this.transform.position.y > listItemPara.MinY +listItemPara.MoveMinYOffset)
						{
							MoveAll(0.0f,listItemPara.MoveSpeed*moveLittleScale,0.0f);
						}
					}
				}
				
			}
		}
		
		
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended && touchPictureArea == true)
			{
				
				touchTime+= Time.deltaTime;
				
				touchPictureArea = false;
				touchEndPosition = Input.GetTouch(0).position;
				
				// Released past a bound: the snap-back block below returns the list to that bound.
				if(this.transform.position.y > listItemPara.MaxY)
				{
					uniformMoveState = MoveTopDownState.Move_Top;
					beginUniformRunTrigger = true;
					beginAccRunTrigger = false;
				}
				else if(this.transform.position.y < listItemPara.MinY)
				{
					uniformMoveState = MoveTopDownState.Move_Down;
					beginUniformRunTrigger = true;
					beginAccRunTrigger = false;
				}
				else
				{
				
					// A floor of 0.1 s keeps a very short flick from giving a huge speed or
					// dividing by zero.
					if(touchTime <= 0.1f)
					{
						touchTime = 0.1f;
					}
					
					
					// Measured in screen heights per second: 600 px on a 1200 px screen over 0.25
					// s gives 0.5 / 0.25 = 2.
					float dragSpeedScale =
					(Mathf.Abs(touchEndPosition.y-touchBeginPosition.y))/Screen.height/touchTime;
					
					if(dragSpeedScale > 1.0f)
					{
						// With dragSpeedScale 2 and an upward drag, accSpeed is 0.5 + 0.2 = 0.7,
						// acc becomes -0.5, and accTime is 0.7 / 0.5 = 1.4 s.
						accSpeed.y = touchEndPosition.y-touchBeginPosition.y >0?
						(0.5f + dragSpeedScale/10):-(0.5f + dragSpeedScale/10);
						
						if(accSpeed.y<0)
						{
							acc.y = Mathf.Abs(acc.y);
						}
						else
						{
							acc.y = -Mathf.Abs(acc.y);
						}
						accTime = (Mathf.Abs(accSpeed.y/acc.y));
						accCurrentTime = 0.0f;
						
						beginAccRunTrigger = true;
						beginAccRunTrigger = false;
						
					}
				}
			}
		}
		
		
		if(beginUniformRunTrigger == true)
		{
			switch(uniformMoveState)
			{
			// Above MaxY the list moves down at MoveSpeed per second, and once it passes MaxY it
			// is set back exactly onto it; from MaxY + 0.2 at speed 3 this takes about 0.07 s.
			case MoveTopDownState.Move_Top:
				MoveAll(0,-listItemPara.MoveSpeed * Time.deltaTime,0);
				if(this.transform.position.y < listItemPara.MaxY)
				{
					MoveAll(0,listItemPara.MaxY-this.transform.position.y,0);
					beginUniformRunTrigger = false;
				}
				break;
			case MoveTopDownState.Move_Down:
				MoveAll(0,listItemPara.MoveSpeed * Time.deltaTime,0);
				if(this.transform.position.y > listItemPara.MinY)
				{
					MoveAll(0,listItemPara.MinY-this.transform.position.y,0);
					beginUniformRunTrigger = false;
				}
				break;
			
			}
		}
		
		
		// Moves by accSpeed each frame while accTime lasts and changes accSpeed by acc, so the
		// speed falls toward zero; if a bound is crossed, the position is clamped to it and the
		// glide stops.
		if(beginAccRunTrigger == true)
		{
			accCurrentTime += Time.deltaTime;
			if(accCurrentTime < accTime)
			{
				
					if(acc.y>0)
					{
						MoveAll(0,(accSpeed.y) * Time.deltaTime,0);
						
						if(this.transform.position.y < listItemPara.MinY)
						{
							MoveAll(0,listItemPara.MinY-this.transform.position.y,0);
							beginAccRunTrigger = false;
						}
					}
					else
					{
						MoveAll(0,(accSpeed.y) * Time.deltaTime,0);
						
						if(this.transform.position.y > listItemPara.MaxY)
						{
							MoveAll(0,listItemPara.MaxY-this.transform.position.y,0);
							beginAccRunTrigger = false;
						}
					}
				accSpeed.y+= acc.y * Time.deltaTime;
			}
			else
			{
				beginAccRunTrigger = false;
			}
			
			
		}
		
		
	}
	
	
	void MoveAll(float dx,float dy,float dz)
	{
		// Translate defaults to local space, while the bounds compare the world position y.
		this.transform.Translate(new Vector3(dx,dy,dz));
	}
	
	
	/// <summary>
	/// Turns the normalized camera rect into pixel edges and tests them inclusively; rect x 0.5 and
	/// width 0.5 on an 800 px screen accept x from 400 to 800.
	/// </summary>
	public bool JudgeIfTouchInCamera(Vector3 pos)
	{
		Vector2 leftDownPos = new Vector2(listItemPara.renderCamera.rect.x*Screen.width,
			              listItemPara.renderCamera.rect.y*Screen.height);
			              
		Vector2 rightTopPos = new Vector2((listItemPara.renderCamera.rect.x+listItemPara.renderCamera.rect.width)*Screen.width,
			              (listItemPara.renderCamera.rect.y+listItemPara.renderCamera.rect.height)*Screen.height);
			              
			              
		if(pos.x >= leftDownPos.x &&
		   pos.x <= rightTopPos.x &&
		   pos.y >= leftDownPos.y &&
		   pos.y <= rightTopPos.y)
		   {
		   	   return true;
		   }
		   else
		   {
		   	   return false;
		   }
	}
	

}
