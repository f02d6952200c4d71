/*
 * Builds the list of skins the user has unlocked by filtering every skin config through
 * UserDataManager once, in the constructor. The list keeps config order and is not refreshed
 * afterwards, so a new proxy is needed to see later unlocks.
 */
using System.Collections.Generic;

public class QualifyingSelectProxy
{
    private List<SkinItemConfig> staticHeroList = new List<SkinItemConfig>();

    public List<SkinItemConfig> UnLockHeroList { get; private set; }

    public QualifyingSelectProxy()
    {
        staticHeroList = Singleton<ConditionManager>.Instance.getSkinConfigItem();

        UnLockHeroList = new List<SkinItemConfig>();

        RefeshUnLockHero();
    }

    private void RefeshUnLockHero()
    {
        UnLockHeroList.Clear();
        for (int i = 0; i < staticHeroList.Count; i++)
        {
            SkinItemConfig item = staticHeroList[i];
            if (Singleton<UserDataManager>.Instance.getIsUnlockSkinId(item.id))
            {
                UnLockHeroList.Add(item);
            }
        }
    }
}
