/*
 * Draws an immediate-mode GUI list of seating layouts and keeps one instance of the chosen layout
 * prefab in the scene. Start instantiates the 14-passenger prefab as the initial layout; each
 * button destroys the current instance and instantiates its own prefab at the origin with no
 * rotation. After the buttons, every OnGUI pass moves the current instance under
 * currentOptionParent when both exist.
 */
using UnityEngine;

public class menu : MonoBehaviour 
{
    public Transform currentOptionParent;

    public GameObject Option_13;
    public GameObject Option_14;

    public GameObject Option_12_1;
    public GameObject Option_12_2;

    public GameObject Option_11;

    public GameObject Option_10;

    public GameObject Option_9;

    public GameObject Option_8_1;
    public GameObject Option_8_2;
        
    /// <summary>
    /// The layout instance that each button destroys and replaces.
    /// </summary>
    private GameObject currentOption;
    // Use this for initialization
    void Start()
    {
        currentOption = Instantiate(Option_14, Vector3.zero, Quaternion.identity) as GameObject;
        
    }

    void OnGUI()
    {
        GUI.Box(new Rect(20, 10, 150, 30), "Варианты компоновок");

        // Rectangles are x, y, width, height in screen pixels; this 13-passenger button sits at y
        // 60, below the 14-passenger one at y 40, so screen order differs from code order.
        if (GUI.Button(new Rect(30, 60, 150, 20), "13 пассажиров"))
        {
            if (currentOption != null)
            {
                // Unity defers Destroy to the end of the frame, so the old layout lingers for that
                // frame while the new one is already assigned.
                Destroy(currentOption);
            }

            currentOption = Instantiate(Option_13, Vector3.zero, Quaternion.identity) as GameObject;
        }

        if (GUI.Button(new Rect(30, 40, 150, 20), "14 пассажиров"))
        {
            if (currentOption != null)
            {
                Destroy(currentOption);
            }

            currentOption = Instantiate(Option_14, Vector3.zero, Quaternion.identity) as GameObject;
        }

        if (GUI.Button(new Rect(30, 80, 150, 20), "12 пассажиров. Вар. 1"))
        {
            if (currentOption != null)
            {
                Destroy(currentOption);
            }

            currentOption = Instantiate(Option_12_1, Vector3.zero, Quaternion.identity) as GameObject;
        }

        if (GUI.Button(new Rect(30, 100, 150, 20), "12 пассажиров. Вар. 2"))
        {
            if (currentOption != null)
            {
                Destroy(currentOption);
            }

            currentOption = Instantiate(Option_12_2, Vector3.zero, Quaternion.identity) as GameObject;
        }

        if (GUI.Button(new Rect(30, 120, 150, 20), "11 пассажиров"))
        {
            if (currentOption != null)
            {
                Destroy(currentOption);
            }

            currentOption = Instantiate(Option_11, Vector3.zero, Quaternion.identity) as GameObject;
        }

        if (GUI.Button(new Rect(30, 140, 150, 20), "10 пассажиров"))
        {
            if (currentOption != null)
            {
                Destroy(currentOption);
            }

            currentOption = Instantiate(Option_10, Vector3.zero, Quaternion.identity) as GameObject;
        }
        
        if (GUI.Button(new Rect(30, 160, 150, 20), "9 пассажиров"))
        {
            if (currentOption != null)
            {
                Destroy(currentOption);
            }

            currentOption = Instantiate(Option_9, Vector3.zero, Quaternion.identity) as GameObject;
        }

        if (GUI.Button(new Rect(30, 180, 150, 20), "8 пассажиров. Вар. 1"))
        {
            if (currentOption != null)
            {
                Destroy(currentOption);
            }

            currentOption = Instantiate(Option_8_1, Vector3.zero, Quaternion.identity) as GameObject;
        }

        if (GUI.Button(new Rect(30, 200, 150, 20), "8 пассажиров. Вар. 2"))
        {
            if (currentOption != null)
            {
                Destroy(currentOption);
            }

            currentOption = Instantiate(Option_8_2, Vector3.zero, Quaternion.identity) as GameObject;
        }

        // Runs on every OnGUI call, which Unity makes several times per frame, so the parent is
        // set again even when no button was pressed.
        if (currentOption != null && currentOptionParent != null)
        {
            currentOption.transform.parent = currentOptionParent;
        }
    }
}
