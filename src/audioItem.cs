/*
 * Pairs an audioType with a path and exposes the type as its name text through audioStr.
 */
using UnityEngine;
using System;
using LitJson;


public class audioItem
{
    [NonSerialized]
    public audioType audioTy;

    public string path;

    public string audioStr
    {
        get
        {
            return audioTy.ToString();
        }
        set
        {
            // Enum.Parse throws for a name that is not in audioType.
            audioTy = (audioType)Enum.Parse(typeof(audioType), value);
        }
    }
}
