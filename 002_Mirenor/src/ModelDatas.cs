/*
 * Stores model records as a ScriptableObject array. Each record exposes read-only accessors over
 * private serialized fields: key, name and type strings, floats x, y and z, a background music
 * name, and max and min zoom floats. Nothing in the shown code writes these after the asset is
 * loaded.
 */
using UnityEngine;
using System;

public class ModelInfoDatas : ScriptableObject {
  [SerializeField, HideInInspector]
  private ModelInfoDataItem[] _items;
  public ModelInfoDataItem[] items { get { return _items; } }
}

#region ModelInfoData
/// <summary>
/// Serializable lets Unity store these items inline inside the ModelInfoDatas asset's array.
/// </summary>
[System.Serializable]
public class ModelInfoDataItem
{
  [SerializeField, HideInInspector]
  private string _key;
  [SerializeField, HideInInspector]
  private string _name;
  [SerializeField, HideInInspector]
  private string _type;
  [SerializeField, HideInInspector]
  private float _x;
  [SerializeField, HideInInspector]
  private float _y;
  [SerializeField, HideInInspector]
  private float _z;
  [SerializeField, HideInInspector]
  private string _bgmusicname;
  [SerializeField, HideInInspector]
  private float _maxzoom;
  [SerializeField, HideInInspector]
  private float _minzoom;
  public string key
  { get { return _key; } }
  public string name
  { get { return _name; } }
  public string type
  { get { return _type; } }
  public float x
  { get { return _x; } }
  public float y
  { get { return _y; } }
  public float z
  { get { return _z; } }
  public string bgmusicname
  { get { return _bgmusicname; } }
  public float maxzoom
  { get { return _maxzoom; } }
  public float minzoom
  { get { return _minzoom; } }
}
#endregion
