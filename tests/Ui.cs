using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CardSoft.Tests
{
	/// <summary>
	/// Starts the main form as Main does, calls its handlers as its menu and buttons do
	/// and answers the dialogs that they open.
	/// </summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance;

		public static FrmMain Start(int system, string language, int baudrate = 19200)
		{
			RegistryKey	Key = Registry.LocalMachine.CreateSubKey("Software").CreateSubKey("CYLADEX");
			Key.SetValue("Language", language);
			Key.CreateSubKey("PROSOFT").SetValue("Baudrate", baudrate);
			Key.CreateSubKey("CARDSOFT").SetValue("System", system);
			FrmMain	main = null;
			List<string>	shown = Run(delegate { main = new FrmMain(); });
			if (shown.Count>0) { throw new Exception(shown[0]); }
			main.Show();
			Click(main, "FrmMain_Activated");
			return main;
		}

		public static T Get<T>(object form, string field)
		{
			return (T) form.GetType().GetField(field, All).GetValue(form);
		}

		/// <summary>
		/// Calls the handler; each dialog that opens gets the next answer: a DialogResult, an action on the
		/// dialog, or a text typed into it before its accept button is pressed. Cancel when none is left.
		/// Returns the texts of the dialogs, in turn.
		/// </summary>
		public static List<string> Click(object form, string handler, params object[] answers)
		{
			return Run(delegate { form.GetType().GetMethod(handler, All).Invoke(form, new object[] { null, EventArgs.Empty }); }, answers);
		}

		static List<string> Run(MethodInvoker job, params object[] answers)
		{
			List<string>	shown = new List<string>();
			Timer			timer = new Timer();
			bool			posted = false;
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form	top = null;
				foreach (Form f in new ArrayList(Application.OpenForms)) { if (f.Modal && f.Visible) { top = f; } }
				if (top==null || posted) { return; }
				object	answer = shown.Count<answers.Length ? answers[shown.Count] : DialogResult.Cancel;
				FieldInfo	text = top.GetType().GetField("msgbox_text", All);
				shown.Add(text!=null ? (string) text.GetValue(top) : top.Text);
				// answered from the message loop, not from the tick: a timer does not tick again inside its own tick
				posted = true;
				top.BeginInvoke((MethodInvoker) delegate { posted = false; Answer(top, answer); });
			};
			timer.Start();
			try { job(); }
			finally { timer.Dispose(); }
			return shown;
		}

		static void Answer(Form f, object answer)
		{
			if (answer is DialogResult) { f.DialogResult = (DialogResult) answer; return; }
			if (answer is Action<Form>) { ((Action<Form>) answer)(f); return; }
			foreach (Control c in f.Controls)
			{
				if (c is TextBox || (c.GetType()==typeof(ComboBox) && !c.Text.Contains("(*"))) { c.Text = (string) answer; }
			}
			((IButtonControl) f.AcceptButton).PerformClick();
		}
	}
}
