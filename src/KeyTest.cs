/*
 * Draws two debug buttons that shift the object named "mycar" one unit left or right along x.
 */
using UnityEngine;

public class KeyTest : MonoBehaviour
{
	void OnGUI()
	{
		if(GUI.Button(new Rect(10,10,100,50),"left"))
		{
			GameObject.Find ("mycar").transform.position += new Vector3 (-1,0,0);
		}
		if(GUI.Button(new Rect(10,60,100,50),"right"))
		{
			GameObject.Find ("mycar").transform.position += new Vector3 (1,0,0);
		}
	}
}
