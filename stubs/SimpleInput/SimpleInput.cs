// Stand-in for SimpleInput: no touch controls on screen, so Unity's axes and no button.
using UnityEngine;

public static class SimpleInput
{
    public static float GetAxis(string axis) => Input.GetAxis(axis);
    public static float GetAxisRaw(string axis) => Input.GetAxisRaw(axis);
    public static bool GetButtonDown(string button) => false;
}
