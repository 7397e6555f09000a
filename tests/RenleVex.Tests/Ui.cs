using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace RenleVex.Tests
{
	/// <summary>
	/// Drives the program's dialogs and message boxes from a Windows Forms timer, which ticks
	/// inside whichever modal loop the code under test waits in.
	/// </summary>
	internal static class Ui
	{
		/// <summary>
		/// Runs act once on the first visible form whose type is named typeName; disposing the
		/// timer returned stops the wait.
		/// </summary>
		internal static Timer WhenOpen(string typeName, Action<Form> act)
		{
			Timer timer = new Timer();
			timer.Interval = 20;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form.GetType().Name == typeName && form.Visible)
					{
						timer.Dispose();
						act(form);
						return;
					}
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// Answers the next message box and adds its text to the list returned; then runs next.
		/// </summary>
		internal static List<string> Answer(DialogResult answer, Action next = null)
		{
			List<string> texts = new List<string>();
			WhenOpen("MessageBoxForm", delegate(Form box)
			{
				texts.Add(BoxText(box));
				if (next != null)
					next();
				box.DialogResult = answer;
			});
			return texts;
		}

		private static string BoxText(Form box)
		{
			return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		}

		/// <summary>
		/// Answers every message box that opens until the timer returned is disposed, adding
		/// each text to texts.
		/// </summary>
		internal static Timer AnswerEach(DialogResult answer, List<string> texts)
		{
			List<Form> answered = new List<Form>();
			Timer timer = new Timer();
			timer.Interval = 20;
			timer.Tick += delegate
			{
				foreach (Form box in OpenForms("MessageBoxForm"))
					if (box.Visible && !answered.Contains(box))
					{
						answered.Add(box);
						texts.Add(BoxText(box));
						box.DialogResult = answer;
					}
			};
			timer.Start();
			return timer;
		}

		internal static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Clicks the menu item at the given positions of the form's main menu.
		/// </summary>
		internal static void Menu(Form form, int menu, int item)
		{
			form.Menu.MenuItems[menu].MenuItems[item].PerformClick();
		}

		internal static void ToolBarClick(Form form, int button)
		{
			ToolBar toolBar = Find<ToolBar>(form, "tlBar1");
			typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(toolBar.Buttons[button]) });
		}

		internal static void Call(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		}

		internal static List<Form> OpenForms(string typeName)
		{
			List<Form> forms = new List<Form>();
			foreach (Form form in Application.OpenForms)
				if (form.GetType().Name == typeName)
					forms.Add(form);
			return forms;
		}
	}
}
