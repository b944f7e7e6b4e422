// Replacement of the bl minimap package: it keeps its items and logs what it shows.
using System.Collections.Generic;
using UnityEngine;

public class bl_MMItemInfo
{
	public Vector3 Position;

	public bl_MMItemInfo(Vector3 position)
	{
		Position = position;
	}
}

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
	public readonly List<bl_MMItemInfo> items = new List<bl_MMItemInfo>();
	GameObject shown;

	void Update()
	{
		if (m_Target != shown)
		{
			shown = m_Target;
			Debug.Log("MiniMap: target " + (shown ? shown.name : "none"));
		}
	}

	public void CreateNewItem(bl_MMItemInfo item)
	{
		items.Add(item);
		Debug.Log("MiniMap: item at " + item.Position);
	}

	public void DoHitEffect()
	{
		Debug.Log("MiniMap: hit effect");
	}
}

public class bl_MMExampleManager : MonoBehaviour
{
	public bl_MiniMap miniMap;

	public bl_MiniMap GetActiveMiniMap { get { return miniMap; } }
}
