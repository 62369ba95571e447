/// <summary>
/// 文本里的一个表情
/// </summary>
public class Face
{
}
