/*
 * Reads numbers from the first line of the text file named by the first command-line parameter,
 * checks whether they form an arithmetic progression, and writes a report to the file named by the
 * second parameter. Main calls Initialize, PrepareData and ProcessFile in that order, because
 * ProcessFile needs the x and myfile objects that PrepareData sets up. All state lives in static
 * fields, and Position serves as the loop counter for reading, checking and writing in turn.
 * OneBasedArray holds the values in a fixed block of nmax doubles addressed from 1.
 */
using System;
using PABCSystem;
using PABCExtensions;

namespace lab7_var30
{
  public partial class lab7_var30
  {
    public const int nmax=100;
    public static byte Position;
    public static byte ElementCount;
    public static byte UnusualIndex;
    public static double diff;
    public static Text myfile;
    public static OneBasedArray x;
    public static bool IsProgression, EndOfFileReached;
    public static bool Initialized;
    public static void  ProcessFile()
    {
      if (PABCSystem.PABCSystem.ParamCount() < 2)
        PABCSystem.PABCSystem.Writeln("Недостаточно параметров");
      else if (!PABCSystem.PABCSystem.FileExists(PABCSystem.PABCSystem.ParamStr(1)))
        PABCSystem.PABCSystem.Writeln("Невозможно открыть файл ",PABCSystem.PABCSystem.ParamStr(1)," для чтения");
      else
      {
        PABCSystem.PABCSystem.AssignFile(myfile,PABCSystem.PABCSystem.ParamStr(1));
        PABCSystem.PABCSystem.Reset(myfile);
        Position = 1;
        while (true)
        {
          // Only the first line of the file is read. Position is a byte and rises to at most nmax
          // + 1 = 101, so it cannot overflow.
          if (PABCSystem.PABCSystem.Eoln(myfile) || Position > nmax)
            break;
          PABCSystem.PABCSystem.Writeln(Position);
          // Position p fills slot p-1, which is the slot x[p] reads later.
          PABCSystem.PABCSystem.Read(myfile,ref x.ZeroBasedArray[Position-1]);
          Position++;
        }
        PABCSystem.PABCSystem.CloseFile(myfile);
        PABCSystem.PABCSystem.Writeln("done");
        // Position reaches 101 only when nmax values were read without hitting end of line; the
        // nmax values read are then analysed as any others.
        if (Position == 101)
          PABCSystem.PABCSystem.Writeln("Файл прочитан не до конца");
        ElementCount = ((byte)(Position-1));
        if (ElementCount < 3)
          PABCSystem.PABCSystem.Writeln("Недостаточно данных в файле");
        else
        {
          // The first difference is the reference for every later pair. For example, with 1, 3, 5,
          // 8 the value of diff is 2.
          diff = x[2]-x[1];
          Position = 3;
          IsProgression = true;
          while (!((Position > ElementCount) || !IsProgression))
          {
            // Compares with a small tolerance, so differences that differ only by rounding do not
            // count as a break in the progression.
            if (Math.Abs(x[Position]-x[Position-1]-diff) > 1e-9)
              IsProgression = false;
            Position++;
          }
          // When a mismatch is found at element p, Position was already increased to p+1, so this
          // gives p. For 1, 3, 5, 8, element 4 fails (8-5-2 = 1), and UnusualIndex becomes 4. In a
          // real progression it equals ElementCount, which is not printed.
          UnusualIndex = ((byte)(Position-1));
          PABCSystem.PABCSystem.AssignFile(myfile,PABCSystem.PABCSystem.ParamStr(2));
          PABCSystem.PABCSystem.Rewrite(myfile);
          PABCSystem.PABCSystem.Writeln(myfile,"Array X of ",PABCSystem.PABCSystem.FormatValue(ElementCount,2)," elements");
          Position = 1;
          // Writes each value in a field of width 8 with 2 decimals, each followed by a space, and
          // breaks after the last value.
          if (!(Position > ElementCount))
            while (true)
            {
              PABCSystem.PABCSystem.Write(myfile,PABCSystem.PABCSystem.FormatValue(x[Position],8,2),' ');
              if (Position >= ElementCount)
                break;
              Position++;
            }
          PABCSystem.PABCSystem.Writeln(myfile);
          PABCSystem.PABCSystem.Writeln(myfile);
          if (IsProgression)
            PABCSystem.PABCSystem.Writeln(myfile,"Elements are arithmetic progression ");
          else
            PABCSystem.PABCSystem.Writeln(myfile,"Index of first unusual difference = ",UnusualIndex);
          PABCSystem.PABCSystem.CloseFile(myfile);
        }
      }
    }
    public static void  Initialize()
    {
      // The flag makes repeated calls do nothing, so the configuration keys are added only once.
      if (!Initialized)
      {
        Initialized = true;
        PABCSystem.PABCSystem.IsConsoleApplication = true;
        PABCSystem.PABCSystem.__CONFIG__.Add("locale","ru");
        PABCSystem.PABCSystem.__CONFIG__.Add("full_locale","ru-RU");
        PABCSystem_implementation______.PABCSystem_implementation______.z();
        PABCExtensions_implementation______.PABCExtensions_implementation______.ab();
      }
    }
    public static void  PrepareData()
    {
      if (ReferenceEquals(x, null))
        x = new OneBasedArray();
      // myfile has to be initialised here, before ProcessFile assigns a file name to it.
      PABCSystem.PABCSystem.TextFileInit(ref myfile);
    }
    public static void  Main()
    {
      Initialize();
      PrepareData();
      ProcessFile();
    }
  }

  public sealed partial class OneBasedArray : System.Collections.Generic.IEnumerable<double>, System.Collections.IEnumerable
  {
    /// <summary>
    /// The capacity always equals nmax, so every index that ProcessFile reads or writes fits.
    /// </summary>
    public const int UpperIndex = lab7_var30.nmax;
    public double[] ZeroBasedArray;
    public OneBasedArray()
    {
      this.ZeroBasedArray = new double[UpperIndex];
    }
    public OneBasedArray Clone()
    {
      OneBasedArray ret = new OneBasedArray();
      System.Array.Copy(this.ZeroBasedArray, ret.ZeroBasedArray, UpperIndex);
      return ret;
    }
    /// <summary>
    /// Valid indices run from 1 to UpperIndex. Index 0 or UpperIndex + 1 maps outside the backing
    /// array, and the array access throws.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("index")]
    internal double this[int param]
    {
      get
      {
        return this.ZeroBasedArray[param-1];
      }
      set
      {
        this.ZeroBasedArray[param-1] = value;
      }
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.ZeroBasedArray.GetEnumerator();
    }
    public System.Collections.Generic.IEnumerator<double> GetEnumerator()
    {
      return ((System.Collections.Generic.IEnumerable<double>)this.ZeroBasedArray).GetEnumerator();
    }
    /// <summary>
    /// Compares all UpperIndex slots, including those that were never read and still hold 0.
    /// </summary>
    public static bool operator ==(OneBasedArray a, OneBasedArray b)
    {
      int i = 0;
      while (i < UpperIndex)
      {
        if (a.ZeroBasedArray[i] != b.ZeroBasedArray[i])
          return false;
        i++;
      }
      return true;
    }
    public static bool operator !=(OneBasedArray a, OneBasedArray b)
    {
      int i = 0;
      while (i < UpperIndex)
      {
        if (a.ZeroBasedArray[i] != b.ZeroBasedArray[i])
          return true;
        i++;
      }
      return false;
    }
  }
}
