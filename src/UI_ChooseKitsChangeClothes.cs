/*
 * Animates two kit pictures trading places between a centre slot and a side slot. Show captures
 * the two end-state insets and the path lengths, and places both kits for the chosen side. The
 * click and exchange methods only set the move states. Update then moves each kit every frame and,
 * on arrival, snaps it to the end point and applies that end's colour, inset and z layer; between
 * the ends, InsertTextureState blends the look by distance from the middle. Show must run first,
 * because the other methods divide by and interpolate from the values it fills.
 */
using UnityEngine;

public class UI_ChooseKitsChangeClothes : MonoBehaviour {

	public GUITexture LeftClothes;
	public GUITexture RightClothes;
	
	/// <summary>
	/// Inset used by the kit at the middle, copied from RightClothes in Show; desRect is the
	/// side-kit inset, copied from LeftClothes.
	/// </summary>
	private Rect srcRect;
	private Rect desRect;
	
	public float MinXPos ;
	public float MaxXPos ;
	public float MiddleXPos ;
	
	public float MoveSpeed ;
	/// <summary>
	/// Per-frame step distances. The right kit's speed is scaled so both kits finish their unequal
	/// paths in the same number of frames.
	/// </summary>
	private float LeftSideMoveSpeed ;
	private float RightSideMoveSpeed ;
	
	public int ZLayerMax ;
	public int ZLayerMin ;
	
	public Color srcColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public Color desColor = new Color(0.5f, 0.5f, 0.5f, 0.25f);
	
	public MoveState currentLeftClothesMoveState ;
	public MoveState currentRightClothesMoveState ;
	
	public ShowWhichSide currentShowWhichSide ;
	
	private float leftLengh ;
	private float rightLength ;
	
	/// <summary>
	/// Interpolation fraction, 0 at MiddleXPos and 1 at the far end of whichever path the kit is
	/// on; a scratch field reused on each call.
	/// </summary>
	private float k ;
	private Color color ;
	
	private Rect rect;
	
	public void Show(ShowWhichSide whichSide)
	{
		//设置初始状态
		
		srcRect = RightClothes.pixelInset;
		desRect = LeftClothes.pixelInset;
		
		currentLeftClothesMoveState = MoveState.Move_Stop;
		currentRightClothesMoveState = MoveState.Move_Stop;
		
		// Path lengths on each side of the middle. For example, Min 0.1, Middle 0.5 and Max 0.8
		// give 0.4 and 0.3.
		leftLengh = MiddleXPos - MinXPos;
		rightLength = MaxXPos - MiddleXPos;
		
		currentShowWhichSide = whichSide;
		
		switch(whichSide)
		{
		case ShowWhichSide.Left:
			LeftClothes.color = srcColor;
			LeftClothes.pixelInset = srcRect;
			LeftClothes.gameObject.transform.position = new Vector3(MiddleXPos,
				LeftClothes.gameObject.transform.position.y,
				LeftClothes.gameObject.transform.position.z);
			
			RightClothes.color = desColor;
			RightClothes.pixelInset = desRect;
			RightClothes.gameObject.transform.position = new Vector3(MaxXPos,RightClothes.gameObject.transform.position.y,
				                                                         RightClothes.gameObject.transform.position.z);
			
			break;
		
		case ShowWhichSide.Right:
			RightClothes.color = srcColor;
			RightClothes.pixelInset = srcRect;
			RightClothes.gameObject.transform.position = new Vector3(MiddleXPos,
				RightClothes.gameObject.transform.position.y,
				RightClothes.gameObject.transform.position.z);
			
			LeftClothes.color = desColor;
			LeftClothes.pixelInset = desRect;
			LeftClothes.gameObject.transform.position = new Vector3(MinXPos,
				RightClothes.gameObject.transform.position.y,
				RightClothes.gameObject.transform.position.z);
			
			break;
		}
		
		LeftSideMoveSpeed = MoveSpeed ;
		// With the lengths above, RightSideMoveSpeed = 0.3 / 0.4 * MoveSpeed = 0.75 * MoveSpeed.
		// MiddleXPos must differ from MinXPos, or this float division gives infinity or NaN.
		RightSideMoveSpeed = rightLength / leftLengh * LeftSideMoveSpeed ;
	}
	
