/*
 * Wires callbacks and content changes onto whichever standard UI component sits on the same
 * object, plus pointer events through an EventTrigger. Each method looks up its component at call
 * time and silently does nothing when that component is absent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UIEventController_G : MonoBehaviour {
    public void AddButtonClickEvent(UnityAction action) {
        Button button = transform.GetComponent<Button>();
        if(button != null) {
            button.onClick.AddListener(action);
        }
    }

    /// <summary>
    /// Removal needs the same delegate instance that was added; a fresh lambda with the same body
    /// matches nothing.
    /// </summary>
    public void RemoveButtonClickEvent(UnityAction action) {
        Button button = transform.GetComponent<Button>();
        if(button != null) {
            button.onClick.RemoveListener(action);
        }
    }

    public void AddSliderValueChangeEvent(UnityAction<float> action) {
        Slider slider = transform.GetComponent<Slider>();
        if(slider != null) {
            slider.onValueChanged.AddListener(action);
        }
    }

    public void RemoveSliderValueChangeEvent(UnityAction<float> action) {
        Slider slider = transform.GetComponent<Slider>();
        if(slider != null) {
            slider.onValueChanged.RemoveListener(action);
        }
    }

    public void AddInputFieldEndEditorEvent(UnityAction<string> action) {
        InputField inputField = transform.GetComponent<InputField>();
        if(inputField != null) {
            inputField.onEndEdit.AddListener(action);
        }
    }

    public void RemoveInputFieldEndEditorEvent(UnityAction<string> action) {
        InputField inputField = transform.GetComponent<InputField>();
        if(inputField != null) {
            inputField.onEndEdit.RemoveListener(action);
        }
    }

    /// <summary>
    /// Fires on every edit of the text, unlike the end-of-edit event above, which fires once when
    /// editing finishes.
    /// </summary>
    public void AddInputFieldValueChangeEvent(UnityAction<string> action) {
        InputField inputField = transform.GetComponent<InputField>();
        if(inputField != null) {
            inputField.onValueChanged.AddListener(action);
        }
    }

    public void RemoveInputFieldValueChangeEvent(UnityAction<string> action) {
        InputField inputField = transform.GetComponent<InputField>();
        if(inputField != null) {
            inputField.onValueChanged.RemoveListener(action);
        }
    }

    public void ChangeTextContent(string content) {
        Text text = transform.GetComponent<Text>();
        if(text != null) {
            text.text = content;
        }
    }

    public void ChangeImageSprite(Sprite sprite) {
        Image image = transform.GetComponent<Image>();
        if(image != null) {
            image.sprite = sprite;
        }
    }

    public void AddTriggerEvent(EventTriggerType eventType, UnityAction<BaseEventData> action) {
        EventTrigger trigger = this.gameObject.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = this.gameObject.AddComponent<EventTrigger>();
        }
        
          
        // Every call adds its own entry, so two actions for the same event type sit in two entries
        // and both run.
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventType;
        entry.callback = new EventTrigger.TriggerEvent();
         
        // An empty list is replaced with a fresh one before the entry is added, and a non-empty
        // list is appended to.
        if (trigger.triggers.Count == 0)
        {
          trigger.triggers = new List<EventTrigger.Entry>();
        }
                
        entry.callback.AddListener(action);
        trigger.triggers.Add(entry);        
    }

    public void RemoveTriggerEvent(EventTriggerType eventType, UnityAction<BaseEventData> action)
    {
        EventTrigger trigger = this.gameObject.GetComponent<EventTrigger>();
        if(trigger == null) {
            return;
        }

        if(trigger.triggers.Count == 0) {
            return;
        }
        // The listener is removed from every entry of that type, but the entries themselves stay
        // in the list.
        for(int i = 0; i < trigger.triggers.Count; i++) {
            if(trigger.triggers[i].eventID == eventType && trigger.triggers[i].callback != null) {
                trigger.triggers[i].callback.RemoveListener(action);
            }
        }
    }
}
