/*
 * Holds the game's shared tuning values and state as static members: screen and asset sizes, sound
 * ids, nitro, road, item and NPC car settings, per-car stats in parallel arrays, power-up timings
 * and scoring. It also wraps rewarded-video requests: getFreeCoin and getFreeRevive store a
 * callback, attach one ad-event handler to the listener and show the ad, and the handler invokes
 * the callback when the video completes. ShowNativeLevel picks a native ad layout from the
 * screen's aspect ratio.
 */
using System;
using UnityEngine;

/// <summary>
/// Never instantiated: the constructor is private and every field and method is static.
/// </summary>
public sealed class Global
{
	private Global()
	{
	}

	/// <summary>
	/// 游戏状态
	/// </summary>
	public static bool m_gamePause = false;

	public const string APP_ID = "com.dragon.SpeedNight";

	public const int FRAME_RATE = 30;

	/// <summary>
	/// 默认的玩家名称
	/// </summary>
	public const string DEFAULT_PLAYER_NAME = "Player1";
	
	/// <summary>
	/// 资源分辨率
	/// </summary>
	public const float SRC_WIDTH = 768f;
	public const float SRC_HEIGHT = 1280f;
	/// <summary>
	/// The half sizes are SRC_WIDTH and SRC_HEIGHT divided by two (384, 640) and must change along
	/// with them.
	/// </summary>
	public const float HALF_SRC_WIDTH = 384f;
	public const float HALF_SRC_HEIGHT = 640f;

	public const string RES_ROOT = "swf/Res.swf:";
	public const string GAMEUI_ROOT = "swf/GameUI.swf:";
	public const string GAMEDLG_ROOT = "swf/GameDlg.swf:";
	
	/// <summary>
	/// 音效资源
	/// </summary>
	public enum AU_GAME
	{
		collision,	// 爆炸音效
		click,		// 按键音效
		turn,		// 转弯音效
		coins,		// 吃金币音效
		bg1,		// 前期开车背景音乐
		bg2,		// 后期开车背景音乐
		hurt,		// 撞车人声音效
		run,		// 成功跳车音效
		start,		// 放父车环绕音效
		passcar,	// 贴车干扰音效
	}

	public enum AU_MAIN
	{
		menuSound,	// 菜单背景音效
		click,		// 按键音效
	}
	
	/// <summary>
	/// Mutable static state, shared by every reader and kept across scene loads until some code
	/// resets it.
	/// </summary>
	public static float m_score = 0;
	public static float m_distance = 0;
	
	/// <summary>
	/// 3种屏幕比例
	/// </summary>
	public const float SCREEN_ORIGIN_W = 854;
	public const float SCREEN_ORIGIN_H = 480;
	// 总氮气量
	public const float TOTAL_NITRO = 100.0f;
	// 每次被碰撞扣除的能量值
	public const float NITRO_REDUCE = 10.0f;
	// 每次获取能量的增加值（普通能量补充）
	public const float NITRO_INCREASE = 3.0f;
	// 最低氮气量（低于这个数就不能用了）
	public const float MIN_NITRO_LIMIT = 10.0f;

	#region 跑道和场景

	public const float ROAD_HALF_SIZE = 8.0f;

	
	/// <summary>
	/// 最大分段 和 最小分段 循环次数
	/// </summary>
	public const int MAX_SCENE_LOOP = 8;
	public const int MIN_SCENE_LOOP = 2;

	#endregion

	#region	碰撞类型

	/// <summary>
	/// 碰撞类型
	/// </summary>
	public const int P_EFFECT = 100;
	public const int P_CAR = 200;
	public const int P_ITEM = 300;
	public const int P_SCENE = 400;

	#endregion

	#region	碰撞盒尺寸
	public const int P_SIZE_SCENE = 2;
	/// <summary>
	/// Eleven sizes: the first is 30 and each of the others is 1.
	/// </summary>
	public static readonly int[] P_SIZE_ITEM = {
		30, 1, 1, 1, 1, 1,
		1, 1, 1, 1, 1
	};
	public const int P_SIZE_CAR = 2;
	#endregion

