/*
 * Defines JSON-serializable records that pair a model transform with a role camera transform under
 * an Id. A lazily created singleton parses the "DataTable/GyroModelInfo" resource on first lookup
 * and answers lookups by Id or by a name whose text after the first character is the Id.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ModelTransformInfo
{
    public Vector3 Position;
    public Vector3 Scale;
    public Vector3 Rotation;

    public ModelTransformInfo()
    {
    }

    public ModelTransformInfo(Vector3 position, Vector3 scale, Vector3 rotation)
    {
        this.Position = position;
        this.Scale = scale;
        this.Rotation = rotation;
    }
}

[System.Serializable]
public class GyroModelInfo
{
	public int Id;
    public ModelTransformInfo GyroModel;
    public ModelTransformInfo RoleCamera;
    public bool NeedAction;

    public GyroModelInfo()
    {
    }

    public GyroModelInfo(int id, ModelTransformInfo gyroModelInfo, ModelTransformInfo roleCameraInfo)
    {
		this.Id = id;
        this.GyroModel = gyroModelInfo;
        this.RoleCamera = roleCameraInfo;
    }
}

[System.Serializable]
public class GyroModelInfoCollection
{
    /// <summary>
    /// JsonUtility needs this wrapper object because it does not accept a bare array at the top
    /// level.
    /// </summary>
    public List<GyroModelInfo> Data = new List<GyroModelInfo>();
}

public class GyroModelInfoData
{
	private static GyroModelInfoData instance;
    public static GyroModelInfoData Instance
    {
        get
        {
            if (instance == null) instance = new GyroModelInfoData();
            return instance;
        }
    }

    GyroModelInfoCollection _collection;
    public GyroModelInfo GetGyroModelDataById(int id)
    {
        // Parsed once and cached; if the asset is missing, text is null and reading text.text
        // throws.
        if (_collection == null) 
        {
            TextAsset text = Resources.Load<TextAsset>("DataTable/GyroModelInfo");
            _collection = JsonUtility.FromJson<GyroModelInfoCollection>(text.text);
        }
        // Linear scan: with duplicate Ids the first entry wins, and an unknown id returns null.
        for (int i = 0, imax = _collection.Data.Count; i < imax; i++) 
        {
            if (id == _collection.Data[i].Id)
                return _collection.Data[i];
        }

        return null;
    }

    public GyroModelInfo GetGyroModelDataByName(string modelName)
    {
        // "M12" gives 12; an empty name makes Substring throw, and a one-character name or a
        // non-numeric rest makes int.Parse throw.
        int id = int.Parse(modelName.Substring(1, modelName.Length - 1));

        return GetGyroModelDataById(id);
    }
}


public class ConfigGyroModelTool : MonoBehaviour
{
    GyroModelInfoCollection _collection;

    GyroModelInfoCollection GetDataCollection()
    {
        if (_collection == null)
        {
            TextAsset text = Resources.Load<TextAsset>("DataTable/GyroModelInfo");
            _collection = JsonUtility.FromJson<GyroModelInfoCollection>(text.text);
        }
        return _collection;
    }

    public void SaveData()
    {
    }
}
