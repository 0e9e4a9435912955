/*
 * Opens or closes a door by setting the Animator bool isOpen, which its controller must define.
 */
using FishNet.Object;
using UnityEngine;

public class Door : NetworkBehaviour
{
    [SerializeField] private Animator _animator;

    public void Open()
    {
        _animator.SetBool("isOpen", true);
    }

    public void Close()
    {
        _animator.SetBool("isOpen", false);
    }
}
