/*
 * Fills one player slot on the ranked result panel with head icon, name and kill count, and sets
 * the avatar border only when a fight buffer is given, otherwise leaving the border as it was.
 */
using UnityEngine;

public class QualifyingOverPlayerIconComponent : MonoBehaviour
{
    [SerializeField, Tooltip("Icon")]
    UISprite _icon;

    [SerializeField, Tooltip("自己标记")]
    UISprite _meMaker;

    [SerializeField, Tooltip("杀敌数")]
    UILabel _killedNumber;

    [Tooltip("名字")]
    [SerializeField]
    UILabel _name;

    [Tooltip("头像框")]
    [SerializeField]
    UISprite borderSprite;


    public void Refresh(string icon, string name, int killedNumber, FightPlayerBuffer playerBuffer)
    {
        GzLoadAtlasManager.Instance.SetHeadSprite(_icon, icon, "heroHead");
        _name.text = name;
        _killedNumber.text = killedNumber.ToString();
        
        if(playerBuffer != null)
        {
            GzLoadAtlasManager.Instance.SetSpriteByBorderId(borderSprite, playerBuffer.borderId);
        }
    }
}
