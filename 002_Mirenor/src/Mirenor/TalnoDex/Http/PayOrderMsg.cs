/*
 * An empty Unity component that declares no fields or methods.
 */
using UnityEngine;
using Mirenor.TalnoDex.IAP;
using LitJson;
using UnityEngine.Networking;

namespace Mirenor.TalnoDex.Http
{
	public class PayOrderMsg : MonoBehaviour {	
	}
}
