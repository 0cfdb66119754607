// Stand-in for the PABCSystem runtime library, which no package registry serves: only the
// members that src/main.cs calls, doing their work with .NET's own files and console.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PABCSystem
{
  // A text file variable: its name, and a reader or writer while it is open.
  public class Text
  {
    public string Name;
    public StreamReader Reader;
    public StreamWriter Writer;
  }

  public static class PABCSystem
  {
    public static bool IsConsoleApplication;
    public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();

    public static int ParamCount()
    {
      return Environment.GetCommandLineArgs().Length-1;
    }
    public static string ParamStr(int i)
    {
      return Environment.GetCommandLineArgs()[i];
    }
    public static bool FileExists(string name)
    {
      return File.Exists(name);
    }
    public static void TextFileInit(ref Text f)
    {
      f = new Text();
    }
    public static void AssignFile(Text f, string name)
    {
      f.Name = name;
    }
    public static void Reset(Text f)
    {
      f.Reader = new StreamReader(f.Name);
    }
    public static void Rewrite(Text f)
    {
      f.Writer = new StreamWriter(f.Name);
    }
    public static void CloseFile(Text f)
    {
      f.Reader?.Dispose();
      f.Writer?.Dispose();
      f.Reader = null;
      f.Writer = null;
    }
    // True when the next character ends the line, or at end of file.
    public static bool Eoln(Text f)
    {
      int c = f.Reader.Peek();
      return c == -1 || c == '\n' || c == '\r';
    }
    // Skips the blanks before a number, then reads the number, written with a point.
    public static void Read(Text f, ref double v)
    {
      while (f.Reader.Peek() != -1 && char.IsWhiteSpace((char)f.Reader.Peek()))
        f.Reader.Read();
      var s = new StringBuilder();
      while (f.Reader.Peek() != -1 && !char.IsWhiteSpace((char)f.Reader.Peek()))
        s.Append((char)f.Reader.Read());
      v = double.Parse(s.ToString(), CultureInfo.InvariantCulture);
    }
    static string Join(object[] args)
    {
      var s = new StringBuilder();
      foreach (var a in args)
        s.Append(Convert.ToString(a, CultureInfo.InvariantCulture));
      return s.ToString();
    }
    public static void Write(Text f, params object[] args)
    {
      f.Writer.Write(Join(args));
    }
    public static void Writeln(Text f, params object[] args)
    {
      f.Writer.WriteLine(Join(args));
    }
    public static void Writeln(params object[] args)
    {
      Console.WriteLine(Join(args));
    }
    // Right-aligns the value's text in width characters.
    public static string FormatValue(object v, int width)
    {
      return Convert.ToString(v, CultureInfo.InvariantCulture).PadLeft(width);
    }
    // As Pascal's r:width:decimals, with a point as the decimal separator.
    public static string FormatValue(double r, int width, int decimals)
    {
      return FormatValue(r.ToString("F"+decimals, CultureInfo.InvariantCulture), width);
    }
  }
}

namespace PABCExtensions
{
}

namespace PABCSystem_implementation______
{
  public static class PABCSystem_implementation______
  {
    // Unit initialiser: this stand-in has nothing to set up.
    public static void z()
    {
    }
  }
}

namespace PABCExtensions_implementation______
{
  public static class PABCExtensions_implementation______
  {
    // Unit initialiser: this stand-in has nothing to set up.
    public static void ab()
    {
    }
  }
}
