using System.IO;
using System.Windows;

namespace Utilities
{
/// <summary>
/// Reads space-delimited values in order from a text file, in the layout ctostream writes. Most
/// Input overloads skip delimiters first and return a default (0, false, space, nil point or rect)
/// on bad data instead of throwing. Open must succeed before any read.
/// </summary>
public class ctistream
{
    // Utilities. To read from text files.

    // 2009-04-03.

    const int MaxStringLength = 1000; // A string can't be longer than this when read from file.

    Stream       stm;
    StreamReader stmReader;
    char[]       readBuffer;

    /******/

    public ctistream ()
    {
        // GetData stops at MaxStringLength characters, so the extra 20 are never written.
        readBuffer = new char [MaxStringLength + 20]; // Used to read string data. Assume string won't be longer.
    }

    /// <summary>
    /// Returns 0 on success and -1 on failure; with reportError the reason is first shown in a
    /// warning box.
    /// </summary>
    public int Open (string filename, bool reportError)
    {
        string    msg = "";

        try
        {
            this.stm = new FileStream (filename,System.IO.FileMode.Open,FileAccess.Read); 

            if (this.stm == null)
            {
                msg = "Err: ReadOpen. this.stm=null: ";
            }
            else
            {
                try
                {
                    this.stmReader = new StreamReader (this.stm);

                    if (this.stmReader == null)
                    {
                        msg = "Err: ReadOpen. this.stmReader==null: ";
                    }
                    else
                        return 0;
                }

                catch (System.Exception e)
                {
                    msg = "Exception: Err: ReadOpen. this.stmReader==null: "+e.Message+"\n";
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
        // Closing the reader also closes the underlying FileStream.
        this.stmReader.Close ();
    }


    void   SkipWhiteSpace ()
    {
       try
       {
          char ch = (char) this.stmReader.Peek ();

          while (ctstr.strIsStandardDelimeter (ch))
          {
             this.stmReader.Read ();
             ch = (char) this.stmReader.Peek ();
          }
       }
       catch
       {
       }
    }


    /// <summary>
    /// Reads the longest run of characters found in charsToRead, up to MaxStringLength, leaving the first
    /// other character unread. With no match it returns an empty string, which makes the numeric
    /// Convert calls fail and fall back to 0.
    /// </summary>
    string GetData (string charsToRead)
    {
       int    count   = 0;
       char   ch;
       
       SkipWhiteSpace ();

       try
       {
          ch = (char) this.stmReader.Peek ();
          
          while (ctstr.IsInString (charsToRead,ch))
          {
             // Longer runs are cut here; the rest is left for the next read.
             if (count >= MaxStringLength)
                break;

             ch          = (char) this.stmReader.Read();
             readBuffer[count]= ch;
             count++;
             ch          = (char) this.stmReader.Peek ();
          }
       }

       catch
       {
       }

       return new string (readBuffer,0,count);
    }

    public void  Peek (out char ch)
    {
        SkipWhiteSpace ();

        try
        {
            ch = (char) this.stmReader.Peek ();
        }

        catch
        {
            ch = ' ';
        }
    }

    /// <summary>
    /// Booleans are stored as integers; only 1 reads as true, and any other value, including
    /// unparsable text, reads as false.
    /// </summary>
    public void  Input (out bool val)
    {
        SkipWhiteSpace ();

        try
        {
           int t;
           Input (out t);
           if (t == 1)
              val = true;
           else
              val = false;

        }

        catch
        {
           val = false;
        }
    }

    public void  Input (out char ch)
    {
        SkipWhiteSpace ();

        try
        {
            ch = (char) this.stmReader.Read ();
        }

        catch
        {
            ch = ' ';
        }
    }

    public void  Input (out byte b)
    {
        string str = GetData (ctstr.stdIntChars);

        try
        {
            b = System.Convert.ToByte (str);

        }

        catch
        {
            b = 0;
        }


    }


    public void  Input (out int i)
    {
        string str = GetData (ctstr.stdIntChars);

        try
        {
            i = System.Convert.ToInt32 (str);
        }

        catch
        {
            i = 0;
        }
    }




    /// <summary>
    /// Unlike the other overloads, an out-of-range value throws. Unparsable text becomes 0 and is
    /// then range-checked like any other value.
    /// </summary>
    public void  Input (out int i, int lowValue, int highValue)
    {
        i = 0;

        Input (out i);

        if (i >= lowValue && i <= highValue)
        {
        }
        else
        {
          System.Exception ex = new System.Exception ("Input Number Out of Range: "+i.ToString()+".");
          throw ex;
        }

    }

    public void  Input (out uint i)
    {
        string str = GetData (ctstr.stdUIntChars);

        try
        {
            i = System.Convert.ToUInt32 (str);
        }

        catch
        {
           i = 0;
        }

    }

    public void  InputHex (out uint i)
    {
        string str = GetData (ctstr.stdHexChars);

        try
        {
            i = ctstr.HexStrToUint (str);
        }

        catch
        {
           i = 0;
        }

    }


    public void  Input (out double d)
    {
        string str = GetData (ctstr.stdRealChars);

        try
        {
            d = System.Convert.ToDouble (str);
        }

        catch
        {
            d = 0.0;
        }
    }

    public void  InputLine (out string line)
    {
        line = this.stmReader.ReadLine ();
    }

    /// <summary>
    /// Expects a length, one separator character, then exactly that many characters, as
    /// OutputLengthAndString writes. If the file ends early, the unread positions come back as '\0'
    /// characters.
    /// </summary>
    public void  InputLengthAndString ( out string str)
    {
       try
       {
          int length;

          Input (out length);

          if (length > 0)
          {
             char ch;

             // Skips the single space after the length.
             ch = (char) this.stmReader.Read ();

             char[] buffer = new char[length+100];

             int count = this.stmReader.Read (buffer,0,length);

             str = new string (buffer,0,length);
          }
          else
             str = "";
       }

       catch
       {
          str = "";
       }
    }

    public void  Input (out Point pt)
    {
       try
       {
         SkipWhiteSpace ();

         // Expects "(x,y)" as ctostream writes it; the bracket and comma are consumed without
         // being checked.
         char ch = (char) this.stmReader.Read ();   // (

         double x=0.0;

         Input (out x);

         SkipWhiteSpace ();

         ch = (char) this.stmReader.Read ();   // ,

         double y=0.0;

         Input (out y);

         SkipWhiteSpace ();

         ch = (char) this.stmReader.Read ();   // )

         pt = new Point (x,y);
       }

       catch
       {
          pt = geom.nilPoint;
       }
    }

    public void  Input (out Rect r)
    {
       try
       {
          // Stored as left, top, right, bottom, the order ctostream.Output(Rect) writes. The
          // two-point Rect constructor also accepts swapped corners.
          double left,top,right,bottom;

          Input (out left);
          Input (out top);
          Input (out right);
          Input (out bottom);

          r = new Rect ( new Point(left,top), new Point(right,bottom) );
       }

       catch
       {
          r = geom.nilRect;
       }
    }

}

/// <summary>
/// The same reads for the callers that pass ref where Input takes out.
/// </summary>
public static class ctistreamRefInput
{
    public static void  Input (this ctistream s, ref bool val)          { s.Input (out val); }
    public static void  Input (this ctistream s, ref int i)             { s.Input (out i); }
    public static void  Input (this ctistream s, ref uint i)            { s.Input (out i); }
    public static void  Input (this ctistream s, ref double d)          { s.Input (out d); }
    public static void  Input (this ctistream s, ref Point pt)          { s.Input (out pt); }
    public static void  Input (this ctistream s, ref Rect r)            { s.Input (out r); }
    public static void  InputLine (this ctistream s, ref string line)   { s.InputLine (out line); }
    public static void  InputLengthAndString (this ctistream s, ref string str) { s.InputLengthAndString (out str); }
}
}
