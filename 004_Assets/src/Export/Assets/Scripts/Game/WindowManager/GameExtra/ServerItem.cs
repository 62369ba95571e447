/*
 * A clickable row in the server list: Awake finds its child label and selection marker by name and
 * hides the marker, SetData stores a ServerCfg and shows its name, and a click sends the stored
 * config as the login ChooseServer event. ServerListViewer fills these rows and sets Select.
 */
using System;
using WelvaBex.Managers.Event;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace WelvaBex.Login
{
    public class ServerItem : MonoBehaviour, IPointerClickHandler
    {

        public Text nameText;
        public GameObject selectObj;
        public ServerCfg server;

        /// <summary>
        /// Write-only, and it only shows or hides the selection marker.
        /// </summary>
        public bool Select
        {
            set
            {
                selectObj.gameObject.SetActive(value);
            }
        }
        private void Awake()
        {
            this.nameText = U3DUtil.GetComponentByName<Text>(this.gameObject, "Text");
            this.selectObj = U3DUtil.GetObjByName(this.gameObject, "Select");
            this.selectObj.gameObject.SetActive(false);
        }

        /// <summary>
        /// Relies on Awake having already filled nameText.
        /// </summary>
        public void SetData(ServerCfg server)
        {
            this.server = server;
            nameText.text = server.name;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            EventBus.SendEvent(WelvaBex.Managers.Event.Events.Login.ChooseServer, server);
        }
    }
}
