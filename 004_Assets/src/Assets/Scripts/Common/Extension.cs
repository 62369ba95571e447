/*
 * Converts strings and uints to numbers, with unparsable or null text falling back to 0. Also
 * lists a Transform's direct children in index order and casts a component's transform to
 * RectTransform.
 */
using UnityEngine;

public static class Extension
{
    public static int ToInt32(this string value)
    {
        int result;
        return int.TryParse(value, out result) ? result : 0;
    }

    public static int ToInt32(this uint value)
    {
        // Values above int.MaxValue wrap to negatives under the default unchecked cast, so
        // 4294967295 gives -1.
        return (int)value;
    }

    public static uint ToUint(this string value)
    {
        uint result;
        return uint.TryParse(value, out result) ? result : 0;
    }

    public static Transform[] GetChildren(this Transform root)
    {
        var children = new Transform[root.childCount];
        for (int i = 0; i < children.Length; i++)
        {
            children[i] = root.GetChild(i);
        }
        return children;
    }

    public static RectTransform rectTransform(this Component component)
    {
        // Null when the transform is not a RectTransform.
        return component.transform as RectTransform;
    }
}
