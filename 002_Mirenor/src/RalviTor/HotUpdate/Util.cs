/*
 * Reports available disk space as a fixed 400 MB, which the resource updater compares against the
 * download size.
 */
using UnityEngine;
using System.Security.Cryptography;
using RalviTor.Core;

namespace RalviTor.HotUpdate
{
	public class Util {

		//获取Muti当前可用空间
		static float _getAvailableDiskSpaceMB()
		{

			return 400f;
		}
		
		public static float GetAvailableDiskSpaceMB()
		{
			return _getAvailableDiskSpaceMB();
		}
	}
}
