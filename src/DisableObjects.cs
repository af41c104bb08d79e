/*
 * Hides every renderer under the chosen object while something is inside this object's trigger,
 * and shows them again on exit, using a renderer list built once at start.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {

    public GameObject theObject;
    private Renderer[] renders;

    void Start () {
        // The list is built once in Start, so renderers added under the object later are not
        // toggled.
        Component[] RenderObject = theObject.transform.GetComponentsInChildren(typeof(Renderer));
        renders = new Renderer[RenderObject.Length];
        for (int i = 0; i < RenderObject.Length; i++)
        {
            renders[i] = RenderObject[i] as Renderer;
        }
        if (renders == null)
        {
            renders = new Renderer[0];
        }   
    }

    void OnTriggerEnter()
    {
        foreach (Renderer render in renders) {
            render.enabled = false;
        }
    }
    void OnTriggerExit()
    {
        foreach (Renderer render in renders) {
            render.enabled = true;
        }
    }

}
