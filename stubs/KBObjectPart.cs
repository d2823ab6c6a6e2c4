// Plain stand-in of the host's object part: the host is not rebuilt.
namespace Artech.Architecture.Common.Objects
{
	public class KBObjectPart
	{
	}
}