	#region	场景
	public static readonly string[] SCENE_NAME = {
		"scenes/scene1",
		"scenes/scene2",
		"scenes/scene3",
		"scenes/scene4",
	};

	/// <summary>
	/// Derived from SCENE_NAME's length (4 here), so adding a scene path raises it; it must stay
	/// declared after SCENE_NAME because static readonly fields initialize in textual order.
	/// </summary>
	public static readonly int MAX_SCENE_NUM = SCENE_NAME.Length;
	#endregion

	#region 道具
	/// <summary>
	/// 道具对应类型！
	/// </summary>
	public const int ITEM_COIN = 0;//金币
	public const int ITEM_MAGNET = 1;//磁铁
	public const int ITEM_GOD = 2;//隐身
	public const int ITEM_LIFE = 3;//生命
	public const int ITEM_OBSTACLE = 4;//障碍

	public static readonly string[] ITEM_NAME = {
		"Item/Coin",
		"Item/Magnet",
		"Item/Hiding",
		"Item/Life",
		"Item/Obstacle"
	};
	
	/// <summary>
	/// 随机障碍物的间距
	/// </summary>
	public const int GENERATE_ITEM_DIS = 500;
	/// <summary>
	/// 金币生成随机散点数据
	/// </summary>
	
	public static readonly float[] RANDOM_OBJ_POSX = new float[]{-5,0,5};

	/// <summary>
	/// Each coin pattern array holds ten x offsets; this one starts and ends at 0 and bends out to
	/// -2.4 at the middle entries, and the _R version is its exact mirror.
	/// </summary>
	public static float[] ITEM_COIN_3_L_POS_X = new float[] {
		0.0f,
		-1.1f,
		-1.7f,
		-2.1f,
		-2.4f,
		-2.4f,
		-2.1f,
		-1.7f,
		-1.1f,
		0.0f
	};


	public static float[] ITEM_COIN_3_R_POS_X = new float[] {
		0.0f,
		1.1f,
		1.7f,
		2.1f,
		2.4f,
		2.4f,
		2.1f,
		1.7f,
		1.1f,
		0.0f
	};

	/// <summary>
	/// Keeps moving outward from 0 to -5.04 instead of returning; the _R version mirrors it.
	/// </summary>
	public static float[] ITEM_COIN_4_L_POS_X = new float[] {
		0.0f,
		-0.16f,
		-0.44f,
		-1.22f,
		-1.72f,
		-2.52f,
		-3.3f,
		-4.02f,
		-4.74f,
		-5.04f
	};


	public static float[] ITEM_COIN_4_R_POS_X = new float[] {
		0.0f,
		0.16f,
		0.44f,
		1.22f,
		1.72f,
		2.52f,
		3.3f,
		4.02f,
		4.74f,
		5.04f
	};

	/// <summary>
	/// Swings left to -1.5, crosses near 0 and swings right to 1.5; S_2 is the same path mirrored.
	/// </summary>
	public static float[] ITEM_COIN_S_1_POS_X = new float[]
	{
		0.0f,
		-1.1f,
		-1.5f,
		-1.1f,
		-0.2f,
		0.2f,
		1.1f,
		1.5f,
		1.1f,
		0.0f
	};

	public static float[] ITEM_COIN_S_2_POS_X = new float[]
	{
		0.0f,
		1.1f,
		1.5f,
		1.1f,
		0.2f,
		-0.2f,
		-1.1f,
		-1.5f,
		-1.1f,
		0.0f
	};



