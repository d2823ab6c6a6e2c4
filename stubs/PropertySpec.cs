// Plain stand-in of the host's property spec: the host is not rebuilt; nothing reads a spec.
using System;

namespace Artech.Helper
{
	public class PropertySpec
	{
		public PropertySpec(string name, Type type, string category, string description)
		{
		}
	}
}
