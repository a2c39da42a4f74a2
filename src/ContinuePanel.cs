using XLua;

[Hotfix]
public class ContinuePanel : SingleFrameworkWithPrefab<ContinuePanel>
{
	protected override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Acts only as a redirect: hides itself at once, then opens the panel for class type 2 or the
	/// over panel for every other type.
	/// </summary>
	private void OnEnable()
	{
		base.gameObject.SetActive(false);
		if (Global.userInfo.CurrentClassType == 2)
		{
			SingleFrameworkWithPrefab<NewContinuePanel>.simpleShow();
		}
		else
		{
			SingleFrameworkWithPrefab<OverPanelUI>.simpleShow();
		}
	}
}
