/*
 * Handles player interaction with one NPC. Start adds a 3 by 4 by 3 trigger box; the player
 * entering it marks the NPC in range and may fire a click. Taps outside the editor and mouse
 * clicks also call OnCLick. OnCLick runs only in range with no window shown: it sends a click
 * event, then checks the first quest for this NPC. An accept state sends an accept request over
 * the network, and a finish state submits the quest.
 */
using Cafe;
using Cafe.Model;
using Cafe.NetPacket;
using WelvaBex.Managers.Event;
using WelvaBex.Managers.UI;
using UnityEngine;

public class NpcComponent : MonoBehaviour
{
    private int npcId;
    public int NpcId
    {
        get { return npcId; }
        set { npcId = value; }
    }

    /// <summary>
    /// Set and cleared by the trigger callbacks; OnCLick returns at once while it is false.
    /// </summary>
    private bool _isInRange;
    private GameObject player;
    private Quest _curQuest;

    public NpcComponent()
    {
    }


    private void Awake()
    {
    }


    private void OnEnable()
    {
    }


    private void Start()
    {
        BoxCollider collider = gameObject.AddComponent<BoxCollider>();
        collider.isTrigger = true;
        collider.size = new Vector3(3, 4, 3);
    }


    private void Update()
    {
        if (!Application.isEditor)
        {
            // Only a single touch in its Ended phase counts as a tap. The ray is cast up to 100
            // units against the NPC layer only.
            if (Input.touchCount != 1)
            {
                return;
            }
            if (Input.GetTouch(0).phase != TouchPhase.Ended)
            {
                return;
            }
            var ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100, LayerMask.GetMask("NPC")))
            {
                OnCLick();
            }
        }
    }

    /// <summary>
    /// Static, so shared by every NPC: it holds the Id of the NPC whose trigger the player last
    /// entered. Exiting that NPC's trigger resets it to 0, and entering a trigger whose NPC Id
    /// already matches does not fire OnCLick again.
    /// </summary>
    private static int _currentTriggerNPC = 0;


    private void OnCLick()
    {
        if (!_isInRange) return;
        if (UIManager.Current.HasWindowShown) return;

        EventBus.SendEvent(Events.NpcClickEvent.NpcClick, npcId);

        var quests = QuestSystem.GetQuestsByNpcId(npcId);

        if (quests != null && quests.Length > 0)
        {
            var quest = quests[0];
            _curQuest = quest;
            if (quest.State == Quest.StateValue.QS_ACCEPT)
            {
                AcceptEnent();
            } else if (quest.State == Quest.StateValue.QS_FULFILL)
            {
                // do nothing
            } else if (quest.State == Quest.StateValue.QS_FINISH)
            {
                CompleteEvent();
            }
        }
    }

    private void OnMouseUpAsButton()
    {
        OnCLick();
    }


    private void OnTriggerEnter(Collider other)
    {
        // Cached here so OnTriggerExit can compare the leaving collider with the same player
        // object.
        player = Player.Current.gameObject;
        if (other.gameObject == player)
        {
            _isInRange = true;
            if (_currentTriggerNPC != npcId)
            {
                Loger.Log("进入NPC触发器！");
                _currentTriggerNPC = npcId;
                OnCLick();
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject == player)
        {
            _isInRange = false;
            if (_currentTriggerNPC == npcId)
            {
                _currentTriggerNPC = 0;
            }
            Loger.Log("离开NPC触发器！");
        }
    }

    private void CompleteEvent()
    {
        QuestSystem.SubmitQuest(_curQuest.Id);
    }

    private void AcceptEnent()
    {
        GameSystem.Singleton<NetSystem>.Current.Send(new C2S_QUEST_ACCEPT((uint)_curQuest.ProtoId));
    }
}
