using System;
using System.Runtime.Serialization;

namespace CardSoft
{
	/// <summary>
	/// Reads card files of the older formats: binds the program's own types
	/// that the file names to those of the running assembly.
	/// </summary>
	public class Vers0ToVers1Bind : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName.StartsWith("CardSoft.")) { return typeof(Vers0ToVers1Bind).Assembly.GetType(typeName); }
			return null;
		}
	}
}
