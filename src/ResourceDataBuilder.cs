using UnityEngine;
using System.IO;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class ResourceDataBuilder
{
#if UNITY_EDITOR
	[MenuItem("EGG/ResourceDataBuilder")]
	public static void Build()
	{
		BuildFromMap("ImageData");
		Debug.Log("<color=white>ImageData Update Complete.</color>");
	}

	private static void BuildFromMap(string parentFolder)
	{
		string lang = Singleton<UtilityTools>.Instance.GetTablePath(Singleton<UtilityTools>.Instance.m_language);
		string targetName = parentFolder + lang;
		string[] pathList = Directory.GetDirectories(Application.dataPath + "/" + targetName);
		
		foreach (string path in pathList)
		{
			string name = Path.GetFileNameWithoutExtension(path);
			if (Singleton<UtilityTools>.Instance.IsDataMap(name))
			{
				ReloadMapData(name);
			}
		}
	}

	private static void ReloadMapData(string name)
	{
		BuildMap(name);
	}

	private static void BuildMap(string folderName)
	{
		ResourceData resData = AssetDatabase.LoadAssetAtPath("Assets/Resources/Data/ResourceData.asset", typeof(ResourceData)) as ResourceData;
		if (resData == null)
			return;

		MapDataEdit map = resData.m_MapEdit.Find((r) =>
		{
			return r.name == folderName;
		});
		if (map == null)
		{
			map = new MapDataEdit();
			map.name = folderName;
			map.CreateMap();

			resData.m_MapEdit.Add(map);
		}

		string lang = Singleton<UtilityTools>.Instance.GetTablePath(Singleton<UtilityTools>.Instance.m_language);
		string targetName = "ImageData" + lang;
		string path = Application.dataPath + "/" + targetName + "/" + folderName;
		DirectoryInfo dir = new DirectoryInfo(path);
		FileInfo[] info = dir.GetFiles("*.unity3d");
		map.AssetList.Clear();
		foreach (FileInfo f in info)
		{
			map.AssetList.Add(Singleton<ResourceManager>.Instance.GetAssetListIndex(f.Name));
		}
	}
#endif
}
