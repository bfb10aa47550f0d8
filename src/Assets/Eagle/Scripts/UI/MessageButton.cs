/*
 * Finds a GameObject by path once in Awake and, on click, calls the named method on it with
 * SendMessage. GameObject.Find returns only active objects.
 */
using UnityEngine;

public class MessageButton : MonoBehaviour
{
    [SerializeField] private string controllerPath;
    [SerializeField] private string methodName;

    private GameObject controller;

    private void Awake()
    {
        controller = GameObject.Find(controllerPath);
    }

    private void OnClick()
    {
        controller.SendMessage(methodName);
    }
}
