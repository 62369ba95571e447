/*
 * Shows a list of ServerCfg entries by reusing this object's children as rows. It clones the first
 * child when more rows are needed and marks the row whose id matches the current session's server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace WelvaBex.Login
{
    public class ServerListViewer : MonoBehaviour
	{
		//服务器列表
		public Transform defaultItem;
		// Use this for initialization
		private void Awake()
		{
            // The first child is the template that new rows are cloned from.
            defaultItem = this.transform.GetChild(0);
		}
	    public void ShowList(List<ServerCfg> list)
	    {
            for (int i = 0; i < list.Count; i++)
		    {
                var item = i < this.transform.childCount ? this.transform.GetChild(i) : null;
			    if (item == null)
                {
                    item = Instantiate(defaultItem);
                    item.transform.SetParent(this.transform, false);
			    }

                ServerItem si = item.GetComponent<ServerItem>();
			    if (si == null)
                {
				    si = item.gameObject.AddComponent<ServerItem>();
			    }

			    si.SetData(list[i]);
                si.Select = Session.Current.serverId == list[i].id;
		    }

		    // Rows past the list length are hidden, not destroyed, so later calls reuse them. An
		    // empty list hides every row, including the template.
		    for (int i = 0; i < this.transform.childCount; i++)
		    {
                this.transform.GetChild(i).gameObject.SetActive(i < list.Count);
		    }
	    }
    }
}
