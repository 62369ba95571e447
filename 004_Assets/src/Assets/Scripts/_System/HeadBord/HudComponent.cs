/*
 * Puts a head-up display over a game entity. AddComponent loads the HUD object and parents it
 * under a shared root created on the bottom-most UI layer, and Init then finds the child parts and
 * picks a force icon and a badge. Each LateUpdate drains a loading bar, places the HUD above the
 * entity through the layer's world-to-canvas mapping, and turns the arrows s1 to s3 toward stored
 * points with distance labels, depending on the mode set by SetTarget. The player-force unit also
 * gets an emote picker that sends chat messages, and every HUD listens for chat responses so it
 * can show an emote over the matching unit for about two seconds.
 */
using UnityEngine;
using Cafe;
using NetPacket = Cafe.NetPacket;
using Cafe.Model;
using Cafe.NetPacket;
using UnityEngine.UI;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;

/// <summary>
/// 头顶血条和图标
/// </summary>
public class HudComponent : MonoBehaviour
{
    //根节点
    public static Transform _root = null;
    /// <summary>
    /// Entity this HUD follows; AddComponent sets it before calling Init, which reads its
    /// attributes.
    /// </summary>
    private Entity _unityUnit;
    private float _scale;
    //跟随偏移量
    private Vector3 _point;           
    /// <summary>
    /// The same layer is used as the root's parent and for WorldToCanvas, so the computed position
    /// matches where the HUD lives.
    /// </summary>
    const WindowLayer Layer = WindowLayer.BottomMost;
    //节点
    RectTransform s1;
    /// <summary>
    /// s1 and s2 point toward point1 and point2, and s3 toward the submit point; the first child of
    /// each is the Text that shows the distance.
    /// </summary>
    RectTransform s2;
    RectTransform s3;
    Text s1t;
    Text s2t;
    Text s3t;
    Image icon;
    Image hz;
    Image loading;
    GameObject list;
    


    /// <summary>
    /// 添加HUD组件
    /// </summary>
    public static HudComponent AddComponent(Entity unit)
    {
        // If the loaded object is null, nothing is created, not even the shared root.
        GameObject go = ResManager.Current.LoadAsset(ResId.mk(ResType.UI, 10000, 1)).Initialize();
        if (go == null)
            return null;
        // The root is created once, reset as a child of the layer, and shared by every HUD through
        // the static field.
        if (_root == null)
        {
            RectTransform rootRect = new GameObject("HudRoot").AddComponent<RectTransform>();
            UIManager.Current.GetLayer(Layer).transform.AddChildAndReset(rootRect);
            _root = rootRect.transform;
        }

        go.transform.SetParent(_root);
        
        HudComponent hud = go.AddComponent<HudComponent>();
        //直接把组件传入
        hud._unityUnit = unit;
        hud.Init();
        return hud;
    }

    /// <summary>
    /// Pool of five values drawn without replacement by RandomGetLandemex, where a taken slot
    /// becomes -1; ClearSypgo refills it with 1 to 5.
    /// </summary>
    private static int[] landemexList = new int[5];

    public static void ClearSypgo()
    {
        for( int i = 0; i < 5; ++ i )
        {
            landemexList[i] = i + 1;
        }
    }

