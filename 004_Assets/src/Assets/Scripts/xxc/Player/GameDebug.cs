/*
 * Inspector-editable test values; the class has no logic of its own.
 */
using UnityEngine;

public class GameDebug : MonoBehaviour
{
    public Vector3 Position;

    //冒险战斗临时测试
    public int MaxHp;
    public int Attack;
    public int Defense;
    public int Doage;
    public int MonsterLevel = 1;




}
