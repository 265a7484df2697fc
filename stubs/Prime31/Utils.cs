// Stand-in for the Prime31 plug-in's Utils, not the real plug-in: logs an object.
using System.Collections;
using UnityEngine;

namespace Prime31
{
	public class Utils
	{
		/// <summary>Logs the object, or each item of a list.</summary>
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string)
			{
				Debug.Log(obj);
				return;
			}
			int count = 0;
			foreach (object item in items)
			{
				Debug.Log(item);
				count++;
			}
			if (count == 0) Debug.Log("(empty list)");
		}
	}
}
