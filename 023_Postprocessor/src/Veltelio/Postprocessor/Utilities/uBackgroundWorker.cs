using System;
using System.Threading;

namespace Veltelio.Postprocessor.Utilities
{
	///<summary>
	///	Base of objects that do their work on the caller's thread or on a background thread
	///</summary>
	public abstract class uBackgroundWorker : IDisposable
	{
		private bool m_bAsync;
		private ManualResetEvent m_idle = new ManualResetEvent ( true );
		private SynchronizationContext m_context;

		///<summary>true: Run returns at once and the work is done on a background thread</summary>
		public bool Async
		{
			get { return m_bAsync; }
			set { m_bAsync = value; }
		}

		///<summary>true while work started by Run is not finished</summary>
		public bool IsBusy
		{
			get { return !m_idle.WaitOne ( 0 ); }
		}

		///<summary>
		///	Does a_work, then marks the worker idle and calls a_completed (which may Run again)
		///</summary>
		///<param name="a_work">The work</param>
		///<param name="a_completed">Called after the work; may be null</param>
		protected void Run ( Action a_work, Action a_completed )
		{
			m_idle.Reset ();
			if ( !m_bAsync )
			{
				m_context = null;
				DoWork ( a_work, a_completed );
				return;
			}
			// Events of an asynchronous run go to the thread that started it (a form's thread).
			m_context = SynchronizationContext.Current;
			Thread thread = new Thread ( () => DoWork ( a_work, a_completed ) );
			thread.IsBackground = true;
			thread.Start ();
		}

		private void DoWork ( Action a_work, Action a_completed )
		{
			try
			{
				a_work ();
			}
			finally
			{
				m_idle.Set ();
			}
			if ( a_completed != null )
			{
				a_completed ();
			}
		}

		///<summary>
		///	Calls a_action on the thread that started the asynchronous run when it has a
		///	synchronization context, else at once
		///</summary>
		protected void Post ( Action a_action )
		{
			SynchronizationContext context = m_context;
			if ( context == null )
			{
				a_action ();
			}
			else
			{
				context.Post ( state => a_action (), null );
			}
		}

		///<summary>
		///	Waits until the work is finished
		///</summary>
		///<param name="a_iTimeout">Milliseconds to wait at most (-1: no limit)</param>
		///<returns>true when the work is finished</returns>
		public bool Wait ( int a_iTimeout )
		{
			return m_idle.WaitOne ( a_iTimeout );
		}

		///<summary>
		///	Releases what a derived worker holds. The wait handle stays open, since a background
		///	run may still be finishing; it is released with the object.
		///</summary>
		public virtual void Dispose ()
		{
		}
	}
}
