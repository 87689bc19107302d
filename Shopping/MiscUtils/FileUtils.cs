/*
 * Returns a path that does not exist yet: a taken path gets a counter placed before its last
 * extension, tried from 1 upward until a free name is found.
 */
using System;
using System.IO;

namespace Shopping.MiscUtils
{
	public class FileUtils
	{
		public static string GetUniqueFilename(string filename)
		{
			int nPrevValue = 1;
			if (File.Exists(filename))
			{
				// split into filename and extension
				int nIndex = filename.LastIndexOf(".");
				string sFilename = "";
				string sExtension = "";

				// a dot in a folder name is no extension
				if (-1 != nIndex && nIndex > filename.LastIndexOfAny(new char[] { '\\', '/' }))
				{
					sFilename = filename.Substring(0, nIndex);
					sExtension = filename.Substring(nIndex + 1, filename.Length - nIndex - 1);
				}
				else
				{
					sFilename = filename;
				}

				while (File.Exists(filename))
				{
					// Example: with "data.mdb.old" taken, the split happens at the dot before
					// "old", giving "data.mdb1.old", then "data.mdb2.old" if that is taken too.
					filename = sFilename + nPrevValue + (sExtension.Length > 0 ? "." + sExtension : "");
					nPrevValue++;
				}

				return filename;
			}
			else
			{
				return filename;
			}
		}
	}
}
