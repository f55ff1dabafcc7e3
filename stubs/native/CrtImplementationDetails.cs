// Stand-in for the C++/CLI runtime's <CrtImplementationDetails> namespace: the start-up progress states, the
// language-support object, the module-load exceptions and the uninitializer that runs the module's unload
// handlers. Own code, written from Module1's callers.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    /// <summary>
    /// Progress of one start-up step.
    /// </summary>
    internal struct Progress
    {
        internal enum State
        {
            NotStarted,
            Started,
            Finished
        }
    }

    /// <summary>
    /// The object the module's loader builds: its only member is the gcroot of the current error message at +0.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct LanguageSupport
    {
    }

    /// <summary>
    /// Marks this assembly: method tokens are resolved against the module that holds this type.
    /// </summary>
    internal sealed class ThisModule
    {
    }

    /// <summary>
    /// Thrown when the module's start-up fails; the message names the step that failed.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        internal ModuleLoadException(string message)
            : base(message)
        {
        }

        internal ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Thrown when cleaning up after a failed start-up fails as well; the first failure is its inner exception.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        internal ModuleLoadExceptionHandlerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Keeps the modules' unload handlers and calls them, last registered first, once the domain unloads or the
    /// process exits.
    /// </summary>
    internal sealed class ModuleUninitializer
    {
        #region members
        private static readonly object m_lock = new object();
        private static ModuleUninitializer m_instance;
        private readonly Stack<EventHandler> m_handlers = new Stack<EventHandler>();
        #endregion

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += this.SingletonDomainUnload;
            AppDomain.CurrentDomain.ProcessExit += this.SingletonDomainUnload;
        }

        /// <summary>
        /// The one uninitializer of the domain, made on first use.
        /// </summary>
        internal static ModuleUninitializer Instance
        {
            get
            {
                lock (m_lock)
                {
                    if (m_instance == null)
                    {
                        m_instance = new ModuleUninitializer();
                    }

                    return m_instance;
                }
            }
        }

        /// <summary>
        /// Adds a handler to be called at unload.
        /// </summary>
        internal void AddHandler(EventHandler handler)
        {
            lock (m_lock)
            {
                this.m_handlers.Push(handler);
            }
        }

        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            lock (m_lock)
            {
                while (this.m_handlers.Count > 0)
                {
                    this.m_handlers.Pop()(source, arguments);
                }
            }
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Marks the method the runtime calls when the module is loaded (declared here because net48 lacks it).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
