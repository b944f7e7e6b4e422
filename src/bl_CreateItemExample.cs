using UnityEngine;

/// <summary>
/// Example to create Custom Icons to the minimap.
/// </summary>
public class bl_CreateItemExample : MonoBehaviour
{

    /// <summary>
    /// The minimap comes from a bl_MMExampleManager on this same object, and Update does nothing
    /// while it is null.
    /// </summary>
    bl_MMExampleManager exampler;
    bl_MiniMap MiniMap;

    void Start()
    {
        exampler = GetComponent<bl_MMExampleManager>();
        MiniMap = exampler.GetActiveMiniMap;
    }

    void Update()
    {
        if (MiniMap == null) { return; }

        //Check when the user Click.
        if(Input.GetButtonDown("Fire1"))
        {
            CreateItem();
        }
        //Check when the user press H key.
        if(Input.GetKeyDown(KeyCode.H))
        {//Do the effect "BroadCast Alert" to the minimap.
            MiniMap.DoHitEffect();
        }
    }

    /// <summary>
    /// Create a new Item in the minimap.
    /// </summary>
    void CreateItem()
    { 
        // Puts a marker at the first collider under the mouse; a click that hits nothing creates
        // no item.
        Ray R = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit Hit;
        if(Physics.Raycast(R, out Hit))
        {
            Debug.DrawLine(R.origin, Hit.point, Color.red);
            //Make a new item information.
            bl_MMItemInfo info = new bl_MMItemInfo(Hit.point);
            //Send the item to the minimap, so will instance and setup it.
            MiniMap.CreateNewItem(info);
        }

    }
}
