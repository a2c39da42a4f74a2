/*
 * On start, opens a web view on a fixed test page through the shared WebviewUI instance.
 */
using UnityEngine;

public class Login : MonoBehaviour
{
	private string _fileName = "login.html";

	private void Start()
	{
		SingleFrameworkWithPrefab<WebviewUI>.Instance.OpenWebviewWithRectobj("百度", "http://test.webhost.example/test/webView.html", null, null);
	}

	private void Update()
	{
	}
}
