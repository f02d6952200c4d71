/*
 * Shows one player slot on the select panel with a hero head, a name and an avatar border. It
 * keeps the last values in CacheData, so RefreshShow only touches the sprites and labels that
 * changed. A slot has separate icon sprites for the local player and for others, and isMe chooses
 * which one is visible and receives the head.
 */
using UnityEngine;

public class QualifyingSelectPlayerIconlComponent : MonoBehaviour
{
    private struct CacheData
    {
        public string icon;
        public string name;
        public bool isMe;
        public int borderId;
    }

    [SerializeField, Tooltip("玩家Icon")]
    private UISprite _icon;

    [SerializeField, Tooltip("自己Icon")]
    private UISprite _isMeIcon;

    [SerializeField, Tooltip("自己标记")]
    private GameObject _isMeMark;

    [SerializeField, Tooltip("玩家名字")]
    private UILabel _name;

    [SerializeField, Tooltip("玩家头像框")]
    private UISprite _borderSprite;

    private CacheData _cacheData;

    public void RefreshShow(string icon, string name , int borderId, bool isMe = false)
    {
        var targetIcon = isMe ? _isMeIcon : _icon;

        Debugger.LogError("_cacheData.isMe" + _cacheData.isMe + "name:" + name);
        Debugger.LogError("isMe" + isMe + "name:" + name);

        // Awake sets the cached isMe to true, so a first call with isMe false still flips the two
        // icons into the other-player state.
        if (_cacheData.isMe != isMe)
        {
            _icon.gameObject.SetActive(!isMe);
            _isMeIcon.gameObject.SetActive(isMe);
        }

        // The head is reloaded when either the icon or the target sprite changes, since switching
        // isMe moves it to a different sprite.
        if (_cacheData.icon != icon || _cacheData.isMe != isMe)
        {
            GzLoadAtlasManager.Instance.SetHeadSprite(targetIcon, icon, "heroHead");
        }
        if (_cacheData.borderId != borderId)
        {
            // Borders of 0 or below are not drawn, and the sprite keeps its previous border; the
            // cache still takes the new id below.
            if(borderId > 0)
            {
                GzLoadAtlasManager.Instance.SetSpriteByBorderId(_borderSprite, borderId);
                _cacheData.borderId = borderId;
            }
        }

        if (_cacheData.name != name)
        {
            _name.text = name;
        }

        _cacheData.icon = icon;
        _cacheData.name = name;
        _cacheData.isMe = isMe;
        _cacheData.borderId = borderId;
    }

    private void Awake()
    {
        _cacheData.isMe = true;
    }
}
