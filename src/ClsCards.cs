using System;
using System.Collections;

namespace CardSoft
{
	/// <summary>
	/// The list of cards, kept sorted by ID.
	/// </summary>
	[Serializable]
	public class ClsCards : ArrayList
	{
	}
}
