// Stand-in for NGUI's UISprite: keeps its atlas, sprite name, fill amount and gradient colours (no drawing).
using UnityEngine;

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

    [SerializeField] float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    // the art is a blank placeholder: the size stays as it is
    public void MakePixelPerfect() { }
}
