/// <summary>
/// 五线谱上的一个位置(高音谱): 同UIScaleDrop2
/// </summary>
public class UIScaleDropUp : UIScaleDrop2
{
}
