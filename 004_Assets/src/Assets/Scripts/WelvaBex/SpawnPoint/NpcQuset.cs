/*
 * Two empty types that have only constructors and no other members.
 */
using UnityEngine;


public class NpcQuset : MonoBehaviour
{
    public NpcQuset()
    {
    }
}

public class QuestData
{
    public QuestData()
    {
    }
}
