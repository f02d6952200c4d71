using UnityEngine;

/// <summary>
/// Sits on the scene's "Data" object. The language is loaded with the scene (the hot-update screen shows its texts
/// before the game starts). Start2 runs once the hot update is over (GzLogic): it starts the user data, the sound
/// and the hero table (hero_skin_config), then opens the lobby.
/// </summary>
public class DataManager : MonoBehaviour
{
    void Awake()
    {
        Singleton<LanguageManager>.Instance.OnStart();
    }

    public void Start2()
    {
        Singleton<UserDataManager>.Instance.OnStart();
        Singleton<SoundManager>.Instance.OnStart();
        Singleton<HeroSkinManager>.Instance.initData();
        UIManager.CreateUI(UIType.UI_Start);
    }
}
