/*
 * One card of a level carousel, which sits in one of three x slots: -271, 0 and 271. MoveToHigher
 * shifts it one slot left, wrapping -271 to 271, and MoveToLower shifts it right, wrapping 271 to
 * -271. Slots are compared by exact float equality, so a card at any other x stays put, and
 * level_pos is refreshed either way.
 */
using UnityEngine;

public class LevelDetail : MonoBehaviour {

    public int level_no;
    public float level_pos;
    public float rotation;

    void Start()
    {
        // The object's name must be a number: "5" gives level_no 4, and a non-numeric name makes
        // int.Parse throw.
        level_no = int.Parse(this.gameObject.name) - 1;
        level_pos = GetComponent<RectTransform>().localPosition.x;
    }

    public void MoveToHigher(int val)
    {
        if(GetComponent<RectTransform>().localPosition.x == -271.0f){
            GetComponent<RectTransform>().localPosition = new Vector3(271.0f, 0, 0);
        } else if(GetComponent<RectTransform>().localPosition.x == 0.0f)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(-271.0f, 0, 0);
        }else if (GetComponent<RectTransform>().localPosition.x == 271.0f)
        {
            GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        level_pos = GetComponent<RectTransform>().localPosition.x;
    }

    public void MoveToLower(int val)
    {
        if (GetComponent<RectTransform>().localPosition.x == -271.0f)
        {
            GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
        else if (GetComponent<RectTransform>().localPosition.x == 0.0f)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(271.0f, 0, 0);
        }
        else if (GetComponent<RectTransform>().localPosition.x == 271.0f)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(-271.0f, 0, 0);
        }
        level_pos = GetComponent<RectTransform>().localPosition.x;
    }
}
