// The start: does Unity's part for the scripts in src/. It builds the objects that the shop and
// gameplay scenes would hold, runs frames, presses the buttons and prints what each job did.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Set by Gameplay, which runs only if a load left Gameplayy active; starting at null lets later
// lines use them as definitely assigned.
GameManager gm = null;
GameObject[] enemies = null;
FleshTriggerZone zone = null;
CivilController1 civ = null;
cutscn cut = null;
AutoRotate prop = null;
Unlok_Wepons unlock = null;

// The weapon shop scene.
Gun_Selection shop = Obj("shop", true).AddComponent<Gun_Selection>();
shop.guns = new GameObject[3];
for (int i = 0; i < shop.guns.Length; i++)
{
    shop.guns[i] = Obj("gun" + i, true);
    Guns_Specification spec = shop.guns[i].AddComponent<Guns_Specification>();
    spec.bullets = 30;
    spec.reloadTime = 2;
    // Gun i costs 150i, so gun 0 is free and gun 1, bought below, costs 150.
    spec.damage = 20 + 10 * i;
    spec.price = 150 * i;
}
shop.bullet = Obj("bullet", true).AddComponent<Text>();
shop.reloadTime = Obj("reloadTime", true).AddComponent<Text>();
shop.damage = Obj("damage", true).AddComponent<Text>();
shop.price = Obj("price", true).AddComponent<Text>();
shop.total_cash = Obj("total_cash", true).AddComponent<Text>();
shop.nextBtn = Obj("next", true).AddComponent<Button>();
shop.noCashDialogue = Obj("noCash", false);
shop.loadinggg = Obj("loading", false);
// Awake already ran inside each AddComponent, before these fields were set; this frame gives the
// shop its Start with them in place.
Host.Frame(0.02f);
// Left from gun 0 wraps to gun 2, and two rights return through gun 0 to gun 1: 30 bullets, damage
// 30, price 150.
shop.Button_Click("left");
shop.Button_Click("right");
shop.Button_Click("right");
Debug.Log("Shop: gun 1 has " + shop.bullet.text + " bullets, reloads in " + shop.reloadTime.text + ", damage " + shop.damage.text + ", price " + shop.price.text);
// Total_Cash was never saved, so it reads 0, short of 150, and the no-cash dialogue opens instead
// of a sale.
shop.UnLock_Gun();
Debug.Log("Shop: too little cash, no-cash dialogue open: " + shop.noCashDialogue.activeSelf);
shop.noCashHide();
while (PlayerPrefs.GetInt("Total_Cash") < 150) shop.getcoins();
shop.UnLock_Gun();
Host.Frame(0.02f);
Debug.Log("Shop: bought gun 1, cash " + shop.total_cash.text + ", price " + shop.price.text + ", Next enabled: " + shop.nextBtn.interactable);
// LevelIndex 1 makes GameManager place the player on spawn1 and switch on level1.
PlayerPrefs.SetInt("MaxPlayed", 1);
PlayerPrefs.SetInt("LevelIndex", 1);
shop.Button_Click("next");

// The gameplay scene, at level 1 as a level menu saved it.
if (SceneManager.GetActiveScene().name == "Gameplayy") Gameplay();
// The player lands on spawn1, (40, 0, 12), turned by Euler(0, 90, 0), which prints as (0.00000,
// 0.70711, 0.00000, 0.70711).
Host.Frame(0.1f);
Debug.Log("Player stands at " + gm.Player.transform.position + " turned " + gm.Player.transform.rotation);
for (int i = 0; i < unlock.wapons.Length; i++) Debug.Log("Weapon " + i + " owned: " + unlock.wapons[i].GetComponent<WeaponBehavior>().haveWeapon);
while (gm.objtext.text != gm.objective[GameManager.LevelIndex]) Host.Frame(0.1f);
// Typing finishes while timeScale stays 0; Okkobj below sets it back to 1 and hides the objective
// menu.
Debug.Log("Objective typed while time stands still (timeScale " + Time.timeScale + "): " + gm.objtext.text);
gm.Okkobj();
// The cutscene ends on the 15th second-long frame after its start, so fifteen reach it even if the
// earlier frames, mostly at timeScale 0, counted for nothing.
for (int s = 0; s < 15; s++) Host.Frame(1);
Debug.Log("After 15 s the cutscene is over: camera " + cut.cam.activeSelf + ", skip button " + cut.butn.activeSelf + ", controls " + gm.controlfreak.activeSelf);
Debug.Log("Civilian stopped at " + civ.transform.position + " near " + civ.MoveToW.position);
// The turn is 5 degrees per frame, not per second, so each frame so far added 5 whatever its
// length.
Debug.Log("Prop, turning 5 degrees a frame, is at rotation " + prop.transform.rotation);

