/*
 * Static UI helpers: a wait dialog with a single owner, a blocking fade-out for forms, status
 * icons for tree nodes, and a placement rule that keeps a form above the bottom of its parent's
 * screen. The wait state lives in pleaseWaitParent, which PleaseWaitShow(parent) sets and
 * PleaseWaitHide clears, so shows and hides are meant to come in pairs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using DevExpress.XtraEditors;

using InterLayer.Common.Statuses;

using Manager.Database;
using Manager.Database.Interfaces;
using Manager.ExtendedControls;

using MiscUtils = Manager.Util.Misc;

using Manager.WindowsComponents;

namespace Manager
{
	public static class UIHelper
    {
        public enum FunctionViewMode
        {
            [Util.HumanReadable("ShowAll")]
            ShowAll,
            [Util.HumanReadable("ShowResultAndSubResults")]
            ShowResultAndSubresults
        }

		/// <summary>
		/// Non-null while a dialog shown with a parent is open; it blocks further shows and tells
		/// PleaseWaitHide whose cursor to restore.
		/// </summary>
		private static System.Windows.Forms.Control pleaseWaitParent = null;

		public static void PleaseWaitShow(System.Windows.Forms.Form parent)
		{
			if (pleaseWaitParent == null)
			{
				PleaseWait.Show(parent, global::ResourceDealer.Properties.Resources.PleaseWait);
				Util.Misc.SetWaitCursor(parent, true);
				pleaseWaitParent = parent;
			}
		}

		/// <summary>
		/// Shows the dialog without a parent and leaves pleaseWaitParent and the cursor unchanged.
		/// </summary>
		public static void PleaseWaitShow()
		{
			if (pleaseWaitParent == null)
			{
				PleaseWait.Show(global::ResourceDealer.Properties.Resources.PleaseWait);
			}
		}

		public static void PleaseWaitHide()
		{
			PleaseWait.Hide(500);
			MiscUtils.SetDefaultCursor(pleaseWaitParent);
			pleaseWaitParent = null;
		}

        #region forms animation

        public static void CloseFormSmooth(this XtraForm form)
        {
            form.SmoothDown();
            form.Close();
        }

        public static void SmoothDown(this DevExpress.XtraEditors.XtraForm form)
        {
            // Used as a divisor, not a delay: starting from opacity 1.0 the step is 0.2, and each
            // drop is followed by a 50 ms sleep on the calling thread. The loop stops once the
            // opacity falls below one step, so it never goes negative.
            int frameDelay = 5;
            
            double step = form.Opacity / frameDelay;

            while (form.Opacity > 0d)
            {
                if (form.Opacity < step)
                    break;
                form.Opacity -= step;
                Thread.Sleep(50);
            }
        }

        #endregion //forms animation

        #region overlayers

        public static List<System.Drawing.Image> GetNodeInformationImage(TVDStructureObject tvData)
        {
            return new List<System.Drawing.Image>();
        }
        
		internal static Image GetFunctionImage(Manager.Database.Interfaces.ITreeViewData tvData)
		{
			// Exact type comparison, so subclasses of these two types get the blank image.
			if (tvData.GetType() == typeof(TVDMeasurement) || tvData.GetType() == typeof(TVDAutotest))
			{
				switch (tvData.Status.Value)
				{
					case GenStatus.Measured:
						return Properties.Resources.functionDotGreen; 
					case GenStatus.NotMeasured:
						return Properties.Resources.functionDotRed;
					case GenStatus.Unactual:
						return Properties.Resources.FunctionDotEmpty;
					default:
						return Properties.Resources.functionDotBlue;
				}
			}
			else
			{
				return new Bitmap(16,16);
			}
		}

		internal static System.Drawing.Point CalculateLocation(Form parentForm, Form form, System.Drawing.Point point)
		{
			// Only the bottom edge is checked: with a working-area bottom of 1040, a 300-pixel
			// form and Y at 900, 1200 exceeds 1040, so Y becomes 740 and X is kept.
			if (Screen.FromControl(parentForm).WorkingArea.Bottom < form.Height + point.Y)
			{
				return new System.Drawing.Point(point.X, Screen.FromControl(parentForm).WorkingArea.Bottom - form.Height);
			}

			return point;
		}
		
		#endregion
	}
}
