/*
 * Common base for GUI scripts, each of which must implement Refresh.
 */
using UnityEngine;

public abstract class ScriptGUI : MonoBehaviour
{
    public abstract void Refresh();
}
