/*
 * Stores id and content text records in a ScriptableObject asset, exposing the private serialized
 * fields through read-only properties.
 */
using UnityEngine;
using System;

public class TipsDatas : ScriptableObject {
  [SerializeField, HideInInspector]
  private TipsDataItem[] _items;
  public TipsDataItem[] items { get { return _items; } }
}

#region TipsData
[System.Serializable]
public class TipsDataItem
{
  [SerializeField, HideInInspector]
  private int _id;
  [SerializeField, HideInInspector]
  private string _content;
  public int id
  { get { return _id; } }
  public string content
  { get { return _content; } }
}
#endregion
