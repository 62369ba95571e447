/*
 * Spawn tool options: area shape, wave trigger condition and random selection type.
 */
namespace SpawnTool
{
    public enum AreaShape
    {
        Circle,
    }

    //波次触发条件
    public enum TriggerTypeID
    {
        KillAll,
        StartDelay,
        EndDelay,
    }

    public enum RandTypeID
    {
        Unique,
    }
}
