/*
 * Colors a Text with OnColor or OffColor to match the sibling Toggle's state. It sets the color
 * once at Start and again on each toggle change.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class ToggleColorManager : MonoBehaviour
{
    public Color OnColor;
    public Color OffColor;
    public Text ChangeText;
    private Toggle selectToggle;


    private void Start()
    {
        //使用自带的toggle来控制改变颜色
        selectToggle = transform.GetComponent<Toggle>();
        if (selectToggle != null)
        {
            selectToggle.onValueChanged.AddListener(OnValueChangeToggle);
        }
        // Sets the starting color, because onValueChanged fires only on later changes.
        ChangeText.color = selectToggle.isOn ? OnColor : OffColor;
    }

    private void OnValueChangeToggle(bool arg0)
    {
        if (arg0)
        {
            ChangeText.color = OnColor;
        }
        else
        {
            ChangeText.color = OffColor;
        }
    }
}
