// Stand-in for FishNet, as a host that is server and client: an RPC is a plain call.
using System;
using UnityEngine;

namespace FishNet.Object
{
    public class NetworkBehaviour : MonoBehaviour
    {
        public virtual void Awake() { }
        public virtual void OnStartClient() { }
    }

    public class NetworkObject : MonoBehaviour { }

    public class ServerRpcAttribute : Attribute { }

    public class ObserversRpcAttribute : Attribute
    {
        public bool RunLocally { get; set; }
    }
}

namespace FishNet.Object.Synchronizing
{
    /// <summary>
    /// This SyncVar only stores its value; nothing syncs.
    /// </summary>
    public class SyncVar<T>
    {
        public T Value { get; set; }
    }
}

namespace FishNet.CodeGenerating
{
    public class AllowMutableSyncTypeAttribute : Attribute { }
}

namespace FishNet.Connection
{
    public class NetworkConnection { }
}

namespace FishNet.Managing
{
    public class NetworkManager : MonoBehaviour { }
}
