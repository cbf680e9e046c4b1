/*
 * Unity component whose Awake, OnDestroy and LateUpdate methods are empty, so it does nothing.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex;


namespace Mirenor.TalnoDex.CameraSystem
{
	public class CameraController : MonoBehaviour
	{
		void Awake () {
		}

		void OnDestroy()
		{
		}

		void LateUpdate(){  
		}
	}
}
