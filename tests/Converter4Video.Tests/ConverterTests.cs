/*
 * Checks that Converter.DurationToSeconds turns an hh:mm:ss duration, cut from an ffmpeg line,
 * into seconds, and yields zero for text that is no duration.
 */
using Xunit;

namespace Converter4Video.Tests
{
    public class ConverterTests
    {
        [Fact]
        public void DurationToSecondsReadsFfmpegsDuration()
        {
            string line = "  Duration: 01:02:03.45, start: 0.000000, bitrate: 1205 kb/s";
            // Only eight characters are kept, so ".45" is dropped and 01:02:03 gives 1*3600 + 2*60
            // + 3 = 3723.
            string duration = line.Substring(line.IndexOf("Duration: ") + "Duration: ".Length, "00:00:00".Length);

            Assert.Equal(3723f, Converter.DurationToSeconds(duration));
        }

        [Fact]
        public void DurationToSecondsGivesZeroForWhatIsNoDuration()
        {
            Assert.Equal(0f, Converter.DurationToSeconds("00:xx:10"));
        }
    }
}
