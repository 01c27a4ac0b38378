/*
 * Shows a modeless wait dialog from one static instance, which the WaitDialog property creates on
 * demand. The Show overloads either center it on the parent's screen working area or let the form
 * center itself, record the show time and pump messages so it paints. Hide waits out any remaining
 * minimum display time, then closes and discards the dialog.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

namespace Manager.WindowsComponents
{
	/// <summary>
	/// Shows a Please Wait... box while a long process is under way.
	/// </summary>
	public sealed class PleaseWait
	{
		private PleaseWait() {}//constructor

		private static PleaseWaitDialog waitDialog = null;
		/// <summary>
		/// Default minimum on-screen time in milliseconds, used by Hide().
		/// </summary>
		private static int minimumDisplayTime = 1000;
		private static DateTime timeDialogWasDisplayed;

		public static void Show(System.Windows.Forms.Form parent) 
		{
			timeDialogWasDisplayed = DateTime.Now;

			//find middle:
			Rectangle r = Screen.GetWorkingArea(parent);
			int screenWidth = r.Width;
			int screenHeight = r.Height;

			Rectangle rect = new Rectangle();
			Size s = WaitDialog.Size;
			// Example: a working area at X=0 and 1920 wide with a 300-wide dialog gives x = 810.
			int x = r.X + (screenWidth - s.Width) / 2;
			s = WaitDialog.Size;
			int y = r.Y + (screenHeight - s.Height) / 2;

			rect.Location = new Point(x, y);
			rect.Size = WaitDialog.Size;

			WaitDialog.StartPosition = FormStartPosition.Manual;
			WaitDialog.Bounds = rect;
			WaitDialog.Indeterminate = true;
			WaitDialog.Owner = parent;
			WaitDialog.Show();
			// Lets the dialog paint before the caller's long work blocks the UI thread.
			System.Windows.Forms.Application.DoEvents();
		}

		public static void Show(string message)
		{
			WaitDialog.Message = message;
			timeDialogWasDisplayed = DateTime.Now;
			WaitDialog.StartPosition = FormStartPosition.CenterScreen;
			WaitDialog.Indeterminate = true;
			WaitDialog.Show();
			System.Windows.Forms.Application.DoEvents();
		}

		public static void Show(System.Windows.Forms.Form parent, string message)
		{
			WaitDialog.Message = message;
			Show(parent);
		}

		public static void Hide() 
		{
			Hide(minimumDisplayTime);
		}
		
		public static void Hide(int minDisplayTime) 
		{
			TimeSpan span = DateTime.Now.Subtract(timeDialogWasDisplayed);
			// Example: shown 400 ms ago with a 1000 ms minimum gives diff 600, so the thread
			// sleeps 600 ms; a negative diff skips the sleep.
			int diff = minDisplayTime - (int)span.TotalMilliseconds;
			if (diff > 0) 
			{
				System.Threading.Thread.Sleep(diff);
			}
			WaitDialog.Close();
			WaitDialog.Dispose();
			// Clears the cached dialog so the next Show builds a new one.
			WaitDialog = null;
		}

		private static PleaseWaitDialog WaitDialog 
		{
			get 
			{
				if (waitDialog == null) 
				{
					waitDialog = new PleaseWaitDialog();
				}
				return waitDialog;
			}
			set 
			{
				// Ignores the assigned value and always clears the field.
				waitDialog = null;
			}
		}
	}
}
