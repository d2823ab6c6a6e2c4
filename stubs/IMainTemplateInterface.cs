// Plain stand-in of the host's template engine: the host is not rebuilt.
namespace Artech.TemplateEngine
{
	public interface IMainTemplateInterface
	{
	}
}
