/*
 * Stores lists of FightPlayerBuffer records, each a user id and a border id, as JSON in
 * PlayerPrefs, with one list per key such as QUALIFY_BUFFER_KEY or TEAM5v5_BUFFER_KEY. Callers go
 * through the lazily created Instance, load a list, change it and save it back under the same key.
 */
using System.Collections.Generic;
using LitJson;

public class FightPlayerBuffer
{
    public int userId;
    public int borderId;
}

public class FightPlayerBufferManager  {

    public const string QUALIFY_BUFFER_KEY = "QUALIFY_BUFFER_KEY";
    public const string TEAM5v5_BUFFER_KEY = "TEAM5v5_BUFFER_KEY"; 
    private static FightPlayerBufferManager instance = null;
    private static object _lock = new object();
    public FightPlayerBufferManager()
    {

    }
    public static FightPlayerBufferManager Instance
    {
        get
        {
            // The lock makes concurrent first calls share one instance. Later calls still take the
            // lock before returning it.
            lock(_lock)
            {
                if(instance == null)
                {
                    instance = new FightPlayerBufferManager();
                }
                return instance;
            }
        }
    }

    public List<FightPlayerBuffer> LoadBuffer(string bufferKey)
    {
        List<FightPlayerBuffer> buffer = new List<FightPlayerBuffer>();
        // The "empty" default marks a missing key, so a key that was never saved yields an empty
        // list instead of being parsed. A stored value that is literally "empty" reads the same
        // way.
        string saveJson = UnityEngine.PlayerPrefs.GetString(bufferKey, "empty");
        if (saveJson != "empty")
        {
            buffer = JsonMapper.ToObject<List<FightPlayerBuffer>>(saveJson);
        }
        return buffer;
    }

    public  void SaveBuffer(List<FightPlayerBuffer> buffer, string bufferKey)
    {
        string saveJson = JsonMapper.ToJson(buffer);
        UnityEngine.PlayerPrefs.SetString(bufferKey, saveJson);   
    }
}
