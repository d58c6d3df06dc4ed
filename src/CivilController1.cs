/*
 * Moves this object toward MoveToW each frame once CivMove has been called, which Start does, and
 * stops within Distance of it, then calls cammm. Start also resets Time.timeScale to 1.
 */
using UnityEngine;

public class CivilController1 : MonoBehaviour
{
    public static CivilController1 inst;
    bool MoveTowords = false;
    public float speed;
    public int Distance;
    public Transform MoveToW;
    public GameObject chick;
    Animator anim;
    public GameObject fire;
    public GameObject mislee;
    public GameObject cam;
    public GameObject heli;
    public GameObject cf;
    public GameObject helicam;

    // Start is called before the first frame update
    void Awake()
    {


    }
    void Start()
    {
        // Time.deltaTime is scaled by timeScale, so the movement below advances only while
        // timeScale is not zero.
        Time.timeScale = 1;
        if (!inst)
        {
            
        }
        CivMove();
    }
     
    // Update is called once per frame
    void Update()
    {

        if (MoveTowords)
        {
            // MoveTowards never overshoots: with speed 5 at 0.02 s per frame a step is at most 0.1
            // units, landing exactly on the target when closer.
            transform.position = Vector3.MoveTowards(transform.position, MoveToW.position, Time.deltaTime * speed);
            if (Vector3.Distance(this.transform.position, MoveToW.position) <= Distance)
            {
                // Clearing the flag first makes cammm run once per CivMove call.
                MoveTowords = false;
                cammm();
            }
        }
    }
    public void CivMove()
    {
        MoveTowords = true;
    }
    public void cammm()
    {
        
    }

}
