/*
 * The grid's fixed tables: the gain labels from bottom to top, and the log-spaced grid frequencies
 * in Hz with their labels. The first frequency lies on the left edge and the last near the right.
 */
namespace Lib.Controls.FFTControl
{
    public static class FFTConstaint
    {
        public static readonly string[] strGridGainTable = { "-24", "-12", "0", "12", "24" };

        public static readonly double[] GridFreqTable =
            { 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000 };

        public static readonly string[] strGridFreqTable =
            { "10", "20", "50", "100", "200", "500", "1k", "2k", "5k", "10k", "20k" };
    }
}
