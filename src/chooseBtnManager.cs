/*
 * Menu with four pages under this object, ChooseBtn, ShuoMing, GuanKa and PiaoDai, switched by
 * turning them on and off. Story sets story mode and the sun scene type, then loads build index 2
 * at once. noEnd sets that mode and opens GuanKa, where a scene type is picked before PiaoDai.
 * PiaoDai's toggles store trail indices and its Start button loads index 2. All settings go to the
 * shared gameManager.intance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class chooseBtnManager : MonoBehaviour
{
    Button storyBtn;
    Button noEndBtn;
    Button resumBtn;
    Button backBtn01;
    Button backBtn02;
    Button backBtn03;
    Button sunBtn;
    Button moonBtn;
    Button nightBtn;

     GameObject startBtn;
     GameObject backBtn;
     GameObject white01;
     GameObject red01;
     GameObject black01;
     GameObject white02;
     GameObject red02;
     GameObject black02;

    GameObject chooseBtn;
    GameObject shuoMing;
    GameObject guanKa;
    GameObject piaoDai;


    // Use this for initialization
    void Start()
    {
        // Buttons must be found before addListener reads these fields.
        findBtn();

        shuoMing = transform.Find("ShuoMing").gameObject;
        guanKa = transform.Find("GuanKa").gameObject;
        piaoDai = transform.Find("PiaoDai").gameObject;
        chooseBtn = transform.Find("ChooseBtn").gameObject;

        addListener();
    }

    void findBtn()
    {
        // Paths must match the hierarchy; a missing child makes Find return null and the
        // GetComponent call throw.
        storyBtn = transform.Find("ChooseBtn/Story").GetComponent<Button>();
        noEndBtn = transform.Find("ChooseBtn/noEnd").GetComponent<Button>();
        resumBtn = transform.Find("ChooseBtn/Resum").GetComponent<Button>();
        backBtn01 = transform.Find("ChooseBtn/Back").GetComponent<Button>();
        backBtn02 = transform.Find("ShuoMing/Back").GetComponent<Button>();
        backBtn03 = transform.Find("GuanKa/Back").GetComponent<Button>();
        sunBtn = transform.Find("GuanKa/sun").GetComponent<Button>();
        moonBtn = transform.Find("GuanKa/moon").GetComponent<Button>();
        nightBtn = transform.Find("GuanKa/night").GetComponent<Button>();

        startBtn = transform.Find("PiaoDai/Start").gameObject;
        backBtn = transform.Find("PiaoDai/Back").gameObject;
        // The toggle objects themselves are kept, since their handlers get the clicked object and
        // read its Toggle.
        white01 = transform.Find("PiaoDai/Color01/White/Toggle").gameObject;
        red01 = transform.Find("PiaoDai/Color01/Red/Toggle").gameObject;
        black01 = transform.Find("PiaoDai/Color01/Black/Toggle").gameObject;
        white02 = transform.Find("PiaoDai/Color02/White/Toggle").gameObject;
        red02 = transform.Find("PiaoDai/Color02/Red/Toggle").gameObject;
        black02 = transform.Find("PiaoDai/Color02/Black/Toggle").gameObject;


    }

    void addListener()
    {
        // Each handler receives the clicked GameObject; only the trail handlers use it.
        EventTriggerListener.Get(storyBtn.gameObject).onClick = story;
        EventTriggerListener.Get(noEndBtn.gameObject).onClick = noEnd;
        EventTriggerListener.Get(resumBtn.gameObject).onClick = resum;
        EventTriggerListener.Get(backBtn01.gameObject).onClick = back01;
        EventTriggerListener.Get(backBtn02.gameObject).onClick = back02;

        EventTriggerListener.Get(sunBtn.gameObject).onClick = sun;
        EventTriggerListener.Get(moonBtn.gameObject).onClick = moon;
        EventTriggerListener.Get(nightBtn.gameObject).onClick = night;
        EventTriggerListener.Get(backBtn03.gameObject).onClick = back03;

        EventTriggerListener.Get(startBtn).onClick = start;
        EventTriggerListener.Get(backBtn).onClick = back;
        EventTriggerListener.Get(white01).onClick = whiteTrail01;
        EventTriggerListener.Get(white02).onClick = whiteTrail02;

        EventTriggerListener.Get(red01).onClick = redTrail01;
        EventTriggerListener.Get(red02).onClick = redTrail02;

        EventTriggerListener.Get(black01).onClick = blackTrail01;
        EventTriggerListener.Get(black02).onClick = blackTrail02;

    }

    /// <summary>
    /// 游玩按钮时间
    /// </summary>
    /// <param name="go"></param>
    void story(GameObject go)
    {
        // Resets the scene type to sun, so story starts from sun whatever was picked before; this
        // path does not visit the trail choices on PiaoDai.
        gameManager.intance.GameType = gameType.story;
        gameManager.intance.NowSceneType = sceneType.sun;
        SceneManager.LoadSceneAsync(2);

    }

    void noEnd(GameObject go)
    {
        // Only the mode is set here; the scene type comes from the GuanKa buttons.
        gameManager.intance.GameType = gameType.noEnd;
        chooseBtn.SetActive(false);
        guanKa.SetActive(true);


    }
    void resum(GameObject go)
    {
        chooseBtn.SetActive(false);
        shuoMing.SetActive(true);

    }
    void back01(GameObject go)
    {
        // Leaves the menu for build index 0.
        SceneManager.LoadScene(0);
    }

    void back02(GameObject go)
    {
        chooseBtn.SetActive(true);
        shuoMing.SetActive(false);
    }

    //第二页的按钮事件
    void sun(GameObject go)
    {
        // Each stage button stores its scene type, then GuanKa gives way to PiaoDai.
        gameManager.intance.NowSceneType = sceneType.sun;
        guanKa.SetActive(false);
        piaoDai.SetActive(true);
    }

    void moon(GameObject go)
    {
        gameManager.intance.NowSceneType = sceneType.moon;
        guanKa.SetActive(false);
        piaoDai.SetActive(true);
    }

    void night(GameObject go)
    {
        gameManager.intance.NowSceneType = sceneType.night;
        guanKa.SetActive(false);
        piaoDai.SetActive(true);
    }

    void back03(GameObject go)
    {
        chooseBtn.SetActive(true);
        guanKa.SetActive(false);

    }

    //第三页的按钮事件

    void start(GameObject go)
    {
        // Loads synchronously, unlike story, and keeps the mode and scene type already stored.
        SceneManager.LoadScene(2);
    }

    void back(GameObject go)
    {
        // Returns to stage choice; the stored scene type stays until another one is picked.
        piaoDai.SetActive(false);
        guanKa.SetActive(true);

    }

    void whiteTrail01(GameObject go)
    {
        // Forces the clicked toggle on. Black stores 0, red 1 and white 2, in firstTrail for the
        // Color01 row and in secondTrail for Color02.
        go.GetComponent<Toggle>().isOn = true;
        gameManager.intance.firstTrail = 2;
    }

    void whiteTrail02(GameObject go)
    {
        go.GetComponent<Toggle>().isOn = true;
        gameManager.intance.secondTrail = 2;
    }

    void redTrail01(GameObject go)
    {
        go.GetComponent<Toggle>().isOn = true;
        gameManager.intance.firstTrail = 1;
    }
    void redTrail02(GameObject go)
    {
        go.GetComponent<Toggle>().isOn = true;
        gameManager.intance.secondTrail = 1;
    }
    void blackTrail01(GameObject go)
    {
        go.GetComponent<Toggle>().isOn = true;
        gameManager.intance.firstTrail = 0;
    }
    void blackTrail02(GameObject go)
    {
        go.GetComponent<Toggle>().isOn = true;
        gameManager.intance.secondTrail = 0;
    }



}
