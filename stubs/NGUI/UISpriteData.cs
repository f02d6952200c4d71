// Stand-in for NGUI's UISpriteData: one sprite entry of an atlas, by name.
public class UISpriteData
{
    public string name = "Sprite";
}
