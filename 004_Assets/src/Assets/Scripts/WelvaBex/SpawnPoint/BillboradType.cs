/// <summary>
/// NPC头顶任务标记
/// </summary>
public enum BillboradType
{
    None,
    ExclamationMark,
    QuestionMark_Fade,
    QuestionMark,
}
