/*
 * Cycles a UISprite through frames named spriteName plus a number, advancing one frame each time
 * more than frameTime seconds have built up. The names array is built from startIndex and
 * maxIndex, and runAni rebuilds it for a new range, sets the frame counter and can make the object
 * hide itself after one pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GIFAni : MonoBehaviour {
    public void Start() {
        // Names are built here from the inspector values and rebuilt when runAni changes the range.
        names = new string[maxIndex];
        for (int i = 0; i < names.Length; i++) {
            names[i] = spriteName + (startIndex + i);
        }
    }
    public UISprite sprite;
    public int spriteIndex;

    public bool runOverDestroy;
    public int defaultFrame = 10;

    public float curTime;
    private int subValue;
    public int maxIndex = 9;
    public string[] names;
    public string spriteName = "";
    public int startIndex = 1;
    public int oldStartIndex;

    public int oldMaxIndex;

    public float frameTime = 0.1f;
    public bool onlyPlayOnce;
    public bool m_bRunning = true;

    private bool firstBlood = true;

    /// <summary>
    /// Shared by every instance; the ContainsKey check means the skill atlas is loaded at most
    /// once.
    /// </summary>
    private static Dictionary<string, UIAtlas> str_atlas = new Dictionary<string, UIAtlas>();

    public void init() {
        if (!str_atlas.ContainsKey("skill"))
            str_atlas.Add("skill", Resources.Load("skill/skill", typeof(UIAtlas)) as UIAtlas);
        
        names = new string[maxIndex];
        for (int i = 0; i < names.Length; i++) {
            names[i] = spriteName + (startIndex + i);
        }
    }

    /// <summary>
    /// The previous range is kept in oldStartIndex and oldMaxIndex. spriteIndex is incremented
    /// before any frame is shown, so the first frame drawn is _startIndex plus one.
    /// </summary>
    public void runAni(int _startIndex, int _step, bool playOnce) {
        oldStartIndex = startIndex;
        oldMaxIndex = maxIndex;
        startIndex = 1;
        maxIndex = _step;
        Start();   // rebuilds names for the new range
        runOverDestroy = playOnce;
        this.spriteIndex = _startIndex;
        this.sprite.MakePixelPerfect();
    }

    public void setSpriteNull() {
        this.gameObject.SetActive(false);
        this.spriteName = "null_";
        sprite.spriteName = spriteName + subValue;
    }

    void Update() {
        if (!m_bRunning)
            return;
        if (firstBlood) {
            firstBlood = false;
        }

        curTime += Time.deltaTime;

        // curTime resets to 0 rather than subtracting frameTime, so any leftover time is dropped.
        if (curTime > frameTime) {
            curTime = 0;
            spriteIndex++;
            // While spriteIndex is negative, the sprite shows spriteName followed by -1.
            if (spriteIndex < 0) {
                sprite.spriteName = spriteName + (-1);
                return;
            }
            
            // Example: maxIndex 9, startIndex 1 and spriteIndex 11 give subValue 3, which selects
            // names[2].
            subValue = spriteIndex % maxIndex + startIndex;

            try {
                sprite.spriteName = names[subValue - startIndex];
            } catch (Exception ) {
                Debug.Log("GIFAni Update names:" + (subValue - startIndex));
                Debug.Log(subValue + ":" + startIndex + ":" + maxIndex + ":" + spriteIndex);
            }


            // In one-pass mode the object deactivates when spriteIndex reaches maxIndex, which is
            // the ninth tick when counting starts at 0 with maxIndex 9.
            if (runOverDestroy && (spriteIndex >= maxIndex) && runOverDestroy) {
                this.gameObject.SetActive(false);
                this.spriteName = "null_";
                sprite.spriteName = spriteName + subValue;
            }
        }
    }
}
