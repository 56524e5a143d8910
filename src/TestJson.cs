/*
 * Start serializes one small TestObj 100,000 times and parses the last result 100,000 times, first
 * with JSON.Instance and then with LitJson's JsonMapper, logging a sample result, its type and the
 * total milliseconds of each loop.
 */
using UnityEngine;
using IceEngine.Json;
using LitJson;

[System.Serializable]
public class TestObj
{
	public string name { get; set; }

	public int score { get; set; }

	public bool flag { get; set; }
}


public class TestJson : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{				
		int times = 100000;
		int itor = times;
		
		TestObj objData = new TestObj();
		objData.name = "sampleplayer";
		objData.score = 1000;
		objData.flag = true;
					
		string result = null;
		object obj = null;
		
		float start;
		
		//
		// FastJson
		//
			
		start = Time.realtimeSinceStartup;
		// itor-- > 0 runs the body exactly times iterations and leaves itor at -1, so it is reset
		// before each following loop.
		while (itor-- > 0)
		{
			result = JSON.Instance.ToJSON(objData);
		}
		Debug.Log(result);
		Debug.Log("FastJson serialize time : " + (Time.realtimeSinceStartup - start) * 1000);
		
		itor = times;
		start = Time.realtimeSinceStartup;
		while (itor-- > 0)
		{
			obj = JSON.Instance.ToObject(result);
		}
		Debug.Log(obj.GetType());
		Debug.Log("FastJson deserialize time : " + (Time.realtimeSinceStartup - start) * 1000);
		
		//
		// LitJson.JsonMapper
		//
		
		itor = times;
		start = Time.realtimeSinceStartup;
		while (itor-- > 0)
		{
			result = JsonMapper.ToJson(objData);
		}
		Debug.Log(result);
		Debug.Log("LitJson serialize time : " + (Time.realtimeSinceStartup - start) * 1000);
		
		itor = times;
		start = Time.realtimeSinceStartup;
		while (itor-- > 0)
		{			
			// The non-generic JsonMapper.ToObject parses into LitJson's JsonData, not TestObj.
			obj = JsonMapper.ToObject(result);
		}
		Debug.Log(obj.GetType());
		Debug.Log("LitJson deserialize time : " + (Time.realtimeSinceStartup - start) * 1000);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
