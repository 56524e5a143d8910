using UnityEngine;

public class GoldTest : MonoBehaviour
{
	public int goldTest;

	// Use this for initialization
	void Start()
	{
		LocalDB.gold += goldTest;
		LocalDB.save();
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
