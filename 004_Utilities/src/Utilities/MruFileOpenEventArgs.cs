/*
 * Carries one file name, fixed at construction and read-only, to event handlers.
 */
using System;

namespace Utilities {
    public class MruFileOpenEventArgs : EventArgs {
        private string fileName;

        public MruFileOpenEventArgs(string fileName) {
            this.fileName = fileName;
        }

        public string FileName {
            get { return this.fileName; }
        }
    }
}
