// Stand-in for ObjImporter (the Unify-wiki runtime .obj loader). Reading a mesh is the renderer's part: ImportFile
// checks that the file is there (a missing one throws, as the script's File.OpenText) and gives a blank mesh named after it.
using System.IO;
using UnityEngine;

public class ObjImporter
{
	public Mesh ImportFile(string filePath)
	{
		if (!File.Exists(filePath)) throw new FileNotFoundException("Could not find file '" + filePath + "'.", filePath);
		return new Mesh { name = Path.GetFileNameWithoutExtension(filePath) };
	}
}
