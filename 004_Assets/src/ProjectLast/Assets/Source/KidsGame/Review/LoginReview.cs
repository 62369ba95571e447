/*
 * Passes a code string given to onCode straight on to the LoginLayer held in loginLayer, so that
 * field must be assigned first.
 */
using KidsGame;
using WelvaBex.Login;
using WelvaBex.Managers.Voice;
using WelvaBex.Managers.ReadExcel;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Sound;
using UnityEngine;
using WelvaBex.Managers.Res;

public class LoginReview : MonoBehaviour
{
    public LoginLayer loginLayer;

    private void onCode(string _code)
    {
        loginLayer.onCodeReturn(_code);
    }
}