    /// <summary>
    /// Picks random slots, up to 100 tries, until it finds one not yet taken, then returns that
    /// slot's value and marks it -1. Once all five slots are taken, the try cap ends the loop and
    /// -1 is returned.
    /// </summary>
    int RandomGetLandemex()
    {
        int iret = -1;
        int iCount = 0;
        do
        {
            iret = Random.Range(0, 5);
            iCount++;
        } while (landemexList[iret] == -1 && iCount < 100);
        int targetSpy = landemexList[iret];
        landemexList[iret] = -1;
        return targetSpy;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        // Children are found by fixed names, and a missing one makes the GetComponent call on a
        // null result throw.
        s1 = transform.Find("s1").GetComponent<RectTransform>();
        s1t = s1.GetChild(0).GetComponent<Text>();
        s2 = transform.Find("s2").GetComponent<RectTransform>();
        s2t = s2.GetChild(0).GetComponent<Text>();
        s3 = transform.Find("s3").GetComponent<RectTransform>();
        s3t = s3.GetChild(0).GetComponent<Text>();
        list = transform.Find("list").gameObject;
        icon = list.transform.Find("icon").GetComponent<Image>();
        hz = list.transform.Find("hz").GetComponent<Image>();
        loading = transform.Find("Loading").GetComponent<Image>();
        message = transform.Find("Experssion").GetComponent<Image>();
        message.gameObject.SetActive(false);
        //判断身份
        int forceID = getIconByForce((int)_unityUnit.gameUnit.Attr.Force);
        SetHudShow(true);
        //判断警卫身份是否显示图标
        if (forceID > 0)
        {
            icon.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(ResType.PIC, 26, forceID));
        }
        else 
        {
            icon.gameObject.SetActive(false);
        }
        //判断战斗力情况
        Badge badge = BadgeSystem.Current.GetBadgeInfo((BadgeID)_unityUnit.gameUnit.Attr.Badge);
        if (badge != null)
        {
            hz.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(ResType.PIC, 3, badge.Icon.ToInt32()));
        }
        else
        {
            hz.gameObject.SetActive(false);
        }
        // Only the unit of the player force gets the emote picker.
        if (_unityUnit.Iffid == (int)ForceID.PLAYER)
        {
            MakeSendFace();
        }
        // Every HUD listens for chat responses; the handler filters them by channel and role id.
        Net.Listen(this, NetPacket.ID.chat_rsp, new GameEvent.EventDelegate(ShowFaceMessage));
    }

    /// <summary>
    /// Seconds the loading bar takes to drain from full, set by DoLoading.
    /// </summary>
    private float loadinigTimes = 0;

    void LateUpdate()
    {
        //进度条进度
        if (loading.fillAmount > 0)
        {
            // fillAmount drops by deltaTime/loadinigTimes each frame, so DoLoading(2) empties the
            // bar in about two seconds. The completion branch runs once, on the frame the fill
            // reaches zero or below, because the outer check then stops passing.
            loading.fillAmount -= Time.deltaTime / loadinigTimes;
            if (loading.fillAmount <= 0)
            {
                // On completion only the player-force unit submits; when the returned item id is
                // positive, the player casts a skill and the player's HUD arrows are switched to
                // None.
                if (_unityUnit.Iffid == (int)ForceID.PLAYER )
                {
                    ItemPrototype.ID itemid = LevelSystem.Current.SubmitOnePiece();
                    if (itemid > 0)
                    {
                        //上交图书后头顶HUD显示
                        Player.Current.CastSkill(24000);
                        Player.Current.HudComponent.SetTarget(HudComponent.hudType.None);
                    }
                }
            }
        }
        // Without an entity, positioning, the arrows and the emote timer all stop updating.
        if (_unityUnit == null)
            return;
        //单位位置
        _point = _unityUnit.transform.position + new Vector3(0, hight, 0);
        //动态获取层当前相机
        transform.localPosition = UIManager.Current.WorldToCanvas(_point,Layer);
        transform.localScale = new Vector3(1, 1, 1);
        // None hides all three arrows; each of the other modes below sets only the arrows it uses.
        if (showType == hudType.None)
        {
            s1.gameObject.SetActive(false);
            s2.gameObject.SetActive(false);
            s3.gameObject.SetActive(false);
        }

        //转向坐标点1，坐标点2
        if (showType == hudType.Point)
        {
            s3.gameObject.SetActive(false);
            // A zero point counts as unset, so Point mode shows no arrows until both points are
            // non-zero; each arrow hides when the player is within 3 units of its point.
            if (point1 != Vector3.zero && point2 != Vector3.zero)
            {
                s1.gameObject.SetActive(Vector3.Distance(point1, Player.Current.transform.position) > 3);
                s2.gameObject.SetActive(Vector3.Distance(point2, Player.Current.transform.position) > 3);
                Vector3 normalizedPoint1 = point1 - Player.Current.transform.position;
                // Vector3.Angle is unsigned (0 to 180), so the sign comes from whether the target
                // is below the player: a target straight below gives 90, which becomes -90,
                // rotating the arrow around Z toward it in the XY plane.
                float sNoratinon1 = Vector3.Angle(normalizedPoint1, Vector3.right);
                if (point1.y < Player.Current.transform.position.y) sNoratinon1 *= -1;
                s1.localEulerAngles = new Vector3(0, 0, sNoratinon1);
                normalizedPoint1 = point2 - Player.Current.transform.position;
                sNoratinon1 = Vector3.Angle(normalizedPoint1, Vector3.right);
                if (point2.y < Player.Current.transform.position.y) sNoratinon1 *= -1;
                s2.localEulerAngles = new Vector3(0, 0, sNoratinon1);
                // The distance is multiplied by 10 and floored before the m suffix, so 2.37 units
                // shows as 23m.
                s1t.text =
                    Mathf.FloorToInt(Vector3.Distance(point1, Player.Current.transform.position)*10) + "m";
                s2t.text =
                    Mathf.FloorToInt(Vector3.Distance(point2, Player.Current.transform.position)*10) + "m";
				
            }
        }
        //转向坐标点3
        if (showType == hudType.Submit)
        {
            // Submit mode uses only point1 and always shows s3, without the zero check that Point
            // mode uses.
            s1.gameObject.SetActive(false);
            s2.gameObject.SetActive(false);
            s3.gameObject.SetActive(true);
            Vector3 normalizedPoint1 = point1 - Player.Current.transform.position;
            float sNoratinon1 = Vector3.Angle(normalizedPoint1, Vector3.right);
            if (point1.y < Player.Current.transform.position.y) sNoratinon1 *= -1;
            s3.localEulerAngles = new Vector3(0, 0, sNoratinon1);
            s3t.text =
                Mathf.FloorToInt(Vector3.Distance(point1, Player.Current.transform.position)*10) + "m";

        }
        //转向单点显示
        if (showType == hudType.GuidePoint)
        {
            // Shows s1 unless the player is within 0.1 of point1; s2 and s3 keep whatever state
            // they had before.
            s1.gameObject.SetActive(
                Vector3.Distance(point1, Player.Current.transform.position) > 0.1f);
            Vector3 normalizedPoint1 = point1 - Player.Current.transform.position;
            float sNoratinon1 = Vector3.Angle(normalizedPoint1, Vector3.right);
            if (point1.y < Player.Current.transform.position.y) sNoratinon1 *= -1;
            s1.localEulerAngles = new Vector3(0, 0, sNoratinon1);
            s1t.text =
                Mathf.FloorToInt(Vector3.Distance(point1, Player.Current.transform.position)*10) + "m";
        }


        // ShowFaceMessage sets the timer to 2 and it counts down every frame, so the emote hides
        // on the first frame after roughly two seconds.
        if (messageShowTime < 0 && message.gameObject.activeSelf)
        {
            message.gameObject.SetActive(false);
        }

        messageShowTime -= Time.deltaTime;
    }

    /// <summary>
    /// Returns a picture index for the icon: two forces map to fixed values, five others draw a
    /// distinct pool value plus 20 (21 to 25 while the pool is full), and zero or any other force
    /// gives -1.
    /// </summary>
    public int getIconByForce(int force)
    {
        if (force == 0)
        {
            return -1;
        }
        switch ((ForceID)force)
        {
            case ForceID.GUARDCAPT: return 8;
            case ForceID.FST_EXPERT: return 9;
            case ForceID.PLAYER:
            case ForceID.NEUTRAL:
            case ForceID.FRIEND:
            case ForceID.PARTNER:
            case ForceID.FOE:
                return RandomGetLandemex() + 20;
            default :
                return -1;
        }
    
    }
    float hight;
    /// <summary>
    /// 设置头顶显示高度
    /// </summary>
    public void SetHudShow(bool isShow)
    {
        if (isShow)
        {
            hight = 1.1f;
        }
        else
        {
            hight = 10000;
        }
    }
    /// <summary>
    /// 根据组件标签更换头顶icon图片
    /// </summary>
    public void SetIcon()
    {
        // Calls getIconByForce again, so for pooled forces this draws a new value and uses up
        // another slot; this method shows the icon but never hides it.
        int forceID = getIconByForce((int)_unityUnit.gameUnit.Attr.Force);
        if (forceID > 0)
        {
            icon.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(ResType.PIC, 26, forceID));
            icon.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Refills the bar, so calling it while a bar is running restarts the drain with the new
    /// duration.
    /// </summary>
    public void DoLoading(float time)
    {
        loadinigTimes = time;
        loading.fillAmount = 1;
    }

    public void BreakLoading()
    {
        // A negative fill skips both the drain and the completion branch in LateUpdate, which run
        // only while the fill is above zero.
        loading.fillAmount = -1;
    }

    System.Action loadingEndAction;
    public void setAction(System.Action action)
    {
        loadingEndAction = action;
    }



    /// <summary>
    /// Chooses which arrows LateUpdate draws and which stored points it reads.
    /// </summary>
    public enum hudType
    {
        /// <summary>
        /// 初始化
        /// </summary>
        None,
        /// <summary>
        /// 坐标点
        /// </summary>
        Point,
        /// <summary>
        /// 提交点
        /// </summary>
        Submit,
        /// <summary>
        /// 单点向导
        /// </summary>
        GuidePoint
    }

    private hudType showType = hudType.None;

    /// <summary>
    /// This overload sets both points; the single-point overload leaves point2 as it was, and the
    /// type-only overload keeps both points.
    /// </summary>
    public void SetTarget(Vector3 pt1, Vector3 pt2,hudType type)
    {
        point1 = pt1;
        point2 = pt2;
        showType = type;
    }
    public void SetTarget(Vector3 pt1,hudType type)
    {
        point1 = pt1;
        showType = type;
    }
    public void SetTarget(hudType type)
    {
        showType = type;
    }

    /// <summary>
    /// 坐标点1
    /// </summary>
    private Vector3 point1 = Vector3.zero;
    /// <summary>
    /// 坐标点2
    /// </summary>
    private Vector3 point2 = Vector3.zero;

    GameObject sendFaceObj;
    Image message;
    Button sendButton;
    bool isPlayer;

    float messageShowTime = -1;

    /// <summary>
    /// Instantiates the emote picker under this HUD, hidden. The ShowExperssion button opens the
    /// picker and hides itself, each of the three choices sends a fixed id, and the close button
    /// hides the picker and shows the opener again.
    /// </summary>
    void MakeSendFace()
    {
        GameObject go = ResManager.Current.LoadPrefab(ResId.mk(ResType.UI, 10000, 9));
        sendFaceObj = Instantiate(go);
        transform.AddChildAndReset(sendFaceObj);
        sendFaceObj.gameObject.SetActive(false);
        isPlayer = true;
        sendButton = transform.Find("ShowExperssion").GetComponent<Button>();
        sendButton.onClick.AddListener(() =>
        {
            ShowFaceObj(true);
        });
        sendFaceObj.transform.Find("c/1").GetComponent<Button>().onClick.AddListener(() =>
        {
            SendFace(26);
        });
        sendFaceObj.transform.Find("c/2").GetComponent<Button>().onClick.AddListener(() =>
        {
            SendFace(27);
        });
        sendFaceObj.transform.Find("c/3").GetComponent<Button>().onClick.AddListener(() =>
        {
            SendFace(28);
        });
        sendFaceObj.transform.Find("close").GetComponent<Button>().onClick.AddListener(() =>
        {
            ShowFaceObj(false);
        });
    }

    void ShowFaceMessage(GameEvent e)
    {
        // The event only signals that a response arrived; the data is read from ChatSystem's
        // latest chat info. Only channel 108 messages whose RoleId matches this unit's id are
        // shown, with Content parsed as the emote id, so non-numeric content makes int.Parse
        // throw.
        chat_rsp rsp = e as chat_rsp;
        if (rsp != null)
        {
            ChatInfo chat = ChatSystem.GetResponseChatInfo();
            if (chat.Channel == 108 && (uint)chat.RoleId == (uint)_unityUnit.gameUnitId)
            {
                ShowFaceMessage(int.Parse(chat.Content));
            }
        }
    }

    void ShowFaceMessage(int id)
    {
        messageShowTime = 2;
        message.sprite = ResManager.Current.LoadSprite(ResId.mk(ResType.PIC, 26, id));
        message.gameObject.SetActive(true);
    }

    void SendFace(int id)
    {
        // Sends the id as text on channel 108, closes the picker and shows the emote locally right
        // away; a matching chat response shows it again and restarts the two-second timer.
        Net.Send(new chat_req(108, string.Empty, id.ToString()));
        ShowFaceObj(false);
        ShowFaceMessage(id);
    }

    void ShowFaceObj(bool isShow)
    {
        sendFaceObj.SetActive(isShow);
        sendButton.gameObject.SetActive(!isShow);
    }
}
