using UnityEngine;

/// <summary>
/// Handler login requests.
/// </summary>
public class LoginWindow : MonoBehaviour
{
	/// <summary>
	/// The connection to try logining.
	/// </summary>
    public const int ConnectionRetryCount = 10;
    public UIInput password;
    public GameObject loginBtn;
    public UIInput userName;
    public UITweener uiAnimation;

    /// <summary>
    /// Recall password.
    /// </summary>
    public void Awake()
    {
        // set login id and password
        this.userName.text = PlayerPrefs.GetString("UserName") ?? string.Empty;
        // Values saved by doLogin are filled back in here on the next start.
        this.password.text = PlayerPrefs.GetString("Password") ?? string.Empty;   
        // The handler is added in Awake, so each window adds it once.
        UIEventListener.Get(this.loginBtn).onClick += this.doLogin;
    }

    /// <summary>
    /// Sends the login request.
    /// </summary>
    /// <param name="sender">button with login.</param>
    void doLogin(GameObject sender)
    {
        // save password
        PlayerPrefs.SetString("UserName",this.userName.text);
        PlayerPrefs.SetString("Password",this.password.text);
        // The SDK login step runs only after both fields are stored.
        SdkHandler.Instance.SdkLoginSuccess();
    }
}
