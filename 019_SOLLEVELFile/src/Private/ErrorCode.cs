namespace SOLLEVEL.File.Private {

	/// <summary>
	/// Assert numbers of the profile readers and writers: each value is the number after the F.
	/// </summary>
	internal static class ErrorCode {
		public const int F12121367 = 12121367;
		public const int F12121368 = 12121368;
		public const int F12121369 = 12121369;
		public const int F12121370 = 12121370;
		public const int F12121371 = 12121371;
		public const int F12121372 = 12121372;
		public const int F12121373 = 12121373;
		public const int F12121374 = 12121374;
		public const int F12121375 = 12121375;
		public const int F12121376 = 12121376;
		public const int F12121377 = 12121377;
		public const int F12121378 = 12121378;
		public const int F12121379 = 12121379;
		public const int F12121380 = 12121380;
		public const int F12121710 = 12121710;
		public const int F13102503 = 13102503;
		public const int F13102504 = 13102504;
	}
} // namespace SOLLEVEL.File.Private
