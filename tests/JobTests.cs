/*
 * Xunit tests that wire each job's objects by hand, drive them with Host.Frame, button and message
 * calls, and check the texts, panels, PlayerPrefs, timeScale and scene names they leave. Shop and
 * Manager build a Gun_Selection or a GameManager with every field it reads, and the constructor
 * resets the static engine state that all tests share.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests run one at a time: the engine's state is static.
public class JobTests
{
    /// <summary>
    /// Runs before each test: the scene load destroys the last test's objects so Host.Frame reaches
    /// only this one's, and prefs, timeScale and audio pause go back to their defaults.
    /// </summary>
    public JobTests()
    {
        SceneManager.LoadScene("Gameplayy");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
    }

    static GameObject Obj(bool active)
    {
        GameObject g = new GameObject("object");
        g.SetActive(active);
        return g;
    }

    static T Add<T>() where T : Component, new()
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    /// <summary>
    /// Gun i has 30 + i bullets, 10i damage and price 100i, so gun 0 is free and shows Un Locked;
    /// the closing frame runs Start, since Awake ran before these fields were set.
    /// </summary>
    static Gun_Selection Shop()
    {
        Gun_Selection shop = Add<Gun_Selection>();
        shop.guns = new GameObject[3];
        for (int i = 0; i < shop.guns.Length; i++)
        {
            shop.guns[i] = Obj(true);
            Guns_Specification spec = shop.guns[i].AddComponent<Guns_Specification>();
            spec.bullets = 30 + i;
            spec.reloadTime = 1.5f;
            spec.damage = 10 * i;
            spec.price = 100 * i;
        }
        shop.bullet = Add<Text>();
        shop.reloadTime = Add<Text>();
        shop.damage = Add<Text>();
        shop.price = Add<Text>();
        shop.total_cash = Add<Text>();
        shop.nextBtn = Add<Button>();
        shop.noCashDialogue = Obj(false);
        shop.loadinggg = Obj(false);
        Host.Frame(1);
        return shop;
    }

    /// <summary>
    /// Wires every field GameManager reads but runs no frame, so its Start waits for the test's
    /// first Host.Frame; spawn i is at (i, 0, 5), turned 90i degrees about y.
    /// </summary>
    static GameManager Manager()
    {
        GameManager gm = Add<GameManager>();
        gm.Levels = new GameObject[] { Obj(false), Obj(false) };
        gm.currentpositions = new Transform[2];
        for (int i = 0; i < gm.currentpositions.Length; i++)
        {
            gm.currentpositions[i] = Obj(true).transform;
            gm.currentpositions[i].position = new Vector3(i, 0, 5);
            gm.currentpositions[i].rotation = Quaternion.Euler(0, 90 * i, 0);
        }
        gm.objective = new string[] { "Find the car", "Clear the base" };
        gm.objtext = Add<Text>();
        gm.Player = Obj(true);
        gm.controlfreak = Obj(true);
        gm.minimap = Obj(true);
        gm.ObjMenu = Obj(true);
        gm.levevcompletee = Obj(false);
        gm.levelfaile = Obj(false);
        gm.pausepanel = Obj(false);
        gm.victorylevelcomp = Obj(false);
        return gm;
    }

    [Fact]
    public void ShopBuysAGunWithSavedCashAndGoesOnToPlay()
    {
        Gun_Selection shop = Shop();
        shop.Button_Click("right");
        Assert.Equal("100", shop.price.text);
        Assert.False(shop.nextBtn.interactable);
        // Six getcoins calls cover the 100 price, leaving the 20 the cash text shows after the
        // next frame.
        for (int i = 0; i < 6; i++) shop.getcoins();
        shop.UnLock_Gun();
        Host.Frame(1);
        Assert.Equal("20", shop.total_cash.text);
        Assert.Equal(1, PlayerPrefs.GetInt("gun1"));
        Assert.Equal("Un Locked", shop.price.text);
        Assert.True(shop.nextBtn.interactable);
        shop.Button_Click("next");
        Assert.Equal("Gameplayy", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShopBrowsingWrapsAroundAndShowsEachGunsSpecs()
    {
        Gun_Selection shop = Shop();
        Assert.Equal("Un Locked", shop.price.text);
        Assert.True(shop.nextBtn.interactable);
        // Left from gun 0 wraps to gun 2: 30 + 2 bullets, damage 20, price 200.
        shop.Button_Click("left");
        Assert.True(shop.guns[2].activeSelf);
        Assert.False(shop.guns[0].activeSelf);
        Assert.Equal("32", shop.bullet.text);
        Assert.Equal("1.5 Sec", shop.reloadTime.text);
        Assert.Equal("20", shop.damage.text);
        Assert.Equal("200", shop.price.text);
        shop.Button_Click("right");
        Assert.True(shop.guns[0].activeSelf);
        shop.Button_Click("back");
        Assert.Equal("Mainmenuu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShopSellsNothingWithoutCashOrTwice()
    {
        Gun_Selection shop = Shop();
        PlayerPrefs.SetInt("Total_Cash", 99);
        shop.Button_Click("right");
        shop.UnLock_Gun();
        Assert.True(shop.noCashDialogue.activeSelf);
        Assert.Equal(99, PlayerPrefs.GetInt("Total_Cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("gun1"));
        shop.noCashHide();
        Assert.False(shop.noCashDialogue.activeSelf);
        // With gun1 already saved, UnLock_Gun neither opens the dialogue nor charges, although 99
        // is still short of the price.
        PlayerPrefs.SetInt("gun1", 1);
        shop.UnLock_Gun();
        Assert.False(shop.noCashDialogue.activeSelf);
        Assert.Equal(99, PlayerPrefs.GetInt("Total_Cash"));
    }

    [Fact]
    public void SavedGunsAreOwnedInPlay()
    {
        // Each gunN key of 1 marks wapons[N] owned, so only index 1 is.
        PlayerPrefs.SetInt("gun1", 1);
        Unlok_Wepons unlock = Add<Unlok_Wepons>();
        unlock.wapons = new GameObject[] { Obj(true), Obj(true) };
        foreach (GameObject w in unlock.wapons) w.AddComponent<WeaponBehavior>();
        Host.Frame(1);
        Assert.False(unlock.wapons[0].GetComponent<WeaponBehavior>().haveWeapon);
        Assert.True(unlock.wapons[1].GetComponent<WeaponBehavior>().haveWeapon);
    }

    [Fact]
    public void LevelStartsAtTheSavedSpawnPoint()
    {
        // Spawn1 sits at (1, 0, 5) turned 90 degrees, so the position and rotation checks tell it
        // from spawn0.
        PlayerPrefs.SetInt("LevelIndex", 1);
        GameManager gm = Manager();
        Host.Frame(1);
        Assert.Equal(gm.currentpositions[1].position, gm.Player.transform.position);
        Assert.Equal(gm.currentpositions[1].rotation, gm.Player.transform.rotation);
        Assert.True(gm.Levels[1].activeSelf);
        Assert.False(gm.Levels[0].activeSelf);
    }

    [Fact]
    public void ObjectiveTypesOutWhileTimeStandsStill()
    {
        PlayerPrefs.SetInt("LevelIndex", 1);
        GameManager gm = Manager();
        // The first 0.1 s frame types only the C of Clear the base and stops time; the 14
        // characters are done within 20 more frames.
        Host.Frame(0.1f);
        Assert.Equal("C", gm.objtext.text);
        Assert.Equal(0, Time.timeScale);
        for (int i = 0; i < 20; i++) Host.Frame(0.1f);
        Assert.Equal("Clear the base", gm.objtext.text);
        gm.Okkobj();
        Assert.Equal(1, Time.timeScale);
        Assert.False(gm.ObjMenu.activeSelf);
    }

    [Fact]
    public void LevelCompletesWhenTheLastEnemyDies()
    {
        GameManager gm = Manager();
        EnemyCounterScripts counter = Add<EnemyCounterScripts>();
        // Levels[0] is the one Start switches on here, LevelIndex never having been saved, so the
        // counter under it gets frames.
        counter.transform.SetParent(gm.Levels[0].transform);
        GameObject enemy = Obj(true);
        enemy.transform.SetParent(counter.transform);
        Host.Frame(1);
        Assert.False(gm.levevcompletee.activeSelf);
        // Destroy detaches the enemy at once, so the counter has no children left; completion
        // shows only after two further frames.
        Object.Destroy(enemy);
        Host.Frame(1);
        Host.Frame(1);
        Assert.True(gm.levevcompletee.activeSelf);
        Assert.True(gm.victorylevelcomp.activeSelf);
        Assert.False(gm.controlfreak.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // From a starting cash of 0 a win leaves 500, and MaxPlayed rises from 0 to 1 since level
        // 0 was the furthest.
        Assert.Equal(500, PlayerPrefs.GetInt("Total_Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("MaxPlayed"));
    }

    [Fact]
    public void LevelCompleteRaisesMaxPlayedOnlyOnTheFurthestLevelBelow18()
    {
        GameManager gm = Manager();
        PlayerPrefs.SetInt("MaxPlayed", 3);
        // Level 0 with MaxPlayed 3 is not the furthest level, and level 18 is not below 18, so
        // both calls leave MaxPlayed as it was.
        gm.levelcomplete();
        Assert.Equal(3, PlayerPrefs.GetInt("MaxPlayed"));
        PlayerPrefs.SetInt("LevelIndex", 18);
        PlayerPrefs.SetInt("MaxPlayed", 18);
        gm.levelcomplete();
        Assert.Equal(18, PlayerPrefs.GetInt("MaxPlayed"));
    }

    [Fact]
    public void FleshEnteringTheTriggerFailsTheLevel()
    {
        GameManager gm = Manager();
        FleshTriggerZone zone = Add<FleshTriggerZone>();
        Collider other = Add<Collider>();
        // The collider's own object is still Untagged, so the zone ignores it.
        zone.gameObject.SendMessage("OnTriggerEnter", other);
        Assert.False(gm.levelfaile.activeSelf);
        Assert.Equal(1, Time.timeScale);
        other.gameObject.tag = "Flesh";
        zone.gameObject.SendMessage("OnTriggerEnter", other);
        Assert.True(gm.levelfaile.activeSelf);
        Assert.False(gm.controlfreak.activeSelf);
        Assert.False(gm.minimap.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void InGameButtonsPauseResumeAndChangeScene()
    {
        GameManager gm = Manager();
        gm.menugame("Pause");
        Assert.True(gm.pausepanel.activeSelf);
        Assert.False(gm.controlfreak.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        gm.menugame("Resume");
        Assert.False(gm.pausepanel.activeSelf);
        Assert.True(gm.controlfreak.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        gm.menugame("Ok");
        Assert.False(gm.ObjMenu.activeSelf);
        // Restart reloads Gameplayy, destroying gm, so gm converts to false; the calls after it
        // still work, since the stub's destruction only marks the script.
        gm.menugame("Restart");
        Assert.Equal("Gameplayy", SceneManager.GetActiveScene().name);
        Assert.False(gm);
        // Next and Menu also set the static GameManager.next, Next to true and Menu to false; Menu
        // loads build index 0.
        gm.menugame("Next");
        Assert.Equal("Mainmenuu", SceneManager.GetActiveScene().name);
        Assert.True(GameManager.next);
        gm.menugame("Menu");
        Assert.Equal("0", SceneManager.GetActiveScene().name);
        Assert.False(GameManager.next);
        gm.newscene();
        Assert.Equal("msgscene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CutsceneHandsControlsBackAfter15SecondsOrWhenSkipped()
    {
        cutscn[] cuts = new cutscn[2];
        for (int i = 0; i < cuts.Length; i++)
        {
            cuts[i] = Add<cutscn>();
            cuts[i].cam = Obj(true);
            cuts[i].butn = Obj(false);
            cuts[i].cf = Obj(true);
        }
        // This frame only starts the cutscenes; the 15 s are counted over the frames after it, so
        // 14 more leave cuts[0] running and the 15th ends it.
        Host.Frame(1);
        Assert.True(cuts[0].butn.activeSelf);
        Assert.False(cuts[0].cf.activeSelf);
        cuts[1].offcam();
        Assert.False(cuts[1].cam.activeSelf);
        Assert.False(cuts[1].butn.activeSelf);
        Assert.True(cuts[1].cf.activeSelf);
        for (int i = 0; i < 14; i++) Host.Frame(1);
        Assert.True(cuts[0].cam.activeSelf);
        Host.Frame(1);
        Assert.False(cuts[0].cam.activeSelf);
        Assert.False(cuts[0].butn.activeSelf);
        Assert.True(cuts[0].cf.activeSelf);
    }

    [Fact]
    public void CivilianWalksToItsTargetAndStopsWithinDistance()
    {
        CivilController1 civ = Add<CivilController1>();
        civ.speed = 2;
        civ.Distance = 3;
        civ.MoveToW = Obj(true).transform;
        civ.MoveToW.position = new Vector3(0, 0, 10);
        // Each 1 s frame moves 2 along z; from 6 the target is 4 away, more than Distance 3, so
        // one more step reaches 8, within 3, and it stops there.
        Host.Frame(1);
        Assert.Equal(2, civ.transform.position.z, 3);
        for (int i = 0; i < 10; i++) Host.Frame(1);
        Assert.Equal(8, civ.transform.position.z, 3);
    }

    [Fact]
    public void PropTurnsByItsSpeedEachFrame()
    {
        AutoRotate prop = Add<AutoRotate>();
        prop.rotationSpeed = new Vector3(0, 10, 0);
        // Frames of 0.5 s and 2 s give 20 degrees at speed 10, so the turn is per frame; scaled by
        // time it would be 25.
        Host.Frame(0.5f);
        Host.Frame(2);
        Assert.Equal(Quaternion.Euler(0, 20, 0).y, prop.transform.rotation.y, 4);
    }
}
