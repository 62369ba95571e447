//刷怪触发方式
public enum SpawnTriggerType
{
    TOUCH,
}
