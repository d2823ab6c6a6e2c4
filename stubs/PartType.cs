// Plain stand-in of the host's part types: the host is not rebuilt.
using System;

namespace Artech.Genexus.Common
{
	public class PartType
	{
		// The host's id of a procedure's source part.
		public static readonly Guid Procedure = new Guid("528d1c06-a9c2-420d-bd35-21dca83f12ff");
	}
}
