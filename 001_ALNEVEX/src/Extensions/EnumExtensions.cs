/*
 * Lists every declared value of enum type T; a non-enum T makes Enum.GetValues throw
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALNEVEX.Extensions
{
	public static class EnumExtensions
	{
		public static IEnumerable<T> GetValues<T>()
		{
			return Enum.GetValues(typeof(T)).Cast<T>();
		}
	}
}
