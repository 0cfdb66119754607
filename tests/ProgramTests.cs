/*
 * Runs the built program as a separate dotnet process in a fresh temporary folder, with an
 * optional in.txt as input. The tests compare its console text and the out.txt it leaves behind:
 * an echoed progression, the last line of the result, error messages with no file written, and
 * truncation beyond a hundred numbers.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class ProgramTests
{
  // Runs the built program as its own process, in a new folder that holds in.txt when input is
  // given; returns its console and the text of out.txt, null when none was written.
  static (string console, string output) Run(string input, params string[] args)
  {
    // A new folder per run means out.txt can only come from this run.
    string dir = Directory.CreateTempSubdirectory().FullName;
    if (input != null)
      File.WriteAllText(Path.Combine(dir, "in.txt"), input);
    var start = new ProcessStartInfo("dotnet") { WorkingDirectory = dir, RedirectStandardOutput = true };
    start.ArgumentList.Add(typeof(lab7_var30.lab7_var30).Assembly.Location);
    foreach (var a in args)
      start.ArgumentList.Add(a);
    using var p = Process.Start(start);
    // Standard output is read to its end before WaitForExit, so a full pipe buffer cannot block
    // the child while the test waits.
    string console = p.StandardOutput.ReadToEnd();
    p.WaitForExit();
    string output = Path.Combine(dir, "out.txt");
    output = File.Exists(output) ? File.ReadAllText(output) : null;
    Directory.Delete(dir, true);
    return (console, output);
  }

  [Fact]
  public void ProgressionIsEchoedAndWritten()
  {
    var (console, output) = Run("1 2 3 4 5\n", "in.txt", "out.txt");
    Assert.Equal("1\n2\n3\n4\n5\ndone\n", console);
    Assert.Equal("Array X of  5 elements\n    1.00     2.00     3.00     4.00     5.00 \n\nElements are arithmetic progression \n", output);
  }

  [Theory]
  [InlineData("1 2 3 5 6", "Index of first unusual difference = 4")]
  [InlineData("0.1 0.2 0.3", "Elements are arithmetic progression ")]
  public void LastLineTellsTheResult(string input, string last)
  {
    var (_, output) = Run(input, "in.txt", "out.txt");
    // Trailing newlines are trimmed first, so Last() returns the final written line rather than an
    // empty string.
    Assert.Equal(last, output.TrimEnd('\n').Split('\n').Last());
  }

  [Theory]
  [InlineData(null, new[] { "in.txt" }, "Недостаточно параметров")]
  [InlineData(null, new[] { "in.txt", "out.txt" }, "Невозможно открыть файл in.txt для чтения")]
  [InlineData("1 2\n", new[] { "in.txt", "out.txt" }, "Недостаточно данных в файле")]
  [InlineData("", new[] { "in.txt", "out.txt" }, "Недостаточно данных в файле")]
  public void ErrorIsPrintedAndNothingWritten(string input, string[] args, string message)
  {
    var (console, output) = Run(input, args);
    Assert.Equal(message, console.TrimEnd('\n').Split('\n').Last());
    // Null here means out.txt was never created.
    Assert.Null(output);
  }

  [Fact]
  public void MoreThanHundredNumbersWarnAndTheFirstHundredAreAnalysed()
  {
    // Numbers 1 to 105 are given; only 1 to 100 should be echoed before "done", followed by the
    // warning.
    var (console, output) = Run(string.Join(" ", Enumerable.Range(1, 105)), "in.txt", "out.txt");
    Assert.EndsWith("100\ndone\nФайл прочитан не до конца\n", console);
    Assert.StartsWith("Array X of 100 elements\n", output);
    Assert.EndsWith("\nElements are arithmetic progression \n", output);
  }
}
