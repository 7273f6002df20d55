/*
 * Singleton sound player. Awake fills a dictionary from a JSON list in Resources that maps audio
 * types to clip paths. Start keeps the object across scene loads and starts the background clip,
 * which works only because Awake has already filled the dictionary. Effects play as one-shots at
 * volume 0.35 on the shared AudioSource. Background calls replace its clip and restart it.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
//音乐控制管理器

public class AudioControl : MonoBehaviour
{
    public static AudioControl intance;
    Dictionary<audioType,string> audioPathDict;
    
    AudioSource audioSource;

    void Awake()
    {
        intance = this;
        loadAudioPathByJson();
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        audioSource = GetComponent<AudioSource>();
        playBg();
    }

    //播放音效
    public void playOneShout(audioType type)
    {
        string path;
        audioPathDict.TryGetValue(type,out path);
        audioSource.PlayOneShot(Resources.Load<AudioClip>(path),0.35f);
    }

    //播放背景音乐
    public void playBGAudio(audioType type)
    {
        string path;
        audioPathDict.TryGetValue(type,out path);
        audioSource.clip = Resources.Load<AudioClip>(path);
        audioSource.Play();
    }


    void playBg()
    {
        string path;
        audioPathDict.TryGetValue(audioType.Bg,out path);
        audioSource.clip = Resources.Load<AudioClip>(path);
        audioSource.Play();
    }

    void loadAudioPathByJson()
    {
        audioPathDict  = new Dictionary<audioType, string>();
        TextAsset audioJson = Resources.Load<TextAsset>("Audio/audioJson");
        // Each JSON entry supplies an audio type and a Resources path for it.
        List<audioItem> audioItems = JsonMapper.ToObject<List<audioItem>>(audioJson.text);
        foreach(audioItem audio in audioItems)
        {
            // Dictionary.Add throws if the JSON lists the same audio type twice.
            audioPathDict.Add(audio.audioTy,audio.path);
        }
    }
}
