/*
 * Runs a Windows Forms editor for a list of cards, each with an ID, a name, a reader value and an
 * input value, held in the ClsCards collection Cards. The constructor reads the language, baud
 * rate, COM port and system number from the registry into Glb, and each activation rebuilds the
 * controls for that system number, redraws the list and writes those settings back. Selecting a
 * list row copies that card into the property controls, and each control's change handler writes
 * back into the same card and rewrites its row, while FileSaved tracks unsaved edits. Files hold a
 * short byte header carrying the settings, followed by the collection serialized with
 * BinaryFormatter; the Communication menu passes this form to FrmCom.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace CardSoft
{
	/// <summary>
	/// Summary description for FrmMain.
	/// </summary>
	public class FrmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null until FrmMain_Load creates it, and DrawScreen reads its Count, so Load must run
		/// before the first redraw; New, Open and every failed open replace it with a fresh
		/// collection.
		/// </summary>
		public CardSoft.ClsCards Cards;
		/// <summary>
		/// Holds baud rate, COM port and system number, which the constructor fills from the
		/// registry, Open overwrites from the file header, FileSave writes into the header and
		/// FrmMain_Activated stores back into the registry.
		/// </summary>
		public Cyladex.ClsGlb Glb=new Cyladex.ClsGlb();
		/// <summary>
		/// This default name also serves as the "no file chosen yet" marker: while FileName still
		/// equals it, MnuSave_Click goes to Save As, and every reset path sets it back.
		/// </summary>
		private string FileName="Cards.crt";
		/// <summary>
		/// Cleared by every edit handler and checked in FrmMain_Closing to warn before unsaved
		/// changes are lost.
		/// </summary>
		public bool FileSaved=true;						    
		private string Language;
		/// <summary>
		/// Set while a handler rewrites a list row, so that LstCards_SelectedIndexChanged returns
		/// at once instead of reloading the controls from the card mid-edit.
		/// </summary>
		private bool Busy = false;
		/// <summary>
		/// Every user-visible string is looked up by key here, so the thread's CurrentUICulture at
		/// the moment of lookup decides the language.
		/// </summary>
		public System.Resources.ResourceManager	RmTxt = new System.Resources.ResourceManager("CardSoft.Resources.CardSoftRes", System.Reflection.Assembly.GetExecutingAssembly());
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public System.Windows.Forms.MainMenu MnuMain;
		private System.Windows.Forms.MenuItem MnuFile;
		private System.Windows.Forms.MenuItem MnuNew;
		private System.Windows.Forms.MenuItem MnuOpen;
		private System.Windows.Forms.MenuItem MnuSave;
		private System.Windows.Forms.MenuItem MnuSaveAs;
		private System.Windows.Forms.MenuItem MnuSep1;
		private System.Windows.Forms.MenuItem MnuStop;
		private System.Windows.Forms.MenuItem MnuCom;
		private System.Windows.Forms.MenuItem MnuTrans;
		private System.Windows.Forms.GroupBox FraProp;
		private System.Windows.Forms.TextBox TxtCardNbr;
		private System.Windows.Forms.TextBox TxtName;
		private System.Windows.Forms.Button CmdAdd;
		private System.Windows.Forms.Button CmdDelete;
		private System.Windows.Forms.GroupBox FraCond;
		private System.Windows.Forms.GroupBox FraReaders;
		private System.Windows.Forms.CheckBox ChkReader1;
		private System.Windows.Forms.CheckBox ChkReader3;
		private System.Windows.Forms.CheckBox ChkReader2;
		private System.Windows.Forms.CheckBox ChkReader4;
		private System.Windows.Forms.ListBox LstCards;
		private System.Windows.Forms.OpenFileDialog DlgOpen;
		private System.Windows.Forms.SaveFileDialog DlgSave;
		private System.Windows.Forms.GroupBox FraSetting;
		private System.Windows.Forms.Label LblReader;
		private System.Windows.Forms.Label LblFnc;
		private System.Windows.Forms.ComboBox CmbReader;
		private System.Windows.Forms.MenuItem MnuReceive;
		private System.Windows.Forms.ComboBox CmbFnc;
		private System.Windows.Forms.RadioButton RdbInpNo;
		private System.Windows.Forms.RadioButton RdbInp1;
		private System.Windows.Forms.RadioButton RdbInp2;
		private System.Windows.Forms.RadioButton RdbInp1Or2;
		private System.Windows.Forms.Label LblName;
		private System.Windows.Forms.Label LblID;
		private System.Windows.Forms.Label LblListID;
		private System.Windows.Forms.Label LblListName;
		private System.Windows.Forms.Label LblListReader;

		public FrmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// read baudrate at start
			try
			{
				int					BaudrateLoc;
				int					ComportLoc;
				int					SystemLoc;
				RegistryKey	Key;
				// Opening HKLM\Software for writing can fail for users without write rights; the
				// catch then shows the message and skips the rest of the block, so Glb keeps the
				// values it already had.
				RegistryKey	SoftWareKey = Registry.LocalMachine.OpenSubKey("Software", true);

				Key = SoftWareKey.CreateSubKey("CYLADEX");
				Language = Convert.ToString(Key.GetValue("Language", "Windows Default"));
				// Only these two stored values change the UI culture; any other value, including
				// the "Windows Default" fallback, keeps the thread's culture. This has to happen
				// before translate() below, because that is when the resource strings are fetched.
				if (Language == "Nederlands")      { System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("nl"); }
				else if (Language == "English")    { System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en"); }
				SoftWareKey = Key.CreateSubKey("PROSOFT");
				// Missing values fall back to 19200 baud, port 1 and system 6; a stored 0 is also
				// replaced below for the baud rate and the system, but not for the port.
				BaudrateLoc = Convert.ToInt32(SoftWareKey.GetValue("Baudrate", 19200));
				ComportLoc  = Convert.ToInt16(SoftWareKey.GetValue("Comport" , 1)    );
				SoftWareKey = Key.CreateSubKey("CARDSOFT");
				SystemLoc   = Convert.ToInt16(SoftWareKey.GetValue("System"  , 6)    );

				if (BaudrateLoc==0)	{ BaudrateLoc=19200; }
				Glb.Baudrate = BaudrateLoc;
				Glb.ComPort = (byte) ComportLoc;
				if (SystemLoc==0)	{ SystemLoc=6; }
				Glb.System = (byte) SystemLoc;
			}
			catch (Exception e) { MessageBox.Show(this, e.Message); }
			// Runs outside the try, so labels and menus are translated even when the registry read
			// fails.
			translate();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmMain));
			this.MnuMain = new System.Windows.Forms.MainMenu();
			this.MnuFile = new System.Windows.Forms.MenuItem();
			this.MnuNew = new System.Windows.Forms.MenuItem();
			this.MnuOpen = new System.Windows.Forms.MenuItem();
			this.MnuSave = new System.Windows.Forms.MenuItem();
			this.MnuSaveAs = new System.Windows.Forms.MenuItem();
			this.MnuSep1 = new System.Windows.Forms.MenuItem();
			this.MnuStop = new System.Windows.Forms.MenuItem();
			this.MnuCom = new System.Windows.Forms.MenuItem();
			this.MnuTrans = new System.Windows.Forms.MenuItem();
			this.MnuReceive = new System.Windows.Forms.MenuItem();
			this.FraProp = new System.Windows.Forms.GroupBox();
			this.LblName = new System.Windows.Forms.Label();
			this.LblID = new System.Windows.Forms.Label();
			this.FraReaders = new System.Windows.Forms.GroupBox();
			this.ChkReader4 = new System.Windows.Forms.CheckBox();
			this.ChkReader3 = new System.Windows.Forms.CheckBox();
			this.ChkReader2 = new System.Windows.Forms.CheckBox();
			this.ChkReader1 = new System.Windows.Forms.CheckBox();
			this.FraCond = new System.Windows.Forms.GroupBox();
			this.RdbInp1Or2 = new System.Windows.Forms.RadioButton();
			this.RdbInp2 = new System.Windows.Forms.RadioButton();
			this.RdbInp1 = new System.Windows.Forms.RadioButton();
			this.RdbInpNo = new System.Windows.Forms.RadioButton();
			this.TxtCardNbr = new System.Windows.Forms.TextBox();
			this.TxtName = new System.Windows.Forms.TextBox();
			this.FraSetting = new System.Windows.Forms.GroupBox();
			this.CmbFnc = new System.Windows.Forms.ComboBox();
			this.CmbReader = new System.Windows.Forms.ComboBox();
			this.LblFnc = new System.Windows.Forms.Label();
			this.LblReader = new System.Windows.Forms.Label();
			this.CmdAdd = new System.Windows.Forms.Button();
			this.CmdDelete = new System.Windows.Forms.Button();
			this.LstCards = new System.Windows.Forms.ListBox();
			this.DlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.DlgSave = new System.Windows.Forms.SaveFileDialog();
			this.LblListID = new System.Windows.Forms.Label();
			this.LblListName = new System.Windows.Forms.Label();
			this.LblListReader = new System.Windows.Forms.Label();
			this.FraProp.SuspendLayout();
			this.FraReaders.SuspendLayout();
			this.FraCond.SuspendLayout();
			this.FraSetting.SuspendLayout();
			this.SuspendLayout();
			// 
			// MnuMain
			// 
			this.MnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.MnuFile,
																					this.MnuCom});
			// 
			// MnuFile
			// 
			this.MnuFile.Index = 0;
			this.MnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.MnuNew,
																					this.MnuOpen,
																					this.MnuSave,
																					this.MnuSaveAs,
																					this.MnuSep1,
																					this.MnuStop});
			this.MnuFile.Text = "File";
			// 
			// MnuNew
			// 
			this.MnuNew.Index = 0;
			this.MnuNew.Text = "New";
			this.MnuNew.Click += new System.EventHandler(this.MnuNew_Click);
			// 
			// MnuOpen
			// 
			this.MnuOpen.Index = 1;
			this.MnuOpen.Text = "Open...";
			this.MnuOpen.Click += new System.EventHandler(this.MnuOpen_Click);
			// 
			// MnuSave
			// 
			this.MnuSave.Index = 2;
			this.MnuSave.Text = "Save";
			this.MnuSave.Click += new System.EventHandler(this.MnuSave_Click);
			// 
			// MnuSaveAs
			// 
			this.MnuSaveAs.Index = 3;
			this.MnuSaveAs.Text = "Save as...";
			this.MnuSaveAs.Click += new System.EventHandler(this.MnuSaveAs_Click);
			// 
			// MnuSep1
			// 
			this.MnuSep1.Index = 4;
			this.MnuSep1.Text = "-";
			// 
			// MnuStop
			// 
			this.MnuStop.Index = 5;
			this.MnuStop.Text = "Exit";
			this.MnuStop.Click += new System.EventHandler(this.MnuStop_Click);
			// 
			// MnuCom
			// 
			this.MnuCom.Index = 1;
			this.MnuCom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.MnuTrans,
																				   this.MnuReceive});
			this.MnuCom.Text = "Communication";
			// 
			// MnuTrans
			// 
			this.MnuTrans.Index = 0;
			this.MnuTrans.Text = "Transmit ...";
			this.MnuTrans.Click += new System.EventHandler(this.MnuTrans_Click);
			// 
			// MnuReceive
			// 
			this.MnuReceive.Index = 1;
			this.MnuReceive.Text = "Receive ...";
			this.MnuReceive.Click += new System.EventHandler(this.MnuReceive_Click);
			// 
			// FraProp
			// 
			this.FraProp.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.LblName,
																				  this.LblID,
																				  this.TxtCardNbr,
																				  this.TxtName,
																				  this.FraSetting,
																				  this.FraReaders,
																				  this.FraCond});
			this.FraProp.Enabled = false;
			this.FraProp.Location = new System.Drawing.Point(360, 8);
			this.FraProp.Name = "FraProp";
			this.FraProp.Size = new System.Drawing.Size(320, 320);
			this.FraProp.TabIndex = 3;
			this.FraProp.TabStop = false;
			this.FraProp.Text = "Properties";
			// 
			// LblName
			// 
			this.LblName.Location = new System.Drawing.Point(12, 60);
			this.LblName.Name = "LblName";
			this.LblName.Size = new System.Drawing.Size(44, 20);
			this.LblName.TabIndex = 6;
			this.LblName.Text = "Name:";
			// 
			// LblID
			// 
			this.LblID.Location = new System.Drawing.Point(12, 28);
			this.LblID.Name = "LblID";
			this.LblID.Size = new System.Drawing.Size(44, 20);
			this.LblID.TabIndex = 5;
			this.LblID.Text = "ID:";
			// 
			// FraReaders
			// 
			this.FraReaders.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.ChkReader4,
																					 this.ChkReader3,
																					 this.ChkReader2,
																					 this.ChkReader1});
			this.FraReaders.Location = new System.Drawing.Point(16, 96);
			this.FraReaders.Name = "FraReaders";
			this.FraReaders.Size = new System.Drawing.Size(104, 208);
			this.FraReaders.TabIndex = 3;
			this.FraReaders.TabStop = false;
			this.FraReaders.Text = "Acces at:";
			// 
			// ChkReader4
			// 
			this.ChkReader4.Location = new System.Drawing.Point(8, 120);
			this.ChkReader4.Name = "ChkReader4";
			this.ChkReader4.Size = new System.Drawing.Size(88, 16);
			this.ChkReader4.TabIndex = 3;
			this.ChkReader4.Text = "Reader 04";
			this.ChkReader4.CheckedChanged += new System.EventHandler(this.ChkReader4_CheckedChanged);
			// 
			// ChkReader3
			// 
			this.ChkReader3.Location = new System.Drawing.Point(8, 88);
			this.ChkReader3.Name = "ChkReader3";
			this.ChkReader3.Size = new System.Drawing.Size(88, 16);
			this.ChkReader3.TabIndex = 2;
			this.ChkReader3.Text = "Reader 03";
			this.ChkReader3.CheckedChanged += new System.EventHandler(this.ChkReader3_CheckedChanged);
			// 
			// ChkReader2
			// 
			this.ChkReader2.Location = new System.Drawing.Point(8, 56);
			this.ChkReader2.Name = "ChkReader2";
			this.ChkReader2.Size = new System.Drawing.Size(88, 16);
			this.ChkReader2.TabIndex = 1;
			this.ChkReader2.Text = "Reader 02";
			this.ChkReader2.CheckedChanged += new System.EventHandler(this.ChkReader2_CheckedChanged);
			// 
			// ChkReader1
			// 
			this.ChkReader1.Location = new System.Drawing.Point(8, 24);
			this.ChkReader1.Name = "ChkReader1";
			this.ChkReader1.Size = new System.Drawing.Size(88, 16);
			this.ChkReader1.TabIndex = 0;
			this.ChkReader1.Text = "Reader 01";
			this.ChkReader1.CheckedChanged += new System.EventHandler(this.ChkReader1_CheckedChanged);
			// 
			// FraCond
			// 
			this.FraCond.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.RdbInp1Or2,
																				  this.RdbInp2,
																				  this.RdbInp1,
																				  this.RdbInpNo});
			this.FraCond.Location = new System.Drawing.Point(124, 96);
			this.FraCond.Name = "FraCond";
			this.FraCond.Size = new System.Drawing.Size(188, 208);
			this.FraCond.TabIndex = 2;
			this.FraCond.TabStop = false;
			this.FraCond.Text = "Access when:";
			// 
			// RdbInp1Or2
			// 
			this.RdbInp1Or2.Location = new System.Drawing.Point(8, 96);
			this.RdbInp1Or2.Name = "RdbInp1Or2";
			this.RdbInp1Or2.Size = new System.Drawing.Size(176, 16);
			this.RdbInp1Or2.TabIndex = 3;
			this.RdbInp1Or2.Text = "Acces as input 1 or 2 is closed";
			this.RdbInp1Or2.CheckedChanged += new System.EventHandler(this.RdbInp1Or2_CheckedChanged);
			// 
			// RdbInp2
			// 
			this.RdbInp2.Location = new System.Drawing.Point(8, 72);
			this.RdbInp2.Name = "RdbInp2";
			this.RdbInp2.Size = new System.Drawing.Size(168, 16);
			this.RdbInp2.TabIndex = 2;
			this.RdbInp2.Text = "Acces as input 2 is closed";
			this.RdbInp2.CheckedChanged += new System.EventHandler(this.RdbInp2_CheckedChanged);
			// 
			// RdbInp1
			// 
			this.RdbInp1.Location = new System.Drawing.Point(8, 48);
			this.RdbInp1.Name = "RdbInp1";
			this.RdbInp1.Size = new System.Drawing.Size(168, 16);
			this.RdbInp1.TabIndex = 1;
			this.RdbInp1.Text = "Acces as input 1 is closed";
			this.RdbInp1.CheckedChanged += new System.EventHandler(this.RdbInp1_CheckedChanged);
			// 
			// RdbInpNo
			// 
			this.RdbInpNo.Location = new System.Drawing.Point(8, 24);
			this.RdbInpNo.Name = "RdbInpNo";
			this.RdbInpNo.Size = new System.Drawing.Size(168, 16);
			this.RdbInpNo.TabIndex = 0;
			this.RdbInpNo.Text = "No condition";
			this.RdbInpNo.CheckedChanged += new System.EventHandler(this.RdbInpNo_CheckedChanged);
			// 
			// TxtCardNbr
			// 
			this.TxtCardNbr.Enabled = false;
			this.TxtCardNbr.Location = new System.Drawing.Point(60, 24);
			this.TxtCardNbr.Name = "TxtCardNbr";
			this.TxtCardNbr.Size = new System.Drawing.Size(104, 20);
			this.TxtCardNbr.TabIndex = 0;
			this.TxtCardNbr.Text = "";
			// 
			// TxtName
			// 
			this.TxtName.Location = new System.Drawing.Point(60, 56);
			this.TxtName.MaxLength = 26;
			this.TxtName.Name = "TxtName";
			this.TxtName.Size = new System.Drawing.Size(244, 20);
			this.TxtName.TabIndex = 1;
			this.TxtName.Text = "";
			this.TxtName.TextChanged += new System.EventHandler(this.TxtName_TextChanged);
			// 
			// FraSetting
			// 
			this.FraSetting.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.CmbFnc,
																					 this.CmbReader,
																					 this.LblFnc,
																					 this.LblReader});
			this.FraSetting.Location = new System.Drawing.Point(16, 104);
			this.FraSetting.Name = "FraSetting";
			this.FraSetting.Size = new System.Drawing.Size(288, 104);
			this.FraSetting.TabIndex = 4;
			this.FraSetting.TabStop = false;
			this.FraSetting.Text = "Setting";
			// 
			// CmbFnc
			// 
			this.CmbFnc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbFnc.Location = new System.Drawing.Point(104, 60);
			this.CmbFnc.Name = "CmbFnc";
			this.CmbFnc.Size = new System.Drawing.Size(76, 21);
			this.CmbFnc.TabIndex = 4;
			this.CmbFnc.SelectedIndexChanged += new System.EventHandler(this.CmbFnc_SelectedIndexChanged);
			// 
			// CmbReader
			// 
			this.CmbReader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbReader.Location = new System.Drawing.Point(104, 24);
			this.CmbReader.Name = "CmbReader";
			this.CmbReader.Size = new System.Drawing.Size(128, 21);
			this.CmbReader.TabIndex = 1;
			this.CmbReader.SelectedIndexChanged += new System.EventHandler(this.CmbReader_SelectedIndexChanged);
			// 
			// LblFnc
			// 
			this.LblFnc.Location = new System.Drawing.Point(16, 64);
			this.LblFnc.Name = "LblFnc";
			this.LblFnc.Size = new System.Drawing.Size(80, 16);
			this.LblFnc.TabIndex = 2;
			this.LblFnc.Text = "Function:";
			// 
			// LblReader
			// 
			this.LblReader.Location = new System.Drawing.Point(16, 24);
			this.LblReader.Name = "LblReader";
			this.LblReader.Size = new System.Drawing.Size(80, 16);
			this.LblReader.TabIndex = 0;
			this.LblReader.Text = "Reader:";
			// 
			// CmdAdd
			// 
			this.CmdAdd.Location = new System.Drawing.Point(32, 304);
			this.CmdAdd.Name = "CmdAdd";
			this.CmdAdd.Size = new System.Drawing.Size(88, 24);
			this.CmdAdd.TabIndex = 1;
			this.CmdAdd.Text = "Add";
			this.CmdAdd.Click += new System.EventHandler(this.CmdAdd_Click);
			// 
			// CmdDelete
			// 
			this.CmdDelete.Location = new System.Drawing.Point(184, 304);
			this.CmdDelete.Name = "CmdDelete";
			this.CmdDelete.Size = new System.Drawing.Size(88, 24);
			this.CmdDelete.TabIndex = 2;
			this.CmdDelete.Text = "Delete";
			this.CmdDelete.Click += new System.EventHandler(this.CmdDelete_Click);
			// 
			// LstCards
			// 
			this.LstCards.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LstCards.ItemHeight = 15;
			this.LstCards.Location = new System.Drawing.Point(8, 28);
			this.LstCards.Name = "LstCards";
			this.LstCards.ScrollAlwaysVisible = true;
			this.LstCards.Size = new System.Drawing.Size(348, 259);
			this.LstCards.TabIndex = 0;
			this.LstCards.SelectedIndexChanged += new System.EventHandler(this.LstCards_SelectedIndexChanged);
			// 
			// DlgOpen
			// 
			this.DlgOpen.DefaultExt = "crt";
			// 
			// DlgSave
			// 
			this.DlgSave.DefaultExt = "crt";
			this.DlgSave.FileName = "Cards.crt";
			// 
			// LblListID
			// 
			this.LblListID.Location = new System.Drawing.Point(8, 8);
			this.LblListID.Name = "LblListID";
			this.LblListID.Size = new System.Drawing.Size(88, 16);
			this.LblListID.TabIndex = 5;
			this.LblListID.Text = " ID Nbr";
			// 
			// LblListName
			// 
			this.LblListName.Location = new System.Drawing.Point(96, 8);
			this.LblListName.Name = "LblListName";
			this.LblListName.Size = new System.Drawing.Size(176, 16);
			this.LblListName.TabIndex = 6;
			this.LblListName.Text = "USER Name";
			// 
			// LblListReader
			// 
			this.LblListReader.Location = new System.Drawing.Point(272, 8);
			this.LblListReader.Name = "LblListReader";
			this.LblListReader.Size = new System.Drawing.Size(80, 16);
			this.LblListReader.TabIndex = 7;
			this.LblListReader.Text = "Reader Cond";
			// 
			// FrmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(690, 339);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.LblListName,
																		  this.LblListID,
																		  this.LstCards,
																		  this.CmdDelete,
																		  this.CmdAdd,
																		  this.FraProp,
																		  this.LblListReader});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.MnuMain;
			this.Name = "FrmMain";
			this.Text = "CARDSOFT";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmMain_Closing);
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.Activated += new System.EventHandler(this.FrmMain_Activated);
			this.FraProp.ResumeLayout(false);
			this.FraReaders.ResumeLayout(false);
			this.FraCond.ResumeLayout(false);
			this.FraSetting.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		public static void Main() 
		{
			Application.Run(new FrmMain());
		}

		private void FrmMain_Load(object sender, System.EventArgs e)
		{
			// Load fires before the first Activated event, so the collection exists by the time
			// FrmMain_Activated calls DrawScreen.
			Cards = new ClsCards();
		}

		private void FrmMain_Activated(object sender, System.EventArgs e)
		{
			// System 6 edits the reader as four bit flags and the input as one of four conditions;
			// every other system uses the reader and function drop-down lists instead.
			if (Glb.System==6)
			{
				FraCond.Visible=true;
				FraReaders.Visible=true;
				FraSetting.Visible=false;
			}
			else
			{
				FraCond.Visible=false;
				FraReaders.Visible=false;
				FraSetting.Visible=true;
				// Function items "1" to "8" sit at indexes 0 to 7, and CmbFnc_SelectedIndexChanged
				// stores that index as Input, which is why the text shown is always Input+1.
				CmbFnc.Items.Clear(); CmbFnc.Items.Add("1"); CmbFnc.Items.Add("2"); CmbFnc.Items.Add("3"); CmbFnc.Items.Add("4"); 
				CmbFnc.Items.Add("5"); CmbFnc.Items.Add("6"); CmbFnc.Items.Add("7"); CmbFnc.Items.Add("8"); 
				CmbReader.Items.Clear(); 
				// The "all" entry comes first and is stored as 0xFF. Then system 5 gets readers 6
				// to 25, system 2 gets readers 1 to 40, and any other system gets readers 1 to 99.
				// Both lists are cleared first, so repeated activations do not duplicate items.
				CmbReader.Items.Add(RmTxt.GetString("all"));
				if (Glb.System!=5) { CmbReader.Items.Add("1"); CmbReader.Items.Add("2"); CmbReader.Items.Add("3"); CmbReader.Items.Add("4"); CmbReader.Items.Add("5"); }
				for (int i=6;i<=25;i++) { CmbReader.Items.Add("" + i); }
				if (Glb.System!=5)
				{
					for (int i=26;i<=40;i++) { CmbReader.Items.Add("" + i); }
					if (Glb.System!=2)
					{
						for (int i=41;i<=99;i++) { CmbReader.Items.Add("" + i); }
					}
				}
			}
			// DrawScreen clears the list, which leaves no row selected, so this call normally
			// disables the property panel until a row is chosen again.
			DrawScreen();
			LstCards_SelectedIndexChanged(null,null);
			// a user without the rights to write the settings was told so at the start
			try
			{
				RegistryKey	Key;
				// Runs on every activation, so settings taken from an opened file are stored as
				// well as the start-up values.
				RegistryKey	SoftWareKey = Registry.LocalMachine.OpenSubKey("Software", true);

				Key = SoftWareKey.CreateSubKey("CYLADEX");
				SoftWareKey.Close();
				SoftWareKey = Key.CreateSubKey("PROSOFT");
				SoftWareKey.SetValue("Baudrate", Glb.Baudrate);
				SoftWareKey.SetValue("Comport" , Glb.ComPort);
				SoftWareKey.Close();
				SoftWareKey = Key.CreateSubKey("CARDSOFT");
				SoftWareKey.SetValue("System"  , Glb.System );
				SoftWareKey.Close();
				Key.Close();
			}
			catch (Exception) { }
		}

		private void DrawScreen()
		{
			// Every row is rebuilt with ClsCard.ToString(Glb.System), so the row layout follows
			// the system number. Editing is disabled here only for an empty list, and
			// LstCards_SelectedIndexChanged handles the other cases.
			LstCards.Items.Clear();
			if (Cards.Count==0) { FraProp.Enabled=false; CmdDelete.Enabled=false; }
			for (int i=0;i<Cards.Count;i++)
			{
				ClsCard cc = (ClsCard) Cards[i];
				LstCards.Items.Add(cc.ToString(Glb.System));
			}
			this.Text = Application.ProductName + " - " + FileName;
		}

		private void LstCards_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (Busy) { return; }
			if (LstCards.SelectedIndex>=0)
			{
				bool	Saved = FileSaved;		// showing the card changes nothing
				CmdDelete.Enabled=true;
				FraProp.Enabled=true;
				ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
				// Setting these controls fires their change handlers, which write the same values
				// back into the card and clear FileSaved; that is why FileSaved is saved
				// beforehand and restored at the end.
				TxtName.Text=cc.Name; TxtCardNbr.Text="" + cc.ID;
				if (Glb.System!=6)
				{
					// 0xFF is shown as the localized "all" entry, and any other reader is shown as
					// its number.
					if (cc.Reader==0xFF) { CmbReader.Text = RmTxt.GetString("all"); }
					else { CmbReader.Text = "" + cc.Reader; }
					// Input is shown one higher than stored; for example, Input 2 shows function
					// "3".
					CmbFnc.Text = "" + (cc.Input+1);
				}
				else
				{
					// For system 6, Reader is a bit mask in which bit 0 is reader 1 and bit 3 is
					// reader 4; for example, Reader 0x05 checks readers 1 and 3.
					if ((cc.Reader&1)!=0) { ChkReader1.Checked=true; } else { ChkReader1.Checked=false; }
					if ((cc.Reader&2)!=0) { ChkReader2.Checked=true; } else { ChkReader2.Checked=false; }
					if ((cc.Reader&4)!=0) { ChkReader3.Checked=true; } else { ChkReader3.Checked=false; }
					if ((cc.Reader&8)!=0) { ChkReader4.Checked=true; } else { ChkReader4.Checked=false; }
					// Only the low two bits of Input select the condition: 0 none, 1 input 1, 2
					// input 2, 3 input 1 or 2.
					if ((cc.Input&3)==0) { RdbInpNo.Checked=true; }
					else if ((cc.Input&3)==1) { RdbInp1.Checked=true; }
					else if ((cc.Input&3)==2) { RdbInp2.Checked=true; }
					else { RdbInp1Or2.Checked=true; }
				}
				FileSaved = Saved;
			}
			else { FraProp.Enabled=false; CmdDelete.Enabled=false; }
		}

		private void ChkReader1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// Sets or clears only this reader's bit and leaves the others alone; for example,
			// Reader 0x0F with this box unchecked becomes 0x0E.
			if (ChkReader1.Checked) { cc.Reader|=0x01; } else { cc.Reader&=0xFE; }
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void ChkReader2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// The same pattern for reader 2: 0x02 sets its bit and 0xFD clears only that bit.
			if (ChkReader2.Checked) { cc.Reader|=0x02; } else { cc.Reader&=0xFD; }
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void ChkReader3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// The same pattern for reader 3, using bit 0x04.
			if (ChkReader3.Checked) { cc.Reader|=0x04; } else { cc.Reader&=0xFB; }
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void ChkReader4_CheckedChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// The same pattern for reader 4, using bit 0x08.
			if (ChkReader4.Checked) { cc.Reader|=0x08; } else { cc.Reader&=0xF7; }
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void TxtName_TextChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// Runs on every keystroke, so the row text follows the name as it is typed; TxtName's
			// MaxLength of 26 caps typed input.
			cc.Name=TxtName.Text; 
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void CmdDelete_Click(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			int		ind = LstCards.SelectedIndex;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// The confirmation defaults to No, so pressing Enter keeps the card.
			if (DialogResult.Yes==MessageBox.Show(this, RmTxt.GetString("delete") + cc.ID + " " + cc.Name, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
			{
				Cards.RemoveAt(ind);
				LstCards.Items.RemoveAt(ind);
				FileSaved=false;
			}
			// Keeps the selection at the same position, or moves it to the new last row. For
			// example, deleting index 4 of 5 rows leaves 4 rows and selects index 3, and an
			// emptied list gets -1.
			if (LstCards.Items.Count<=ind) { LstCards.SelectedIndex=LstCards.Items.Count-1; }
			else { LstCards.SelectedIndex=ind; }
			// Called explicitly so the panel refreshes even when SelectedIndex ended up unchanged.
			LstCards_SelectedIndexChanged(null, null);
		}

		private void CmdAdd_Click(object sender, System.EventArgs e)
		{
			// System 6 allows up to 1000 cards, and every other system allows 50.
			if (Glb.System==6)
			{
				if (Cards.Count>=1000)
				{
					MessageBox.Show( this, RmTxt.GetString("max_count") );
					return;
				}
			}
			else
			{
				if (Cards.Count>=50)
				{
					MessageBox.Show( this, RmTxt.GetString("max_count") );
					return;
				}
			}
			// ask new ID
			uint			ID;
			FrmNumber		FrmNumb = new FrmNumber();
			FrmNumb.ShowDialog();
			// An ID of 0 from FrmNumber adds nothing.
			ID = FrmNumb.NewID;
			FrmNumb.Dispose();
			// create
			if (ID>0)
			{
				ClsCard	cc = new ClsCard( "User " + ID, ID);
				// BinarySearch needs the list sorted by the same comparison it uses. A
				// non-negative result means a card comparing equal to the new one is already
				// present, and the message reports that as an existing ID.
				Cards.Sort();
				int	i = Cards.BinarySearch(cc);
				if (i>=0 && i<Cards.Count) { MessageBox.Show(this, ID + RmTxt.GetString("already_exist"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
				Cards.Add(cc);
				Cards.Sort();
				// After the re-sort the new card's position has changed, so the list is redrawn
				// and searched again to select the new card.
				FrmMain_Activated(null,null);
				i = Cards.BinarySearch(cc);
				LstCards.SelectedIndex = i;
				TxtName.Focus();
				// Must come after the selection, because LstCards_SelectedIndexChanged restores
				// the FileSaved value it found.
				FileSaved=false;
			}
		}

		private void MnuSave_Click(object sender, System.EventArgs e)
		{
			// Save goes through Save As while the default name is still set, so the first save
			// always asks for a location.
			if (FileName=="Cards.crt") { MnuSaveAs_Click(null,null); } else { FileSave(); }
		}

		private void FileSave()
		{
			Cursor=Cursors.WaitCursor;
			try
			{
				Stream	fs = File.Open( FileName, FileMode.Create );
				IFormatter formatter = new BinaryFormatter();
				// The header is three fixed marker bytes, version 1, layout byte 27, system, COM
				// port, baud low byte and baud second byte; MnuOpen_Click reads it back in this
				// order. For example, 19200 (0x4B00) is written as 0x00 and then 0x4B.
				fs.WriteByte(67);
				fs.WriteByte(82);
				fs.WriteByte(84);
				fs.WriteByte(1);		// version
				fs.WriteByte(27);
				fs.WriteByte(Glb.System);
				fs.WriteByte(Glb.ComPort);
				fs.WriteByte((byte)(Glb.Baudrate%256));
				fs.WriteByte((byte)((Glb.Baudrate&0xFF00)/256));
				formatter.Serialize(fs, Cards);
				fs.Close();

				Text = Application.ProductName + " - " + FileName;
				// Reached only when every write succeeded; after an error FileSaved keeps its old
				// value, so FrmMain_Closing still warns.
				FileSaved=true;
			}
			catch (Exception ex) { MessageBox.Show(this, ex.Message); }
			Cursor=Cursors.Default;
		}

		private void MnuOpen_Click(object sender, System.EventArgs e)
		{
			DlgOpen.Filter = RmTxt.GetString("card_files") + " (*.crt)|*.crt|" + RmTxt.GetString("all_files") + " (*.*)|*.*";
			if (DlgOpen.ShowDialog()==DialogResult.OK)
			{
				FileName = DlgOpen.FileName;
				Stream	fs = null;
				try
				{
					fs = File.Open( FileName, FileMode.Open,FileAccess.Read);
					IFormatter formatter = new BinaryFormatter();
					formatter.Binder = new Vers0ToVers1Bind();
					// ReadByte returns -1 at end of stream, which the cast turns into 255, so a
					// file shorter than the header fails the marker check.
					byte	l1 = (byte) fs.ReadByte();
					byte	l2 = (byte) fs.ReadByte();
					byte	l3 = (byte) fs.ReadByte();
					byte	l4 = (byte) fs.ReadByte();
					byte	l5 = (byte) fs.ReadByte();
					// Each rejection resets the form to an empty list under the default name, the
					// same state as File > New.
					if (l1!=67 || l2!=82 || l3!=84) { MessageBox.Show(this, RmTxt.GetString("wrong_file")); Cards = new ClsCards(); FileName = "Cards.crt"; }
					else if (l4!=1) { MessageBox.Show(this, RmTxt.GetString("wrong_file_version")); Cards = new ClsCards(); FileName = "Cards.crt"; }
					else
					{
						// The binder set above already applies whatever this byte is. Layouts 17
						// and 27 also carry system, port and two baud bytes, and any other value
						// goes straight to deserialization.
						if (l5==16) 		   { formatter.Binder = new Vers0ToVers1Bind(); }
						if (l5==17) 
						{ 			
							Glb.System	 = (byte) fs.ReadByte();
							Glb.ComPort  = (byte) fs.ReadByte();
							// Low byte first, then the second byte times 0x100; for example, 0x00
							// then 0x4B gives 19200.
							Glb.Baudrate = 0; Glb.Baudrate+=fs.ReadByte(); Glb.Baudrate+=fs.ReadByte()*0x100;
							formatter.Binder = new Vers0ToVers1Bind(); 
						}
						if (l5==27)
						{ 			
							Glb.System	 = (byte) fs.ReadByte();
							Glb.ComPort  = (byte) fs.ReadByte();
							Glb.Baudrate = 0; Glb.Baudrate+=fs.ReadByte(); Glb.Baudrate+=fs.ReadByte()*0x100;
						}
						Cards = formatter.Deserialize(fs) as ClsCards;
					}
					fs.Close();
				}
				catch (Exception ex) { if (fs!=null) { fs.Close(); } MessageBox.Show(this, ex.Message); Cards = new ClsCards(); FileName = "Cards.crt"; }
				// `as` yields null when the stream holds some other type, and that case is reset
				// here like the others.
				if (Cards==null) { MessageBox.Show(this, "Error in file"); Cards = new ClsCards(); FileName = "Cards.crt"; }
				// Also set after a failed open, since the fresh empty list holds nothing to lose.
				FileSaved=true;
			}
			// Runs even when the dialog was cancelled, redrawing the current list unchanged.
			DrawScreen();
			Cursor=Cursors.Default;
		}

		private void MnuNew_Click(object sender, System.EventArgs e)
		{
			// Resets to the same state as a failed open, an empty list under the default name
			// counted as saved.
			Cards = new ClsCards();
			FileName = "Cards.crt";
			FileSaved=true;
			DrawScreen();
		}

		private void MnuStop_Click(object sender, System.EventArgs e)
		{
			// Close raises FrmMain_Closing, which can still cancel the exit.
			Close(); 
		}

		private void MnuSaveAs_Click(object sender, System.EventArgs e)
		{
			DlgSave.Filter = RmTxt.GetString("card_files") + " (*.crt)|*.crt|" + RmTxt.GetString("all_files") + " (*.*)|*.*";
			if (DlgSave.ShowDialog()==DialogResult.OK) { FileName = DlgSave.FileName; FileSave(); }
		}

		private void MnuTrans_Click(object sender, System.EventArgs e)
		{
			// FrmCom receives this form itself; in send mode its receive button is disabled.
			FrmCom	FrmC = new FrmCom(this);
			FrmC.Text = RmTxt.GetString("send_cards");
			FrmC.CmdRcv.Enabled = false;
			FrmC.ShowDialog();
			FrmC.Dispose();
		}

		private void MnuReceive_Click(object sender, System.EventArgs e)
		{
			FrmCom	FrmC = new FrmCom(this);
			FrmC.Text = RmTxt.GetString("receive_cards");
			// In receive mode the OK button is disabled and Enter triggers CmdRcv.
			FrmC.CmdOK.Enabled = false;
			FrmC.AcceptButton = FrmC.CmdRcv;
			FrmC.ShowDialog();
			FrmC.Dispose();
		}

		private void CmbReader_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// The localized "all" text maps to 0xFF; any other item is a number from 1 to 99,
			// which fits in a byte.
			if (CmbReader.Text==RmTxt.GetString("all")) { cc.Reader = 0xFF; }
			else { cc.Reader = Convert.ToByte(CmbReader.Text); }
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void CmbFnc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// Index 0 to 7 is stored directly, so function "1" becomes Input 0.
			cc.Input = (byte) CmbFnc.SelectedIndex;
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void FrmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!FileSaved)
			{
				// Yes saves before closing, No closes without saving, and Cancel keeps the form
				// open.
				DialogResult Dr = MessageBox.Show(this, RmTxt.GetString("file_not_saved"), Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				if (Dr==DialogResult.Cancel) { e.Cancel=true; return; }
				// If the Save As dialog is cancelled or the save fails, FileSaved stays false and
				// the close is cancelled.
				if (Dr==DialogResult.Yes) { MnuSave_Click(null,null); if (!FileSaved) { e.Cancel=true; } }
			}
		}


		private void RdbInp1Or2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// Switching options fires this for the button being unchecked as well; the check
			// writes only for the checked one, but both events clear FileSaved and redraw the row.
			if (RdbInp1Or2.Checked) { cc.Input = 0x03; }
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void RdbInpNo_CheckedChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// Same pattern as above, storing condition 0.
			if (RdbInpNo.Checked) { cc.Input = 0x00; }
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void RdbInp1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// Same pattern, storing condition 1.
			if (RdbInp1.Checked) { cc.Input = 0x01; }
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void RdbInp2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (LstCards.SelectedIndex<0) { return; }
			Busy = true;
			ClsCard	cc = (ClsCard) Cards[LstCards.SelectedIndex];
			// Same pattern, storing condition 2.
			if (RdbInp2.Checked) { cc.Input = 0x02; }
			FileSaved=false;
			LstCards.Items[LstCards.SelectedIndex]=cc.ToString(Glb.System);
			Busy = false;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			for (uint i=1;i<1001;i++) 
			{
				ClsCard	cc = new ClsCard( "Name of " + i, i);
				Cards.Add(cc);
				Cards.Sort();
			}
			FrmMain_Activated(null,null);
		}

		public void translate()
		{
			// Replaces the designer's texts with resource strings for the current UI culture; the
			// constructor calls this after it sets the culture.
			MnuFile.Text			  = RmTxt.GetString("file");
			MnuNew.Text				  = RmTxt.GetString("new");	     
			MnuOpen.Text			  = RmTxt.GetString("open");
			MnuSave.Text			  = RmTxt.GetString("save");
			MnuSaveAs.Text			  = RmTxt.GetString("save_as");
			MnuStop.Text			  = RmTxt.GetString("quit");
			MnuCom.Text				  = RmTxt.GetString("communication");
			MnuTrans.Text			  = RmTxt.GetString("transmit");
			MnuReceive.Text			  = RmTxt.GetString("receive");
			CmdAdd.Text				  = RmTxt.GetString("add");
			CmdDelete.Text			  = RmTxt.GetString("delete");
			FraProp.Text			  = RmTxt.GetString("properties");
			LblID.Text				  = RmTxt.GetString("id");
			LblName.Text			  = RmTxt.GetString("name");
			FraReaders.Text			  = RmTxt.GetString("readers_access");
			ChkReader1.Text			  = RmTxt.GetString("reader1");
			ChkReader2.Text			  = RmTxt.GetString("reader2");
			ChkReader3.Text			  = RmTxt.GetString("reader3");
			ChkReader4.Text			  = RmTxt.GetString("reader4");			     
			FraCond.Text			  = RmTxt.GetString("access_when");
			RdbInpNo.Text			  = RmTxt.GetString("no_condition");
			RdbInp1.Text			  = RmTxt.GetString("access_input_1");		
			RdbInp2.Text			  = RmTxt.GetString("access_input_2");
			RdbInp1Or2.Text			  = RmTxt.GetString("access_input_12");		       
			FraSetting.Text			  = RmTxt.GetString("card_settings");
			LblReader.Text			  = RmTxt.GetString("reader_address");
			LblFnc.Text				  = RmTxt.GetString("function");
			LblListReader.Text		  = RmTxt.GetString("reader_cond");
			LblListName.Text		  = RmTxt.GetString("user_name");
			LblListID.Text			  = RmTxt.GetString("id_nbr");			    
		}
	}
}
