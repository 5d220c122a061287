/*
 * Runs queued task delegates on a background thread, tracked by a stop flag and a done flag.
 * DorderixThread invokes only the first queued task once. MultiTaskThread keeps cycling through
 * every task until TaskStop sets the stop flag. TaskStart reuses or recreates the thread, then
 * starts it only while the stop flag is set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Threading;

namespace SoldeMex
{
	public class DorderixThread
	{
		public DorderixThread()
		{
			m_bStop = true;
			m_bTaskDone = false;
			m_task = new List<DorderixTask>();
		}

		public void TaskStart( int type = 0 )
		{
			if (m_thread != null)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "task状态" + m_thread.ThreadState + "是否时stop" + m_bStop.ToString(), false, "business");
            }
			// If a flagged-stopped thread is still alive, wait for it to exit; joining from that
			// same thread would deadlock.
			if (m_thread != null && m_bStop == true && m_thread.IsAlive && m_thread != Thread.CurrentThread)
			{
				m_thread.Join();
			}
			// A finished Thread cannot be restarted, so a fresh one is created; type 1 gives
			// AboveNormal, 2 Highest, other values keep Normal.
			if (m_thread == null || (!m_thread.IsAlive && (m_thread.ThreadState & System.Threading.ThreadState.Unstarted) == 0))
			{
				m_thread = new Thread( new ThreadStart(Run) );
				if (type == 1)
				{
					m_thread.Priority = ThreadPriority.AboveNormal;
				}
				else if (type == 2)
				{
					m_thread.Priority = ThreadPriority.Highest;
				}
				m_thread.IsBackground = true;
			}
			// Flags are reset before Start so MultiTaskThread's loop sees false; calling while
			// running does nothing.
			if (m_bStop == true)
			{
				try
				{
					m_bStop = false;
					m_bTaskDone = false;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置状态为暂停", false, "business");
					m_thread.Start();
				}
				catch (System.Exception exc)
				{
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName +
						  "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + exc.Message, false, "business");
				}
			}
		}

		public void TaskStop()
		{
			m_bStop = true;
			m_bTaskDone = true;
		}
		public bool TaskIsStop()
		{
			return m_bStop;
		}
		public bool TaskDone()
		{
			return m_bTaskDone;
		}

		public void AddTask(DorderixTask task)
		{
			m_task.Add( task );
		}
		public int GetTaskCount()
		{
			return m_task.Count;
		}

		virtual protected void Run()
		{
			if (m_task == null)
			{
				m_bStop = true;
				return;
			}

			try
			{
				// With an empty list this throws, and the catch swallows it like any task failure.
				m_task[0].Invoke();
			}
			catch (Exception)
			{
			}

			m_bStop = true;
			m_bTaskDone = true;
		}

		protected bool m_bStop;
		protected bool m_bTaskDone;
		protected Thread m_thread;
		protected List<DorderixTask> m_task;
	}

	public class MultiTaskThread : DorderixThread
	{
		public MultiTaskThread()
			: base()
		{
		
		}

		protected override void Run()
		{
			if ( m_task == null )
			{
				m_bStop = true;
				return;
			}

			// The stop flag is checked once per full pass, so TaskStop takes effect only after the
			// current pass finishes.
			while ( m_bStop == false )
			{
				if ( m_task.Count == 0 )
				{
					// Keeps an empty list from spinning the CPU.
					Thread.Sleep( 100 );
				}

				for ( int i = 0; i < m_task.Count; i++ )
				{
					try
					{
						m_task[i].Invoke();
					}
					catch ( System.Exception )
					{

					}

					Thread.Sleep( 10 );
				}// end : for ( int i = 0; i < m_task.Count; i++) 
			}//end :  while ( m_bStop == false )

			m_bStop = true;
			m_bTaskDone = true;
		}
	}
}
