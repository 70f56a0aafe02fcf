using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace JalmeRia.Tests
{
	/// <summary>
	/// Reaches the program's non-public members, as the program's own handlers call them.
	/// </summary>
	static class Priv
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static object Call(object target, string name, params object[] args)
		{
			try {
				return target.GetType().GetMethod(name, All).Invoke(target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public static object Click(object target, string handler)
		{
			return Call(target, handler, target, EventArgs.Empty);
		}

		public static T Get<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, All).GetValue(target);
		}

		public static void Set(object target, string name, object value)
		{
			target.GetType().GetField(name, All).SetValue(target, value);
		}
	}

	/// <summary>
	/// Answers every modal window that opens while it lives (a MessageBox or a dialog of the
	/// program), so no test waits on one. The default answer clicks the button with the given
	/// DialogResult; a handler may act on the window first.
	/// </summary>
	class Dialogs : IDisposable
	{
		public readonly List<string> Seen = new List<string>();
		readonly Timer timer = new Timer();
		readonly HashSet<Form> handled = new HashSet<Form>();
		readonly DialogResult answer;

		public Dialogs(DialogResult answer, Action<Form> handler = null)
		{
			this.answer = answer;
			timer.Interval = 50;
			timer.Tick += delegate {
				foreach (Form f in ToArray()) {
					if (!f.Modal || !f.Visible || handled.Contains(f))
						continue;
					handled.Add(f);
					Seen.Add(f.Text);
					if (handler != null)
						handler(f);
					Button b = Find(f, this.answer);
					if (b != null)
						b.PerformClick();
					else
						f.DialogResult = this.answer;
				}
			};
			timer.Start();
		}

		static Form[] ToArray()
		{
			List<Form> forms = new List<Form>();
			foreach (Form f in Application.OpenForms)
				forms.Add(f);
			return forms.ToArray();
		}

		public static Button Find(System.Windows.Forms.Control parent, DialogResult result)
		{
			foreach (System.Windows.Forms.Control c in parent.Controls) {
				Button b = c as Button;
				if (b != null && b.DialogResult == result)
					return b;
				b = Find(c, result);
				if (b != null)
					return b;
			}
			return null;
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}

	/// <summary>
	/// Starts the main window as Program does, shown so its grid has rows and a current cell.
	/// </summary>
	static class Start
	{
		public static SpeicherDialog Main()
		{
			SpeicherDialog sd = new SpeicherDialog();
			sd.Show();
			Application.DoEvents();
			return sd;
		}

		public static DataGridView Grid(SpeicherDialog sd)
		{
			return Priv.Get<DataGridView>(sd, "DG_speicher");
		}

		public static void AddMemory(SpeicherDialog sd, string name, string text)
		{
			sd.getDataset().Tables["Speicher"].Rows.Add(new object[] { name, text });
			Application.DoEvents();
		}
	}
}
