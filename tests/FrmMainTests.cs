/*
 * FrmMain is driven through Ui to check the start settings per system and language, adding,
 * editing and deleting cards, saving and opening files, refused files and the question on exit.
 * Parallel runs are disabled for the assembly because every start writes the same registry
 * settings.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CardSoft.Tests
{
	public class FrmMainTests
	{
		static string Line(FrmMain main, int i)
		{
			return (string) Ui.Get<ListBox>(main, "LstCards").Items[i];
		}

		internal static FrmMain WithCards(int system, params uint[] ids)
		{
			FrmMain	main = Ui.Start(system, "English");
			// Each ID is typed into the Add dialog in turn.
			foreach (uint id in ids) { Ui.Click(main, "CmdAdd_Click", "" + id); }
			return main;
		}

		/// <summary>
		/// Each system has its own reader count; only system 6 shows the reader checkboxes instead
		/// of the setting box, and the baud rate comes from the registry value that Start writes.
		/// </summary>
		[Theory]
		[InlineData(6, "English", "File", 0, 19200)]
		[InlineData(5, "Nederlands", "Bestand", 21, 38400)]
		[InlineData(2, "English", "File", 41, 19200)]
		[InlineData(9, "English", "File", 100, 19200)]
		public void StartShowsTheLanguageAndTheSettingsOfTheSystem(int system, string language, string file, int readers, int baudrate)
		{
			using (FrmMain main = Ui.Start(system, language, baudrate))
			{
				Assert.Equal(baudrate, main.Glb.Baudrate);
				Assert.Equal(file, Ui.Get<MenuItem>(main, "MnuFile").Text);
				Assert.Equal(system==6, Ui.Get<GroupBox>(main, "FraReaders").Visible);
				Assert.Equal(system!=6, Ui.Get<GroupBox>(main, "FraSetting").Visible);
				ComboBox	rdr = Ui.Get<ComboBox>(main, "CmbReader");
				Assert.Equal(readers, rdr.Items.Count);
				if (system==5) { Assert.Equal(new object[] { "Alle", "6" }, new object[] { rdr.Items[0], rdr.Items[1] }); }
			}
		}

		[Fact]
		public void AddKeepsTheListSortedAndRefusesDoubleOrNoID()
		{
			using (FrmMain main = WithCards(6, 12, 5))
			{
				// Card 5 sorts before 12. The line holds the ID right-aligned in 10, two spaces
				// and the name padded to 26; for system 6, reader 0xFF gives 1234 and input 0 an
				// empty condition after the space.
				Assert.Equal("         5  User 5                    1234 ", Line(main, 0));
				Assert.Equal(0, Ui.Get<ListBox>(main, "LstCards").SelectedIndex);
				// A duplicate ID opens the Add dialog and then a message answered OK; x parses to
				// 0 and, like Cancel, adds nothing.
				Assert.Equal(new[] { "Add", "12 already exists." }, Ui.Click(main, "CmdAdd_Click", "12", DialogResult.OK));
				Ui.Click(main, "CmdAdd_Click", "x");
				Ui.Click(main, "CmdAdd_Click", DialogResult.Cancel);
				Assert.Equal(2, main.Cards.Count);
			}
		}

		[Theory]
		[InlineData(6, 1000)]
		[InlineData(5, 50)]
		public void AddStopsAtTheMaximumOfTheSystem(int system, uint max)
		{
			using (FrmMain main = Ui.Start(system, "English"))
			{
				// The list is filled straight up to the maximum, so the next add shows only the
				// message and no Add dialog.
				for (uint i=1;i<=max;i++) { main.Cards.Add(new ClsCard("", i)); }
				Assert.Equal(new[] { "The maximum number of cards is reached." }, Ui.Click(main, "CmdAdd_Click", DialogResult.OK));
				Assert.Equal((int) max, main.Cards.Count);
			}
		}

		[Fact]
		public void EditOfSystem6ChangesNameReadersAndCondition()
		{
			using (FrmMain main = WithCards(6, 7))
			{
				Ui.Get<TextBox>(main, "TxtName").Text = "Ann";
				Ui.Get<CheckBox>(main, "ChkReader1").Checked = false;
				Ui.Get<CheckBox>(main, "ChkReader3").Checked = false;
				Ui.Get<RadioButton>(main, "RdbInp1Or2").Checked = true;
				ClsCard	cc = (ClsCard) main.Cards[0];
				Assert.Equal("Ann", cc.Name);
				// Unchecking readers 1 and 3 clears bits 0 and 2, so 0xFF becomes 0xFA, shown as
				// -2-4; input 3 shows as 1/2.
				Assert.Equal(0xFA, cc.Reader);
				Assert.Equal(3, cc.Input);
				Assert.EndsWith("Ann                       -2-4 1/2", Line(main, 0));
			}
		}

		[Fact]
		public void EditOfOtherSystemsChangesReaderAndFunction()
		{
			using (FrmMain main = WithCards(2, 7))
			{
				Assert.EndsWith("  *  1", Line(main, 0));
				Ui.Get<ComboBox>(main, "CmbReader").Text = "40";
				Ui.Get<ComboBox>(main, "CmbFnc").Text = "8";
				// Reader 40 is right-aligned in 3 and the function shows as Input+1, so 8 means
				// Input 7; All sets the reader back to 0xFF.
				Assert.EndsWith(" 40  8", Line(main, 0));
				Ui.Get<ComboBox>(main, "CmbReader").Text = "All";
				Assert.Equal(0xFF, ((ClsCard) main.Cards[0]).Reader);
			}
		}

		[Fact]
		public void DeleteRemovesTheSelectedCardAfterTheQuestion()
		{
			using (FrmMain main = WithCards(6, 3, 4))
			{
				Assert.Equal(new[] { "Delete 4 User 4" }, Ui.Click(main, "CmdDelete_Click", DialogResult.No));
				Ui.Click(main, "CmdDelete_Click", DialogResult.Yes);
				Assert.Single(main.Cards);
				Assert.Equal((uint) 3, ((ClsCard) main.Cards[0]).ID);
				Assert.Equal(0, Ui.Get<ListBox>(main, "LstCards").SelectedIndex);
			}
		}

		[Fact]
		public void SaveAsThenNewThenOpenBringsTheCardsBack()
		{
			string	file = Path.GetTempFileName() + ".crt";
			using (FrmMain main = WithCards(6, 9, 1))
			{
				Ui.Get<TextBox>(main, "TxtName").Text = "Bob";
				main.Glb.ComPort = 3;
				// Card 1 sorts first, so Bob went to Cards[0]. Port 3 is set before saving and 1
				// before opening, so the port read back must come from the file.
				Ui.Click(main, "MnuSaveAs_Click", file);
				byte[]	head = new byte[9];
				using (Stream fs = File.OpenRead(file)) { fs.Read(head, 0, 9); }
				// Byte 5 of the header matches system 6 and byte 6 matches port 3, as set above.
				Assert.Equal(new byte[] { 67, 82, 84, 1, 27, 6, 3, 0x00, 0x4B }, head);
				Ui.Click(main, "MnuNew_Click");
				Assert.Empty(main.Cards);
				main.Glb.ComPort = 1;
				Ui.Click(main, "MnuOpen_Click", file);
				Assert.Equal(3, main.Glb.ComPort);
				Assert.Equal(2, main.Cards.Count);
				Assert.Equal("Bob", ((ClsCard) main.Cards[0]).Name);
				Assert.EndsWith(file, main.Text);
			}
		}

		[Fact]
		public void OpenReadsTheOlderFormatsOfAnotherAssembly()
		{
			string	file = Path.GetTempFileName() + ".crt";
			using (FrmMain main = WithCards(6, 21))
			{
				Ui.Click(main, "MnuSaveAs_Click", file);
				byte[]	data = File.ReadAllBytes(file);
				// Code page 28591 maps each byte to one character and back, and both names are 8
				// characters, so the serialized lengths stay valid; byte 5 set to 5 comes back as
				// the system.
				string	text = Encoding.GetEncoding(28591).GetString(data).Replace("CardSoft, Version", "OldCards, Version");
				data = Encoding.GetEncoding(28591).GetBytes(text);
				data[4] = 17; data[5] = 5;
				File.WriteAllBytes(file, data);
				Ui.Click(main, "MnuNew_Click");
				Assert.Equal(new[] { "Open" }, Ui.Click(main, "MnuOpen_Click", file));
				Assert.Equal(5, main.Glb.System);
				Assert.Equal((uint) 21, ((ClsCard) main.Cards[0]).ID);
			}
		}

		[Theory]
		[InlineData(new byte[] { 67, 82, 88, 1, 27 }, "This is not a card file.")]
		[InlineData(new byte[] { 67, 82, 84, 2, 27 }, "This card file version is not supported.")]
		public void OpenOfAWrongFileGivesItsMessageAndAnEmptyList(byte[] head, string message)
		{
			string	file = Path.GetTempFileName() + ".crt";
			File.WriteAllBytes(file, head);
			using (FrmMain main = WithCards(6, 1))
			{
				// A refused file gives one message after the open dialog, empties the list and
				// puts the default file name in the title.
				Assert.Equal(new[] { "Open", message }, Ui.Click(main, "MnuOpen_Click", file, DialogResult.OK));
				Assert.Empty(main.Cards);
				Assert.EndsWith("Cards.crt", main.Text);
			}
		}

		[Fact]
		public void OpenOfAFileWithAnotherTypeGivesItsMessageAndAnEmptyList()
		{
			string	file = Path.GetTempFileName() + ".crt";
			ClsCards	cards = new ClsCards();
			cards.Add(new ClsCard("Ann", 5));
			// A StringBuilder in the list behind a valid header makes the open fail with its type
			// name as the message.
			cards.Add(new StringBuilder("Bob"));
			using (Stream fs = File.Create(file))
			{
				fs.Write(new byte[] { 67, 82, 84, 1, 27, 6, 1, 0x00, 0x4B }, 0, 9);
				new BinaryFormatter().Serialize(fs, cards);
			}
			using (FrmMain main = WithCards(6, 1))
			{
				Assert.Equal(new[] { "Open", "System.Text.StringBuilder" }, Ui.Click(main, "MnuOpen_Click", file, DialogResult.OK));
				Assert.Empty(main.Cards);
				Assert.EndsWith("Cards.crt", main.Text);
			}
		}

		[Fact]
		public void ExitAsksForUnsavedChanges()
		{
			string	file = Path.GetTempFileName() + ".crt";
			FrmMain	main = WithCards(6, 8);
			// Cancel keeps the form open, and so does Yes followed by a cancelled save dialog; Yes
			// with a file name saves and closes, and No closes without saving.
			Assert.Equal(new[] { "The card list has changed. Save the changes?" }, Ui.Click(main, "MnuStop_Click", DialogResult.Cancel));
			Assert.False(main.IsDisposed);
			Ui.Click(main, "MnuStop_Click", DialogResult.Yes, DialogResult.Cancel);
			Assert.False(main.IsDisposed);
			Ui.Click(main, "MnuStop_Click", DialogResult.Yes, file);
			Assert.True(main.IsDisposed);
			Assert.True(File.Exists(file));
			main = WithCards(6, 8);
			Ui.Click(main, "MnuStop_Click", DialogResult.No);
			Assert.True(main.IsDisposed);
		}
	}
}
