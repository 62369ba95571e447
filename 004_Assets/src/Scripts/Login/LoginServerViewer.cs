/*
 * Shows a server's name in the child Text named info, which Awake finds. Any click on the object
 * raises the ShowServerList login event for whatever listens to it.
 */
using WelvaBex.Managers.Event;
using Landemex.Vo;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelvaBex.Login
{
    public class LoginServerViewer : MonoBehaviour, IPointerClickHandler
    {
        public Text contenText;

        private void Awake()
        {
            this.contenText = U3DUtil.GetComponentByName<Text>(this.gameObject, "info");
        }

        public void ShowServer(ServerCfg server)
        {
            this.contenText.text = server.name;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            EventBus.SendEvent(Events.Login.ShowServerList);
        }

    }
}
