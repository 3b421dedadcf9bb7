// Stand-in for UniFBX (runtime FBX importer: UniFBXImport with setting.paths). Importing a model is the renderer's
// part: Load checks that the file is there and gives a blank object named after it, under the importer.
using System.IO;
using UnityEngine;
using CSUE.UniFBX;

namespace CSUE.UniFBX
{
	public class FBXPaths { public string urlModels = "", filename = ""; }
	public class FBXSetting { public FBXPaths paths = new FBXPaths(); }
}

public class UniFBXImport : MonoBehaviour
{
	public FBXSetting setting = new FBXSetting();

	public void Load()
	{
		string file = setting.paths.urlModels + setting.paths.filename;
		if (!File.Exists(file)) { Debug.LogError("UniFBX: file not found: " + file); return; }
		Engine.NewBlank(Path.GetFileNameWithoutExtension(file), transform);
	}
}
