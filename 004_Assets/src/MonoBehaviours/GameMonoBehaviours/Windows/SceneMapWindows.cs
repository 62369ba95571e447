/*
 * Map window showing a marker for each player unit on the local role's force. onOpen builds one
 * marker per player, update moves each marker to its unit's position every frame, and a mouse
 * release closes the window. initUI must run before onOpen, because onOpen parents markers under
 * the center transform that initUI looks up.
 */
using System.Collections.Generic;
using Cafe;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Scene;
using WelvaBex.Managers.UI;
using WelvaBex.Util;
using UnityEngine;
using UnityEngine.UI;
namespace Landemex.UI
{
    public class SceneMapWindows : UIBaseWindow
    {
        private Image image;
        private RectTransform center;
        private float size;
        private Dictionary<UnitID, GameObject> playerPool = new Dictionary<UnitID, GameObject>();
        public override void InitWindow()
        {
            base.InitWindow();
            var sceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            // The layout is picked by the active scene's name, so that name must parse as an
            // integer or int.Parse throws.
            doInitWindow(ResId.mk(10000, (int)ResKind.UIRes, int.Parse(sceneName)));
        }

        protected override void onOpen()
        {
            center.transform.ClearChild();
            playerPool.Clear();
            var all = GameUnit.All;
            foreach (var item in all)
            {
                var p = GameUnit.GetGameUnit(item.Key) as GamePlayer;
                if (p != null && RoleSystem.Myself().Force == p.Attr.Force)
                {
                    // Guards against a second marker for the same UnitId. If the prefab fails to
                    // load, that player simply gets no marker.
                    if (!playerPool.ContainsKey(p.UnitId))
                    {
                        var res = ResManager.Current.LoadPrefab(ResId.mk(10000, (int)ResKind.UIEvent, 1));
                        if (res != null)
                        {
                            var go_ = GameObject.Instantiate(res);
                            playerPool.Add(p.UnitId, go_);
                            center.AddChildAndReset(go_);
                        }
                    }
                }
            }

        }

        protected override void update()
        {
            base.update();
            foreach (var item in playerPool)
            {
                var p = GameUnit.GetGameUnit(item.Key);
                if (p != null)
                {
                    // The unit position is scaled by the Bg image's z scale, e.g. position (10, 5)
                    // with scale 2 puts the marker at (20, 10). A unit that no longer exists keeps
                    // its marker at the last position.
                    item.Value.GetComponent<RectTransform>().anchoredPosition= new Vector2(p.Pos.x * size,p.Pos.y * size);
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                this.Hide();
            }
        }

        protected override void initUI()
        {
            base.initUI();
            image = window.GetObjByPath("Bg").GetComponent<Image>();
            size = image.transform.localScale.z;
            center = window.GetObjByPath("Bg/center").GetComponent<RectTransform>();
        }
    }
}
