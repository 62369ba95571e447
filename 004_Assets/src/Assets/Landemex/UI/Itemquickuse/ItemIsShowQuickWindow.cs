/*
 * Keeps one lazily created shared instance that holds a role, an item id array and two item lists.
 * OpenQuickWindow's only step is to call the private showPatchedItem.
 */
using System.Collections.Generic;
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using UnityEngine;

public class ItemIsShowQuickWindow {
    private static ItemIsShowQuickWindow _instanse = null;
    private Role _myRole;
    private ItemID[] itemPatchList;
    private List<Cafe.Model.Item> _itemListEquip = new List<Cafe.Model.Item>();
    private List<Cafe.Model.Item> _itemListGoods = new List<Cafe.Model.Item>();
    /// <summary>
    /// Creates the instance on first read and returns that same object on every later read.
    /// </summary>
    public static ItemIsShowQuickWindow GetInstanse {
        get {
            if (_instanse == null) {
                _instanse = new ItemIsShowQuickWindow();
            }
            return _instanse;
        }
    }

    public ItemIsShowQuickWindow() {

    }

    public void OpenQuickWindow() {
        showPatchedItem();
    }

    private void showPatchedItem() {

    }
    
}
