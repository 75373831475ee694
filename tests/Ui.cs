using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs test bodies on one STA thread with the Windows Forms synchronization context, as
	/// Application.Run would, so that a BackgroundWorker reports back to the form's thread. One
	/// thread serves all tests, since Mono marshals every posted call to the thread that first
	/// built that context.
	/// </summary>
	static class Ui
	{
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		static Ui()
		{
			Thread t = new Thread(() =>
			{
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				foreach (Action a in work.GetConsumingEnumerable())
					a();
			});
			t.IsBackground = true;
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
		}

		public static void Run(Action body)
		{
			Exception error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				work.Add(() =>
				{
					try { body(); }
					catch (Exception e) { error = e; }
					done.Set();
				});
				done.Wait();
			}
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>Pumps the message queue until done() holds.</summary>
		public static void Until(Func<bool> done)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!done())
			{
				if (sw.Elapsed > TimeSpan.FromSeconds(60))
					throw new TimeoutException();
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

		public static object Field(object o, string name)
		{
			return o.GetType().GetField(name, Hidden).GetValue(o);
		}

		public static void SetField(object o, string name, object value)
		{
			o.GetType().GetField(name, Hidden).SetValue(o, value);
		}

		public static void Call(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, Hidden).Invoke(o, args);
		}
	}
}