	public static float[] GENERATE_ITEM_TIMESETP = {2.0f, 5.0f};
	/// <summary>
	/// Values rise to 100; the differences between neighbors are 40, 15, 10, 5 and 30, with five
	/// entries, as many as the ITEM_ type constants.
	/// </summary>
	public static int[] NORMAL_GENERATE_ITEM_RATE = { 40, 55, 65, 70, 100};//道具出现的比例
	/// <summary>
	/// Same as the normal table with its first four values negated.
	/// </summary>
	public static int[] NEW_PLAYER_GENERATE_ITEM_RATE = { -40, -55, -65, -70, 100 };//道具出现的比例
	/// <summary>
	/// Holds a reference to the normal array, not a copy, so writing its elements changes
	/// NORMAL_GENERATE_ITEM_RATE as well; switching tables means reassigning this field.
	/// </summary>
	public static int[] GENERATE_ITEM_RATE = NORMAL_GENERATE_ITEM_RATE;//道具出现的比例
	
	#endregion


	#region NPC车

	/// <summary>
	/// NPC车种类!
	/// </summary>
	public static readonly string[] NPC_CAR_NAME = {
		"Car/Car_Blue",
		"Car/Car_Green",
		"Car/Car_Oil",
		"Car/Car_Pika",
		"Car/Car_Yellow"
	};

	/// <summary>
	/// NPC车种类数量
	/// </summary>
	public static readonly int NPC_CAR_TYPE = NPC_CAR_NAME.Length;

	/// <summary>
	/// 同屏NPC车的最大数量
	/// </summary>
	public static int maxNpcCarNum = MIN_NPCCAR_ON_SCENE;
	public const int MAX_NPCCAR_ON_SCENE = 40;
	/// <summary>
	/// This const seeds maxNpcCarNum above; as a compile-time constant it can be referenced before
	/// its declaration.
	/// </summary>
	public const int MIN_NPCCAR_ON_SCENE = 20;
	/// <summary>
	/// 生成NPC的距离
	/// </summary>
	public const int GENERATE_NPCCAR_DIS = 100;
	public const float GENERATE_NPCCAR_INTERVAL = 1.0f;

	public static float[] NORMAL_NPC_CAR_SPACE = { 30, 150 };//有难度的
	public static float[] NEW_PLAYER_NPC_CAR_SPACE = { 30, 50 };
	/// <summary>
	/// Same shared-reference rule as GENERATE_ITEM_RATE: this field points at the
	/// NORMAL_NPC_CAR_SPACE array itself.
	/// </summary>
	public static float[] NPC_CAR_SPACE = NORMAL_NPC_CAR_SPACE;
	#endregion

	#region 我的车
	/// <summary>
	/// The per-car arrays here and below are indexed by the player's car, with four entries each,
	/// matching MAX_CAR_NUM and CAR_NAME.
	/// </summary>
	public static readonly int[] CAR_LIFE = { 1, 2, 3, 4, };
	public static readonly int[] CAR_PRICE = { 2500, 5000, 8000, 20000 };

	public static string[] CAR_NAME = { "FLAME", "ICE", "ALIEN", "GHOST" };

	/// <summary>
	/// 质量和阻力
	/// </summary>
	public static readonly float[] MY_CAR_MASS = new float[] { 3, 4, 5, 8 };
	public static readonly float[] MY_CAR_DRAG = new float[] { 3, 4, 4, 4 };

	/// <summary>
	/// 初始速度
	/// </summary>
	public static readonly Vector3 START_CAR_SPEED = new Vector3(0, 0, 70);
	/// <summary>
	/// 最高速度
	/// </summary>
	public static readonly float[] MAX_CAR_SPEED = new float[] { 190, 210, 230, 250 };
	/// <summary>
	/// 180 divided by each car's top speed, e.g. 180 / 190 ≈ 0.947 and 180 / 250 = 0.72;
	/// MAX_CAR_SPEED must be declared first or this initializer would read a null array.
	/// </summary>
	public static readonly float[] SPEED_RATE = new float[] { (180 / MAX_CAR_SPEED[0]), (180 / MAX_CAR_SPEED[1]), (180 / MAX_CAR_SPEED[2]), (180 / MAX_CAR_SPEED[3]) };
	public const float MAX_SPEED = 400f;
	/// <summary>
	/// 角速度
	/// </summary>
	public static float[] CAR_HANDLE = new float[] { 1.0f, 1.5f, 2.0f, 2.5f };
	public const float MAX_HANDLE = 5.0f;
	public const float MAX_CAR_TURN_ANGLE = 3.5f;

