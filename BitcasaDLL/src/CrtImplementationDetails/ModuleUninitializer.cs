/*
 * Runs registered cleanup handlers when the application domain unloads or the process exits. The
 * static constructor builds the single instance, which subscribes SingletonDomainUnload to both
 * events. AddHandler pushes handlers onto the Stack base and the unload handler enumerates them,
 * both under one static lock, so the handler added last runs first. The two exception types report
 * a load failure and, for the handler variant, a second exception raised while that failure was
 * being handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Security;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;

namespace CrtImplementationDetails
{
	class ModuleUninitializer : Stack
	{
		static object @lock = new object();
		internal static ModuleUninitializer _ModuleUninitializer;

		[System.Security.SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// flag turns true only once the lock is held, so finally releases only a lock that
				// was actually taken.
				Monitor.Enter(@lock, ref flag);
				// Prepares the handler in advance for a constrained execution region, so it can
				// run during unload.
				RuntimeHelpers.PrepareDelegate(handler);
				base.Push(handler);
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[System.Security.SecurityCritical]
		static ModuleUninitializer()
		{
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[System.Security.SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler handler = new EventHandler(this.SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += handler;
			// Both events call the same handler and the list is never cleared, so each handler may
			// run once for every event that fires.
			AppDomain.CurrentDomain.ProcessExit += handler;
		}

		[System.Security.SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref flag);
				// Handlers run while the lock is held. One that throws stops the rest, and one
				// that calls AddHandler makes the Stack enumeration throw
				// InvalidOperationException.
				foreach (EventHandler handler in this)
				{
					handler(source, arguments);
				}
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		// Fields
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ModuleLoadException(string message) : base(message)
		{
		}
	}

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		// Fields
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
		private Exception _nestedException;

		// Methods
		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The NestedException key must match the one GetObjectData writes.
			this._nestedException = (Exception) info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			this.NestedException = nestedException;
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", this._nestedException, typeof(Exception));
		}

		public override string ToString()
		{
			string str;
			string str2;
			if (this.InnerException != null)
			{
				str = this.InnerException.ToString();
			}
			else
			{
				str = string.Empty;
			}
			if (this._nestedException != null)
			{
				str2 = this._nestedException.ToString();
			}
			else
			{
				str2 = string.Empty;
			}
			// Fills the format with the type, the message, the inner text and the nested text,
			// with null parts becoming empty strings.
			object[] args = new object[4];
			args[0] = base.GetType();
			args[1] = (this.Message != null) ? this.Message : string.Empty;
			args[2] = (str != null) ? str : string.Empty;
			args[3] = (str2 != null) ? str2 : string.Empty;
			return string.Format(formatString, args);
		}

		public Exception NestedException
		{
			get
			{
				return this._nestedException;
			}
			set
			{
				this._nestedException = value;
			}
		}
	}

}
