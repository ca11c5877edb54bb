/*
 * Makes a collider-backed object act as a button: it shrinks slightly on press and fires the
 * Inspector-wired event only when released over itself.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OnClickScript : MonoBehaviour {
    public InteractionEvent onInteraction = new InteractionEvent();
    [System.Serializable]
	public class InteractionEvent : UnityEvent
	{

    }

    public void Interact()
    {
        onInteraction.Invoke();
    }

    private void OnMouseDown()
    {
        // Scale is set to absolute values, so any base scale other than one is overwritten and not
        // restored.
        transform.localScale = new Vector3(0.95f, 0.95f, 1f);
    }

    private void OnMouseUpAsButton()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        Interact();
    }

    private void OnMouseUp()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
