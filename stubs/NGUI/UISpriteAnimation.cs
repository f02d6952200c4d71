// Stand-in for NGUI's UISpriteAnimation: steps the UISprite on its object through the atlas sprites whose names
// start with namePrefix (in name order), framesPerSecond a second, once or looping.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public bool loop = true;
    /// <summary>
    /// The snap flag is kept but never read in this stub; in NGUI, when it is set, each frame
    /// change also makes the sprite pixel-perfect.
    /// </summary>
    public bool snap = true;

    [SerializeField] string mPrefix = "";
    List<string> mNames = new List<string>();
    UISprite mSprite;
    float mDelta;
    int mIndex;
    bool mActive = true;

    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix == value) return;
            mPrefix = value ?? "";
            RebuildSpriteList();
        }
    }

    void Start() { RebuildSpriteList(); }

    void Update()
    {
        if (!mActive || mNames.Count < 2 || framesPerSecond <= 0) return;
        mDelta += Time.unscaledDeltaTime;
        float rate = 1f / framesPerSecond;
        while (mActive && mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= mNames.Count)
            {
                mIndex = 0;
                mActive = loop;
            }
            if (mActive) mSprite.spriteName = mNames[mIndex];
        }
    }

    void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mNames.Clear();
        mIndex = 0;
        mDelta = 0f;
        mActive = true;
        if (mSprite == null || mSprite.atlas == null) return;
        foreach (UISpriteData sd in mSprite.atlas.spriteList)
            if (sd != null && sd.name.StartsWith(mPrefix)) mNames.Add(sd.name);
        mNames.Sort(System.StringComparer.Ordinal);
        if (mNames.Count > 0) mSprite.spriteName = mNames[0];
    }
}
