/*
 * When the play scene starts, it builds the level for the chosen mode and scene, then starts the
 * background music.
 */
using UnityEngine;

public class playSceneManager : MonoBehaviour {
	void Start () {
        envCreateControl.intance.loadScene(gameManager.intance.GameType
        ,gameManager.intance.NowSceneType);
        AudioControl.intance.playBGAudio(audioType.Bg);
	}
}
