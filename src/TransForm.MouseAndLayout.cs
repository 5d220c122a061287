/*
 * Handles mouse-driven display of the panel2 and panel4 control strips, cursor hiding, z-order and
 * the centred layout of the player buttons and labels. MouseMove and MouseLeave share several
 * fields. panel1PLocation is the last cursor point in screen coordinates, and lastmovetime is the
 * last move stamp. isintltle is set when the panels are shown and cleared before threaddispoint is
 * started on a background thread. controllocation re-centres the same controls that MouseMove
 * positions, and timer3 calls it on every tick.
 */
using System;
using System.Drawing;

using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SoldeMex
{
	public partial class TransForm : DSkin.Forms.DSkinForm
	{
		private void TransForm_MouseLeave(object sender, EventArgs e)
		{
			// panel2.Location is in form client coordinates, so it is converted to screen
			// coordinates to compare with Cursor.Position.
			Point position = Cursor.Position;
			Point maddr = base.PointToScreen(panel2.Location);
			Rectangle paneladdr = new Rectangle(maddr.X, maddr.Y, panel2.Width, panel2.Height);
			if (!paneladdr.Contains(position))
			{
				isintltle = false;
				// IsBackground means this thread will not keep the process alive at exit.
				dispearthread = new Thread(threaddispoint);
				dispearthread.IsBackground = true;
				dispearthread.Start();
			}
		}

		private void TransForm_MouseMove(object sender, MouseEventArgs e)
		{
			// A move event at the same screen point as the last one counts as no real movement.
			if (base.PointToScreen(e.Location) == panel1PLocation)
			{
				long tempd = long.Parse(WinApi.GetTimeStamp());
				isintltle = false;
				if (panel2.Visible)
				{
					dispearthread = new Thread(threaddispoint);
					dispearthread.IsBackground = true;
					dispearthread.Start();
				}
				else if (base.WindowState == FormWindowState.Maximized && ShowCursor(show: false) > 0)
				{
					while (ShowCursor(show: false) >= 0)
					{
						ShowCursor(show: false);
					}
				}
				lastmovetime = tempd;
			}
			else
			{
				lastmovetime = long.Parse(WinApi.GetTimeStamp());
				Point temppoint = base.PointToScreen(e.Location);
				// The cursor is forced visible only if it moved more than 10 px on either axis.
				// For example, a move from (100,100) to (105,108) leaves it hidden, while a move
				// to (100,115) shows it.
				if (!(panel1PLocation.X - temppoint.X <= 10 && panel1PLocation.X - temppoint.X >= -10 && panel1PLocation.Y - temppoint.Y <= 10 && panel1PLocation.Y - temppoint.Y >= -10))
				{
					while (ShowCursor(show: true) < 0)
					{
						ShowCursor(show: true);
					}
				}
				panel1PLocation = base.PointToScreen(e.Location);
				// These rectangles are in client coordinates, matching e.Location.
				Rectangle rect = new Rectangle(panel2.Location.X, panel2.Location.Y, panel2.Width, panel2.Height);
				Rectangle rectb = new Rectangle(panel4.Location.X, panel4.Location.Y, panel4.Width, panel4.Height);
				if (!rect.Contains(e.Location) && !rectb.Contains(e.Location))
				{
					return;
				}
				// The panels are laid out and shown only when both are hidden, so repeated moves
				// over a shown panel do nothing here.
				if (!panel2.Visible && !panel4.Visible)
				{
					panel5.Visible = false;
					isintltle = true;
					if (base.WindowState != FormWindowState.Maximized)
					{
						Setpanel2NameShow(state: false);
						panel2.Visible = true;
						// The centring uses Width/2 - w/2. On an 800x600 form a 64x64 button lands
						// at (368,268).
						dorderixPlayerButton4.Location = new Point(base.Width / 2 - dorderixPlayerButton4.Width / 2, base.Height / 2 - dorderixPlayerButton4.Height / 2);
						label2.Location = new Point(base.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
						dorderixPlayerButton3.Location = new Point(base.Width / 2 - dorderixPlayerButton3.Width / 2, base.Height / 2 - dorderixPlayerButton3.Height / 2);
						dorderixPlayerButton2.Location = new Point(base.Width / 2 - dorderixPlayerButton2.Width / 2, base.Height / 2 - dorderixPlayerButton2.Height / 2);
						// label5 is placed below dorderixPlayerButton2 using that button's width
						// plus 2.
						label5.Location = new Point(base.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
					}
					else
					{
						Setpanel2NameShow(state: true);
						panel2.Visible = true;
						label1.Visible = true;
						dorderixPlayerButton4.Location = new Point(base.Width / 2 - dorderixPlayerButton4.Width / 2, base.Height / 2 - dorderixPlayerButton4.Height / 2);
						label2.Location = new Point(base.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
						dorderixPlayerButton3.Location = new Point(base.Width / 2 - dorderixPlayerButton3.Width / 2, base.Height / 2 - dorderixPlayerButton3.Height / 2);
						dorderixPlayerButton2.Location = new Point(base.Width / 2 - dorderixPlayerButton2.Width / 2, base.Height / 2 - dorderixPlayerButton2.Height / 2);
						label5.Location = new Point(base.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
					}
					panel4.Visible = true;
				}
			}
		}

		/// <summary>
		/// Raises Formtt and then this form to the top, so this form ends up above Formtt. Any
		/// exception is swallowed.
		/// </summary>
		public void fronttrans()
		{
			try
			{
				IntPtr insertafter = new IntPtr(0);
				// In Win32, insert-after 0 is the top of the z-order, and flag 1 (SWP_NOSIZE)
				// makes the last two arguments ignored.
				SetWindowPos(Formtt.Handle, insertafter, base.Left, base.Top, base.Right, base.Bottom, 1u);
				SetWindowPos(base.Handle, insertafter, base.Left, base.Top, base.Right, base.Bottom, 1u);
			}
			catch
			{
			}
		}

		private void TransForm_Activated(object sender, EventArgs e)
		{
			// Gives this form focus whenever it is activated.
			base.Focus();
		}

		private void allhikPlayerButton_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Leaves WindowState unchanged. When maximized it only moves the form back to
		/// lastlocationF; otherwise it saves the current location and size.
		/// </summary>
		private void TransForm_DoubleClick(object sender, EventArgs e)
		{
			if (base.WindowState == FormWindowState.Maximized)
			{
				base.Location = lastlocationF;
				return;
			}
			lastlocationF = base.Location;
			lastweightF = base.Width;
			lastheightF = base.Height;
		}

		private void timer3_Tick(object sender, EventArgs e)
		{
			controllocation();
		}

		public void controllocation()
		{
			// Records the form's current screen bounds in oldPlayRec before the controls are
			// re-centred.
			oldPlayRec = new Rectangle(base.Location.X, base.Location.Y, base.Width, base.Height);
			dorderixPlayerButton3.Location = new Point(base.Width / 2 - dorderixPlayerButton3.Width / 2, base.Height / 2 - dorderixPlayerButton3.Height / 2);
			dorderixPlayerButton2.Location = new Point(base.Width / 2 - dorderixPlayerButton2.Width / 2, base.Height / 2 - dorderixPlayerButton2.Height / 2);
			label5.Location = new Point(base.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
			dorderixPlayerButton4.Location = new Point(base.Width / 2 - dorderixPlayerButton4.Width / 2, base.Height / 2 - dorderixPlayerButton4.Height / 2);
			label2.Location = new Point(base.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
			// label4 sits 5 px below label3, which is centred in the form.
			label3.Location = new Point(base.Width / 2 - label3.Width / 2, base.Height / 2 - label3.Height / 2);
			label4.Location = new Point(base.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);
		}

		public void panelloaction()
		{
			// panel4 is placed flush with the bottom edge, and both strips span the full form
			// width.
			panel4.Location = new Point(0, base.Height - panel4.Height);
			panel2.Size = new Size(base.Width, 100);
			panel4.Size = new Size(base.Width, 140);
			Refresh();
		}

		/// <summary>
		/// Only writes a log entry in the business category.
		/// </summary>
		private void maxPlayerButton_Click(object sender, EventArgs e)
		{
			RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "最大化click事件", false, "business");
		}

		/// <summary>
		/// These MouseDown handlers all bring the forms to the front through fronttrans.
		/// </summary>
		private void Timelabel1_MouseDown(object sender, MouseEventArgs e)
		{
			fronttrans();
		}

		private void panel3_MouseDown(object sender, MouseEventArgs e)
		{
			fronttrans();
		}

		private void label1_MouseDown(object sender, MouseEventArgs e)
		{
			fronttrans();
		}

		private void nanelb_MouseDown(object sender, MouseEventArgs e)
		{
			fronttrans();
		}

		private void dorderixVoiceProgress1_MouseDown(object sender, MouseEventArgs e)
		{
			fronttrans();
		}

		private void dorderixPlayerButton3_MouseDown(object sender, MouseEventArgs e)
		{
			fronttrans();
		}

		private void dorderixPlayerButton2_MouseDown(object sender, MouseEventArgs e)
		{
			fronttrans();
		}

		/// <summary>
		/// Disposes designer components only when disposing is true, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
