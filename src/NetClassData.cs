/*
 * Converts the pairing reply's JSON into a HerosList: getHerosList reads the timestamps and room,
 * builds each hero with getHero and getPoint, builds each map object, and gets the toxic circles
 * from getToxicSmogInfos. Scalars go through has and the to* converters, so a missing key, a JSON
 * null or a non-object parent gives 0, 0f or an empty string instead of throwing. Only the
 * int.Parse calls on integer lists and skill keys can throw.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 配对数据解析: turns the "data" of the pairing reply (room, heros, objs, toxicSmogs) into the
/// same classes the battle socket snapshots use. Field names are the class field names.
/// </summary>
public static class NetClassData
{
    /// <summary>
    /// A key whose value is null counts as missing.
    /// </summary>
    private static bool has(JsonData data, string key)
    {
        return data != null && data.IsObject && ((IDictionary)data).Contains(key) && data[key] != null;
    }

    private static long toLong(JsonData data, string key)
    {
        // Absent keys read as 0, which looks the same as an explicit 0.
        if (!has(data, key))
        {
            return 0;
        }
        JsonData v = data[key];
        if (v.IsInt) return (int)v;
        if (v.IsLong) return (long)v;
        // Doubles truncate toward zero, so 3.9 gives 3.
        if (v.IsDouble) return (long)(double)v;
        // Other values, such as numeric strings, are parsed from their text; a failed parse leaves
        // 0.
        long l;
        long.TryParse(v.ToString(), out l);
        return l;
    }

    private static int toInt(JsonData data, string key)
    {
        // In the default unchecked context, values beyond int range wrap, so 4294967297 gives 1.
        return (int)toLong(data, key);
    }

    private static float toFloat(JsonData data, string key)
    {
        if (!has(data, key))
        {
            return 0f;
        }
        JsonData v = data[key];
        // Double is checked first, since LitJson stores fractional numbers as doubles.
        if (v.IsDouble) return (float)(double)v;
        if (v.IsInt) return (int)v;
        if (v.IsLong) return (long)v;
        float f;
        // With the invariant culture, "1.5" parses the same on every device locale; a failure
        // gives 0f.
        float.TryParse(v.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f);
        return f;
    }

    private static string toStr(JsonData data, string key)
    {
        return has(data, key) ? data[key].ToString() : string.Empty;
    }

    private static List<int> toIntList(JsonData data)
    {
        List<int> list = new List<int>();
        // Null or non-array input gives an empty list.
        if (data != null && data.IsArray)
        {
            for (int i = 0; i < data.Count; i++)
            {
                // Elements go through their text, so 7 and "7" both give 7, while 1.5 throws
                // FormatException.
                list.Add(int.Parse(data[i].ToString()));
            }
        }
        return list;
    }

    private static Point getPoint(JsonData data)
    {
        Point point = new Point();
        point.x = toFloat(data, "x");
        point.y = toFloat(data, "y");
        point.vx = toFloat(data, "vx");
        point.vy = toFloat(data, "vy");
        return point;
    }

    private static SocketHeroData getHero(JsonData data)
    {
        SocketHeroData hero = new SocketHeroData();
        hero.timestamp = toLong(data, "timestamp");
        hero.entityId = toLong(data, "entityId");
        hero.type = toInt(data, "type");
        hero.hp = toFloat(data, "hp");
        hero.blueHp = toFloat(data, "blueHp");
        hero.moving = toInt(data, "moving");
        hero.userId = toInt(data, "userId");
        hero.nickName = toStr(data, "nickName");
        hero.level = toInt(data, "level");
        hero.exp = toFloat(data, "exp");
        hero.hpMax = toFloat(data, "hpMax");
        // An absent skillList gives an empty list, never null.
        hero.skillList = has(data, "skillList") ? toIntList(data["skillList"]) : new List<int>();
        // Without a newSkilLDic object, the field keeps SocketHeroData's default.
        if (has(data, "newSkilLDic") && data["newSkilLDic"].IsObject)
        {
            hero.newSkilLDic = new Dictionary<int, List<int>>();
            foreach (string key in data["newSkilLDic"].Keys)
            {
                // Object keys are strings parsed to ints: "2" maps to key 2, and a non-integer key
                // throws.
                hero.newSkilLDic[int.Parse(key)] = toIntList(data["newSkilLDic"][key]);
            }
        }
        // babys and buffs are not read from the reply; they start empty.
        hero.babys = new List<Baby>();
        hero.point = has(data, "point") ? getPoint(data["point"]) : new Point();
        hero.buffs = new List<Buff>();
        hero.eTime = toLong(data, "eTime");
        hero.fightNum = toInt(data, "fightNum");
        hero.topFightNum = toInt(data, "topFightNum");
        hero.skinId = toInt(data, "skinId");
        return hero;
    }

    public static HerosList getHerosList(JsonData data)
    {
        HerosList list = new HerosList();
        list.timestamp = toLong(data, "timestamp");
        list.enterRoomTime = toLong(data, "enterRoomTime");
        list.room = new Room();
        // room is created before the check, so it exists even when the reply has none.
        if (has(data, "room"))
        {
            JsonData room = data["room"];
            list.room.roomId = toInt(room, "roomId");
            list.room.state = toInt(room, "state");
            list.room.createTime = toLong(room, "createTime");
            list.room.beginTime = toLong(room, "beginTime");
            list.room.aliveNumber = toInt(room, "aliveNumber");
            list.room.level = toInt(room, "level");
            list.room.number = toInt(room, "number");
            list.room.roomMap = toInt(room, "roomMap");
        }
        list.heros = new Dictionary<long, SocketHeroData>();
        if (has(data, "heros") && data["heros"].IsArray)
        {
            for (int i = 0; i < data["heros"].Count; i++)
            {
                SocketHeroData hero = getHero(data["heros"][i]);
                // A repeated entityId replaces the earlier hero, and heros lacking entityId all
                // share key 0.
                list.heros[hero.entityId] = hero;
            }
        }
        list.objs = new List<Obj>();
        if (has(data, "objs") && data["objs"].IsArray)
        {
            for (int i = 0; i < data["objs"].Count; i++)
            {
                JsonData o = data["objs"][i];
                Obj obj = new Obj();
                obj.id = toInt(o, "id");
                obj.type = toInt(o, "type");
                obj.skillId = toInt(o, "skillId");
                obj.x = toFloat(o, "x");
                obj.y = toFloat(o, "y");
                obj.count = toInt(o, "count");
                list.objs.Add(obj);
            }
        }
        // Collections the reply does not carry are set to empty, so readers can iterate them
        // without null checks.
        list.spikes = new List<Spike>();
        list.circularSaws = new List<CircularSaw>();
        list.toxicSmogs = getToxicSmogInfos(data);
        list.killBroadCasts = new List<KillBroadCast>();
        list.codeData = new CodeData();
        return list;
    }

    /// <summary>
    /// 毒圈: the "toxicSmogs" array (idx, x, y, radius).
    /// </summary>
    public static List<ToxicSmog> getToxicSmogInfos(JsonData data)
    {
        List<ToxicSmog> list = new List<ToxicSmog>();
        // Reads from the parent object; without a toxicSmogs array the result is empty.
        if (has(data, "toxicSmogs") && data["toxicSmogs"].IsArray)
        {
            for (int i = 0; i < data["toxicSmogs"].Count; i++)
            {
                JsonData s = data["toxicSmogs"][i];
                ToxicSmog smog = new ToxicSmog();
                smog.idx = toInt(s, "idx");
                smog.x = toFloat(s, "x");
                smog.y = toFloat(s, "y");
                smog.radius = toFloat(s, "radius");
                list.Add(smog);
            }
        }
        return list;
    }
}