	/// <summary>
	/// 加速度
	/// </summary>
	public const float MAX_ACC = 30f;
	public static readonly Vector3[] CAR_ACCS = {
		new Vector3(0, 0, 10),
		new Vector3(0, 0, 15),
		new Vector3(0, 0, 18),
		new Vector3(0, 0, 12),
	};

	#endregion

	#region 跑道上的车
	/// <summary>
	/// 车类别
	/// </summary>
	public const int CAR_PLAYER = 100;
	/// <summary>
	/// Indices 0 to 4 line up with NPC_CAR_NAME; the police car takes index 5, which the six-entry
	/// NPC_CAR_MASS and NPC_CAR_DRAG arrays also cover.
	/// </summary>
	public const int CAR_BLUE = 0;
	public const int CAR_GREEN = 1;
	public const int CAR_OIL = 2;
	public const int CAR_PIKA = 3;
	public const int CAR_YELLOW = 4;
	public const int POLICE_CAR_TYPE = 5;

	public const string POLICE_CAR = "Car/PoliceCar";

	/// <summary>
	/// 警报的发出间隔
	/// </summary>
	public const float POLICE_ACTIVE_INTERVAL = 10.0f;

	public const float MIN_KEEP_CHASE_TIME = 2.0f;
	public const float MAX_KEEP_CHASE_TIME = 4.0f;
	#endregion

	#region UI
	/// <summary>
	/// UI限制警告线
	/// </summary>
	public const int MAX_RANK_SIZE = 20;
	public const float WARNNING_LINE = 2.0f;
	public const float COIN_MOVE_DISTANCE = 30.0f;

	public static readonly Vector3[] ATTENTION_SPRITE_POSITION = {
		new Vector3(-160, 0, 0),
		new Vector3(0, 0, 0),
		new Vector3(160, 0, 0),
	};

	public static readonly long SCHEDULE_NOTIFY_BEGIN_TIME = 8 * 3600;
	/// <summary>
	/// 24 * 3600 * 1000 = 86,400,000 is evaluated in int and still fits below int.MaxValue before
	/// widening to long.
	/// </summary>
	public static readonly long SCHEDULE_NOTIFY_DURATION_TIME = 24 * 3600 * 1000;
	public static readonly string SCHEDULE_NOTIFY_DURATION_TITLE = string.Empty;
	public static readonly string SCHEDULE_NOTIFY_DURATION_DESC = "Come on!Experience the journey of speed!";

