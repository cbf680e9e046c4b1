/*
 * Defines load operations that a coroutine can yield on. MoveNext reports true until IsDone, so
 * Unity keeps resuming the waiting coroutine each frame until the subclass says it has finished.
 * The simulation subclass is done from the start and only hands back an object it was given.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.SceneManagement;

using SeldeRen;

namespace RalviTor.AssetBundles
{
  public abstract class AssetBundleLoadOperation : IEnumerator
  {
    public abstract bool Update();

    public abstract bool IsDone();

    #region IEnumerator implementation

    public object Current
    {
      get
      {
        return null;
      }
    }

    public bool MoveNext()
    {
      return !IsDone();
    }

    public void Reset()
    {
    }
    #endregion
  }

  public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
  {
    public abstract T GetAsset<T>() where T : Object;
  }

  public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation
  {
    private Object m_SimulatedObject;

    public AssetBundleLoadAssetOperationSimulation(Object simulatedObject)
    {
      m_SimulatedObject = simulatedObject;
    }

    public override T GetAsset<T>()
    {
      // The as cast returns null when the stored object is not a T.
      return m_SimulatedObject as T;
    }

    public override bool Update()
    {
      return false;
    }

    public override bool IsDone()
    {
      return true;
    }

  }


}
