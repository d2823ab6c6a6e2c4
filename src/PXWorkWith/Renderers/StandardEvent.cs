/*
 * Event names; each spelling selects an instance event node.
 */
using System;

namespace PuntoExe.Patterns.PXWorkWith.Renderers
{
	public enum StandardEvent
	{
		Start,
		Refresh,
		Load
	}
}
