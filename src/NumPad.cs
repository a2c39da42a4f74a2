using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class NumPad : MonoBehaviour {

    public Button b0, b1, b2, b3, b4, b5, b6, b7, b8, b9, bdel, bok; //all the buttons on the screen
    public InputField i1, i2, i3;
    public Text n1, n2, n3, n4;// Missing two other numbers display
    public Sprite selected;
    public Sprite normal;

    /// <summary>
    /// Digit buttons share one handler that reads the label of the selected button; input fields
    /// get click listeners so taps mark which one receives digits.
    /// </summary>
    void Start () {

        b1.onClick.AddListener(OnClick); //add an onclick listener to the buttons like you would in android , so when we click it will trigger the "onClick" function
        b2.onClick.AddListener(OnClick);
        b3.onClick.AddListener(OnClick);
        b4.onClick.AddListener(OnClick);
        b5.onClick.AddListener(OnClick);
        b6.onClick.AddListener(OnClick);
        b7.onClick.AddListener(OnClick);
        b8.onClick.AddListener(OnClick);
        b9.onClick.AddListener(OnClick);
        b0.onClick.AddListener(OnClick);
        bdel.onClick.AddListener(OnDelClick);

        EventTriggerListener.Get(i1.gameObject).onClick = OnButtonClick; //add a trigger component to the input field
        EventTriggerListener.Get(i2.gameObject).onClick = OnButtonClick;
        // The third field is optional in scenes that only use two.
        if (i3 != null)
        {
            EventTriggerListener.Get(i3.gameObject).onClick = OnButtonClick;
        }
    }

	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Appends the pressed digit to the chosen field; with no field chosen the press is only
    /// logged.
    /// </summary>
    void OnClick() // calls when button doesnt have a trigger component. This will datect that you are pressiing the button, then it will process what is inside the method
    {
        GameObject go  = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        string s = go.GetComponentInChildren<Text>().text; //get the child of the button GO in order to get the component for: text ||||||| "go.GetComponent<Text>()" alone will not work, otherwise null reference exception error 
        if (currenti != null)
        {
            string s1 = currenti.GetComponent<InputField>().text; //get the string of i1
            // Caps entries at two characters, enough for answers up to 99.
            if (s1.Length < 2)
            {
                currenti.GetComponent<InputField>().text = s1 + s;
            }
        }
        Debug.Log("Button Clicked. " + s); // message <--> println(); 
    }
    void OnDelClick()
    {
        if (currenti != null)
        {
            string s1 = currenti.GetComponent<InputField>().text; //get the string of i1
            // Deleting from an empty field does nothing.
            if(s1.Length > 0)
            {
                currenti.GetComponent<InputField>().text = s1.Substring(0,s1.Length-1);  
            }
        }
    }
    /// <summary>
    /// Makes the tapped field current and resets the previous one's sprite; tapping the same field
    /// again keeps it selected.
    /// </summary>
    void OnButtonClick(GameObject go) // calls when button has trigger component. 
    {
        currenti = go;
        currenti.GetComponent<Image>().sprite = selected;
        if (lasti != null && lasti != currenti)
        {
            lasti.GetComponent<Image>().sprite = normal;
        }
        lasti = currenti;
        Debug.Log("DoSomeThings");    
    }

    // Note you may need to use "List<InputField> inputFields" if you need to select more than two input fields.
    void OnInputFieldSelected(BaseEventData arg0)
    {
        currenti = arg0.selectedObject;
        currenti.GetComponent<Image>().color = new Color32(15, 143, 74, 255); 

        Debug.Log("eeeeeeee");
    }

    //Add event trigger listener to intput field to trigger the corresponding method and allow user to interact with the iten
    public void AddEventTrigger(InputField insObject, EventTriggerType eventType, UnityEngine.Events.UnityAction<BaseEventData> myFunction)
    {
        if (insObject == null)
        {
            return;
        }
        EventTrigger tempTrigger = insObject.GetComponent<EventTrigger>();
        
        EventTrigger.Entry eventTrigger = new EventTrigger.Entry();
        eventTrigger.eventID = eventType;
        eventTrigger.callback.AddListener(myFunction);
        tempTrigger.triggers.Add(eventTrigger);
    }

}
