/*
 * Appends lines to a log file through a ctostream that is opened lazily on the first write. Every
 * public action returns at once while IsEnabled is false. Open always closes any current stream
 * before creating a new one, and Close drops the reference so the next write opens it again.
 */
namespace Utilities
{
    public class CTLogFile
    {
        private string filename;
        private ctostream oFile;
        private bool enabled;

        public CTLogFile()
        {
            filename = null;
            oFile = null;
            enabled = false;
        }

        /// <summary>
        /// Filename is set before enabled, and string.Copy throws ArgumentNullException on a null
        /// name, so a null argument fails here.
        /// </summary>
        public CTLogFile(string _filename)
        {
            filename = null;
            oFile = null;
            Filename = _filename;
            enabled = true;
        }

        public bool IsEnabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public string Filename
        {
            get { return filename; }
            set { filename = string.Copy(value); }
        }

        public void AddLine(string buf)
        {
            if (!IsEnabled)
                return;

            // The first write after construction or Close opens the stream here.
            if (oFile == null)
                Open();

            // When Filename is null, Open creates the stream without opening a file, and this
            // check is what stops the write.
            if (oFile.IsOpen)
            {
                oFile.Output(buf);
                oFile.OutputNewLine();
            }
        }

        public void NewLine()
        {
            if (!IsEnabled)
                return;

            NewLine(1);
        }

        public void NewLine(int lines)
        {
            if (!IsEnabled)
                return;

            if (oFile == null)
                Open();

            if (oFile.IsOpen)
                oFile.OutputNewLine(lines);
        }

        public void Open()
        {
            if (!IsEnabled)
                return;

            Close();
            oFile = new ctostream();

            if (Filename != null)
            {
                oFile.Open(Filename, true);
            }
        }

        /// <summary>
        /// Because of the guard, a stream opened while enabled stays open if IsEnabled is cleared
        /// before Close is called.
        /// </summary>
        public void Close()
        {
            if (!IsEnabled)
                return;

            if (oFile != null)
                oFile.Close();

            oFile = null;
        }
    }
}
