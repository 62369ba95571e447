/*
 * Holds an item slot's icon, quality frame and count text, found by child name in Awake, with
 * write-only properties that change the icon image and the count text.
 */
using UnityEngine;
using WelvaBex;
using WelvaBex.Managers.UI;
using UnityEngine.UI;

public class ItemIconObj : MonoBehaviour {

	public Image icon;
	public Image bord;
	public Text count;
	string iconName;
	int num;
	int quality;
	public string IconName
	{
		set
		{
			// A null or empty name leaves both the icon and the object's name as they were;
			// otherwise the object is renamed to match the icon.
			if (!string.IsNullOrEmpty(value))
			{
				AssetManager.ChangeObjImage(icon.gameObject, value);
				base.name = value;
			}
		}
	}

	public int Num
	{
		set
		{
			// Zero or negative counts leave the text as it was.
			if (value > 0)
			{
                count.text = value + string.Empty;
				num = value;
			}
		}
	}

	public int Quality
	{
		set
		{
			if (value >= 0)
			{
                
			}
		}
	}

	void Awake() {
        icon = U3DUtil.GetComponentByName<Image>(gameObject, "Icon", false);
        count = U3DUtil.GetComponentByName<Text>(gameObject, "Count", false);
        bord = U3DUtil.GetComponentByName<Image>(gameObject, "Quality", false);
	}
}
