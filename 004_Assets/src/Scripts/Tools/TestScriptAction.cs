/*
 * Println sends its text unchanged to Loger.Log.
 */
using UnityEngine;

//脚本函数的集合
public class TestScriptAction
{
    //测试函数
    public void Println(string content)
    {
        Loger.Log(content);
    }
}
