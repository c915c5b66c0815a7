/*
 * A dialog asks for the ID of a new card. Its OK button parses the typed text into NewID and
 * closes the dialog with OK, while Cancel closes it with Cancel and leaves NewID at 0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CardSoft
{
	/// <summary>
	/// Asks the ID of a new card.
	/// </summary>
	public class FrmNumber : System.Windows.Forms.Form
	{
		public uint NewID = 0;
		/// <summary>
		/// The title, label and button texts are loaded from this assembly's resources.
		/// </summary>
		private System.Resources.ResourceManager	RmTxt = new System.Resources.ResourceManager("CardSoft.Resources.CardSoftRes", System.Reflection.Assembly.GetExecutingAssembly());
		private System.Windows.Forms.Label LblNbr;
		private System.Windows.Forms.TextBox TxtNbr;
		private System.Windows.Forms.Button CmdOK;
		private System.Windows.Forms.Button CmdCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmNumber()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Text = RmTxt.GetString("add");
			LblNbr.Text = RmTxt.GetString("id");
			CmdOK.Text = RmTxt.GetString("ok");
			CmdCancel.Text = RmTxt.GetString("cancel");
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
			this.LblNbr = new System.Windows.Forms.Label();
			this.TxtNbr = new System.Windows.Forms.TextBox();
			this.CmdOK = new System.Windows.Forms.Button();
			this.CmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LblNbr
			// 
			this.LblNbr.Location = new System.Drawing.Point(12, 20);
			this.LblNbr.Name = "LblNbr";
			this.LblNbr.Size = new System.Drawing.Size(44, 20);
			this.LblNbr.TabIndex = 2;
			this.LblNbr.Text = "ID:";
			// 
			// TxtNbr
			// 
			this.TxtNbr.Location = new System.Drawing.Point(60, 16);
			this.TxtNbr.MaxLength = 10;
			this.TxtNbr.Name = "TxtNbr";
			this.TxtNbr.Size = new System.Drawing.Size(120, 20);
			this.TxtNbr.TabIndex = 0;
			this.TxtNbr.Text = "";
			// 
			// CmdOK
			// 
			this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.CmdOK.Location = new System.Drawing.Point(12, 52);
			this.CmdOK.Name = "CmdOK";
			this.CmdOK.Size = new System.Drawing.Size(80, 24);
			this.CmdOK.TabIndex = 1;
			this.CmdOK.Text = "OK";
			this.CmdOK.Click += new System.EventHandler(this.CmdOK_Click);
			// 
			// CmdCancel
			// 
			this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CmdCancel.Location = new System.Drawing.Point(100, 52);
			this.CmdCancel.Name = "CmdCancel";
			this.CmdCancel.Size = new System.Drawing.Size(80, 24);
			this.CmdCancel.TabIndex = 3;
			this.CmdCancel.Text = "Cancel";
			// 
			// FrmNumber
			// 
			this.AcceptButton = this.CmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CmdCancel;
			this.ClientSize = new System.Drawing.Size(194, 88);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.CmdCancel,
																		  this.CmdOK,
																		  this.TxtNbr,
																		  this.LblNbr});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmNumber";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add";
			this.ResumeLayout(false);

		}
		#endregion

		private void CmdOK_Click(object sender, System.EventArgs e)
		{
			// Text that is empty, not a number, negative or above 4294967295 leaves NewID at 0;
			// the dialog still closes with OK, since CmdOK carries that result.
			try { NewID = Convert.ToUInt32(TxtNbr.Text); }
			catch (Exception) { NewID = 0; }
		}
	}
}
