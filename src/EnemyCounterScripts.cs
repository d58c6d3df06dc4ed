using UnityEngine;

/// <summary>
/// Treats every child of this object as a living enemy; the level completes when none remain.
/// </summary>
public class EnemyCounterScripts : MonoBehaviour
{
    int i;
    bool iscomp;

    int AliveEnemies = 1;

    // Start is called before the first frame update
    void Start()
    {
        iscomp = false;
    }

    // Update is called once per frame
    void Update()
    {


        // Runs every frame, so levelcomplete is called again each frame after the last child is
        // gone.
        AliveEnemies = transform.GetChildCount();

        if (AliveEnemies == 0)
        {
            GameManager.Instance.levelcomplete();
            iscomp = true;
        }
        else
        {

        }


    }
}
