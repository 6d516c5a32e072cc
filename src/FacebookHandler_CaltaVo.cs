using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>Logs in to Facebook; a successful login is handed to BridgeManager_Caltavo.OnFacebookShare with the reason asked.</summary>
public class FacebookHandler_CaltaVo : MonoBehaviour
{
    public enum SignIn
    {
        NONE,
        SHARE,
        SHAREPOPUP
    }

    public static FacebookHandler_CaltaVo Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void Login(SignIn signIn)
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile" }, result =>
        {
            if (result.Error == null && !result.Cancelled)
                BridgeManager_Caltavo.Instance.OnFacebookShare(signIn);
        });
    }
}
