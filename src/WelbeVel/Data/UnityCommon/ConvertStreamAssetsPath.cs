/*
 * Finds a readable path for a file in StreamingAssets and reports it through OnResult on a later
 * frame, from a coroutine on the runner. On Android the file sits inside the package, so it is
 * first copied with WWW to persistentDataPath (again only when overwrite is set or no copy exists).
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace WelbeVel.Data.UnityCommon
{
	public class ConvertStreamAssetsPath
	{
		public event EventHandler<ResultArgs> OnResult;

		private readonly string _fileNameWithExtention;
		private readonly MonoBehaviour _runner;
		private readonly bool _overwrite;

		public ConvertStreamAssetsPath(string fileNameWithExtention, string fileNameWithoutExtention, MonoBehaviour runner, bool overwrite)
		{
			_fileNameWithExtention = fileNameWithExtention;
			_runner = runner;
			_overwrite = overwrite;
		}

		public void GeneratePath()
		{
			_runner.StartCoroutine(Generate());
		}

		private IEnumerator Generate()
		{
			yield return null;

			string path = Application.streamingAssetsPath + "/" + _fileNameWithExtention;
			if (Application.platform == RuntimePlatform.Android)
			{
				string copy = Application.persistentDataPath + "/" + _fileNameWithExtention;
				if (_overwrite || !File.Exists(copy))
				{
					WWW www = new WWW(path);
					yield return www;
					File.WriteAllBytes(copy, www.bytes);
				}
				path = copy;
			}

			if (OnResult != null)
			{
				OnResult(this, new ResultArgs(path));
			}
		}
	}

	public class ResultArgs : EventArgs
	{
		public string Result { get; private set; }

		public ResultArgs(string result)
		{
			Result = result;
		}
	}
}
