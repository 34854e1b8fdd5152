/*
 * Keeps one static SaveData in memory and writes it to, or reads it from, a binary-formatted
 * data.sav under the persistent data path. While reading, the binder refuses any type outside its
 * fixed list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class Saving
{
	public static void Save ()
	{
		SetEnvironmentVariables();
		// FileMode.Create overwrites any earlier save.
		using (Stream stream = File.Open(fileName, FileMode.Create))
		{
			BinaryFormatter bf = new BinaryFormatter();

			bf.Binder = new VersionDeserializationBinder();
			bf.Serialize(stream, data);
		}
	}

	public static void Load ()
	{
		// Resetting first means a missing file leaves a fresh SaveData rather than null or the
		// previous state.
		data = new SaveData();

		if (File.Exists(fileName))
		{
			SetEnvironmentVariables();
			using(Stream stream = File.Open(fileName, FileMode.Open))
			{
				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new VersionDeserializationBinder();
				data = (SaveData)bf.Deserialize(stream);
			}
		}
		else
		{
			Debug.Log("No save file exists");
		}
	}

	private static string fileName
	{
		get
		{
			string fileName = "data.sav";
			string path = Application.persistentDataPath + "/";
			
			return path + fileName;
		}
	}

	public static SaveData data
	{
		get;
		private set;
	}

	private static void SetEnvironmentVariables()
	{
		System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
	}

	public static void Clear ()
	{
		// Loads first when nothing has been loaded yet, so Clear has an object to act on.
		if (data == null) Load();
		data.Clear();
	}
}

public sealed class VersionDeserializationBinder : SerializationBinder
{
	// What a save holds; any other type is refused.
	static readonly Type[] saved = { typeof(SaveData), typeof(Dictionary<string, string>), Type.GetType("System.Collections.Generic.GenericEqualityComparer`1[System.String]"), typeof(KeyValuePair<string, string>) };

	public override Type BindToType(string assemblyName, string typeName)
	{
		if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName))
		{
			// Type names from the stream are looked up in the running assembly, whatever assembly
			// the file recorded, with the bare type name as the fallback.
			assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;

			//The following line of code returns the type.
			Type typeToDeserialize = Type.GetType( String.Format("{0}, {1}", typeName, assemblyName)) ?? Type.GetType(typeName);
			
			// Only listed types pass. Any other type, and any empty name, reaches the throw and
			// stops Deserialize.
			if (Array.IndexOf(saved, typeToDeserialize) >= 0)
				return typeToDeserialize;
		}

		throw new SerializationException("Not a save type: " + typeName);
	}
}
