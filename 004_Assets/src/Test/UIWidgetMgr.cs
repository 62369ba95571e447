/*
 * A singleton registry of shown widgets keyed by Type. Init must run before any other call, and
 * registering the same type twice keeps the first widget.
 */
using System.Collections.Generic;
using System;
/// <summary>
/// 仅管理部分UI的显示
/// </summary>
public class UIWidgetMgr : Singleton<UIWidgetMgr>
{
    protected  Dictionary<Type, UIWidget> showWidgets;
    public void Init()
    {
        showWidgets = new Dictionary<Type, UIWidget>();
    }
    public void ShowUIWidget(Type type, UIWidget widget)
    {
        if (showWidgets.ContainsKey(type))
            return;

        showWidgets.Add(type, widget);
    }

    public UIWidget GetUIWidget(Type type)
    {
        // Lookups return null for unregistered types. The generic form also returns null when the
        // stored widget is not a T.
        if (showWidgets.ContainsKey(type))
            return showWidgets[type];

        return null;
    }

    public T GetUIWidget<T>() where T : UIWidget
    {
        Type type = typeof(T);
        if (showWidgets.ContainsKey(type))
            return showWidgets[type] as T;

        return null;
    }

    public void ClearWidgets()
    {
        if (showWidgets.Count == 0)
            return;

        // Each widget drops its event registrations before the registry is emptied.
        foreach (var item in showWidgets)
        {
            item.Value.GameUnListen();
        }
        showWidgets.Clear();
    }

}
