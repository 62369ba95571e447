/// <summary>
/// 技能原型编号（技能id / 1000 * 1000）
/// </summary>
public enum LandemexSkillProtoId
{
    ElectricShock = 1000,   //电击
    Explore = 3000,         //拾取
    Rapid = 4000,
    Grenade = 5000,         //震荡雷
    Freeze = 7000,
    Bash = 8000,
    Cross = 9000,
    Hide = 10000,
    PoisonTrap = 11000,     //绝魂陷阱
    Change = 12000,
    Landmine = 13000,       //爆雷
    Hook = 14000,           //刺钩
    Vodka = 15000,          //伏特加
    FrostTrap = 16000,      //霜陷阱
    Silence = 17000,        //寂静蜂潜
    Flashbang = 18000,
    submit = 23000,         //提交
}
