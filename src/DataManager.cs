using UnityEngine;

/// <summary>
/// Sits on the scene's "Data" object. Start2 runs once the hot update is over (GzLogic): it starts
/// the user data, the language, the sound and the hero table (hero_skin_config), then opens the lobby.
/// </summary>
public class DataManager : MonoBehaviour
{
    public void Start2()
    {
        Singleton<UserDataManager>.Instance.OnStart();
        Singleton<LanguageManager>.Instance.OnStart();
        Singleton<SoundManager>.Instance.OnStart();
        Singleton<HeroSkinManager>.Instance.initData();
        UIManager.CreateUI(UIType.UI_Start);
    }
}
