using System;

namespace Cyladex
{
	/// <summary>
	/// Settings of the controller: its system and the serial port it is on.
	/// </summary>
	public class ClsGlb
	{
		public int		Baudrate;
		public byte		ComPort;
		public byte		System;
	}
}
