/*
 * Deserializes JSON into T through LitJson's JsonMapper.
 */
using LitJson;

/// <summary>
/// 配置模型的读取
/// </summary>
public static class Models
{
    public static T FromJson<T>(string json)
    {
        return JsonMapper.ToObject<T>(json);
    }
}
