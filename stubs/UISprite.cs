// Plain stand-in for NGUI's UISprite: it draws nothing and keeps only the alpha that the scripts
// fade.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public float alpha = 1f;
}
