/*
 * Builds JSON text for network messages from string-keyed dictionaries with LitJson. MessageDic
 * starts a dictionary holding the message id, callers add fields, and AnalyseDicToJsonString
 * writes it through a JsonWriter, parses the text back into JsonData and serialises that. The two
 * private Write overloads recurse into nested dictionaries and arrays.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;

public class JsonUtil
{

    /// <summary>
    /// 把字典转换成Json字符串
    /// </summary>
    /// <param name="dic"></param>
    /// <returns></returns>
    public static string AnalyseDicToJsonString(Dictionary<string, object> dic)
    {
        return AnalyseDicToJsonData(dic).ToJson();
    }
    /// <summary>
    /// 解析字典，最好Value值一致
    /// </summary>
    /// <param name="dic"></param>
    /// <returns></returns>
    private static JsonData AnalyseDicToJsonData(Dictionary<string, object> dic)
    {
        // Null or empty input is rejected with NullReferenceException, so every message needs at
        // least one key, which MessageDic's msgid supplies.
        if (dic == null || dic.Count == 0)
        {
            throw new NullReferenceException();
        }
        StringBuilder str = new StringBuilder();
        JsonWriter w = new JsonWriter(str);
        w.WriteObjectStart();
        Write(w, dic);
        w.WriteObjectEnd();
        JsonData jsonData = JsonMapper.ToObject(str.ToString());
        return jsonData;
    }

    private static void Write(JsonWriter writer, Dictionary<string, object> dic)
    {
        foreach (KeyValuePair<string, object> pair in dic)
        {
            // Each array element becomes a JSON object: a Dictionary<string,object> element has
            // its pairs written inside it, and any other element gives an empty object, e.g. new
            // int[]{1,2} yields [{},{}].
            if (pair.Value is Array)
            {
                writer.WritePropertyName(pair.Key);
                writer.WriteArrayStart();
                Array list = pair.Value as Array;
                foreach (var v in list)
                {
                    writer.WriteObjectStart();
                    if (v is Dictionary<string, object>)
                    {
                        Write(writer, v as Dictionary<string, object>);
                    }
                    writer.WriteObjectEnd();
                }
                writer.WriteArrayEnd();
            }
            else
            {
                // Nested dictionaries, null and other value types are written by Write(object);
                // unsupported types are written as their string form.
                writer.WritePropertyName(pair.Key);
                Write(writer, pair.Value);
            }
        }
    }
    private static void Write(JsonWriter writer, object value)
    {

        // Type checks run in this order; float is widened to double, and anything unmatched is
        // logged and written as its ToString() text, e.g. an enum value writes its name.
        if (value is int)
        {
            writer.Write((int)value);
        }
        else if (value is uint)
        {
            writer.Write((uint)value);
        }
        else if (value is double || value is float)
        {
            writer.Write(Convert.ToDouble(value));
        }
        else if (value is long)
        {
            writer.Write((long)value);
        }
        else if (value is bool)
        {
            writer.Write((bool)value);
        }
        else if (value is ulong)
        {
            writer.Write((ulong)value);
        }
        else if (value is decimal)
        {
            writer.Write((decimal)value);
        }
        else if (value is string)
        {
            writer.Write((string)value);
        }
        else if (value is Dictionary<string, object>)
        {
            writer.WriteObjectStart();
            Write(writer, value as Dictionary<string, object>);
            writer.WriteObjectEnd();
        }
        else if (value == null)
        {
            writer.Write((string)null);
        }
        else
        {
            Debug.Log("value is :" + value);
            writer.Write(value.ToString());
        }
    }

    public static Dictionary<string, object> MessageDic(NetSocketMessageType type)
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        // The enum is cast to int so msgid goes through the int branch and is written as a number.
        dic.Add("msgid", (int)type);
        return dic;
    }
}