	// Update is called once per frame
	void Update () {
		// The left kit only travels between MinXPos and MiddleXPos. Steps are scaled by
		// Time.timeScale, not deltaTime, so distance is per frame and movement halts at timeScale
		// 0.
		switch(currentLeftClothesMoveState)
		{
		case MoveState.Move_Left:
			
			LeftClothes.gameObject.transform.Translate(-LeftSideMoveSpeed * Time.timeScale, 0, 0);
			
			if(LeftClothes.gameObject.transform.position.x <= MinXPos)
			{
				currentLeftClothesMoveState = MoveState.Move_Stop;
				
				// Translating back by the overshoot puts the kit exactly on MinXPos before the
				// side look is applied.
				LeftClothes.gameObject.transform.Translate(MinXPos - LeftClothes.gameObject.transform.position.x
					                                           , 0f, 0f);
				SetArriveSide(LeftClothes);
			}
			else
			{
				// Still moving, so the colour and inset are re-blended for the new x.
				InsertTextureState(LeftClothes);
			}
			break;
			
		case MoveState.Move_Right:
			
			LeftClothes.gameObject.transform.Translate(LeftSideMoveSpeed * Time.timeScale, 0, 0);
			
			if(LeftClothes.gameObject.transform.position.x >= MiddleXPos)
			{
				currentLeftClothesMoveState = MoveState.Move_Stop;
				
				LeftClothes.gameObject.transform.Translate(MiddleXPos - LeftClothes.gameObject.transform.position.x
				                                           , 0f, 0f);
				SetArriveMiddle(LeftClothes);
			}
			else 
			{
				InsertTextureState(LeftClothes);
			}
			break;
		case MoveState.Move_Stop:
			break;
		
		}
		
		// The right kit travels only between MiddleXPos and MaxXPos, mirroring the left kit's
		// logic.
		switch(currentRightClothesMoveState)
		{
		case MoveState.Move_Left:
			
			RightClothes.gameObject.transform.Translate(-RightSideMoveSpeed * Time.timeScale, 0 ,0);
			
			if(RightClothes.gameObject.transform.position.x <= MiddleXPos)
			{
				currentRightClothesMoveState = MoveState.Move_Stop;
				
				RightClothes.gameObject.transform.Translate(MiddleXPos - RightClothes.gameObject.transform.position.x
				                                            ,0f,0f);
				
				SetArriveMiddle(RightClothes);
			}
			else
			{
				InsertTextureState(RightClothes);
			}
			break;
		
		case MoveState.Move_Right:
			
			RightClothes.gameObject.transform.Translate(RightSideMoveSpeed * Time.timeScale, 0 , 0);
			
			if(RightClothes.gameObject.transform.position.x >= MaxXPos)
			{
				currentRightClothesMoveState = MoveState.Move_Stop;
				
				RightClothes.gameObject.transform.Translate(MaxXPos - RightClothes.gameObject.transform.position.x
				                                            , 0f ,0f);
				
				SetArriveSide(RightClothes);
			}
			else
			{
				InsertTextureState(RightClothes);
			}
			break;
			
		case MoveState.Move_Stop:
			break;
		}
	}
	
	//左侧按钮被按下
	public ShowWhichSide ClickedLeftButton()
	{
		// Acts only when the right kit is showing. Both kits move right: the left kit goes to the
		// middle and the right kit goes out to MaxXPos. A click mid-animation redirects the kits
		// from where they are.
		switch(currentShowWhichSide)
		{	
		case ShowWhichSide.Right:
			currentShowWhichSide = ShowWhichSide.Left;
			currentLeftClothesMoveState = MoveState.Move_Right;
			currentRightClothesMoveState = MoveState.Move_Right;
			break;
		case ShowWhichSide.Left:
			break;
		}
		return currentShowWhichSide;
	}
	
	//右侧按钮被按下
	public ShowWhichSide ClickedRightButton()
	{
		// Mirror of ClickedLeftButton, acting only when the left kit is showing and moving both
		// kits left.
		switch(currentShowWhichSide)
		{
		case ShowWhichSide.Right:
			
			break;
		case ShowWhichSide.Left:
			currentShowWhichSide = ShowWhichSide.Right;
			currentLeftClothesMoveState = MoveState.Move_Left;
			currentRightClothesMoveState = MoveState.Move_Left;
			break;
		}
		return currentShowWhichSide;
	}
	
	//返回交换后的队服状态
	public ShowWhichSide ExchangeClothes()
	{
		// Toggles unconditionally, using the same state pairs as the two button handlers, and
		// returns the side now shown.
		switch(currentShowWhichSide)
		{
		case ShowWhichSide.Right:
			currentShowWhichSide = ShowWhichSide.Left;
			currentLeftClothesMoveState = MoveState.Move_Right;
			currentRightClothesMoveState = MoveState.Move_Right;
			break;
		case ShowWhichSide.Left:
			currentShowWhichSide = ShowWhichSide.Right;
			currentLeftClothesMoveState = MoveState.Move_Left;
			currentRightClothesMoveState = MoveState.Move_Left;
			break;
		}
		
		return currentShowWhichSide;
	}
	//设置为中间层级状态
	public void SetArriveMiddle(GUITexture texture)
	{
		// Full middle look: srcColor, srcRect and z set to ZLayerMax; SetArriveSide uses desColor,
		// desRect and ZLayerMin.
		texture.color = srcColor;
		texture.pixelInset = srcRect;
		texture.gameObject.transform.position = new Vector3(texture.gameObject.transform.position.x,
			texture.gameObject.transform.position.y,
			ZLayerMax);
	}
	
	//设置为侧面状态
	public void SetArriveSide(GUITexture texture)
	{
		texture.color = desColor;
		texture.pixelInset = desRect;
		
		
		
		texture.gameObject.transform.position = new Vector3(texture.gameObject.transform.position.x,
			                                                texture.gameObject.transform.position.y,
			                                                ZLayerMin);
	}
	
	//插入移动状态
	public void InsertTextureState(GUITexture texture)
	{
		// Example: Middle 0.5, leftLengh 0.4 and x 0.3 give k = 0.5, so with the default colours
		// alpha becomes 0.5 - 0.5 * 0.25 = 0.375.
		if(texture.transform.position.x < MiddleXPos)
		{
			k = (MiddleXPos - texture.transform.position.x) / leftLengh;
		}
		else
		{
			k = (texture.transform.position.x - MiddleXPos) / rightLength;
		}
		
		// Colour subtraction and scaling act per component, so each channel moves linearly from
		// srcColor at k 0 to desColor at k 1.
		color = srcColor - k * (srcColor - desColor);

		texture.color = color;

		// Each inset field is blended separately into the reused rect, which is then assigned as a
		// whole.
		rect.x = srcRect.x - k * (srcRect.x - desRect.x);
		rect.width = srcRect.width - k * (srcRect.width - desRect.width);
		rect.height = srcRect.height - k * (srcRect.height - desRect.height);
		rect.y = srcRect.y -k * (srcRect.y - desRect.y);
		texture.pixelInset = rect;
	}
}
