/*
 * Connects a gesture-collection panel to the shared DrawGesture instance. A toggle button shows or
 * hides the sub-panel. Inside it, the input field names a gesture and three buttons start
 * collecting that name, store the last recognized direction string, or write every gesture to
 * disk. Pressing S also stores the last string.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Cell5_CollectPanel : MonoBehaviour
{
    public static Cell5_CollectPanel Instance;
    private Button btnCollectSwitchPanel;
    private InputField inputField;
    private Button btnStartCollect;
    private Button btnSaveGesutre;
    private Button btnSo;
    void Start()
    {
        Instance = this;
        // Lookups rely on fixed child order: child 1 is the toggle and child 2 the panel, whose
        // children 0 to 3 are the input, start, save and write buttons, so reordering the
        // hierarchy breaks them.
        btnCollectSwitchPanel = transform.GetChild(1).GetComponent<Button>();
        PanelCollect = transform.GetChild(2).gameObject;
        inputField = PanelCollect.transform.GetChild(0).GetComponent<InputField>();
        btnStartCollect = PanelCollect.transform.GetChild(1).GetComponent<Button>();
        btnSaveGesutre = PanelCollect.transform.GetChild(2).GetComponent<Button>();
        btnSo = PanelCollect.transform.GetChild(3).GetComponent<Button>();

        btnCollectSwitchPanel.onClick.AddListener(() =>
        {
            PanelCollect.SetActive(!PanelCollect.activeSelf);
        });

        btnStartCollect.onClick.AddListener(() => {
            // An empty name is ignored, so no gesture entry with an empty key gets created.
            if (inputField.text == string.Empty)
                return;
            SingleFramework<DrawGesture>.Instance.StartCollectionWithName(inputField.text);
        });

        btnSaveGesutre.onClick.AddListener(() => {
            // The string is added under whatever name the last start click chose.
            SingleFramework<DrawGesture>.Instance.SaveNewRecognitionString(SingleFramework<DrawGesture>.Instance.LatelyRecognitionString);
        });

        btnSo.onClick.AddListener(() =>
        {
            SingleFramework<DrawGesture>.Instance.SaveGesturesToINI();
        });
    }

    private void Update()
    {
        //保存手势
        if (Input.GetKeyDown(KeyCode.S))
        {
            // Same action as the save button.
            SingleFramework<DrawGesture>.Instance.SaveNewRecognitionString(SingleFramework<DrawGesture>.Instance.LatelyRecognitionString);
        }
    }
}
