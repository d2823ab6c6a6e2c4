// Plain stand-in of the host's property table: the host is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Artech.Helper
{
	public class PropertyTable
	{
		private Hashtable m_Values = new Hashtable();
		private List<PropertySpec> m_Properties = new List<PropertySpec>();

		// The named value, null when unset.
		public object this[string name]
		{
			get
			{
				return m_Values[name];
			}
			set
			{
				m_Values[name] = value;
			}
		}

		public List<PropertySpec> Properties
		{
			get
			{
				return m_Properties;
			}
		}
	}
}
