using UnityEngine;
using System.Collections.Generic;
using System.IO;

[System.Serializable]
public class KitchenGoodsInfo
{
    public int Id;
    public string ModelName;
    public ModelTransformInfo TransformInfo;

    public KitchenGoodsInfo()
    {
    }

    public KitchenGoodsInfo(int id, string modelName, Vector3 position, Vector3 scale, Vector3 rotation)
    {
        this.Id = id;
        this.ModelName = modelName;
        this.TransformInfo = new ModelTransformInfo(position , scale, rotation);
    }
}

[System.Serializable]
public class KitchenGoodsInfoCollection
{
    public List<KitchenGoodsInfo> Data = new List<KitchenGoodsInfo>();
}

public class KitchenGoodsInfoData
{
    private static KitchenGoodsInfoData instance;
    public static KitchenGoodsInfoData Instance
    {
        get
        {
            if (instance == null) instance = new KitchenGoodsInfoData();
            return instance;
        }
    }

    KitchenGoodsInfoCollection _collection;
    /// <summary>
    /// Same lookup rules as the gyro table: loaded once, first Id match returned, null if none.
    /// </summary>
    public KitchenGoodsInfo GetGyroModelDataById(int id)
    {
        if (_collection == null) 
        {
            TextAsset text = Resources.Load<TextAsset>("DataTable/KitchenGoodsInfo");
            _collection = JsonUtility.FromJson<KitchenGoodsInfoCollection>(text.text);
        }
        for (int i = 0, imax = _collection.Data.Count; i < imax; i++) 
        {
            if (id == _collection.Data[i].Id)
                return _collection.Data[i];
        }

        return null;
    }
}

public class ConfigKitchenGoodsTool : MonoBehaviour
{
    public int Id;

    KitchenGoodsInfoCollection _collection;

    KitchenGoodsInfoCollection GetDataCollection()
    {
        if (_collection == null)
        {
            LoadData();
        }
        return _collection;
    }

    void LoadData()
    {
        // A missing or empty table gives an empty collection, so a save can start a new file.
        var text = Resources.Load<TextAsset>("DataTable/KitchenGoodsInfo");
        if (null != text && !string.IsNullOrEmpty(text.text))
        {
            _collection = JsonUtility.FromJson<KitchenGoodsInfoCollection>(text.text);
        }
        else
        {
            _collection = new KitchenGoodsInfoCollection();
        }        
    }

    public void SaveData()
    {
        // ModelName is this GameObject's name, and the transform values are local, not world.
        KitchenGoodsInfo newData = new KitchenGoodsInfo(this.Id, this.name, this.transform.localPosition, this.transform.localScale, this.transform.localEulerAngles);
        
        KitchenGoodsInfoCollection collection = this.GetDataCollection();
        // Only the first entry with this Id is removed. The new entry goes at the end, so the
        // saved order can change.
        for (int i = 0; i < collection.Data.Count; i++)
        {
            if (this.Id == collection.Data[i].Id)
            {
                collection.Data.RemoveAt(i);
                break;
            }
        }
        collection.Data.Add(newData);

        string jsonData = JsonUtility.ToJson(collection);
        // Writes into the project's Assets/Resources folder, which is only writable from the
        // Editor.
        string partData = Application.dataPath + "/Resources/DataTable/" + "KitchenGoodsInfo.json";
        if (File.Exists(partData))
        {
            File.Delete(partData);
        }
        File.WriteAllText(partData, jsonData);
#if UNITY_EDITOR
        UnityEditor.AssetDatabase.Refresh();
#endif

        LoadData();

        Debug.Log("-------------- Save Data Success --------------");
    }
}
