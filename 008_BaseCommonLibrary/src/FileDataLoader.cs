/*
 * Reads whole files into a string or a MemoryStream and writes text files, serialising these calls
 * on the public static LockObject unless the caller passes lockMode false. Loads return null when
 * the file is absent or reading throws, and read errors are logged through Utils.Log rather than
 * rethrown.
 */
using System;
using System.Text;
using System.IO;

namespace BaseCommonLibrary
{
	public static class FileDataLoader
	{
		/// <summary>
		/// Public, so any other code that locks on this object waits behind these file operations.
		/// </summary>
		public static object LockObject = new object();

		public static string LoadXmlOrText(string fileName, Encoding encoding = null, bool lockMode = true)
		{
			// The existence check runs before the lock is taken, so a file removed in between
			// reaches the catch in the loader and yields null.
			if(File.Exists(fileName) == false)
				return null;

			if(lockMode == false) //блокировка не требуется
				return ExecuteLoadText(fileName, encoding);

			lock(LockObject)
			{
				return ExecuteLoadText(fileName, encoding);
			}
		}

		/// <summary>
		/// Writes the text to the file (UTF-8) under the same process-wide lock as the loads.
		/// </summary>
		public static void SaveTextToFile(string fileName, string text)
		{
			lock(LockObject)
			{
				File.WriteAllText(fileName, text, Encoding.UTF8);
			}
		}

		public static MemoryStream LoadBinary(string fileName, bool lockMode = true)
		{
			if(File.Exists(fileName) == false)
				return null;

			if(lockMode == false) //блокировка не требуется
				return ExecuteLoadBinary(fileName);

			lock(LockObject)
			{
				return ExecuteLoadBinary(fileName);
			}
		}

		private static string ExecuteLoadText(string fileName, Encoding encoding)
		{
			string res = null;
			try
			{
				// With no encoding given, File.ReadAllText detects the encoding from a byte-order
				// mark and otherwise reads UTF-8.
				if(ReferenceEquals(null, encoding))
					res = File.ReadAllText(fileName);
				else
					res = File.ReadAllText(fileName, encoding);
			}
			catch(Exception ex)
			{
				Utils.Log.Add(string.Format("Не удалось прочитать файл \"{0}\"", fileName), ex);
				return null;
			}

			if(ReferenceEquals(null, res) == false)
				return res;
			else
				return string.Empty;
		}

		private static MemoryStream ExecuteLoadBinary(string fileName)
		{
			MemoryStream res = null;
			try
			{
				// The whole file is copied into memory; the stream starts at position 0, and the
				// caller owns and disposes it.
				res = new MemoryStream(File.ReadAllBytes(fileName));
			}
			catch(Exception ex)
			{
				Utils.Log.Add(string.Format("Не удалось прочитать файл \"{0}\"", fileName), ex);
				return null;
			}


			return res;
		}
	}
}
