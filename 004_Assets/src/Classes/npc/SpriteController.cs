/*
 * Adds no members to NpcController; TouchNpc and RechargeNpc derive from it.
 */
using WelvaBex.Managers.UI;
using Landemex.UI;
using UnityEngine;


public class SpriteController : NpcController
{

}
