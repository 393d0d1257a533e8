/*
 * Declares an attribute that takes one string argument, which its constructor then discards.
 */
using System;

namespace A
{
    class AssemblyInfoAttribute : Attribute
    {
        // Constructor.
        public AssemblyInfoAttribute(string str) { }
    }
}
