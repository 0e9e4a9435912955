/*
 * Init reads the local nickname setting and sends it to the server, which stores it in a
 * synchronized variable so observers receive it, then broadcasts it through an observers RPC that
 * also runs locally.
 */
using FishNet.CodeGenerating;
using FishNet.Connection;
using FishNet.Object;
using FishNet.Object.Synchronizing;
using General.Interface;
using UnityEngine;

public class NicknameView : NetworkBehaviour
{
    [AllowMutableSyncType]
    public SyncVar<string> Nickname = new();

    public override void OnStartClient()
    {
    }

    public void Init()
    {
        Server_SetNickname(InterfaceManager.Instance.Setting.GetNickname());
    }

    [ServerRpc]
    void Server_SetNickname(string nickname)
    {
        Nickname.Value = nickname;
        ObserversRpc_SetNickname(nickname);
    }

    [ObserversRpc(RunLocally = true)]
    private void ObserversRpc_SetNickname(string nickname)
    {
    }
}
