// Exchange with the controller over the serial port (8N1):
// a card is a 32-byte record: ID (4 bytes, low byte first), Reader (1), Input (1),
// Name (26 bytes ASCII, padded with spaces).
// Transmit: send 'S', the count (2 bytes, low first) and the records; the controller answers 0x06.
// Receive: send 'R'; the controller answers the count (2 bytes, low first) and the records.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;

namespace CardSoft
{
	/// <summary>
	/// Transmits the cards to the controller, or receives them from it.
	/// </summary>
	public class FrmCom : System.Windows.Forms.Form
	{
		private FrmMain Main;
		private System.Windows.Forms.Label LblPort;
		private System.Windows.Forms.ComboBox CmbPort;
		private System.Windows.Forms.Label LblBaud;
		private System.Windows.Forms.ComboBox CmbBaud;
		public System.Windows.Forms.Button CmdOK;
		public System.Windows.Forms.Button CmdRcv;
		private System.Windows.Forms.Button CmdCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmCom(FrmMain main)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Main supplies the text resources, the shared settings and the card list; the port
			// and baud rate boxes start from the stored settings.
			Main = main;
			LblPort.Text = Main.RmTxt.GetString("port");
			LblBaud.Text = Main.RmTxt.GetString("baudrate");
			CmdOK.Text = Main.RmTxt.GetString("send_cards");
			CmdRcv.Text = Main.RmTxt.GetString("receive_cards");
			CmdCancel.Text = Main.RmTxt.GetString("cancel");
			CmbPort.Text = "" + Main.Glb.ComPort;
			CmbBaud.Text = "" + Main.Glb.Baudrate;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LblPort = new System.Windows.Forms.Label();
			this.CmbPort = new System.Windows.Forms.ComboBox();
			this.LblBaud = new System.Windows.Forms.Label();
			this.CmbBaud = new System.Windows.Forms.ComboBox();
			this.CmdOK = new System.Windows.Forms.Button();
			this.CmdRcv = new System.Windows.Forms.Button();
			this.CmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LblPort
			// 
			this.LblPort.Location = new System.Drawing.Point(12, 20);
			this.LblPort.Name = "LblPort";
			this.LblPort.Size = new System.Drawing.Size(80, 16);
			this.LblPort.TabIndex = 5;
			this.LblPort.Text = "Port:";
			// 
			// CmbPort
			// 
			this.CmbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbPort.Items.AddRange(new object[] {
														 "1", "2", "3", "4", "5", "6", "7", "8"});
			this.CmbPort.Location = new System.Drawing.Point(96, 16);
			this.CmbPort.Name = "CmbPort";
			this.CmbPort.Size = new System.Drawing.Size(80, 21);
			this.CmbPort.TabIndex = 0;
			// 
			// LblBaud
			// 
			this.LblBaud.Location = new System.Drawing.Point(12, 52);
			this.LblBaud.Name = "LblBaud";
			this.LblBaud.Size = new System.Drawing.Size(80, 16);
			this.LblBaud.TabIndex = 6;
			this.LblBaud.Text = "Baudrate:";
			// 
			// CmbBaud
			// 
			this.CmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbBaud.Items.AddRange(new object[] {
														 "1200", "2400", "4800", "9600", "19200"});
			this.CmbBaud.Location = new System.Drawing.Point(96, 48);
			this.CmbBaud.Name = "CmbBaud";
			this.CmbBaud.Size = new System.Drawing.Size(80, 21);
			this.CmbBaud.TabIndex = 1;
			// 
			// CmdOK
			// 
			this.CmdOK.Location = new System.Drawing.Point(12, 88);
			this.CmdOK.Name = "CmdOK";
			this.CmdOK.Size = new System.Drawing.Size(96, 24);
			this.CmdOK.TabIndex = 2;
			this.CmdOK.Text = "Transmit";
			this.CmdOK.Click += new System.EventHandler(this.CmdOK_Click);
			// 
			// CmdRcv
			// 
			this.CmdRcv.Location = new System.Drawing.Point(116, 88);
			this.CmdRcv.Name = "CmdRcv";
			this.CmdRcv.Size = new System.Drawing.Size(96, 24);
			this.CmdRcv.TabIndex = 3;
			this.CmdRcv.Text = "Receive";
			this.CmdRcv.Click += new System.EventHandler(this.CmdRcv_Click);
			// 
			// CmdCancel
			// 
			this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CmdCancel.Location = new System.Drawing.Point(220, 88);
			this.CmdCancel.Name = "CmdCancel";
			this.CmdCancel.Size = new System.Drawing.Size(96, 24);
			this.CmdCancel.TabIndex = 4;
			this.CmdCancel.Text = "Cancel";
			// 
			// FrmCom
			// 
			this.AcceptButton = this.CmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CmdCancel;
			this.ClientSize = new System.Drawing.Size(328, 124);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.CmdCancel,
																		  this.CmdRcv,
																		  this.CmdOK,
																		  this.CmbBaud,
																		  this.LblBaud,
																		  this.CmbPort,
																		  this.LblPort});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmCom";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Communication";
			this.ResumeLayout(false);

		}
		#endregion

		private void CmdOK_Click(object sender, System.EventArgs e)
		{
			Transfer(true);
		}

		private void CmdRcv_Click(object sender, System.EventArgs e)
		{
			Transfer(false);
		}

		private void Transfer(bool send)
		{
			SerialPort	Port = null;
			Cursor=Cursors.WaitCursor;
			try
			{
				// The chosen port and baud rate are stored in the shared settings before the port
				// opens, so they are kept even when the transfer then fails.
				Main.Glb.ComPort  = Convert.ToByte(CmbPort.Text);
				Main.Glb.Baudrate = Convert.ToInt32(CmbBaud.Text);
				Port = new SerialPort("COM" + Main.Glb.ComPort, Main.Glb.Baudrate, Parity.None, 8, StopBits.One);
				// A controller that does not answer makes ReadByte or Read throw after 3 seconds;
				// the catch below shows the message and leaves DialogResult unset, so the dialog
				// stays open for another try.
				Port.ReadTimeout = 3000;
				Port.Open();
				if (send) { Transmit(Port); } else { Receive(Port); }
				Port.Close();
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				if (Port!=null) { Port.Close(); }
				MessageBox.Show(this, ex.Message);
			}
			Cursor=Cursors.Default;
		}

		private void Transmit(SerialPort Port)
		{
			int		Count = Main.Cards.Count;
			// The buffer has three header bytes, then 32 per card: 2 cards give 67 bytes, and a
			// count of 300 goes out as 44, 1.
			byte[]	Buf = new byte[3 + 32*Count];
			Buf[0] = (byte) 'S';
			Buf[1] = (byte) (Count%256);
			Buf[2] = (byte) (Count/256);
			for (int i=0;i<Count;i++)
			{
				ClsCard	cc = (ClsCard) Main.Cards[i];
				int		p = 3 + 32*i;
				// The ID goes low byte first: 0x01020304 is sent as 04 03 02 01.
				for (int b=0;b<4;b++) { Buf[p+b] = (byte) (cc.ID>>(8*b)); }
				Buf[p+4] = cc.Reader;
				Buf[p+5] = cc.Input;
				// PadRight makes the name at least 26 characters so the 26-character range is
				// valid; longer names are cut at 26.
				Encoding.ASCII.GetBytes(cc.Name.PadRight(26), 0, 26, Buf, p+6);
			}
			Port.Write(Buf, 0, Buf.Length);
			if (Port.ReadByte()!=0x06) { throw new Exception(Main.RmTxt.GetString("wrong_answer")); }
		}

		private void Receive(SerialPort Port)
		{
			Port.Write(new byte[] { (byte) 'R' }, 0, 1);
			byte[]		Buf = Read(Port, 2);
			int			Count = Buf[0] + Buf[1]*0x100;
			ClsCards	Cards = new ClsCards();
			Buf = Read(Port, 32*Count);
			for (int i=0;i<Count;i++)
			{
				int		p = 32*i;
				uint	ID = 0;
				for (int b=0;b<4;b++) { ID += (uint) Buf[p+b]<<(8*b); }
				// The padding spaces are trimmed from the end of the name.
				ClsCard	cc = new ClsCard(Encoding.ASCII.GetString(Buf, p+6, 26).TrimEnd(' '), ID);
				cc.Reader = Buf[p+4];
				cc.Input = Buf[p+5];
				Cards.Add(cc);
			}
			// ClsCard.CompareTo sorts by ID; Main.Cards is replaced only after every record has
			// been read, so a timeout leaves the old list in place.
			Cards.Sort();
			Main.Cards = Cards;
			Main.FileSaved = false;
		}

		private byte[] Read(SerialPort Port, int Count)
		{
			byte[]	Buf = new byte[Count];
			// Port.Read may return fewer bytes than asked, so this loops until Count bytes are in;
			// each call can still time out, and a Count of 0 returns an empty array at once.
			for (int n=0;n<Count;) { n += Port.Read(Buf, n, Count-n); }
			return Buf;
		}
	}
}
