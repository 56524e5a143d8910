using UnityEngine;

namespace IceEngine.Utils
{
	public static class CommonUtil
	{
		/// <summary>
		/// Sets the object and all its descendants active or inactive.
		/// </summary>
		public static void SetActiveRecursively(GameObject obj, bool active)
		{
			obj.SetActive(active);
			foreach (Transform child in obj.transform)
			{
				SetActiveRecursively(child.gameObject, active);
			}
		}

		public static void SetActiveSelf(GameObject obj, bool active)
		{
			obj.SetActive(active);
		}
	}
}
