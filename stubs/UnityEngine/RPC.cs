// Stand-in for UnityEngine.RPC (Unity 4): marks a method that the network (here Photon) may call remotely.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute {
	}
}
