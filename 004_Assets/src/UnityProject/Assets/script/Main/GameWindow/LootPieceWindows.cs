/*
 * Animates a collected item icon. The first child grows from zero scale to full size, then moves
 * toward a target anchored position, and the whole object is destroyed once it is within 30 units.
 * SetPiece supplies the target and the item's icon, and GameDefine supplies both speeds.
 */
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.UI;

public class LootPieceWindows : MonoBehaviour {

    /// <summary>
    /// Animation phase: 0 grows and 1 moves. The phase only goes from 0 to 1.
    /// </summary>
    int type = 0; // 0变大 1移动
    RectTransform rectTransform;
    Vector2 targetPos;
	// Use this for initialization
	void Start () {
        rectTransform = transform.GetChild(0).GetComponent<RectTransform>();
        rectTransform.localScale = new Vector3(0,0,0);
    }
	
	// Update is called once per frame
	void Update () {
        switch(type)
        {
            case 0:
                if (rectTransform.localScale.x < 1)
                {
                    // Scale can pass 1 by one frame's step before the phase switches.
                    rectTransform.localScale += new Vector3(1,1,1) * Time.deltaTime * GameDefine.pieceSizeSpeed;
                }
                else
                {
                    type = 1;
                }
                break;
            case 1:
                {
                    if (Vector2.Distance(rectTransform.anchoredPosition,targetPos) > 30)
                    {
                        // Moves at a constant speed along the direction to the target.
                        rectTransform.anchoredPosition += (targetPos - rectTransform.anchoredPosition).normalized * Time.deltaTime * GameDefine.piecePosSpeed;
                    }
                    else
                    {
                        GameObject.Destroy(gameObject);
                    }
                    break;
                }
        }
    }

    void SetTargetPos(Vector2 pos)
    {
        targetPos = pos;
    }

    void SetImageByPiece(int itemId)
    {   
        var proto = InventorySystem.GetItemPrototype((ItemPrototype.ID)itemId);
        if (null != proto)
        {
            // The prototype's Icon must parse as an integer image index. An unknown item id leaves
            // the sprite unchanged.
            transform.GetChild(0).GetComponent<Image>().sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk((int)ResCat.Img, 2, int.Parse(proto.Icon)));
        }
    }

    public void SetPiece(Vector2 pos, int itemId)
    {
        SetTargetPos(pos);
        SetImageByPiece(itemId);
    }
}
