/*
 * Extension helpers for transform and UI handling: reparenting with a reset local transform,
 * swapping an Image between default and grayscale materials, a recursive name search, child
 * clearing, and reading downloaded text without a UTF-8 byte-order mark. The two materials are
 * created once, when the class is first used, and are shared by every Image that SetGrayScale
 * touches.
 */
using UnityEngine;
using UnityEngine.UI;


public static class FunctionExtra
{

    /// <summary>
    /// Shared instances: every grayscaled Image points at the same material, so changing its
    /// properties changes all of them.
    /// </summary>
    private static Material uiMaterial = new Material(Shader.Find("UI/Default"));
    private static Material uiGrayScale = new Material(Shader.Find("Unlit/UIGrayScale"));

    public static void ResetLocal(this Transform transform)
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Does nothing if either side is null; otherwise reparents and resets position, rotation and
    /// scale in local space.
    /// </summary>
    public static void AddChildAndReset(this Transform parent, Transform child)
    {
        if (parent == null || child == null) return;
        child.SetParent(parent);

        ResetLocal(child);
    }

    public static void AddChildAndReset(this Transform parent, GameObject child)
    {
        if (parent == null || child == null) return;

        child.transform.SetParent(parent);
        ResetLocal(child.transform);
    }

    /// <summary>
    /// 能否变灰
    /// </summary>
    /// <param name="image"></param>
    /// <param name="isScale"></param>
    public static void SetGrayScale(this Image image, bool isScale)
    {
        if (isScale)
        {
            image.material = uiGrayScale;

        }
        else
        {
            image.material = uiMaterial;
        }
    }

    /// <summary>
    /// Keeps the child's local x and y after reparenting and only zeroes local z.
    /// </summary>
    public static void SetParentAndResetZ(this GameObject child, Transform parent)
    {
        if (parent == null || child == null) return;

        child.transform.SetParent(parent);
        child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, 0);
    }

    /// <summary>
    /// Depth-first search below root, so root itself is not checked. Each child is tested, then its
    /// subtree, before moving to the next sibling; returns the first match or null.
    /// </summary>
    public static Transform SelectChild(this Transform root, string name)
    {
        Transform find = null;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform c = root.GetChild(i);
            if (c.name == name)
            {
                return c;
            }
            if (c.childCount > 0)
            {
                find = SelectChild(c, name);
                if (find != null)
                {
                    return find;
                }
            }
        }
        return find;
    }

    public static void ClearChild(this Transform root)
    {
        // Destroys from a separate array rather than by child index, since DestroyImmediate
        // detaches each child at once and would shift childCount during the loop.
        var array = root.GetChildren();
        for (int i = 0; i < array.Length; i++)
        {
            MonoBehaviour.DestroyImmediate(array[i].gameObject);
        }
    }

    public static string GetNoBomText(this WWW www)
    {
        // Checks for the UTF-8 byte-order mark in the first three bytes. If present, the returned
        // text drops its first character, where the mark appears once decoded. Data of three bytes
        // or fewer is returned unchanged.
        if (www.bytes.Length > 3
            && www.bytes[0] == byte.Parse("239")
            && www.bytes[1] == byte.Parse("187")
            && www.bytes[2] == byte.Parse("191"))
        {
            return www.text.Substring(1, www.text.Length - 1);
        }
        return www.text;
    }
}
