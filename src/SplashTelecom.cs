/*
 * Start fades the Telecom sprite to half alpha, swaps it for the Taltetix group, fades its logo in
 * and slides its label back from 600 units right, then enables Update. WaitTime seconds after that
 * swap, Update starts an additive load of EntrySceneName; when it finishes, every child sprite
 * fades over HideTime and the root is destroyed.
 */
using UnityEngine;
using Lean;
using IceEngine.Utils;

public class SplashTelecom : MonoBehaviour 
{
	public float WaitTime = 2.5f;  // Telecom按住时间
	public float HideTime = 1.0f;  // 渐入渐出效果的时间
	public string EntrySceneName = "MainMenu";
	
	Transform logo;
	Transform label;
	Vector3 originPosLogo;
	Vector3 originPosLabel;
	
	AsyncLoader loader;
	float startTime;
	
	
	void Start() 
	{
		// Update stays off until the first tween ends, since loader and startTime are set only
		// there.
		enabled = false;
		
		Transform taltetix = transform.Find("Taltetix");
		CommonUtil.SetActiveRecursively(taltetix.gameObject, false);
		
		Go.to(transform.Find("Telecom").GetComponent<UISprite>(), 2.0f, new GoTweenConfig()
			.floatProp("alpha", 0.5f))
			.setOnCompleteHandler((c) =>
			{		
				CommonUtil.SetActiveSelf(transform.Find("Telecom").gameObject, false);
				
				CommonUtil.SetActiveRecursively(taltetix.gameObject, true);
				logo = taltetix.Find("Logo");
				label = taltetix.Find("Label");
				originPosLogo = logo.localPosition;
				originPosLabel = label.localPosition;
							
				Vector3 pos = originPosLabel;
				pos.x += 600;
				label.localPosition = pos;
				
				UISprite spriteLogo = logo.GetComponent<UISprite>();	
				spriteLogo.alpha = 0.0f;
				
				Go.to(spriteLogo, 1.0f, new GoTweenConfig()
					.floatProp("alpha", 1.0f)
					.onComplete( (d) =>
					{
						Go.to(label, 0.5f, new GoTweenConfig()
							.localPosition(originPosLabel)
							.setEaseType(GoEaseType.ElasticOut));
					}));
				
				loader = GetComponent<AsyncLoader>();
				startTime = Time.realtimeSinceStartup;		
				enabled = true;
		});		
	}
	
	
	
	void Update() 
	{		
		// 最小启动时间逻辑
		if(Time.realtimeSinceStartup - startTime >= WaitTime)
		{
			loader.AsyncLoadLevelAdditive(EntrySceneName);
			// Makes the elapsed-time check false from now on, so the load starts once and the else
			// branch can take over.
			WaitTime = int.MaxValue; // 避免重复无谓的判断
		}
		//更新检测是否超时
		else if(loader.async != null && loader.async.isDone)
		{
			enabled = false;
	
			UISprite[] sprites = transform.GetComponentsInChildren<UISprite>();
			foreach(UISprite sprite in sprites)
			{
				Go.to(sprite, HideTime, new GoTweenConfig().floatProp("alpha", 0)
					.onComplete((c) => 
					{
						// Every fading sprite's tween destroys the root on completion, so the root
						// gets one Destroy call per sprite.
						Destroy (gameObject.transform.root.gameObject);
					}));
			}
		}
	}	
}
