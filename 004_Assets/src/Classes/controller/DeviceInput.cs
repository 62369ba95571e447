/*
 * Drives the player from an on-screen joystick. Joystick start and end events set a flag and start
 * or stop the player's run. While the flag is set, Execute reads the current horizontal and
 * vertical axes and feeds them into Player.Run.
 */
using UnityEngine;

/// <summary>
/// 设备输入控制
/// </summary>
public class DeviceInput : SuperController
{
    private const string JoyName = "LeftJoystick";
    private const string Hor = "Horizontal";
    private const string Ver = "Vertical";

    private bool _startJoy;

    void Awake()
    {
        ETCJoystick joy = ETCInput.GetControlJoystick(JoyName);
        joy.onMoveStart.AddListener(OnMoveStart);
        joy.onMoveEnd.AddListener(JoyInputOver);
    }

    public void ReLoadEtc()
    {
        ETCJoystick joy = ETCInput.GetControlJoystick(JoyName);
        joy.onMoveStart.AddListener(OnMoveStart);
        joy.onMoveEnd.AddListener(JoyInputOver);
    }

    private void OnMoveStart()
    {
        _startJoy = true;
        Player.Current.HandleJoyInput();
    }

    private void OnMove()
    {
        var x = ETCInput.GetAxis(Hor);
        var y = ETCInput.GetAxis(Ver);
        Player.Current.Run(new Vector3(x, y, 0));
        // Every move step also calls BreakLoading on the player's HUD, so any movement interrupts
        // it.
        Player.Current.HudComponent.BreakLoading();
    }

    private void JoyInputOver()
    {
        _startJoy = false;
        Player.Current.OverRun();
    }

    public override void BeginCtrl()
    {

    }

    public override void Execute()
    {
        if (_startJoy)
        {
            OnMove();
        }
    }



    public override void EndCtrl()
    {

    }

}
