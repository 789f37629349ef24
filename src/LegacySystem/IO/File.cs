using System.IO;

namespace LegacySystem.IO
{
	/// <summary>
	/// Base facade for File handling routines.
	/// </summary>
	public class File
	{
	}
}