	/// <summary>
	/// One pending callback per reward kind; a new request replaces the previous callback.
	/// </summary>
	private static Action<int> freeCoinSuccess=null;
	private static Action<int> freeReviveSuccess=null;
	public static void getFreeCoin(Action<int> successEvent)
	{		 
		freeCoinSuccess = successEvent;
		// Removing both handlers before adding one leaves the coin handler subscribed once and the
		// revive handler detached, however often this is called.
		RiseSdkListener.OnAdEvent -= watchAdFreeCoinSuccess;
		RiseSdkListener.OnAdEvent -= watchAdReviveSuccess;
		RiseSdkListener.OnAdEvent += watchAdFreeCoinSuccess;
		// The enum is cast to its int value, 0 for Get500Coin.
		RiseSdk.Instance.ShowRewardAd((int)VideoTypeReward.Get500Coin);
		
    }
	private static void watchAdFreeCoinSuccess(RiseSdk.AdEventType result, int gold, string tag, int AD_Type)
	{		 
		// The callback receives Global.P_ITEM (300), not the gold argument; on completion or
		// failure the handler detaches itself, while any other event type leaves it subscribed. If
		// no callback was set, neither branch runs.
		if (freeCoinSuccess != null && result == RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_COMPLETED)
		{
            freeCoinSuccess(Global.P_ITEM);
			RiseSdkListener.OnAdEvent -= watchAdFreeCoinSuccess;
		}
		if (freeCoinSuccess != null && result == RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_FAILED)
		{
			RiseSdk.Instance.Toast("Fails free  Coins ");
			RiseSdkListener.OnAdEvent -= watchAdFreeCoinSuccess;
		}
	}
	/// <summary>
	/// Mirrors getFreeCoin, but with the revive reward type, and the revive handler is the one left
	/// subscribed.
	/// </summary>
	public static void getFreeRevive(Action<int> successEvent)
	{		  
		freeReviveSuccess = successEvent;
		RiseSdkListener.OnAdEvent -= watchAdFreeCoinSuccess;
		RiseSdkListener.OnAdEvent -= watchAdReviveSuccess;
		RiseSdkListener.OnAdEvent += watchAdReviveSuccess;
		RiseSdk.Instance.ShowRewardAd((int)VideoTypeReward.Revive);

	}

	public static void ShowNativeLevel()
	{
		// The three arrays are parallel, with index i describing one layout, so they must keep the
		// same length and order.
		ScreenRatio[] Array_ScreenRatio = { ScreenRatio.Config2_1, ScreenRatio.Config16_9, ScreenRatio.Config8_5, ScreenRatio.Config3_2, ScreenRatio.Config4_3 };
		float[] Array_ScreenRatio_X = { 2.1f , 16f / 9, 1.6f, 1.5f, 4f / 3 };
		Vector2[] Array_ScreenRatio_XY = {
			new Vector2( 25f, 70f ),
			new Vector2( 70f, 70f ),
			new Vector2( 105f, 70f ),
			new Vector2( 130f, 70f ),
			new Vector2( 190f, 70f )};
		// Height over width, so a 1080 x 2340 portrait screen gives about 2.17.
		float Ratio_XY = (1.0f * Screen.height) / Screen.width;
		int idx = 0;
		float minDiff = 999;
		for (int i = 0, j = Array_ScreenRatio_X.Length; i < j; i++)
		{
			// The strict comparison keeps the earlier entry on ties, and the 999 start means the
			// first entry is always taken. For 2.17 the nearest value is 2.1 (difference 0.07), so
			// idx = 0 and the ad gets 25, 70 and the name Config2_1.
			if (minDiff > Mathf.Abs(Ratio_XY - Array_ScreenRatio_X[i]))
			{
				idx = i;
				minDiff = Mathf.Abs(Ratio_XY - Array_ScreenRatio_X[i]);
			}
		}
		RiseSdk.Instance.ShowNativeAd(Global.SelectNativeAD_Tag, (int)Array_ScreenRatio_XY[idx].x, (int)Array_ScreenRatio_XY[idx].y, Array_ScreenRatio[idx].ToString());
	}

	private static void watchAdReviveSuccess(RiseSdk.AdEventType result, int gold, string tag, int AD_Type)
	{		
		if (freeReviveSuccess != null && result == RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_COMPLETED)
		{
            freeReviveSuccess(Global.P_ITEM);
			RiseSdkListener.OnAdEvent -= watchAdReviveSuccess;
			
		}
		if (freeReviveSuccess != null && result == RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_FAILED)
		{
			RiseSdk.Instance.Toast("Fails");
			RiseSdkListener.OnAdEvent -= watchAdReviveSuccess;
		
		}
	}

	public enum VideoTypeReward   :int   //视频类型
	{  Get500Coin=0,  //获取500Coin
	   Revive=1,   //重生
	   DoubleGameOver=2, //gameover Count界面双倍金币
	   DoubleBonus=3,    //金币转盘收取
	   GetCarItem=4,      //获取车的道具
	   GetLevelByVIDEO =5,  //进来前，提示视频解锁关卡
	    
	} 
	public static string SelectNativeAD_Tag = "loading"; 

