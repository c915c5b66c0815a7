using System;
using System.Runtime.Serialization;

namespace CardSoft
{
	/// <summary>
	/// Reads card files, also those of the older formats: binds the program's own types
	/// that the file names to those of the running assembly, and refuses every other type.
	/// </summary>
	public class Vers0ToVers1Bind : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type	Found = null;
			if (typeName.StartsWith("CardSoft.")) { Found = typeof(Vers0ToVers1Bind).Assembly.GetType(typeName); }
			if (Found==null) { throw new SerializationException(typeName); }
			return Found;
		}
	}
}
