using UnityEngine;

public partial class LoginPanel
{
    private GameObject loginPanel;
    private GameObject agreementPanel;
    private GameObject BindPanel;
    [SerializeField] private GameObject wechatObj;
    // The web view copy made for WeChat sign-in on pads.
    private GameObject wechatObj_t;
}
