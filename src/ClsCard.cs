using System;

namespace CardSoft
{
	/// <summary>
	/// One access card: its ID, the user's name, the readers it opens and the input condition or function.
	/// </summary>
	[Serializable]
	public class ClsCard : IComparable
	{
		public string	Name;
		public uint		ID;
		public byte		Reader;
		public byte		Input;

		public ClsCard(string name, uint id)
		{
			Name = name;
			ID = id;
			Reader = 0xFF;
			Input = 0;
		}

		public int CompareTo(object obj)
		{
			return ID.CompareTo(((ClsCard) obj).ID);
		}

		/// <summary>
		/// The line in the card list, in the columns ID, name, reader and condition or function.
		/// </summary>
		public string ToString(byte system)
		{
			string	Rdr;
			if (system==6)
			{
				string[]	Cond = { "", "1", "2", "1/2" };
				Rdr = "";
				for (int i=0;i<4;i++) { if ((Reader&(1<<i))!=0) { Rdr += (i+1); } else { Rdr += "-"; } }
				Rdr += " " + Cond[Input&3];
			}
			else
			{
				if (Reader==0xFF) { Rdr = "  *"; } else { Rdr = String.Format("{0,3}", Reader); }
				Rdr += "  " + (Input+1);
			}
			return String.Format("{0,10}  {1,-26}{2}", ID, Name, Rdr);
		}
	}
}
