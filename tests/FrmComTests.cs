/*
 * These tests run FrmCom against a controller on port 1, which a fixture starts once for the whole
 * class. Transmit checks the lines the controller logs, receive compares the list that comes back,
 * and port 2, where nothing answers, checks the error path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CardSoft.Tests
{
	/// <summary>
	/// The controller stand-in on port 1, in the test's working folder, as stubs/controller.sh starts it.
	/// </summary>
	public class ControllerOnPort1 : IDisposable
	{
		Process				Socat;
		public StringBuilder	Log = new StringBuilder();

		/// <summary>
		/// The script gets port number 1 and makes COM1 in the working folder; the old entry is
		/// deleted first so the wait below, at most 300 times 100 ms, ends only once the controller
		/// is up.
		/// </summary>
		public ControllerOnPort1()
		{
			File.Delete("COM1");
			ProcessStartInfo	start = new ProcessStartInfo("bash", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/controller.sh") + " 1");
			start.UseShellExecute = false;
			start.RedirectStandardError = true;
			Socat = Process.Start(start);
			Socat.ErrorDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (Log) { Log.AppendLine(e.Data); } };
			Socat.BeginErrorReadLine();
			for (int i=0;i<300 && !File.Exists("COM1");i++) { Thread.Sleep(100); }
		}

		/// <summary>
		/// This polls up to 50 times 100 ms and returns the log even when the line never came, so
		/// the asserts that follow report the miss.
		/// </summary>
		public string WaitForLog(string line)
		{
			for (int i=0;i<50 && !Log.ToString().Contains(line);i++) { Thread.Sleep(100); }
			return Log.ToString();
		}

		public void Dispose()
		{
			Socat.Kill();
		}
	}

	public class FrmComTests : IClassFixture<ControllerOnPort1>
	{
		ControllerOnPort1	Controller;
		static Action<Form>	Transmit = delegate(Form f) { ((FrmCom) f).CmdOK.PerformClick(); };
		static Action<Form>	Receive = delegate(Form f) { ((FrmCom) f).CmdRcv.PerformClick(); };

		public FrmComTests(ControllerOnPort1 controller)
		{
			Controller = controller;
		}

		static FrmMain WithCards(byte port)
		{
			FrmMain	main = FrmMainTests.WithCards(6, 30, 4);
			Ui.Get<TextBox>(main, "TxtName").Text = "Ann";
			Ui.Get<CheckBox>(main, "ChkReader3").Checked = false;
			Ui.Get<RadioButton>(main, "RdbInp1").Checked = true;
			main.Glb.ComPort = port;
			return main;
		}

		[Fact]
		public void TransmitSendsEveryCardAsInTheList()
		{
			using (FrmMain main = WithCards(1))
			{
				Assert.Equal(new[] { "Transmit cards" }, Ui.Click(main, "MnuTrans_Click", Transmit));
				// Cards go out sorted, 4 before 30, so card 30's line comes last; card 4 got the
				// name Ann, reader bit 2 cleared (0xFF to 0xFB) and input 1.
				string	log = Controller.WaitForLog("30 User 30");
				Assert.Contains("4 Ann reader FB input 1", log);
				Assert.Contains("30 User 30 reader FF input 0", log);
			}
		}

		[Fact]
		public void ReceiveBringsBackTheTransmittedCards()
		{
			using (FrmMain main = WithCards(1))
			{
				ListBox	list = Ui.Get<ListBox>(main, "LstCards");
				object[]	sent = new object[list.Items.Count];
				list.Items.CopyTo(sent, 0);
				// The controller is shared by the class, so this test transmits first and then
				// receives the same list back.
				Ui.Click(main, "MnuTrans_Click", Transmit);
				Ui.Click(main, "MnuNew_Click");
				Assert.Equal(new[] { "Receive cards" }, Ui.Click(main, "MnuReceive_Click", Receive));
				Ui.Click(main, "FrmMain_Activated");
				Assert.False(main.FileSaved);
				object[]	received = new object[list.Items.Count];
				list.Items.CopyTo(received, 0);
				Assert.Equal(sent, received);
			}
		}

		[Fact]
		public void TransferWithNothingOnThePortShowsTheErrorAndStaysOpen()
		{
			using (FrmMain main = WithCards(2))
			{
				// With nothing on port 2 three dialogs show: the send dialog, the error answered
				// OK, then the still open send dialog, which gets Cancel as no answer is left.
				string[]	shown = Ui.Click(main, "MnuTrans_Click", Transmit, DialogResult.OK).ToArray();
				Assert.Equal(3, shown.Length);
				Assert.Equal("Transmit cards", shown[2]);
				Assert.Equal(2, main.Cards.Count);
			}
		}
	}
}
