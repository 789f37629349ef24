/*
 * Writes each value passed to OnSelection to the Unity console. It also runs in the editor.
 */
using UnityEngine;

[AddComponentMenu("Script/PopupList")]
[RequireComponent(typeof(UIWidget))]
[ExecuteInEditMode]
public class PopurList : MonoBehaviour
{

    void OnSelection(string val)
    {
        Debug.Log(val);
    }
}
