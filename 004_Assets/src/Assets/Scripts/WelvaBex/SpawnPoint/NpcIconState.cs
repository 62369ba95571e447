/*
 * Switches an NPC's quest marker. Awake finds the question and exclamation children under
 * "Head/QuestIcon". SetBillboard shows the exclamation in yellow, the question in yellow, or the
 * question in grey for the fade type, and any other type hides both.
 */
using UnityEngine;

public class NpcIconState : MonoBehaviour
{
    private int npcId;
    public int NpcId
    {
        get { return npcId; }
        set
        {
            npcId = value;
        }
    }

    private GameObject stateObj;
    private SpriteRenderer stateSp;

    private Transform questionTsf;
    private Transform exclamationTsf;

    public NpcIconState()
    {
    }

    private void Awake()
    {
        GetStateObj();
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
    }


    private void OnDestroy()
    {
    }

    private void Update()
    {
    }


    private void OnDisable()
    {
    }


    private void GetStateObj()
    {
        // Find returns null when the path is missing, and reading gameObject from that null then
        // throws. The Head/QuestIcon child must therefore exist when Awake runs.
        Transform content = transform.Find("Head/QuestIcon");
        stateObj = content.gameObject != null ? content.gameObject : null;
        if (stateObj != null)
        {
            // Each child is looked up only while unset. A missing child leaves its field null, and
            // SetBillboard then throws on it.
            if (questionTsf == null)
            {
                var content1 = (stateObj.transform.Find("Quest_State") != null) ? stateObj.transform.Find("Quest_State") : null;
                questionTsf = content1;
            }

            if (exclamationTsf == null)
            {
                var content2 = (stateObj.transform.Find("Exclamation_State") != null)
                    ? stateObj.transform.Find("Exclamation_State")
                    : null;
                exclamationTsf = content2;
            }
        }
    }

    public void ChangeUpdate(bool value)
    {
    }

    private void SetHide()
    {
        // Colors are reset to white only when both markers are active, and then both are hidden.
        if (questionTsf.gameObject.activeSelf && exclamationTsf.gameObject.activeSelf)
        {
            questionTsf.gameObject.GetComponent<MeshRenderer>().material.color = Color.white;
            exclamationTsf.gameObject.GetComponent<MeshRenderer>().material.color = Color.white;
        }
        questionTsf.gameObject.SetActive(false);
        exclamationTsf.gameObject.SetActive(false);
    }

    public void SetBillboard(BillboradType type)
    {
        if (type == BillboradType.ExclamationMark)
        {
            // Reading Renderer.material gives this renderer its own material instance, so these
            // color changes touch only this NPC's markers.
            questionTsf.GetComponent<MeshRenderer>().material.color = Color.white;
            exclamationTsf.GetComponent<MeshRenderer>().material.color = Color.yellow;
            questionTsf.gameObject.SetActive(false);
            exclamationTsf.gameObject.SetActive(true);
        }
        else if (type == BillboradType.QuestionMark_Fade)
        {
            questionTsf.GetComponent<MeshRenderer>().material.color = Color.grey;
            exclamationTsf.GetComponent<MeshRenderer>().material.color = Color.yellow;
            questionTsf.gameObject.SetActive(true);
            exclamationTsf.gameObject.SetActive(false);
        }
        else if (type == BillboradType.QuestionMark)
        {
            questionTsf.GetComponent<MeshRenderer>().material.color = Color.yellow;
            exclamationTsf.GetComponent<MeshRenderer>().material.color = Color.yellow;
            questionTsf.gameObject.SetActive(true);
            exclamationTsf.gameObject.SetActive(false);
        }
        else
        {
            SetHide();
        }
    }
}
