/*
 * Drives the menu scenes by clicking their buttons and checks which scene index loads and what
 * gameManager records. Each test starts from Play.menu, in scene 0. Start leads to the chooser,
 * scene 1, whose panels set mode, stage and scarf colours and lead to the loading scene, 2. The
 * loading scene passes to play, scene 3, after two seconds. The story end, scene 5, leads on to
 * scene 4, where Exit quits. The last tests check the sound table and the UI panel copies.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void mainMenuStartOpensTheChooserAndEndQuits()
    {
        Play.menu();
        Play.click("Canvas/mainUI/Btn/Start");
        Assert.Equal(1, Engine.sceneIndex);

        Play.menu();
        Play.click("Canvas/mainUI/Btn/End");
        // End sets the engine's quit flag and prints quit.
        Assert.True(Engine.quit);
        Assert.Contains("quit", Play.lines());
    }

    [Fact]
    public void chooserPagesAndButtons()
    {
        Play.menu();
        Play.click("Canvas/mainUI/Btn/Start");
        Play.click("Canvas/chooseUI/ChooseBtn/Resum");
        Assert.True(Play.find("Canvas/chooseUI/ShuoMing").activeSelf);
        Assert.False(Play.find("Canvas/chooseUI/ChooseBtn").activeSelf);
        Play.click("Canvas/chooseUI/ShuoMing/Back");
        Assert.False(Play.find("Canvas/chooseUI/ShuoMing").activeSelf);

        Play.click("Canvas/chooseUI/ChooseBtn/noEnd");
        Assert.Equal(gameType.noEnd, gameManager.intance.GameType);
        Assert.True(Play.find("Canvas/chooseUI/GuanKa").activeSelf);
        Play.click("Canvas/chooseUI/GuanKa/Back");
        Assert.True(Play.find("Canvas/chooseUI/ChooseBtn").activeSelf);

        // The stage is set to night first to show that Story resets it to sun. Story also records
        // the story mode and loads scene 2.
        gameManager.intance.NowSceneType = sceneType.night;
        Play.click("Canvas/chooseUI/ChooseBtn/Story");
        Assert.Equal(2, Engine.sceneIndex);
        Assert.Equal(gameType.story, gameManager.intance.GameType);
        Assert.Equal(sceneType.sun, gameManager.intance.NowSceneType);

        Play.menu();
        Play.click("Canvas/mainUI/Btn/Start");
        // Back from the chooser returns to scene 0.
        Play.click("Canvas/chooseUI/ChooseBtn/Back");
        Assert.Equal(0, Engine.sceneIndex);
    }

    [Fact]
    public void endlessSetupPicksTheStageAndTheTwoScarfColours()
    {
        Play.menu();
        Play.click("Canvas/mainUI/Btn/Start");
        Play.click("Canvas/chooseUI/ChooseBtn/noEnd");
        Play.click("Canvas/chooseUI/GuanKa/moon");
        Assert.Equal(sceneType.moon, gameManager.intance.NowSceneType);
        Assert.True(Play.find("Canvas/chooseUI/PiaoDai").activeSelf);
        Assert.False(Play.find("Canvas/chooseUI/GuanKa").activeSelf);

        // Each entry is a toggle and the (firstTrail, secondTrail) pair expected after it. Color01
        // sets the first value and Color02 the second, with White 2, Red 1 and Black 0 in both
        // rows.
        var chosen = new[] { ("Color01/White", 2, 0), ("Color02/Red", 2, 1), ("Color01/Black", 0, 1), ("Color02/White", 0, 2),
            ("Color01/Red", 1, 2), ("Color02/Black", 1, 0) };
        foreach (var (toggle, first, second) in chosen)
        {
            string path = "Canvas/chooseUI/PiaoDai/" + toggle + "/Toggle";
            // Two clicks in a row must still leave the toggle on and the pair as listed.
            Play.click(path);
            Play.click(path);
            Assert.True(Play.find(path).GetComponent<Toggle>().isOn);
            Assert.Equal((first, second), (gameManager.intance.firstTrail, gameManager.intance.secondTrail));
        }

        // PiaoDai's Back returns to the stage page. Picking sun there reopens PiaoDai, whose Start
        // loads scene 2 with sun.
        Play.click("Canvas/chooseUI/PiaoDai/Back");
        Assert.True(Play.find("Canvas/chooseUI/GuanKa").activeSelf);
        Play.click("Canvas/chooseUI/GuanKa/sun");
        Play.click("Canvas/chooseUI/PiaoDai/Start");
        Assert.Equal(2, Engine.sceneIndex);
        Assert.Equal(sceneType.sun, gameManager.intance.NowSceneType);
    }

    [Theory]
    [InlineData(gameType.story, sceneType.sun, false)]
    [InlineData(gameType.story, sceneType.moon, true)]
    [InlineData(gameType.noEnd, sceneType.night, false)]
    public void loadingScrollsShowsTheStoryCaptionAfterTheFirstStageAndPlaysAfterTwoSeconds(gameType type, sceneType stage, bool caption)
    {
        // Mode and stage are set on gameManager and scene 2 is loaded directly. Of the three
        // cases, only story moon shows the caption.
        Play.menu();
        gameManager.intance.GameType = type;
        gameManager.intance.NowSceneType = stage;
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
        Engine.frame();
        Assert.Equal(caption, Play.find("Canvas/loadStory").activeSelf);
        float start = Play.find("Canvas/image").transform.position.x;
        // At 1.9 s the loading scene is still up, with its image moved right. By 2.1 s scene 3 has
        // loaded.
        Play.wait(1.9f);
        Assert.Equal(2, Engine.sceneIndex);
        Assert.True(Play.find("Canvas/image").transform.position.x > start);
        Play.wait(0.2f);
        Assert.Equal(3, Engine.sceneIndex);
    }

    [Fact]
    public void storyEndAndThanksButtons()
    {
        Play.menu();
        UnityEngine.SceneManagement.SceneManager.LoadScene(5);
        Engine.frame();
        // In the story end, scene 5, FanHui leads to the chooser, scene 1. LiKai leads to the
        // thanks scene, 4, whose Exit quits.
        Play.click("Canvas/storyEnd/FanHui");
        Assert.Equal(1, Engine.sceneIndex);

        UnityEngine.SceneManagement.SceneManager.LoadScene(5);
        Engine.frame();
        Play.click("Canvas/storyEnd/LiKai");
        Assert.Equal(4, Engine.sceneIndex);
        Play.click("Canvas/thankScene/Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void audioTableLoadsAndEachSoundPlaysItsClip()
    {
        Play.menu();
        // Loading the menu starts the Bg music. Play.lines clears what it returns, so each later
        // check sees only the line its playOneShout call printed, named after the enum value.
        Assert.Contains("sound Audio/Bg", Play.lines());
        foreach (audioType type in System.Enum.GetValues(typeof(audioType)))
        {
            AudioControl.intance.playOneShout(type);
            Assert.Equal(new[] { "sound Audio/" + type }, Play.lines());
        }
        AudioControl.intance.playBGAudio(audioType.bossBg);
        // playBGAudio puts the bossBg clip, named by its path, into the AudioSource.
        Assert.Equal("Audio/bossBg", AudioControl.intance.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void showUIPlanePutsACopyOfThePanelUnderTheCanvasAtItsCentre()
    {
        Play.menu();
        UIManager.intance.showUIPlane(UIPlaneType.chooseUI);
        UIManager.intance.showUIPlane(UIPlaneType.zhiGuangUI);
        // Each call adds a copy under Canvas. The chooseUI copy sits at local zero and brings its
        // GuanKa/sun child.
        Transform copy = Play.find("Canvas/chooseUI(Clone)").transform;
        Assert.Equal(Vector3.zero, copy.localPosition);
        Assert.NotNull(copy.Find("GuanKa/sun"));
        Assert.NotNull(Play.find("Canvas/zhiGuangUI(Clone)/title"));
    }
}
