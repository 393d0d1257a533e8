/*
 * Adds AppDomain handlers so that an assembly named after the executing one plus '&' is loaded
 * from a manifest resource of the same name. Calling Invoker runs TD's static constructor. It
 * registers both handlers and then calls Assembly.Load on that name. The runtime cannot find that
 * name on disk, so the load goes through CurrentDomain_AssemblyResolve, and the handlers must be
 * registered before the load. ResourceResolve then sends resource requests to the loaded assembly.
 */
using System;
using System.Linq;
using System.Resources;
using System.IO;
using System.Reflection;

namespace A
{
    class TD
    {
        private static readonly Assembly assembly;

        static TD()
        {
            AppDomain.CurrentDomain.ResourceResolve += CurrentDomain_ResourceResolve;
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            Assembly executingassembly = System.Reflection.Assembly.GetExecutingAssembly();
            string assemblytoResolve = GetPrimaryAssemblyName(executingassembly);
            // This load succeeds only through the AssemblyResolve handler registered just above.
            assembly = Assembly.Load(assemblytoResolve);
        }

        //invoke static constructor
        internal static void Invoker()
        {
            
        }

        /// <summary>
        /// Returns null for any other name so that the runtime keeps probing; only names starting
        /// with the primary name are served from the resource.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly executingassembly = System.Reflection.Assembly.GetExecutingAssembly();
            string assemblytoResolve = GetPrimaryAssemblyName(executingassembly);

            if (args.Name.StartsWith(assemblytoResolve))
            {
                // The assembly was not found, load it from the embedded resource.

                Stream str = executingassembly.GetManifestResourceStream(assemblytoResolve);
                byte[] assemblyDataRead = RD.ToByteArray(0, str);
                return Assembly.Load(assemblyDataRead);
            }
            return null;
        }

        /// <summary>
        /// Keeps the text before the first comma of the full name and appends '&amp;'. For example,
        /// "Foo, Culture=neutral" becomes "Foo&amp;".
        /// </summary>
        static string GetPrimaryAssemblyName(Assembly Asm)
        {
            string fullname = Asm.FullName;
            int index = fullname.IndexOf(',');
            if (index >= 0)
                fullname = fullname.Substring(0, index);
            return fullname + '&';
        }

        /// <summary>
        /// Returns the loaded assembly only when one of its resource names matches the requested
        /// name exactly, otherwise null. If the static constructor has not set the assembly, it
        /// returns that null field.
        /// </summary>
        static Assembly CurrentDomain_ResourceResolve(object sender, ResolveEventArgs args)
        {

            if (TD.assembly != null)
            {
                foreach (string resource in assembly.GetManifestResourceNames())
                    if (resource == args.Name)
                        return assembly;
                return null;
            }

            return assembly;
        }
    }
}
