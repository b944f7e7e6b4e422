/*
 * Keeps a 20-card level carousel. Awake collects lvl_container's children by index, and right
 * advances level_no and shifts the current card and its two neighbours through
 * LevelDetail.MoveToHigher. Indices 0 to 19 are used, so the container needs at least 20 children.
 */
using UnityEngine;

public class MyLevelSelection : MonoBehaviour {

    public GameObject lvl_container;
    public GameObject[] levels_images;
    public int level_no;
    public float first = 0.0f, second = -271.0f, third = 270.0f;

    void Awake()
    {
        // Entry i is child i, so the fill order does not matter.
        levels_images = new GameObject[lvl_container.transform.childCount];
        for (int i = levels_images.Length - 1; i >= 0; i--)
        {
            levels_images[i] = lvl_container.transform.GetChild(i).gameObject;
        }
    }

    public void right()
    {
        Debug.Log("Sam");
        level_no++;
        rotateImagesToHigher(level_no);
    }

    public void left()
    {
        level_no--;
    }

    public void rotateImagesToHigher(int val)
    {

        // Wraps the index over 20 levels: 20 becomes 0, -1 becomes 19; level_no wraps with it.
        if(val>19)
        {
            val = 0;
        } else if(val<0)
        {
            val = 19;
        }
        level_no = val;

        // Example: val 5 moves cards 5, 6 and 4, while val 19 moves cards 19, 0 and 18.
        levels_images[val].GetComponent<LevelDetail>().MoveToHigher(val);
        if(val==19)
        {
            levels_images[0].GetComponent<LevelDetail>().MoveToHigher(0);
            levels_images[18].GetComponent<LevelDetail>().MoveToHigher(18);
        }
        else if(val==0)
        {
            levels_images[19].GetComponent<LevelDetail>().MoveToHigher(19);
            levels_images[1].GetComponent<LevelDetail>().MoveToHigher(1);
        }else{
            // Neighbours are indexed from val; the end cards 0 and 19 take their neighbours
            // across the wrap above.
            levels_images[val + 1].GetComponent<LevelDetail>().MoveToHigher(val);
            levels_images[val - 1].GetComponent<LevelDetail>().MoveToHigher(val);
        }
    }
}
