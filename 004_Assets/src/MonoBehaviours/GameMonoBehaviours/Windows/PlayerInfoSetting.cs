/*
 * Declares an empty MonoBehaviour with no fields or callbacks, so adding it to a GameObject
 * changes nothing at runtime.
 */
using Cafe;
using WelvaBex.GUI.Common;
using WelvaBex.JDPlatform;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Scene;
using WelvaBex.Managers.Sound;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using WelvaBex.Util;
using Landemex.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class PlayerInfoSetting : MonoBehaviour
{

}
