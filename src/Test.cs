/*
 * Records and replays input, ball state and number sequences through PlayerPrefs as JSON.
 * InputSaveDataJson snapshots the static InputPool fields in its constructor and writes them back
 * in ResumeInputPool; BallPos does the same for the ball's position and velocity. Test keeps four
 * static lists, each with its own read cursor. WriteInputPoolToLitJson serializes all four and
 * rewinds the cursors, ResumeInputPool loads them back, and the Get methods hand out entries in
 * order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class InputSaveDataJson
{
	public bool hasTouched = false; //是否按下屏幕
	public bool isFirstTouchTheRock = false;
	/// <summary>
	/// Vectors are split into double fields and cast back to float on restore, so the JSON holds
	/// plain numbers.
	/// </summary>
	public double relativityPositionFirstTouchTheRockX;
	public double relativityPositionFirstTouchTheRockY;
	public bool isMoveTouchTheRock = false;
	public double relativityPositionMoveTouchTheRockX;
	public double relativityPositionMoveTouchTheRockY;
	public bool isEndTouchTheRock = false;
	public bool isButtonAClicked = false;
	public double ButtonAClickedTime = 0;
	public bool isButtonAFirstTouched = false;
	public bool isButtonAContinueTouched = false;
	public double ButtonAClickedContinueTime = 0;
	public bool isButtonAFinishedTouched = false;
	public bool isButtonBClicked = false;
	
	/// <summary>
	/// Copies the InputPool values current at construction; later changes to InputPool are not
	/// seen.
	/// </summary>
	public InputSaveDataJson()
	{
		hasTouched = InputPool.hasTouched;
		
		isFirstTouchTheRock = InputPool.isFirstTouchTheRock;
		relativityPositionFirstTouchTheRockX = InputPool.relativityPositionFirstTouchTheRock.x;
		relativityPositionFirstTouchTheRockY = InputPool.relativityPositionFirstTouchTheRock.y;

		isMoveTouchTheRock = InputPool.isMoveTouchTheRock;
		relativityPositionMoveTouchTheRockX = InputPool.relativityPositionMoveTouchTheRock.x;
		relativityPositionMoveTouchTheRockY = InputPool.relativityPositionMoveTouchTheRock.y;

		isEndTouchTheRock = InputPool.isEndTouchTheRock;
		
		isButtonAClicked = InputPool.isButtonAClicked;
		ButtonAClickedTime = InputPool.ButtonAClickedTime;

		isButtonAFirstTouched = InputPool.isButtonAFirstTouched;

	    isButtonAContinueTouched = InputPool.isButtonAContinueTouched;
		ButtonAClickedContinueTime = InputPool.ButtonAClickedContinueTime;
		isButtonAFinishedTouched = InputPool.isButtonAFinishedTouched;

		isButtonBClicked = InputPool.isButtonBClicked;		
	}
	
    public void ResumeInputPool()
    {
		InputPool.hasTouched = hasTouched;
		
		InputPool.isFirstTouchTheRock = isFirstTouchTheRock;
		InputPool.relativityPositionFirstTouchTheRock = new Vector2((float)relativityPositionFirstTouchTheRockX, (float)relativityPositionFirstTouchTheRockY);
		
		InputPool.isMoveTouchTheRock = isMoveTouchTheRock;
		InputPool.relativityPositionMoveTouchTheRock = new Vector2((float)relativityPositionMoveTouchTheRockX, (float)relativityPositionMoveTouchTheRockY);
		
		InputPool.isEndTouchTheRock = isEndTouchTheRock;
		
		InputPool.isButtonAClicked = isButtonAClicked;
		InputPool.ButtonAClickedTime = (float)ButtonAClickedTime;

		InputPool.isButtonAFirstTouched = isButtonAFirstTouched;

		InputPool.isButtonAContinueTouched = isButtonAContinueTouched;
		InputPool.ButtonAClickedContinueTime = (float)ButtonAClickedContinueTime;

		InputPool.isButtonAFinishedTouched = isButtonAFinishedTouched;
		InputPool.isButtonBClicked = isButtonBClicked;
	}
}

public class BallPos
{
	public double positionX;
	public double positionY;
	public double positionZ;
	
	public double velocityX;
	public double velocityY;
	public double velocityZ;
	
	
	public BallPos ()
	{}
	
	public BallPos(Vector3 ballPos, Vector3 ballVel)
	{
		positionX = ballPos.x;
		positionY = ballPos.y;
		positionZ = ballPos.z;

		velocityX = ballVel.x;
		velocityY = ballVel.y;
		velocityZ = ballVel.z;
	}
	
	/// <summary>
	/// Sets the transform position and rigidbody velocity directly, so the ball continues from the
	/// saved state at the saved speed.
	/// </summary>
	public void ResumBall(SoccerBall ball)
	{
		ball.transform.position = new Vector3( (float)positionX, (float)positionY, (float)positionZ);
		ball.rigidbody.velocity = new Vector3( (float)velocityX, (float)velocityY, (float)velocityZ);
	}
	
}

public class Test : MonoBehaviour 
{
	/// <summary>
	/// Each list pairs with a key string and a cursor; the cursor is the next index a Get method
	/// returns.
	/// </summary>
	public static List<InputSaveDataJson> testInputLitJson = new List<InputSaveDataJson>();
	private string JsonInputTxtName = "JsonInputTxtName";
	public static int currentInputListIndex = 0;
	
	public static List<BallPos> testBallLitJson = new List<BallPos>();	
	private string JsonBallTxtName = "JsonBallTxtName";
	public static int currentBallListIndex = 0;
	
	public static List<int> testRangeIntLitJson = new List<int>();
	private string JsonvRangeIntTxtName = "JsonvRangeIntTxtName";
	public static int currentRangeIntListIndex = 0;

	public static List<double> testRangeFloatLitJson = new List<double>();
	private string JsonvRangeFloatTxtName = "JsonvRangeFloatTxtName";
	public static int currentRangeFloatListIndex = 0;
	
	public static bool hasPlayBack = false;
	public static FlexibleTimeController timeRegulator;
	public static bool resumeLastTouch = false;
	
	
	/// <summary>
	/// Set in Awake; GetInstance returns whichever Test woke last.
	/// </summary>
	private static Test instance;
	// Use this for initialization
	private void Awake()
	{
		instance = this;
	}
	
	public static Test GetInstance()
	{
		return instance;
	}
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void WriteInputPoolToLitJson()
	{
		// Cursors are rewound here, so playback after a write starts from the first entry.
		currentInputListIndex = 0;

        string str = JsonMapper.ToJson(testInputLitJson);
        PlayerPrefs.SetString(JsonInputTxtName, str);
		
		currentBallListIndex = 0;
		
		str = JsonMapper.ToJson(testBallLitJson);
        PlayerPrefs.SetString(JsonBallTxtName, str);
		
		currentRangeIntListIndex = 0;
		str = JsonMapper.ToJson(testRangeIntLitJson);
        PlayerPrefs.SetString(JsonvRangeIntTxtName, str);

		currentRangeFloatListIndex = 0;
		str = JsonMapper.ToJson(testRangeFloatLitJson);
        PlayerPrefs.SetString(JsonvRangeFloatTxtName, str);
	}
	
	public void ResumeInputPool()
	{
		// Replaces all four static lists. The cursors are not touched, so playback continues from
		// wherever they stood.
		string str = PlayerPrefs.GetString(JsonInputTxtName);
        testInputLitJson = JsonMapper.ToObject<List<InputSaveDataJson>>(str);
		
		str = PlayerPrefs.GetString(JsonBallTxtName);
        testBallLitJson = JsonMapper.ToObject<List<BallPos>>(str);
		
		str = PlayerPrefs.GetString(JsonvRangeIntTxtName);
        testRangeIntLitJson = JsonMapper.ToObject<List<int>>(str);

		str = PlayerPrefs.GetString(JsonvRangeFloatTxtName);
        testRangeFloatLitJson = JsonMapper.ToObject<List<double>>(str);
	}
	
	public InputSaveDataJson GetInputPoolSaveData()
	{
		// Past the end, the last entry keeps being returned without moving the cursor. The list
		// must hold at least one entry, since an empty one gives index -1.
		if(currentInputListIndex < testInputLitJson.Count)
		{
			return testInputLitJson[currentInputListIndex++];
		}
		else
		{
			return testInputLitJson[testInputLitJson.Count-1];
		}
	}
	
	public void GetBallPos(SoccerBall ball)
	{
		// Once every entry is used, the ball is left as it is.
		if(currentBallListIndex < testBallLitJson.Count)
		{
			testBallLitJson[currentBallListIndex++].ResumBall(ball);
		}
	}
	
	public int GetRangeInt()
	{
		if(currentRangeIntListIndex < testRangeIntLitJson.Count)
		{
			// Example: with entries 4 and 7, calls return 4, then 7, then 0 from then on.
			return testRangeIntLitJson[currentRangeIntListIndex++];
		}
		else
		{
			return 0;
		}
	}

	public float GetRangeFloat()
	{
			// Stored as double and cast to float; returns 0 once the list is exhausted.
			if(currentRangeFloatListIndex < testRangeFloatLitJson.Count)
			{
					return (float)testRangeFloatLitJson[currentRangeFloatListIndex++];
			}
			else
			{
					return 0;
			}
	}
	
	
	
}
