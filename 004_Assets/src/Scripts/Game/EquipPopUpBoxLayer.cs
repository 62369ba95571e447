/*
 * Equipment detail popup that shows an item name. Clicking its mask button asks AssetManager to
 * delete the parent's ItemDetailsUI child.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipPopUpBoxLayer : MonoBehaviour 
{

    public Text NameTxt;
    public Button MaskBtn;

    void Start()
    {
        MaskBtn.onClick.AddListener(CloseEquipInfoUI);
    }

    private void CloseEquipInfoUI()
    {
        AssetManager.DeleteChild(gameObject.transform.parent, "ItemDetailsUI");
    }
    

    public void SetEquipInfo(string name)
    {
        NameTxt.text = name;
    }
}
