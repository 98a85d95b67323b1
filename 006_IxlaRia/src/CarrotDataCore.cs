using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the named databases of the run (friends, invitations, inbox, chat) for every part that
/// looks them up by name.
/// </summary>
public class CarrotDataCore : SingletonMonoBehaviour<CarrotDataCore>
{
	private readonly Dictionary<string, ScriptableObject> Databases = new Dictionary<string, ScriptableObject>();

	/// <summary>
	/// Adds a database under its name, replacing one of the same name.
	/// </summary>
	public void Add(string name, ScriptableObject database)
	{
		Databases[name] = database;
	}

	/// <summary>
	/// The database of that name and type, or null.
	/// </summary>
	public T Find<T>(string name) where T : ScriptableObject
	{
		ScriptableObject database;
		return Databases.TryGetValue(name, out database) ? database as T : null;
	}
}
