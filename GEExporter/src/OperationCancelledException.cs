using System;

namespace GEExporter
{
	/// <summary>
	/// Thrown when the user cancels the export in the host's progress window (ProcessWork returns
	/// false); GeneratePlacemarks catches it and drops the files written so far.
	/// </summary>
	internal class OperationCancelledException : Exception
	{
	}
}
