namespace empower2mcds.Mcds {
  /// <summary>
  /// Result of exporting injections and projects. The values grow with severity, so the worst of
  /// several results is the highest; a warning is 2, as "something skipped" in the other converters.
  /// </summary>
  enum TExitCode {
    egOk = 0,
    egWarning = 2,
    egFatalError = 3
  }
}
