/*
 * Runs a gun shop screen. One entry of guns is shown at a time, left and right cycle through them
 * with wraparound, and the spec texts come from that gun's Guns_Specification. Ownership is stored
 * in PlayerPrefs as "gun" plus the index set to 1, with index 0 always treated as owned. The
 * shared Total_Cash balance pays for unlocks, and the next button is interactable only for owned
 * guns.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Gun_Selection : MonoBehaviour
{
    [Space(10), Header("Guns")] // HEADER ATTRIBUTE
    public GameObject[] guns;

    [Space(10), Header("Guns Specification")]
    public Text bullet;
    public Text reloadTime , damage , price , total_cash;

    [Space(10), Header("Others")]
    public Button nextBtn;
    public GameObject noCashDialogue;

    public GameObject loadinggg;

    /// <summary>
    /// Must stay within 0 to guns.Length - 1, since every method indexes guns with it directly.
    /// </summary>
    int gun_index; //Current Selected Gun
    // Start is called before the first frame update
    void Start()
    {
        gun_index = 0;
        Hide_All_Guns();
        guns[gun_index].SetActive(true);
        Set_Gun_Spec();
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

        // Refreshing every frame keeps the balance text current after purchases or getcoins,
        // without those methods touching the label.
        total_cash.text = PlayerPrefs.GetInt("Total_Cash").ToString();


    }

    void Hide_All_Guns() //Hide ALl Guns
    {
        foreach(GameObject gun in guns)
        {
            gun.SetActive(false);
        }
    }

    void Set_Gun_Spec() //Set Gun Specifications
    {
        bullet.text = guns[gun_index].GetComponent<Guns_Specification>().bullets.ToString();
        reloadTime.text = guns[gun_index].GetComponent<Guns_Specification>().reloadTime + " Sec";
        damage.text = guns[gun_index].GetComponent<Guns_Specification>().damage.ToString();

        // For index 2 the key is "gun2"; missing keys read as 0, so every gun except index 0
        // starts locked.
        if(PlayerPrefs.GetInt("gun" + gun_index) == 1 || gun_index == 0)
        {
            nextBtn.interactable = true; //enable Button
            price.text = "Un Locked";
        }
        else
        {
            price.text = guns[gun_index].GetComponent<Guns_Specification>().price.ToString();
            nextBtn.interactable = false; //disable Button
        }

    }

    public void UnLock_Gun() // Unlock Just One Gun
    {
        // Owned guns are skipped, so a second press never charges again.
        if(PlayerPrefs.GetInt("gun" + gun_index) != 1)
        {
            // For example, price 300 with 500 cash leaves 200 and unlocks the gun; a price equal
            // to the balance is allowed and leaves 0.
            if(guns[gun_index].GetComponent<Guns_Specification>().price <= PlayerPrefs.GetInt("Total_Cash")) // has cash
            {
                PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") - guns[gun_index].GetComponent<Guns_Specification>().price);
                PlayerPrefs.SetInt("gun" + gun_index, 1); // Unlock
                price.text = "Un Locked";
                // Rerunning Set_Gun_Spec enables the next button now that the gun is owned.
                Set_Gun_Spec();

            }
            else // No cash
            {
                noCashDialogue.SetActive(true); //Open noCash dialogue
            }
        }
    }

    public void noCashHide() // Hide No Cash Dialogue
    {
        noCashDialogue.SetActive(false);
    }

    public void Button_Click(string button) // Verify Button Click
    {
        if (button == "left")
        {
            // Wraps around: from index 0, left goes to the last gun, which is index 3 when there
            // are four guns.
            if(gun_index == 0)
            {
                gun_index = guns.Length - 1;
            }
            else
            {
                gun_index--;
            }
            Hide_All_Guns();
            guns[gun_index].SetActive(true);
            Set_Gun_Spec();


        }
        else if (button == "right")
        {
            if(gun_index == guns.Length - 1)
            {
                gun_index = 0;
            }
            else
            {
                gun_index++;
            }
            Hide_All_Guns();
            guns[gun_index].SetActive(true);
            Set_Gun_Spec();

        }
        else if (button == "next")
        {
            SceneManager.LoadScene("Gameplayy");
            loadinggg.SetActive(true);
        }
        else if (button == "back")
        {
            SceneManager.LoadScene("Mainmenuu");
        }
        else if(button == "reward")
        {
        }
    }

    public void getcoins()
    {
            // Adds 20 to the same Total_Cash key that UnLock_Gun spends and
            // GameManager.levelcomplete rewards.
            PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + 20);
    }
}
