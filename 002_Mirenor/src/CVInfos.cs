/*
 * Wraps the loaded asset in an int-keyed dictionary that is built once in the constructor, then
 * answers lookups by id or by the goodsname string. Each name-based lookup scans every entry and
 * returns the first match in dictionary enumeration order. A miss gives null, -1 or an empty
 * string, depending on the method.
 */
using UnityEngine;

public class CVInfos : ConfigDataBase<CVInfoDatas>
{
  private global::System.Collections.Generic.Dictionary<int, CVInfoDataItem> _configs = new global::System.Collections.Generic.Dictionary<int, CVInfoDataItem>();

  public CVInfos(CVInfoDatas datas)
    : base(datas)
  {
    for (int i = 0, max = datas.items.Length; i < max; i++)
    {
      CVInfoDataItem data = datas.items[i];
      // With duplicate ids, the first item in array order wins and later ones are skipped, so Add
      // never throws.
      if (!_configs.ContainsKey(data.id))
      {
        _configs.Add(data.id, data);
      }
    }
  }

  public global::System.Collections.Generic.Dictionary<int, CVInfoDataItem> configs
    {
    get
    {
      return _configs;
    }
  }



  public CVInfoDataItem GetCVInfoDataItem(int id)
  {
    CVInfoDataItem retValue;
    // On a miss, TryGetValue leaves retValue null, so an unknown id returns null.
    _configs.TryGetValue(id, out retValue);
    if (retValue == null)
    {
      return null;
    }
    return retValue;
  }

  public CVInfoDataItem GetCVInfoDataItemByProductId(string productId)
  {
    foreach (var item in _configs)
    {
      if (item.Value.goodsname == productId)
      {
        return item.Value;
      }
    }
    return null;
  }

  public int GetGoodsIdByProductId(string productId)
  {
    foreach (var item in _configs)
    {
      if (item.Value.goodsname == productId)
      {
        return item.Key;
      }
    }
    return -1;
  }

  /// <summary>
  /// Gives the same result as a direct lookup on goodsId, found by scanning instead.
  /// </summary>
  public string GetProductIdByGoodsId(int goodsId)
  {
    foreach (var item in _configs)
    {
      if (item.Key == goodsId)
      {
        return item.Value.goodsname;
      }
    }
    return string.Empty;
  }

  public CVInfoDataItem GetCVInfoByProductId(string productId)
  {
    foreach (var item in _configs)
    {
      if (item.Value.goodsname == productId)
      {
        return item.Value;
      }
    }
    return null;
  }

}
