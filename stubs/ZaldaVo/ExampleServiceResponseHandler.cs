// Stand-in for the ZaldaVo services SDK's ExampleServiceResponseHandler: the component that receives
// the services' responses. Compile-only for now: no response arrives, so there are no results to clear.
using UnityEngine;

public class ExampleServiceResponseHandler : MonoBehaviour {
	public void ClearResults () {
	}
}
