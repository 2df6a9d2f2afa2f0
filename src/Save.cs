/*
 * Reads and writes Data as JSON in Train_Data.json under Application.persistentDataPath. If the
 * file is missing, LoadPlaneJson builds a default save with level 1 open and the other nine
 * closed. It writes that default back so later loads read it.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class Save
{
    public static string save_path = "Train_Data.json";
    public static void SavePlaneJson(Data data)
    {
        string path = Path.Combine(Application.persistentDataPath, save_path);
        // Passing true indents the JSON.
        string jsondata = JsonUtility.ToJson(data, true);
        File.WriteAllText(path, jsondata);
    }

    public static Data LoadPlaneJson()
    {
        string path = Path.Combine(Application.persistentDataPath, save_path);
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);
            Data data = JsonUtility.FromJson<Data>(json);
            Debug.Log(data);
            return data;
        }
        else
        {
            Debug.LogError("Save file not found in  " + path);
            Data data = new Data();
            data.isTeaching = false;
            // Ten flags, where index 0 is level 1.
            data.level_lock_data = new bool[10];
            data.level_lock_data[0] =true;
            for (int i = 1; i < data.level_lock_data.Length; i++)
            {
                data.level_lock_data[i] = false;
            }
            Save.SavePlaneJson(data);
            return data;
        }
    }
}
