/*
 * Sets up and ends a gameplay level. Awake keeps the first instance in the static Instance. Start
 * reads the saved LevelIndex from PlayerPrefs, uses it to place Player at the matching spawn
 * transform and enable the matching level object, then types out that level's objective while time
 * is frozen. levelcomplete and levelfail show their panels and freeze time, and menugame
 * dispatches UI button names. Levels, currentpositions and objective are all indexed by the same
 * LevelIndex, so they must line up entry for entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject[] Levels;
	public static int CurrentLevel;
    public GameObject controlfreak, minimap, headshotimg;
    public Text Total_Cash;
    public GameObject levelcompsound;
    public GameObject health, amoo;
    public bool CompleteFlag;
    public GameObject Player;
    public int[] oldcount;

    public GameObject levevcompletee;
    public GameObject levelfaile;
    public GameObject pausepanel;

    public static bool next;

    public string[] objective;
    public Text objtext;
    public GameObject ObjMenu;

    public static int LevelIndex;

    public GameObject CompletePanel;
    public Text Enemucount;
    public bool isfailed;
    public Transform[] currentpositions;
    public Text total_cash;
    public GameObject loading;
    public GameObject ammo;

    public static GameManager Instance;

    public GameObject victorylevelcomp;

    int index;
	void Awake () {
        if (!Instance)
        {
            // Only the first GameManager to wake becomes Instance, and static callers such as the
            // enemy counter reach only that one.
            Instance = this;
        }
	}

    void Start()
    {

        // GetInt returns 0 for a missing key, so a first run starts at level 0.
        LevelIndex = PlayerPrefs.GetInt("LevelIndex");
        Player.transform.position = currentpositions[LevelIndex].position;
        Player.transform.rotation = currentpositions[LevelIndex].rotation;

        Levels[LevelIndex].SetActive(true);
        StartCoroutine(setobjective(objective[LevelIndex]));
    }

  
    // Update is called once per frame
    void Update () {
        
    }
    IEnumerator setobjective(string str)
    {
        objtext.text = string.Empty;
        // Time stays frozen until Okkobj restores it. WaitForSecondsRealtime keeps the typing
        // going at timeScale 0; a 30-character objective takes 3 seconds.
        Time.timeScale = 0;
        for (int i = 0; i<str.Length; i++)
        {
            objtext.text = objtext.text + str[i];
            yield return new WaitForSecondsRealtime(0.1f);
        }
    }

    public void levelcomplete()
    {

      
        levevcompletee.SetActive(true);
        controlfreak.SetActive(false);
        Time.timeScale = 0;

        // CompleteFlag limits the 500 cash reward to one payout per scene load, even though the
        // enemy counter calls this every frame once no enemies remain.
        if (!CompleteFlag)
        {
            PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + 500);
            CompleteFlag = true;
            StartCoroutine(levelcomp());
        }

        // Progress advances only when the level just played is the furthest unlocked one and below
        // 18. For example, LevelIndex 3 with MaxPlayed 3 raises MaxPlayed to 4, after which the
        // two differ and repeat calls add nothing.
        if (PlayerPrefs.GetInt("LevelIndex") == PlayerPrefs.GetInt("MaxPlayed") && PlayerPrefs.GetInt("LevelIndex") < 18)
        {
            PlayerPrefs.SetInt("MaxPlayed", PlayerPrefs.GetInt("MaxPlayed") + 1);
         }

    }

    public void Okkobj()
    {
        Time.timeScale = 1;
        ObjMenu.SetActive(false);

    }
 
    public void menugame(string btn)
    {
        if (btn == "Menu")
        {
            // timeScale and AudioListener.pause are global and outlive scene loads, so they are
            // reset here or the menu would start frozen and silent.
            SceneManager.LoadScene(0);
            Time.timeScale = 1;
            AudioListener.pause = false;
            next = false;

        }
        if (btn == "Next")
        {
            
                Time.timeScale = 1;
                AudioListener.pause = false;
                SceneManager.LoadScene("Mainmenuu");
                // next is static, so it outlives the scene load and marks that the menu was
                // reached through Next.
                next = true;


          


        }

        // Pausing freezes time, hides the controls and mutes audio; Resume undoes each of these.
        if (btn == "Pause")
        {
            Time.timeScale = 0;
            pausepanel.SetActive(true);
            controlfreak.SetActive(false);
            AudioListener.pause = true;

            // The ad caller is checked for null before use because its instance may not exist.
            if (Adscaller.instance != null)
            {
                Adscaller.instance.on_pause_AD();
            }
        }

        if (btn == "Restart")
        {
            
            // Reloading the active scene reruns Start, which reads the same saved LevelIndex and
            // so restarts the same level.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            Time.timeScale = 1;
            AudioListener.pause = false;
            controlfreak.SetActive(true);


        }
        if (btn == "Resume")
        {
            Time.timeScale = 1;
            pausepanel.SetActive(false);
            controlfreak.SetActive(true);
            AudioListener.pause = false;
        }
        if(btn == "Ok")
        {
            Debug.Log("press");
            ObjMenu.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike completion, failing also hides the minimap and pauses audio, and it grants no cash or
    /// progress.
    /// </summary>
    public void levelfail()
    {


        levelfaile.SetActive(true);
        controlfreak.SetActive(false);
        minimap.SetActive(false);
        Time.timeScale = 0;
        AudioListener.pause = true;

        if (Adscaller.instance != null)
        {
            Adscaller.instance.on_fail_sucess_commercial_AD();
        }

    }

    public void headshot()
    {
        
    }

    public void newscene()
    {
        SceneManager.LoadScene("msgscene");

    }

    /// <summary>
    /// This uses a scaled wait, and levelcomplete sets timeScale to 0 before starting it, so the
    /// two seconds do not pass while the game stays frozen.
    /// </summary>
    IEnumerator levelcomp()
    {
        victorylevelcomp.SetActive(true);
        yield return new WaitForSeconds(2);
    }
}
