/*
 * Spawns straight two-point line segments as children of this object from a prefab loaded out of
 * Resources, and removes them all again. Awake registers the instance that GetInstance returns and
 * creates the lists, so Draw and DestroyLineObjs need Awake to have run first. OnDestroy clears
 * the instance, so GetInstance returns null afterwards.
 */
using UnityEngine;
using System.Collections.Generic;  

public class DrawLine : MonoBehaviour
{
	//初始化位置
	private const float initPos = -100;
	//线段编号
	private int lineSegIdx = 0;
	//是否选中了起始点
	private bool isSelected = false;
	//线上的点
	private List<Vector3> linePoints = null;
	//屏幕线上的点
	private List<Vector3> screenPoints = null;
	private Vector3 curPoint;
	private Vector3 initPoint;
	//物体
	private GameObject lineOrigObj;
	//镜头跟随的物体
	private GameObject roleObj;
	//线渲染器列表
	private List<LineRenderer> lineRenderList = null;
	
	//设置线的宽度
	private float lineWidth = 9.0f;
	
	private static DrawLine _instance;
	
	// Awake, not Start, so another object's Start can already draw.
	void Awake()
	{
		_instance = this;
		linePoints = new List<Vector3>();
		screenPoints = new List<Vector3>();
		lineRenderList = new List<LineRenderer>();
		//物体
		lineOrigObj = Resources.Load("TouchLine/LineSegObj") as GameObject;

	}
	
	void OnDestroy()
	{
		_instance = null;
	}
		
	public static DrawLine GetInstance() 
	{
		return _instance;
	}
	
	void Update()
	{
	}
	 
	private Vector3 GetLinePoint()  
	{
		// The depth passed to ScreenToWorldPoint is the camera's z negated, e.g. a camera at z =
		// -10 projects the mouse point at a distance of 10 in front of it.
		return Camera.main.ScreenToWorldPoint(
			new Vector3(Input.mousePosition.x, Input.mousePosition.y,
			Camera.main.transform.position.z * -1));
	}
    
	private Vector3 GetScreenPoint(Vector3 worldPoint)  
	{
		return Camera.main.WorldToScreenPoint(worldPoint);
	}
	//删除线段的点
	public void DestroyLineObjs()
	{
		linePoints.Clear();
		lineRenderList.Clear();
		screenPoints.Clear();
		// Every child of this transform is destroyed, not only those Draw made; lineSegIdx is not
		// reset, so later segment names keep counting up.
		foreach (Transform obj in this.transform)
		{
			GameObject go = obj.gameObject;
			Destroy(go.GetComponent<LineRenderer>());
			Destroy(go);
		}
	}
	//设置线段的宽度
	public void SetLineWidth(float _lineW)
	{
		lineWidth = _lineW;
	}
	//开始创建线段
	public void Draw(Vector3 start, Vector3 end)
	{
		//创建相对线对象
		GameObject objLine = Instantiate(lineOrigObj) as GameObject;
		objLine.name = "LineSeg"+lineSegIdx;
		objLine.transform.parent = this.transform;
		objLine.transform.localPosition = Vector3.zero;
		objLine.transform.rotation = this.transform.rotation;
		LineRenderer line = objLine.GetComponent<LineRenderer>();
		line.SetVertexCount(2);
		line.SetWidth(lineWidth, lineWidth);
		line.SetPosition(0, start);
		line.SetPosition(1, end);
		// With world space off, start and end are read in the segment's own space, which sits at
		// this object's origin with its rotation.
		line.useWorldSpace = false;
		lineSegIdx++;
		lineRenderList.Add(line);
	}

	//用素描特效
	public void Draw(string objPath, Vector3 start, Vector3 end)
	{
		// The loaded prefab replaces lineOrigObj for every later Draw call as well, not just this
		// one.
		lineOrigObj = Resources.Load(objPath) as GameObject;
		Draw(start,end);
	}



}
