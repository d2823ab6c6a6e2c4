// Plain stand-in of the host's knowledge base object: the host is not rebuilt.
namespace Artech.Architecture.Common.Objects
{
	public class KBObject
	{
	}
}
