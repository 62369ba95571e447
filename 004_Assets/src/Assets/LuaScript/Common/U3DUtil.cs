/*
 * Static helpers that find GameObjects and components under a parent, spawn children from prefabs
 * or loaded resources, and place them. The name and path lookups feed the component getters. The
 * prefab AddChild overloads all funnel into the Transform-triple overload, which reparents, then
 * calls SetTransform, then matches the parent's layer. The indexed AddChild overloads serve
 * list-like containers: they reuse the child already at an index and create one only past the end,
 * so a container can be refilled without destroying items.
 */
using UnityEngine;
using WelvaBex.Managers.Res;

namespace WelvaBex
{
	public static class U3DUtil
	{
		/// <summary>
		/// Searches in three stages: Transform.Find, then a scan of direct children by exact name,
		/// then, if recursive, a depth-first descent. The descent returns the first hit in the
		/// earliest child's subtree, so a deep match under child 0 wins over a shallow one under
		/// child 1. Returns null when nothing matches.
		/// </summary>
		public static GameObject GetObjByName (GameObject parent, string name, bool recursive = false) {
			var direct = parent.transform.Find(name);
			if (direct != null) return direct.gameObject;
			int cnt = parent.transform.childCount;
			GameObject go;
			for (int i = 0; i < cnt; ++i) {
				go = parent.transform.GetChild(i).gameObject;
				if (go.name == name) {
					return go;
				}
			}

			if (recursive) {
				for (int i = 0; i < cnt; ++i) {
					go = parent.transform.GetChild(i).gameObject;
					
					go = GetObjByName(go, name, true);
					// Unity's bool conversion, false for null or destroyed objects.
					if (go) {
						return go;
					}
				}	
			}
			return null;
		}


		public static T GetComponentByName<T> (GameObject parent, string name, bool recursive = false) where T : Component {
            GameObject go = GetObjByName(parent, name, recursive);
            if (go == null) {
                return null;
            }

            return go.GetComponent<T> ();
		}

		public static GameObject GetObjByPath (GameObject parent, string path) {
			Transform trans = parent.transform.Find (path);
			if (trans == null) {
				return null;
			}

			return trans.gameObject;
		}

		/// <summary>
		/// Extension method; returns null when the path is missing or the object has no T.
		/// </summary>
		public static T GetComponentByPath<T> (this GameObject parent, string path) where T : Component {
			GameObject go = GetObjByPath (parent, path);
			if (go == null) {
				return null;
			}

			return go.GetComponent<T> ();
		}

		public static GameObject AddChild (GameObject parent, GameObject prefab, bool setZero = true) {
			if (prefab == null) {
				return null;
			}

			GameObject go = GameObject.Instantiate (prefab) as GameObject;
			// With a null parent, the new instance is returned unparented and keeps its
			// instantiated transform.
			if (go != null && parent != null) {
				AddChild(go.transform, parent.transform, prefab.transform, setZero);
            }
			return go;
		}

		public static GameObject AddChild (Transform parent, GameObject prefab, bool setZero = true) {
            return AddChild(parent.gameObject, prefab, setZero);
		}

		public static void AddChild (Transform child, Transform parent, Transform prefab, bool setZero = true) {
			// worldPositionStays false keeps the local values, so SetTransform can then set the
			// local pose directly.
			child.SetParent (parent, false);
			SetTransform (prefab, child, setZero);
			Cafe.Common.LayerDefine.SetLayer(child, parent.gameObject.layer);
		}



        #region for AddItem function of Grid-like component
        public static Transform AddChild(Transform container, int idx, Transform defaultItem, bool creat = true) {
            // An existing child at idx is reused; otherwise the new item is appended. With 2
            // children and idx 5 it lands at index 2, not 5. A negative idx passes this check and
            // reaches GetChild.
            Transform item = idx < container.childCount ? container.GetChild(idx) : null;
            if (item == null && creat) {
                item = Transform.Instantiate(defaultItem);
                item.SetParent(container, false);
            }

            return item;
        }

        public static T AddChild<T>(Transform container, int idx, Transform defaultItem) where T : MonoBehaviour {
            Transform trans = AddChild(container, idx, defaultItem, true);
            T uiCell = trans.gameObject.GetComponent<T>();
            if (uiCell == null) {
                uiCell = trans.gameObject.AddComponent<T>();
            }

            // Reused children may have been hidden, so the cell is reactivated on every call.
            uiCell.gameObject.SetActive(true);
            return uiCell;
        }

        public static Transform AddChild(Transform container, int idx, ResId resId, bool creat = true) {
            Transform item = idx < container.childCount ? container.GetChild(idx) : null;
            if (item == null && creat) {
                IAssetRes iar = ResManager.Current.LoadAsset(resId);
                // A failed load yields null instead of an item; the generic overload below checks
                // for it.
                if (iar == null) {
                    return null;
                }

                item = iar.Initialize().transform;
                item.SetParent(container, false);
            }

            return item;
        }

        public static T AddChild<T>(Transform container, int idx, ResId resId) where T : MonoBehaviour {
            Transform trans = AddChild(container, idx, resId, true);
            if (trans != null) {
                T uiCell = trans.gameObject.GetComponent<T>();
                if (uiCell == null) {
                    uiCell = trans.gameObject.AddComponent<T>();
                }

                uiCell.gameObject.SetActive(true);
                return uiCell;
            }

            return null;
        }
        #endregion


        /// <summary>
        /// For RectTransforms, setZero only clears anchoredPosition; anchors and scale keep their
        /// instantiated values. Without setZero, from must also be a RectTransform; offsets are
        /// written after the anchors and position, so they settle the final rect.
        /// </summary>
        public static void SetTransform(Transform from, Transform to, bool setZero) {
            if (to is RectTransform) {
                RectTransform rtTo = to as RectTransform;
                RectTransform rtFrom = from as RectTransform;
                if (setZero) {
                    rtTo.anchoredPosition = Vector2.zero;
                }
                else {
                    rtTo.anchoredPosition = rtFrom.anchoredPosition;
                    rtTo.anchorMin = rtFrom.anchorMin;
                    rtTo.anchorMax = rtFrom.anchorMax;
                    rtTo.offsetMin = rtFrom.offsetMin;
                    rtTo.offsetMax = rtFrom.offsetMax;
                    to.localScale = from.localScale;
                }
            }
            else {
                // Identity local pose: origin, no rotation, unit scale.
                if (setZero) {
                    to.localPosition = Vector3.zero;
                    to.localEulerAngles = Vector3.zero;
                    to.localScale = new Vector3(1, 1, 1);
                }
                else {
                    to.localPosition = from.position;
                    to.localEulerAngles = from.localEulerAngles;
                    to.localScale = from.localScale;
                }
            }
        }

	}
}
