/*
 * Holds a skill id, starting at 0, and sets the sprite name on its icon, doing nothing when no
 * icon is assigned.
 */
using UnityEngine;

public class QualifyingSkillIconComponent : MonoBehaviour
{
    [SerializeField, Tooltip("Icon")]
    private UISprite _icon;

    public int SkillID { get; set; }

    public QualifyingSkillIconComponent()
    {
        SkillID = 0;
    }

    public void SetIcon(string spriteName)
    {
        if (_icon != null)
        {
            _icon.spriteName = spriteName;
        }
    }
}
