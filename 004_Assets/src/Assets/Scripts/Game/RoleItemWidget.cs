/*
 * Toggle-driven entry in a role list. Each change of the attached Toggle swaps the icon between on
 * and off sprites and refreshes name and level from the stored Role. Turning it on also raises
 * RoleEvent with that role. SetRoleInfo must run before Start, because ShowRoleInfo reads
 * roleInfo's name and level.
 */
using Cafe.Model;
using Cafe.UI;
using UnityEngine;
using UnityEngine.UI;

public class RoleItemWidget : MonoBehaviour {

    public Image Icon;
    public Text Name;
    public Text Level;

    private Role roleInfo;

    public delegate void SelectRoleEvent(Role info);
    public SelectRoleEvent RoleEvent;

    public int roleID;
    public bool isShow;

    void Start()
    {
        gameObject.GetComponent<Toggle>().onValueChanged.AddListener(ShowRoleInfo);
        ShowRoleInfo(isShow);
    }

    public void ShowRoleInfo(bool val)
    {
        if (val)
        {
            // Setting isOn to the value the toggle already has raises no new change event, so this
            // call does not recurse.
            gameObject.GetComponent<Toggle>().isOn = true;
            // The sprite key is built from the constant 1, giving "1_on" or "1_off" whatever
            // roleID is.
            Icon.sprite = AssetManager.GetAttrSprite(1 + "_on");
            if (RoleEvent != null)
            {
                RoleEvent(roleInfo);
            }
        }
        else
        {
            gameObject.GetComponent<Toggle>().isOn = false;
            Icon.sprite = AssetManager.GetAttrSprite(1 + "_off");
        }
        Name.text = roleInfo.Name;
        Level.text = "等级：" + roleInfo.Level;
    }

    public void SetRoleInfo(Role role)
    {
        roleInfo = role;
        roleID = (int)role.Id;
    }
}
