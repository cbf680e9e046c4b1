/*
 * Holds sound entries read from the "DataTable/KitchenSoundsInfo" JSON resource, each with Id,
 * Name, Desc and Sound. They are served through a lazily created singleton that parses the table
 * on first lookup and keeps it.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class KitchenSoundsInfo
{

    public int Id;
    public string Name;
    public string Desc;

    public string Sound;

    public KitchenSoundsInfo()
    {
    }

    public KitchenSoundsInfo(int id, string modelName,string desc, string soundName)
    {
        this.Id = id;
        this.Name = modelName;
        this.Desc = desc;
        this.Sound = soundName;
    }
}

[System.Serializable]
public class KitchenSoundsInfoCollection
{
    public List<KitchenSoundsInfo> Data = new List<KitchenSoundsInfo>();
}

public class KitchenSoundsData
{
    private static KitchenSoundsData instance;
    public static KitchenSoundsData Instance
    {
        get
        {
            if (instance == null) instance = new KitchenSoundsData();
            return instance;
        }
    }
    KitchenSoundsInfoCollection _collection;
    public KitchenSoundsInfo GetGoodsSoundDataById(int id)
    {
        if (_collection == null)
        {
            // If the asset is missing, text is null and reading text.text throws on the first
            // lookup.
            TextAsset text = Resources.Load<TextAsset>("DataTable/KitchenSoundsInfo");
            _collection = JsonUtility.FromJson<KitchenSoundsInfoCollection>(text.text);
        }
        // Returns the first entry whose Id matches, or null; later entries with the same Id are
        // never reached.
        for (int i = 0, imax = _collection.Data.Count; i < imax; i++)
        {
            if (id == _collection.Data[i].Id)
                return _collection.Data[i];
        }

        return null;
    }
}
