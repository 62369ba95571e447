/*
 * Loads the current scene's item points from a text file and, on each Execute, finds the first
 * point near the player and acts on its type. A point can show a tip, show a submit button, submit
 * directly, or set the static itemType. AllNodeList and nodeList are static and shared by every
 * instance. Start begins the asynchronous file read. nodeList is then filled by MakeNodeList or
 * nodeIoc, and only after that does Execute find anything.
 */
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using Landemex.Guide;
using Landemex.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ItemController : MonoBehaviour
{

    private const WindowLayer Layer = WindowLayer.BottomMost;

    /// <summary>
    /// AllNodeList holds every parsed point; nodeList is the subset that GetNearItemId and
    /// getNodeById search.
    /// </summary>
    static List<ItemNode> AllNodeList = new List<ItemNode>();
    static List<ItemNode> nodeList = new List<ItemNode>();
    private GameObject tipsSprite;
    private GameObject subTipsSprite;
    /// <summary>
    /// Extra reach added on both axes, applied only to points of type 1.
    /// </summary>
    public static float length = 0.5f;

    /// <summary>
    /// Reset to None at the start of each Execute, so it only reflects the most recent call.
    /// </summary>
    public static GameEnum.ItemType itemType = GameEnum.ItemType.None;

    void Start()
    {
        LoadPathList();
        length = 0.5f;
        tipsSprite = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ResDirectory.Prefab, ResPath.UI, 1)));
        // HudRoot is created once and kept in the static HudComponent._root, so later instances
        // reuse it.
        if (subTipsSprite == null)
        {
            subTipsSprite = ResManager.Current.LoadAsset(ResId.mk(2, 10000, 2)).Initialize();
            if (subTipsSprite != null)
            {
                if (HudComponent._root == null)
                {
                    var go = new GameObject("HudRoot");
                    var tran = go.AddComponent<RectTransform>();
                    (UIManager.Current.GetLayer(WindowLayer.BottomMost)).transform.AddChildAndReset(tran);
                    HudComponent._root = tran.transform;
                }
                subTipsSprite.transform.SetParent(HudComponent._root);
                // Pressing the button calls submit, which makes the player cast a skill.
                subTipsSprite.GetComponentInChildren<UnityEngine.UI.Button>().onClick.AddListener(submit);
            }
        }
        tipsSprite.SetActive(false);
        subTipsSprite.SetActive(false);
    }

    public void setTipsItem(int id)
    {
        tipsSprite = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ResDirectory.Prefab, ResPath.UI, id)));
    }

    /// <summary>
    /// 得到周边的道具
    /// </summary>
    public static ItemNode GetNearItemId()
    {
        // The test is an axis-aligned box: |dx| <= size.x + margin and |dy| <= size.y + margin,
        // returning the first match in list order. Example: a point at (2,3) of size (1,1) and
        // type 1, with the player at (3.4,3), gives dx 1.4 <= 1.5, a match; with type 2 the margin
        // is 0, so 1.4 > 1 and the point is skipped.
        if (Player.Current == null) return null;
        if (nodeList == null || nodeList.Count == 0) return null;
        var cpos = Player.Current.transform.position;
        foreach (var item in nodeList)
        {
            float x,y;
            if (item.type != 1)
            {
                x = 0;
                y = 0;
            }
            else
            {
                x = length;
                y = length;
            }
            if (Mathf.Abs(item.pos.x - cpos.x) > item.size.x + x)
            {
                continue;
            }
            if (Mathf.Abs(item.pos.y - cpos.y) > item.size.y + y)
            {
                continue;
            }
            return item;
        }
        return null;
    }

    void submit()
    {
        Player.Current.CastSkill(23000);
    }

    public void nodeIoc()
    {
        // Shares the same list instance, so every parsed point becomes searchable, including
        // type-1 points with no matching doodad.
        nodeList = AllNodeList;
    }

    public void onDestory()
    {
        if (subTipsSprite != null) GameObject.DestroyImmediate(subTipsSprite.gameObject);
    }

    public static ItemNode getNodeById(int id)
    {
        // Returns the first node with this id, or null.
        foreach (var node in nodeList)
        {
            if (node.id == id)
                return node;
        }
        return null;
    }
    public void MakeNodeList()
    {
        // Points enter the list in two ways. A point whose id matches a doodad's ProtoId is kept
        // and stamped with that doodad's Id; if two doodads share a ProtoId, the same node is
        // added twice and ends up with the later Id. Every point of type above 1 is then appended
        // regardless.
        nodeList = new List<ItemNode>();
        if (AllNodeList == null) return;
        // AllNodeList is filled only once readMap finishes, so an earlier call finds no points.
        var doodads = LevelSystem.Current.GetDoodads();
        for (int i = 0; i < doodads.Length; i++)
        {
            var nodeExample = doodads[i];
            ItemNode node = AllNodeList.FirstOrDefault(a => a.id == (int)nodeExample.ProtoId);
            if (node != null)
            {
                node.exampleId = (int)nodeExample.Id;
                nodeList.Add(node);
            }
        }
        foreach (var i in AllNodeList)
        {
            if (i.type > 1)
            {
                nodeList.Add(i);
            }
        }
    }
    public void Execute()
    {
        var item = GetNearItemId();
        itemType = GameEnum.ItemType.None;
        if (item == null)
        {
            if (tipsSprite != null)
            {
                tipsSprite.SetActive(false);
            }
            if (subTipsSprite != null)
            {
                subTipsSprite.SetActive(false);
            }
            // Leaving all points clears canSubmit and sets isEmpty; the next ShowSubTips uses
            // isEmpty to detect a fresh arrival.
            canSubmit = false;
            isEmpty = true;
        }
        else
        {
            // Types that match no case do nothing here but still count as non-empty.
            switch ((GameEnum.ItemType)item.type)
            {
                case GameEnum.ItemType.Item:
                    ShowTips(item);
                    break;
                case GameEnum.ItemType.Submit:
                    ShowSubTips(item);
                    break;
                case GameEnum.ItemType.Slow:
                    Slow();
                    break;
                case GameEnum.ItemType.Watch:
                    Watch();
                    break;
            }
            // This is set after the switch, so ShowSubTips sees the previous call's value. As a
            // result, SubmitOnePiece runs only on the first Execute after the player reaches the
            // point.
            isEmpty = false;

            // canSubmit stays true from an earlier ShowSubTips until some Execute finds no point.
            if (canSubmit)
            {
                // Sits 0.5 above the point's top edge: with pos.y 3 and size.y 1, y is 3 + 0.5 +
                // 0.5 = 4.
                var pos = new Vector3(item.pos.x, item.pos.y + item.size.y / 2f + 0.5f, 0);
                if (subTipsSprite != null)
                {
                    if(!Player.Current.isGuild)
                    {
                        LevelID id = GameWorld.Current.CurrentLevel.LevelId;
                        Level level = LevelSystem.Current.GetLevel(id);
                        // Integer division picks level types 300 to 399: for example 305 / 100 is
                        // 3.
                        if (level.Type / 100 == 3)
                        {
                            // Overrides the world position set in ShowSubTips with a position on
                            // the bottom-most UI canvas.
                            subTipsSprite.transform.localPosition = UIManager.Current.WorldToCanvas(pos, WindowLayer.BottomMost);
                            subTipsSprite.transform.localScale = new Vector3(1, 1, 1);
                        }
                    }
                }
            }
        }
    }
    public void ShowTips(ItemNode item)
    {
        subTipsSprite.SetActive(false);
        tipsSprite.SetActive(true);
        // Centred horizontally and placed at half the point's size.y above its centre.
        tipsSprite.transform.position = new Vector3(item.pos.x, item.pos.y + item.size.y / 2f, 0);
    }
    bool canSubmit = false;
    private bool isEmpty = true;
    public void ShowSubTips(ItemNode item)
    {
        LevelID id = GameWorld.Current.CurrentLevel.LevelId;
        Level level = LevelSystem.Current.GetLevel(id);
        // Outside the 3xx level types no button is shown; a submission happens once each time the
        // player arrives.
        if (level.Type / 100 != 3)
        {
            if (isEmpty)
            {
                LevelSystem.Current.SubmitOnePiece();
            }
            return;
        }
        if (subTipsSprite != null)
        {
            tipsSprite.SetActive(false);
            canSubmit = true;
            subTipsSprite.SetActive(true);
            subTipsSprite.transform.position = new Vector3(item.pos.x, item.pos.y + item.size.y / 2f, 0);
        }
    }
    public void Slow()
    {
        itemType = GameEnum.ItemType.Slow;
    }
    public void Watch()
    {
        itemType = GameEnum.ItemType.Watch;
    }

    public void LoadPathList()
    {
        // nodeList is emptied first, so Execute finds nothing until it is rebuilt.
        nodeList.Clear();
        AllNodeList = new List<ItemNode>();
        StartCoroutine(readMap());
    }

    public ItemNode getSubmitPoint()
    {
        // Returns the first parsed point of type 3, or null.
        var node = AllNodeList.FirstOrDefault(a => a.type == 3);
        return node;
    }
    private IEnumerator readMap()
    {
        string mapName = SceneManager.GetActiveScene().name;
        string PointDataPath = string.Format("{0}/{1}", WelvaBex.Utility.streamingAssetsPath, "Config/itemPoint/");
        // The file is named after the active scene, under Config/itemPoint/ in streaming assets,
        // with the extension .itm.
        var dataPath = PointDataPath + mapName + ".itm";
        var www = new WWW(dataPath);

        yield return www;

        if (www.isDone)
        {
            // Each CRLF-separated line holds six comma-separated integers: id, x, y, width, height
            // and type, with the four geometry values divided by 100. Example:
            // "7,250,300,100,50,1" gives id 7, pos (2.5,3.0), size (1.0,0.5) and type 1. A line
            // that fails int.Parse throws and stops the coroutine, keeping only the points added
            // before it.
            var lines = Cafe.Utility.SplitText<string>(www.text, "\r\n");

            foreach (var line in lines)
            {
                var items = line.Split(new char[] { ',' });
                var id = int.Parse(items[0]);
                var posx = int.Parse(items[1]) / 100f;
                var posy = int.Parse(items[2]) / 100f;
                var sizex = int.Parse(items[3]) / 100f;
                var sizey = int.Parse(items[4]) / 100f;
                var type = int.Parse(items[5]);
                AllNodeList.Add(new ItemNode(id, new Vector2(posx, posy), new Vector2(sizex, sizey), type));
            }

        }
    }
}

/// <summary>
/// A parsed point: pos is its centre and size its half-extents in GetNearItemId's test.
/// </summary>
public class ItemNode
{
    public int id;
    public Vector2 pos;
    public Vector2 size;
    public int type;
    /// <summary>
    /// Set by MakeNodeList to the Id of the matching doodad.
    /// </summary>
    public int exampleId;
    public ItemNode(int id, Vector2 pos, Vector2 size, int type)
    {
        this.id = id;
        this.pos = pos;
        this.size = size;
        this.type = type;
    }
}
