/*
 * Switches an enemy between car and robot forms. Each switch shows an animated robot model and
 * swaps parenting so the hidden form rides inside the visible one. After 1.8 seconds the target
 * form appears behind a one-second fade. The static isrobot flag is shared by all instances and
 * read by EnemyAI.
 */
using UnityEngine;

public class EnemyTranformation : MonoBehaviour
{
    public GameObject enemycar;
    public GameObject enemyrobot;
    public GameObject AnimEnemyRobot;
    public Animator anim;
    public GameObject fadeobj;
    public GameObject Mainparent;
    /// <summary>
    /// Static, so one enemy changing form affects walk animation for every EnemyAI.
    /// </summary>
    public static bool isrobot = true;
    void Start()
    {
        enemycar.SetActive(false);
        AnimEnemyRobot.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, even while hidden, so the animated model already matches the robot's
        // pose when a switch starts.
        AnimEnemyRobot.transform.position = enemyrobot.transform.position;
        AnimEnemyRobot.transform.rotation = enemyrobot.transform.rotation;
    }
    public void transformrobot_tocar()
    {
        // Set false at the start of a switch and set true again only in waited1, so it reads false
        // during both transitions.
        isrobot = false;
        AnimEnemyRobot.SetActive(true);
        enemyrobot.SetActive(false);
        anim.SetBool("isrobot", true);
        enemycar.transform.SetParent(Mainparent.transform);
        // Child 6 of the car is the mount that carries the hidden robot along.
        enemyrobot.transform.SetParent(enemycar.transform.GetChild(6));
        Invoke("waited", 1.8f);
    }
    public void transformcar_toRobot()
    {
        AnimEnemyRobot.SetActive(true);
        enemycar.SetActive(false);
        anim.SetBool("isrobot", false);
        enemyrobot.transform.SetParent(null);
        enemycar.transform.SetParent(enemyrobot.transform.GetChild(6));
        Invoke("waited1", 1.8f);
    }
    public void waited()
    {
        AnimEnemyRobot.SetActive(false);
        fadeobj.SetActive(true);
        Invoke("waiteforFade", 1.0f);

        enemycar.SetActive(true);
    }
    public void waited1()
    {
        AnimEnemyRobot.SetActive(false);
        fadeobj.SetActive(true);
        Invoke("waiteforFade", 1.0f);
        enemyrobot.SetActive(true);
        isrobot = true;
    }
    public void waiteforFade()
    {
        fadeobj.SetActive(false);
    }
}
