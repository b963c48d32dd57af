/*
 * Builds a database path by appending ".db3" to the given name inside the Personal special folder.
 */
using System;
using System.IO;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
	public class DroidSqLiteService : ISqLiteService
	{
		public string GetDbFilePath(string filename)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), $"{filename}.db3");
		}
	}
}
