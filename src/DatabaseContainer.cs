/*
 * Reads and writes the game's Database through a wrapper picked by data type, and keeps the last
 * read result in a serialized field. Each Instantiation call rebuilds the factory, wrapper and
 * modifier, spawns a copy of the prefab to run coroutines unless one is still there, and starts a
 * path lookup for Database.xml. When that lookup reports a path, OnResult stores it, and OnMobile
 * reads the file there and raises OnRecievedDatabase. SetDataType runs Instantiation but drops its
 * lookup, so the Read overloads, which read at once from the StreamingAssets folder under
 * Application.dataPath, keep what they read. Write uses whatever path and wrapper earlier calls
 * left.
 */
using System;
using UnityEngine;
using WelbeVel.Data.Common;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;
using WelbeVel.Data.Images.SpritePacker;
using WelbeVel.Data.UnityCommon;

/// <summary>
/// ScriptableObject used to read or write the database
/// </summary>
public class DatabaseContainer : ScriptableObject
{
	/// <summary>
	/// Raised only from OnMobile, after the path lookup has finished and the read returned a
	/// database.
	/// </summary>
	public event Action<Database> OnRecievedDatabase;

	[SerializeField]
	[Header("Atlassen")]
	private SimpleSpritePacker.SPInstance[] Atlassen;

	/// <summary>
	/// The prefab needs an EmptyMonoBehaviour component; one copy is instantiated and reused.
	/// </summary>
	[SerializeField]
	[Header("Can be any MonoBehaviour, it's just used for the IEnumerator coroutine functionality!")]
	private GameObject _prefab;

	/// <summary>
	/// Set by every successful ReadDatabase; IsDatabaseCached and GetCachedDatabase both check this
	/// field.
	/// </summary>
	[SerializeField]
	private Database _database;
	
	private IModifiable _modifiable;
	private IWrapper _wrapper;
	private DataFactory _dataFactory;

	private DataType _dataType;
	private string _path;

	private ConvertStreamAssetsPath _convertPath;
	private string _fileNameWithExtention;
	private string _fileNameWithoutExtention;

	private MonoBehaviour _monoBehaviour;

	[ContextMenu("Test Read")]
	public void TestRead ()
	{
		SetDataType(DataType.Xml);
		_fileNameWithExtention = "Database.xml";
		_fileNameWithoutExtention = "Database";
		SetPath(Application.dataPath + "/StreamingAssets/" + _fileNameWithExtention);
		_database = ReadDatabase(_path);
	}

	[ContextMenu("Test Write")]
	public void TestWrite()
	{
		SetDataType(DataType.Xml);
		_fileNameWithExtention = "Database.xml";
		_fileNameWithoutExtention = "Database";
		SetPath(Application.dataPath + "/StreamingAssets/" + _fileNameWithExtention);
		WriteDatabase(_path, _database);
	}

	public Database Read ()
	{
		SetDataType(DataType.Xml);
		_fileNameWithExtention = "Database.xml";
		_fileNameWithoutExtention = "Database";
		SetPath(Application.dataPath + "/StreamingAssets/" + _fileNameWithExtention);
		// Only an empty string is rejected here; a null path passes this check.
		if (_path == string.Empty)
		{
			throw new NullReferenceException("path");
		}
		return ReadDatabase(_path);
	}

	public bool IsDatabaseCached ()
	{
		return _database == null ? false: true;
	}

	public Database GetCachedDatabase ()
	{
		if (_database == null)
		{
			throw new NullReferenceException("_database");
		}
		return _database;
	}

	public IAtlasInfo[] GetAtlassen()
	{
		// Atlassen must be assigned in the Inspector; the result has one wrapper per entry, in the
		// same order.
		IAtlasInfo[] _atlassen = new IAtlasInfo[this.Atlassen.Length];
		for(int i=0;i<this.Atlassen.Length;i++)
		{
			_atlassen[i] = new SpritePackerAtlasInfo(this.Atlassen[i]);
		}
		
		return _atlassen;
	}

	public Database Read (DataType dataType, string fileName, string extention)
	{
		if (fileName == string.Empty)
		{
			throw new ArgumentNullException("fileName");
		}
		if (extention == string.Empty)
		{
			throw new ArgumentNullException("extention");
		}

		SetDataType(dataType);

		// Names are set after SetDataType because Instantiation resets them to Database.xml and
		// Database. The extension must include its dot, so Database and .xml give Database.xml.
		_fileNameWithExtention = fileName + extention;
		_fileNameWithoutExtention = fileName;
		SetPath(Application.dataPath + "/StreamingAssets/" + _fileNameWithExtention);

		if (_path == string.Empty)
		{
			throw new NullReferenceException("path");
		}

		return ReadDatabase(_path);
	}

