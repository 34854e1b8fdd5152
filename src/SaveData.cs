/*
 * Serializable string-to-string value table that Clear empties.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveData
{
	public Dictionary<string, string> values = new Dictionary<string, string>();

	public void Clear ()
	{
		values.Clear();
	}
}
