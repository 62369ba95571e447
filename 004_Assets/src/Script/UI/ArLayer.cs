/*
 * Hosts a close button, wired in Start, that sets SceneController's SceneName to "ZC_002".
 * CreateUI returns Instance as it stands.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArLayer : MonoBehaviour {
    public Button CloseButton;

    public static ArLayer CreateUI()
    {
        if (null == Instance)
        {
        }
        return Instance;
    }

    public static ArLayer Instance { get; private set; }

    void Start()
    {
        CloseButton.onClick.AddListener(OnClickClose);
    }

    void OnDestroy()
    {

    }

    void Update()
    {

    }

    void OnClickClose()
    {
        SceneController.Instance.SceneName = "ZC_002";
    }
}
