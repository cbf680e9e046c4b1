/*
 * Keeps per-book key/value strings in memory and mirrors them to one JSON file per book in
 * persistent data. On first use, Init loads every *.save file into bookInfos, keyed by the file
 * name without its extension. GetData then reads from memory only, while SaveData updates or
 * appends an entry and at once rewrites that book's whole file. BookData and SaveData are the
 * JsonUtility shapes of one file and of one entry.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace JalviNex
{
    [System.Serializable]
    public class SaveData {
        public string key = string.Empty;
        public string jsonstr = string.Empty;
    }
    [System.Serializable]
    public class BookData {
        public string bookName;
        public List<SaveData> saveInfos = new List<SaveData>();
    }
    public class ArchivesManager : SingletonComponent<ArchivesManager>
    {
        private string savePath;
        private Dictionary<string, BookData> bookInfos;
        private bool inited = false;
        /// <summary>
        /// Lazy loading guarded by inited; GetData and SaveData both call it first, so the folder
        /// is scanned once per instance and files written later by other code are not picked up.
        /// </summary>
        private void Init()
        {
            if (inited)
            {
                return;
            }
            // Also renames the GameObject this component sits on.
            name = "ArchivesManager";
            bookInfos = new Dictionary<string, BookData>();
            savePath = Application.persistentDataPath + "/SaveData";
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }
            var fileInfo = Directory.GetFiles(savePath, "*.save");
            foreach (var path in fileInfo)
            {
                ReadFile(path);
            }
            inited = true;
        }

        private string getFileName(string bookname) {
            return string.Format("{0}/{1}.save", savePath, bookname);
        }

        public string GetData(string bookname, string key)
        {
            Init();
            if (bookInfos.ContainsKey(bookname))
            {
                BookData data = bookInfos[bookname];
                if (data.saveInfos == null) {

                    data.saveInfos = new List<SaveData>();
                }
                // A linear search in which the first entry with the key wins. A missing book or
                // key returns an empty string, so a stored empty value cannot be told apart from a
                // missing one.
                foreach (SaveData s in data.saveInfos) {

                    if (s.key == key) {

                        return s.jsonstr;
                    }
                }
            }
            return string.Empty;
        }
        public bool SaveData(string bookname, string key, string json)
        {
            Init();
            BookData data;
            if (bookInfos.ContainsKey(bookname))
            {
                data = bookInfos[bookname];
                if (data.saveInfos == null) {
                    data.saveInfos = new List<SaveData>();
                }

            }
            else {
                data = new BookData();
                data.bookName = bookname;
                bookInfos[bookname] = data;
                data.saveInfos = new List<SaveData>();

            }
            // flag records that an existing entry was updated in place, so a key written through
            // this method appears at most once per book.
            bool flag = false;
            foreach (SaveData s in data.saveInfos)
            {

                if (s.key == key)
                {
                    s.jsonstr = json;
                    flag = true;
                    break;
                }
            }
            if (!flag) {
                SaveData d = new SaveData();
                d.key = key;
                d.jsonstr = json;
                data.saveInfos.Add(d);
            }
            // Returns true on every path that reaches here; errors from File methods surface as
            // exceptions instead.
            SaveFile(bookname);
            return true;
        }

        private void ReadFile(string path)
        {
            // The file name becomes the book key, so ".../SaveData/Book1.save" gives "Book1",
            // matching getFileName. The bookName value stored inside the file is not read.
            string bookname = Path.GetFileNameWithoutExtension(path);
            if (File.Exists(path))
            {
                var filestr = File.ReadAllText(path);
                BookData data2 = null;
                // An ArgumentException from unparsable text is caught and the file is skipped, so
                // one bad file does not stop Init from loading the rest.
                try
                {
                    data2 = JsonUtility.FromJson<BookData>(filestr);
                }
                catch (System.ArgumentException)
                {
                }
                if (data2 == null)
                {
                    return;
                }
                BookData data;
                if (bookInfos.ContainsKey(bookname))
                {
                    data = bookInfos[bookname];
                }
                else {
                    data = new BookData();
                    data.bookName = bookname;
                    bookInfos[bookname] = data;
                }
                // The loaded entries replace any entries already in memory for this book; they are
                // not merged.
                data.saveInfos = data2.saveInfos;
            }
        }
        private void SaveFile(string bookname)
        {

            string savename = getFileName(bookname);
            // The old file is deleted before writing; if the book is not in bookInfos, nothing is
            // written afterwards.
            if (File.Exists(savename))
            {
                File.Delete(savename);
            }
            if (bookInfos.ContainsKey(bookname))
            {
                BookData data = bookInfos[bookname];
                string jsonstr = JsonUtility.ToJson(data);
                File.WriteAllText(savename, jsonstr);
            }
        }
    }
}
