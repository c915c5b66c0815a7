// Stand-in for the card reader controller (a device): it answers FrmCom's exchange on its
// standard input and output, which controller.sh links to a pseudo-terminal with socat.
// 'S', count (2 bytes, low first), 32-byte records: keeps the records in place of what it held,
// writes one line a card to standard error and answers 0x06.
// 'R': answers the count and the records it holds (none at its start).
using System;
using System.IO;
using System.Text;

class Controller
{
	static Stream	In = Console.OpenStandardInput();
	static Stream	Out = Console.OpenStandardOutput();

	static byte[] Read(int Count)
	{
		byte[]	Buf = new byte[Count];
		for (int n=0;n<Count;)
		{
			int	r = In.Read(Buf, n, Count-n);
			if (r<=0) { throw new EndOfStreamException(); }
			n += r;
		}
		return Buf;
	}

	static void Main()
	{
		byte[]	Records = new byte[0];
		int		Cmd;
		while ((Cmd = In.ReadByte())>=0)
		{
			if (Cmd=='S')
			{
				byte[]	Count = Read(2);
				Records = Read(32*(Count[0] + Count[1]*0x100));
				for (int p=0;p<Records.Length;p+=32)
				{
					uint	ID = (uint) (Records[p] | Records[p+1]<<8 | Records[p+2]<<16 | Records[p+3]<<24);
					Console.Error.WriteLine("{0} {1} reader {2:X2} input {3}", ID, Encoding.ASCII.GetString(Records, p+6, 26).TrimEnd(' '), Records[p+4], Records[p+5]);
				}
				Out.WriteByte(0x06);
			}
			else if (Cmd=='R')
			{
				int	Count = Records.Length/32;
				Out.WriteByte((byte) (Count%256));
				Out.WriteByte((byte) (Count/256));
				Out.Write(Records, 0, Records.Length);
			}
			Out.Flush();
		}
	}
}