	/// <summary>
	/// Member names are sent as strings through ToString in ShowNativeLevel, so renaming one
	/// changes the value passed to the ad call.
	/// </summary>
	public enum ScreenRatio
	{
		Config2_1,       //实际比例，刘海屏手机x比y，有12个手机符合
		Config16_9,
		Config8_5,
		Config3_2,
		Config4_3
	}
	public enum CarRange
	{
		S=0,
		A=1,
		B=2,
		C=3,
		D=4,
	}
	public static CarRange[] CAR_RANGE=new CarRange[]{};
	#endregion
	#region 摩擦力相关几个参数

	public const float SPEED_DOWN_RATE = 0.6f;
	#endregion

	#region 加速
	/// <summary>
	/// 70 * 0.6 = 42 and 70 * 0.8 = 56; START_CAR_SPEED must be declared before this line.
	/// </summary>
	public static readonly float [] NPC_CAR_SPEED = {START_CAR_SPEED.z*0.6f, START_CAR_SPEED.z*0.8f};

	public static readonly float NPC_CAR_ALARM_DIS = 10;

	public const float ADD_NPC_CAR_MAX_NUM_DIS = 0.0033333334f;

	//加速步长 ，每个速度升满8级，先休整
	public static readonly float[] SCORE_MULTI_STEP = {
		(MAX_CAR_SPEED[0] - START_CAR_SPEED.z) / 8,
		(MAX_CAR_SPEED[1] - START_CAR_SPEED.z) / 8,
		(MAX_CAR_SPEED[2] - START_CAR_SPEED.z) / 8,
		(MAX_CAR_SPEED[3] - START_CAR_SPEED.z) / 8
	};
	public const int RUN_SPEED_PER_SEC = 90;

	//加速延迟逻辑帧数
	public static readonly int SPEED_UP_DELAY_TIME = 30;
	public static readonly int SPEED_UP_NUM = 5;
	public static readonly float SPEED_UP_ADD = 10.0f;

	public static int m_scoreMultiFactor = 1;
	#endregion

	#region 航行参数 需要自己调节

	public static readonly float[] NPC_CAR_MASS = new float[] { 2, 3, 10, 3,3, 3 };
	public static readonly float[] NPC_CAR_DRAG = new float[] { 2, 3, 4, 3, 3, 4 };
	#endregion

	#region 特效 魔力时光 消失倒计时
	/// <summary>
	/// Each warning time is 3 before its effect ends: 16 - 13 for the magnet and 10 - 7 for GOD.
	/// </summary>
	public const float MAGNET_DURATION = 16;
	public const float MAGNET_DISAPPEAR_WARNNING = 13;
	public const float BRAKE_INTERVAL = 5.0f;

	public const float GOD_DURATION = 10;
	public const float GOD_DISAPPEAR_WARNNING = 7;

	public static bool isShowMagnet = false;
	public static bool isShowGod = false;
	#endregion

	#region 其他
	public const int COIN = 5;
	/// <summary>
	/// 复活所需要的金币
	/// </summary>
	public const int REVIVAL_COST_COIN = 10;

	public const int MAX_CAR_NUM = 4;
	public const int MAX_CAR_LIFE = 4;

	public const int MAX_ALARM_TIMES = 3;
	public const int TOP_SCORE_CNT = 5;

	public const int SCORE_ADD_DELTA = 2;
	public const int SCORE_EACH_COIN = 20;
	/// <summary>
	/// -99 on x lies far outside ±ROAD_HALF_SIZE (8); the field is static and not readonly, so any
	/// code can overwrite it.
	/// </summary>
	public static Vector3  ITEM_UNINIT_POS = new Vector3(-99, -99, -99);
	#endregion
}
