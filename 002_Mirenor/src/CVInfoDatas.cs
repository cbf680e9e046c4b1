/*
 * Holds an array of records as a Unity ScriptableObject asset. Each record keeps its values in
 * private serialized fields behind read-only properties, so no shown code writes them after the
 * asset is loaded. CVInfos builds its id lookup from this items array.
 */
using UnityEngine;
using System;

public class CVInfoDatas : ScriptableObject {
  [SerializeField, HideInInspector]
  private CVInfoDataItem[] _items;
  public CVInfoDataItem[] items { get { return _items; } }
}
#region CVInfoData
[System.Serializable]
public class CVInfoDataItem
{
  /// <summary>
  /// SerializeField still saves the private field while HideInInspector keeps it out of the default
  /// Inspector.
  /// </summary>
  [SerializeField, HideInInspector]
  private int _id;
  [SerializeField, HideInInspector]
  private string _cvname;
  [SerializeField, HideInInspector]
  private string _cvinformation;
  [SerializeField, HideInInspector]
  private float _price;
  [SerializeField, HideInInspector]
  private string _cover;
  [SerializeField, HideInInspector]
  private string _audition;
  [SerializeField, HideInInspector]
  private string _goodsname;
  [SerializeField, HideInInspector]
  private string _dubbing;
  [SerializeField, HideInInspector]
  private string _levelid;
  public int id
  { get { return _id; } }
  public string cvname
  { get { return _cvname; } }
  public string cvinformation
  { get { return _cvinformation; } }
  public float price
  { get { return _price; } }
  public string cover
  { get { return _cover; } }
  public string audition
  { get { return _audition; } }
  public string goodsname
  { get { return _goodsname; } }
  public string dubbing
  { get { return _dubbing; } }
  public string levelid
  { get { return _levelid; } }
}
#endregion
