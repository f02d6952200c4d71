/*
 * Builds a LitJson object key by key for requests. encode turns each C# value into a JsonData
 * through ToJsonData, and getJsonString and ToString serialize the whole tree.
 */
using System;
using LitJson;

/// <summary>
/// A JSON object built key by key (encode) for requests; getJsonString gives its text.
/// </summary>
public class JsonObject
{
    private JsonData m_data;

    public JsonObject()
    {
        m_data = new JsonData();
        m_data.SetJsonType(JsonType.Object);
    }

    /// <summary>
    /// A null JsonData falls back to an empty object, so encode always has an object to write to.
    /// </summary>
    public JsonObject(JsonData data)
    {
        m_data = data;
        if (m_data == null)
        {
            m_data = new JsonData();
            m_data.SetJsonType(JsonType.Object);
        }
    }

    public void encode(string key, object value)
    {
        // Writing an existing key replaces its value.
        m_data[key] = ToJsonData(value);
    }

    public string getJsonString()
    {
        return m_data.ToJson();
    }

    public override string ToString()
    {
        return getJsonString();
    }

    private static JsonData ToJsonData(object value)
    {
        if (value == null)
        {
            return null;
        }
        if (value is JsonData)
        {
            return (JsonData)value;
        }
        if (value is JsonObject)
        {
            // The nested object's data is shared, not copied, so later encodes on it also show up
            // here.
            return ((JsonObject)value).m_data;
        }
        if (value is string)
        {
            return new JsonData((string)value);
        }
        if (value is bool)
        {
            return new JsonData((bool)value);
        }
        // Enums and the small integer types are stored as int, so an enum is written as its
        // number.
        if (value is int || value is short || value is byte || value is sbyte || value is ushort || value is Enum)
        {
            return new JsonData(Convert.ToInt32(value));
        }
        // A ulong above Int64.MaxValue makes Convert.ToInt64 throw OverflowException.
        if (value is long || value is uint || value is ulong)
        {
            return new JsonData(Convert.ToInt64(value));
        }
        if (value is float || value is double || value is decimal)
        {
            return new JsonData(Convert.ToDouble(value));
        }
        // Any other object is serialized by JsonMapper and parsed back into a JsonData tree.
        return JsonMapper.ToObject(JsonMapper.ToJson(value));
    }
}
