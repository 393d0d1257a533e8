using System.IO;
using System.Windows;

namespace Utilities
{
/// <summary>
/// Writes values as text, each followed by one space, in the layout ctistream reads back. Open must
/// succeed before any Output, and FileMode.Create replaces an existing file.
/// </summary>
public class ctostream
{
    Stream       stm;
    StreamWriter stmWriter;

    public ctostream ()
    {
    }

    public bool IsOpen
    {
      get { return this.stmWriter != null; }
    }

    public int Open (string filename, bool reportError)
    {
        string    msg = "";

        try
        {
            this.stm = new FileStream (filename,System.IO.FileMode.Create,FileAccess.Write);

            if (this.stm == null)
            {
                msg = "Err: ReadOpen. this.stm=null: ";
            }
            else
            {
                try
                {
                    stmWriter = new StreamWriter (this.stm);

                    if (stmWriter == null)
                    {
                        msg = "Err: ReadOpen. this.stmWriter==null: ";
                    }
                    else
                        return 0;
                }

                catch (System.Exception e)
                {
                    msg = "Exception: Err: ReadOpen. this.stmWriter==null: "+e.Message+"\n";
                }
            }
        }

        catch (System.Exception e)
        {
            msg = "Exception: Err: ReadOpen. this.stm==null: "+e.Message+"\n";
        }

        if (reportError)
             ReportOpenError (msg);
        return -1;
    }

    // Kept apart from Open so that opening a stream loads no WPF assembly unless a warning is shown.
    static void ReportOpenError (string msg)
    {
             MessageBoxResult res =
             MessageBox.Show
             (
                msg,
                "Error",
                 MessageBoxButton.OK,
                 MessageBoxImage.Warning
             );
    }

    public void Close ()
    {
        // Flush writes out the buffered text; closing the writer also closes the FileStream.
        this.stmWriter.Flush();
        this.stmWriter.Close ();
    }

    public void Output (bool val)
    {
        // Written as 1 or 0 so ctistream.Input(out bool) can read it as an integer.
        int t = val ? 1 : 0;
        this.stmWriter.Write (t);
        this.stmWriter.Write (' ');
    }

    public void Output (char ch)
    {
        this.stmWriter.Write (ch);
        this.stmWriter.Write (' ');
    }
    /// <summary>
    /// Unlike Output(char), this adds no trailing space.
    /// </summary>
    public void OutputWithNoSpace (char ch)
    {
        this.stmWriter.Write (ch);
    }

    public void Output (byte b)
    {
        // The cast writes the byte as decimal digits, e.g. 200 as "200".
        this.stmWriter.Write ((int)b);
        this.stmWriter.Write (' ');
    }

    public void Output (int i)
    {
        this.stmWriter.Write (i);
        this.stmWriter.Write (' ');
    }

    public void Output (uint i)
    {
        this.stmWriter.Write (i);
        this.stmWriter.Write (' ');
    }

    public void OutputHex (uint i)
    {
        string str = ctstr.UintToHexStr (i);
        
        this.stmWriter.Write (str);
        this.stmWriter.Write (' ');
    }

    public void Output (double d)
    {
        this.stmWriter.Write (d);
        this.stmWriter.Write (' ');
    }

    public  void Output (string str)
    {
        this.stmWriter.Write (str);
        this.stmWriter.Write (' ');
    }

    public void OutputNewLine ()
    {
        // A bare '\n', not Environment.NewLine.
        this.stmWriter.Write ("\n");
    }

    public void OutputNewLine (int _lines)
    {
        // Zero or negative counts write nothing.
        for (int i=1; i <= _lines; i++)
          this.stmWriter.Write ("\n");
    }

    public void OutputLengthAndString (string str)
    {
       // The leading count lets InputLengthAndString read strings that contain spaces, e.g. "a b"
       // is written as 3 a b.
       int length = ctstr.strLength (str);

       this.stmWriter.Write (length);
       this.stmWriter.Write (' ');

       this.stmWriter.Write (str);
       this.stmWriter.Write (' ');
    }

    public void Output (Point pt)
    {
      // F2 keeps two decimals, so (1.5, 2) becomes (1.50,2.00) and finer precision is lost.
      string str = '(' + pt.X.ToString("F2") + ',' + pt.Y.ToString("F2") + ')';

      Output (str);
    }

    public void Output (Rect r)
    {
      Output (r.Left);
      Output (r.Top);
      Output (r.Right);
      Output (r.Bottom);
    }

}
}