	public void Write (Database database)
	{
		// Relies on _path and the wrapper left by an earlier Read, SetPath or SetDataType call.
		if (_path == string.Empty)
		{
			throw new NullReferenceException("path");
		}
		if (database == null)
		{
			throw new NullReferenceException("database");
		}
		WriteDatabase(_path,database);
	}

	public void Write (Database database, DataType dataType)
	{
		SetDataType(dataType);
		
		if (_path == string.Empty)
		{
			throw new NullReferenceException("path");
		}
		if (database == null)
		{
			throw new NullReferenceException("database");
		}
		WriteDatabase(_path,database);
	}

	/// <summary>
	/// The next SetDataType call overwrites this value with Database.xml.
	/// </summary>
	public void SetFileNameWithExtention (string fileNameWithExtention)
	{
		_fileNameWithExtention = fileNameWithExtention;
	}

	public void SetFileNameWithoutExtention (string fileNameWithoutExtention)
	{
		_fileNameWithoutExtention = fileNameWithoutExtention;
	}

	public void SetPath (string path)
	{
		_path = path;
	}

	public void SetDataType (DataType dataType)
	{
		_dataType = dataType;
		Instantiation();
		_convertPath.OnResult -= OnResult;
	}

	public void Instantiation ()
	{
		_dataFactory = new DataFactory();
		_wrapper = SwitchDataType(_dataType);
		_modifiable = new DataModifiable(_wrapper);

		_fileNameWithExtention = "Database.xml";
		_fileNameWithoutExtention = "Database";

		if (_monoBehaviour == null)
		{
			GameObject instance = Instantiate(_prefab);
			_monoBehaviour = instance.GetComponent<EmptyMonoBehaviour>();
		}
		_convertPath = new ConvertStreamAssetsPath(_fileNameWithExtention,_fileNameWithoutExtention,_monoBehaviour,true);
		_convertPath.OnResult += OnResult;
		_convertPath.GeneratePath();
	}

	void OnDisable()
	{
		if (_convertPath != null)
		{
			_convertPath.OnResult -= OnResult;
		}
	}

	IWrapper SwitchDataType (DataType dataType)
	{
		if (_dataFactory == null)
		{
			throw new NullReferenceException("datafactory");
		}
		return _dataFactory.GetWrapper(dataType);
	}

	void OnResult(object sender, ResultArgs resultArgs)
	{
		if(resultArgs == null)
		{
			throw new ArgumentNullException("resultArgs");
		}
		// Stores the looked-up path, but OnMobile then sets _path again to the
		// Application.dataPath location; the read itself uses the looked-up path.
		_path = resultArgs.Result;
		OnMobile(resultArgs.Result);
	}

	void OnMobile (string path)
	{
		this.SetDataType (DataType.Xml);
		this._fileNameWithExtention = "Database.xml";
		this._fileNameWithoutExtention = "Database";
		this.SetPath(Application.dataPath + "/StreamingAssets/" + _fileNameWithExtention);

		Database database = ReadDatabase(path);
		if (database != null)
		{
			RecievedDatabase(database);
		}
	}

	void RecievedDatabase (Database database)
	{
		if (OnRecievedDatabase != null)
		{
			OnRecievedDatabase(database);
		}
	}

	Database ReadDatabase (string path)
	{
		if (_modifiable == null)
		{
			throw new NullReferenceException("repository");
		}
		if (path == string.Empty)
		{
			throw new ArgumentNullException("path");
		}
		// Caches the result as a side effect, so a successful read also makes IsDatabaseCached
		// return true; a null result throws instead.
		_database = _modifiable.Read<Database>(path);
		if (_database == null)
		{
			throw new NullReferenceException("database");
		}
		return _database;
	}

	void WriteDatabase (string path, Database database)
	{
		if (_modifiable == null)
		{
			throw new NullReferenceException("repository");
		}
		if (database == null)
		{
			throw new NullReferenceException("database");
		}
		if (path == string.Empty)
		{
			throw new ArgumentNullException("path");
		}
		_modifiable.Write<Database>(path, database, false);
	}

	bool CheckForFileAtLocation (string location, string fileNameWithExtention)
	{
		return false;
	}

	void CreateEmptyDatabaseFile ()
	{
		// Writes the cached _database to _path; with nothing cached, WriteDatabase throws.
		WriteDatabase(_path, _database);
	}
}
