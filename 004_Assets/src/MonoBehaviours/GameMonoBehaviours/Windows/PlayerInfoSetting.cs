using Cafe;
using WelvaBex.GUI.Common;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Scene;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using Landemex.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class PlayerInfoSetting : MonoBehaviour
{

}
