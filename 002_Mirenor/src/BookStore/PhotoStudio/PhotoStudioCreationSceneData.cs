/*
 * Saves and loads the photo studio creation scene as a single JSON file in the app's persistent
 * data folder. PhotoStudioCreationSceneItemData stores one placed object as plain float fields,
 * which JsonUtility can serialize, and its Pos and Scale properties convert those fields to and
 * from Vector3. PhotoStudioCreationSceneData holds the item list and the land name. Load either
 * deserializes the file or builds an empty scene, and Save overwrites that same file with the
 * current state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
namespace BookStore.PhotoStudio
{

   


    [System.Serializable]
    public class PhotoStudioCreationSceneItemData
    {
        #region 对象内容
        public int roleId;
        public float posX, posY, posZ;
        public float eulerY;
        public float scaleX, scaleY, scaleZ;
        public string uvTextureName;
        /// <summary>
        /// Each get returns a new Vector3, so changing one component of the returned value does not
        /// write back; assign a whole vector to update the stored floats.
        /// </summary>
        public Vector3 Pos
        {
            get
            {
                return new Vector3(posX, posY, posZ);
            }
            set
            {
                posX = value.x;
                posY = value.y;
                posZ = value.z;
            }
        }
        public Vector3 Scale
        {

            get
            {
                return new Vector3(scaleX, scaleY, scaleZ);
            }
            set
            {
                scaleX = value.x;
                scaleY = value.y;
                scaleZ = value.z;
            }
        }

        #endregion
    }

    [Serializable]
    public class PhotoStudioCreationSceneData 
    {

        [NonSerialized]
        private static string SAVEPath = Application.persistentDataPath + "/PhotoStudio/";

        public List<PhotoStudioCreationSceneItemData> itemList;

        #region 对象内容
        public string landName = "land0";

        public PhotoStudioCreationSceneData() {
            if (!Directory.Exists(SAVEPath)) {
                Directory.CreateDirectory(SAVEPath);
            }
        }
        

        public static PhotoStudioCreationSceneData Load() {

            PhotoStudioCreationSceneData data = null;
            if (File.Exists(SAVEPath + "CreationSceneData.json"))
            {

                string jsonstr = File.ReadAllText(SAVEPath + "CreationSceneData.json");
                data = JsonUtility.FromJson<PhotoStudioCreationSceneData>(jsonstr);
                // A file with no itemList field deserializes with a null list, so it is replaced
                // here and callers of Load get a non-null list in both branches.
                if (data.itemList == null) {
                    data.itemList = new List<PhotoStudioCreationSceneItemData>();
                }
            }
            else
            {
                data = new PhotoStudioCreationSceneData();
                data.itemList = new List<PhotoStudioCreationSceneItemData>();
            }
            return data;
        }

        

        public void Save() {
            // There is only one save slot, so each call replaces the whole earlier file rather
            // than appending to it.
            File.WriteAllText(SAVEPath + "CreationSceneData.json", JsonUtility.ToJson(this));
        }
        #endregion
    }
}
