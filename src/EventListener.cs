/*
 * Stores the last event string, set either through the Event property or ListenEvent; nothing
 * reads it per frame.
 */
using UnityEngine;

public class EventListener : MonoBehaviour
{
    string actualEvent = string.Empty;

    private int frameCount = 0;

    public string Event
    {
        get { return actualEvent; }
        set { actualEvent = value; }
    }

    public void ListenEvent(string _event)
    {
        actualEvent = _event;
    }

    // Update is called once per frame
    void Update()
    {

    }

}
