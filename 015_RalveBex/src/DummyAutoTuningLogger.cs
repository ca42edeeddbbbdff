/*
 * Logger that discards every comment and reports an empty file path.
 */
namespace RalveBex
{
  public class DummyAutoTuningLogger : IAutoTuningLogger
  {
    public void Close() { }
    public void WriteComment(string comment) { }
    public void WriteErrorComment(string comment) { }
    public string GetFilePath() { return ""; }
  }
}
