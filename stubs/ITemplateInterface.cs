// Plain stand-in of the host's template engine: the host is not rebuilt.
using System;
using System.IO;

namespace Artech.TemplateEngine
{
	public interface ITemplateInterface
	{
		void RenderCode(TextWriter writer);
	}
}