gm.menugame("Pause");
Debug.Log("Paused: panel " + gm.pausepanel.activeSelf + ", timeScale " + Time.timeScale);
gm.menugame("Resume");
Debug.Log("Resumed: panel " + gm.pausepanel.activeSelf + ", timeScale " + Time.timeScale);
foreach (GameObject enemy in enemies)
{
    Object.Destroy(enemy);
    Host.Frame(0.1f);
    Debug.Log("An enemy dies; level complete: " + gm.levevcompletee.activeSelf);
}
// By the level-complete tests, MaxPlayed goes up by one only on the furthest level played and
// below 18; level 1 with MaxPlayed 1 is such a level.
Debug.Log("Cash " + PlayerPrefs.GetInt("Total_Cash") + ", MaxPlayed " + PlayerPrefs.GetInt("MaxPlayed"));

gm.menugame("Restart");
if (SceneManager.GetActiveScene().name == "Gameplayy") Gameplay();
Host.Frame(0.1f);
GameObject flesh = Obj("flesh", true);
flesh.tag = "Flesh";
// Only a collider whose object is tagged Flesh fails the level; an untagged one is ignored.
zone.gameObject.SendMessage("OnTriggerEnter", flesh.AddComponent<Collider>());
Debug.Log("Level failed: panel " + gm.levelfaile.activeSelf + ", audio paused " + AudioListener.pause);

gm.menugame("Menu");
Debug.Log("Menu: scene " + SceneManager.GetActiveScene().name + " loaded");

GameObject Obj(string name, bool active)
{
    GameObject g = new GameObject(name);
    g.SetActive(active);
    return g;
}

void Gameplay()
{
    Obj("ads", true).AddComponent<Adscaller>();
    civ = Obj("civilian", true).AddComponent<CivilController1>();
    civ.speed = 2;
    civ.Distance = 3;
    civ.MoveToW = Obj("target", true).transform;
    civ.MoveToW.position = new Vector3(0, 0, 20);
    cut = Obj("cutscene", true).AddComponent<cutscn>();
    cut.cam = Obj("cutcam", true);
    cut.butn = Obj("skip", false);
    prop = Obj("prop", true).AddComponent<AutoRotate>();
    prop.rotationSpeed = new Vector3(0, 5, 0);
    gm = Obj("GameManager", true).AddComponent<GameManager>();
    gm.Levels = new GameObject[] { Obj("level0", false), Obj("level1", false) };
    gm.currentpositions = new Transform[] { Obj("spawn0", true).transform, Obj("spawn1", true).transform };
    gm.currentpositions[1].position = new Vector3(40, 0, 12);
    gm.currentpositions[1].rotation = Quaternion.Euler(0, 90, 0);
    gm.objective = new string[] { "Reach the gate", "Clear the base" };
    gm.objtext = Obj("objtext", true).AddComponent<Text>();
    gm.Player = Obj("Player", true);
    // One object for both: the cutscene switches these controls off while it plays, and
    // GameManager hides them on pause, fail and completion.
    gm.controlfreak = cut.cf = Obj("controls", true);
    gm.minimap = Obj("minimap", true);
    gm.ObjMenu = Obj("ObjMenu", true);
    gm.levevcompletee = Obj("complete", false);
    gm.levelfaile = Obj("fail", false);
    gm.pausepanel = Obj("pause", false);
    gm.victorylevelcomp = Obj("victory", false);
    unlock = Obj("weapons", true).AddComponent<Unlok_Wepons>();
    unlock.wapons = new GameObject[3];
    for (int i = 0; i < unlock.wapons.Length; i++) (unlock.wapons[i] = Obj("weapon" + i, true)).AddComponent<WeaponBehavior>();
    GameObject parent = Obj("enemies", true);
    parent.AddComponent<EnemyCounterScripts>();
    // Level1 starts inactive, so the counter under it gets no frames until GameManager activates
    // that level.
    parent.transform.SetParent(gm.Levels[1].transform);
    enemies = new GameObject[] { Obj("enemy0", true), Obj("enemy1", true) };
    foreach (GameObject enemy in enemies) enemy.transform.SetParent(parent.transform);
    zone = Obj("zone", true).AddComponent<FleshTriggerZone>();
}
