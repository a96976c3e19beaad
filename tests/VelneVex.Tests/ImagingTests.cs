/*
 * Draws mixes with ImageComposer and checks the pixels of the result. Built-in layouts come from
 * ImageCompositionFactory, and user layouts come from JSON files read by
 * ImageComposition.CreateFromFile. Both feed BuildMix together with one picture per element type
 * and a dictionary of texts. Solid supplies flat-colour pictures so that each frame's content can
 * be recognised by its colour. ErrorLog gathers errors and exception messages, so the failing
 * loads can be shown to have logged something.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using JaltevanLibrary2.Configuration.System;
using JaltevanLibrary2.Imaging;
using JaltevanLibrary2.Logging;
using Xunit;
using static JaltevanLibrary2.Imaging.ImageComposition;

namespace VelneVex.Tests
{
    public class ImagingTests
    {
        /// <summary>
        /// Logger that keeps only Error, Fatal and Exception output; Clone returns the same
        /// instance, so messages from any clone land in this one list.
        /// </summary>
        sealed class ErrorLog : IJaltevanLogger
        {
            public readonly List<string> Errors = new List<string>();
            public IJaltevanLogger Clone(bool verbose, bool tofile) => this;
            public void Exception(Exception e) => Errors.Add(e.Message);
            public void Verbose(string format, params object[] args) { }
            public void Info(string format, params object[] args) { }
            public void Warning(string format, params object[] args) { }
            public void Error(string format, params object[] args) => Errors.Add(string.Format(format, args));
            public void Fatal(string format, params object[] args) => Errors.Add(string.Format(format, args));
        }

        static Bitmap Solid(Color color, int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(bitmap))
                graphics.Clear(color);
            return bitmap;
        }

        /// <summary>
        /// Passes an empty text dictionary, 0 and an identity string function; the result is cast
        /// to Bitmap so that its pixels can be read.
        /// </summary>
        static Bitmap Build(ImageComposition composition, Dictionary<ElementType, Image> images)
        {
            return (Bitmap)new ImageComposer(new ErrorLog()).BuildMix(composition, images, new Dictionary<string, string>(), 0, s => s);
        }

        /// <summary>
        /// Integer centre of a frame: for example X 10 and Width 41 give 10 + 20 = 30.
        /// </summary>
        static Point Centre(Rectangle frame) => new Point(frame.X + frame.Width / 2, frame.Y + frame.Height / 2);

        [Fact]
        public void BuiltInMixFitsAnElementsPictureInsideItsFrame()
        {
            var composition = ImageCompositionFactory.Get(Media.InternaMixType.MixV1);
            var frame = composition.Elements.Single(e => e.Picture == ElementType.WHEEL).Frame;

            using (var wheel = Solid(Color.Red, 40, 10))
            using (var mix = Build(composition, new Dictionary<ElementType, Image> { { ElementType.WHEEL, wheel } }))
            {
                // Collects every pixel with non-zero alpha, that is, everything the mix drew.
                var drawn = new List<Point>();
                for (int y = 0; y < mix.Height; y++)
                    for (int x = 0; x < mix.Width; x++)
                        if (mix.GetPixel(x, y).A != 0)
                            drawn.Add(new Point(x, y));

                Assert.Equal(composition.Canvas, mix.Size);
                Assert.Equal(Color.Red.ToArgb(), mix.GetPixel(Centre(frame).X, Centre(frame).Y).ToArgb());
                // With only the wheel supplied, every drawn pixel must lie inside the wheel frame.
                Assert.All(drawn, p => Assert.True(frame.Contains(p), $"{p} is outside {frame}"));
                // The 4:1 picture keeps its ratio: it fills the frame's height, not its width.
                int width = drawn.Max(p => p.X) - drawn.Min(p => p.X) + 1;
                int height = drawn.Max(p => p.Y) - drawn.Min(p => p.Y) + 1;
                // With drawn height h, the width must be 4h within two pixels to allow for
                // rounding; a 30-pixel-high frame, for instance, accepts 118 to 122.
                Assert.Equal(frame.Height, height);
                Assert.InRange(width, 4 * height - 2, 4 * height + 2);
            }
        }

        [Fact]
        public void MissingElementLeavesItsFrameEmpty()
        {
            var composition = ImageCompositionFactory.Get(Media.InternaMixType.MixV1);
            var box = composition.Elements.Single(e => e.Picture == ElementType.BOX_FULL).Frame;
            var wheel = composition.Elements.Single(e => e.Picture == ElementType.WHEEL).Frame;
            // The frames must not overlap, or the empty-wheel check below would also hit box
            // pixels.
            Assert.False(box.IntersectsWith(wheel));

            using (var picture = Solid(Color.Blue, 23, 29))
            using (var mix = Build(composition, new Dictionary<ElementType, Image> { { ElementType.BOX_FULL, picture } }))
            {
                Assert.Equal(Color.Blue.ToArgb(), mix.GetPixel(Centre(box).X, Centre(box).Y).ToArgb());
                // Every pixel of the wheel frame stays fully transparent because no wheel picture
                // was supplied.
                for (int y = wheel.Top; y < wheel.Bottom; y++)
                    for (int x = wheel.Left; x < wheel.Right; x++)
                        Assert.Equal(0, mix.GetPixel(x, y).A);
            }
        }

        [Fact]
        public void EveryInternalMixTypeHasAComposition()
        {
            // Walks every enum value, so a mix type without a composition fails here.
            foreach (Media.InternaMixType mix in Enum.GetValues(typeof(Media.InternaMixType)))
            {
                var composition = ImageCompositionFactory.Get(mix);

                Assert.False(string.IsNullOrEmpty(composition.Info.LongName));
                Assert.NotEmpty(composition.Elements);
            }
        }

        /// <summary>
        /// Each case must give null and at least one logged error: a missing file (null content
        /// writes nothing), non-JSON text, a zero width, an unknown element type, and a text
        /// element with an unreadable colour.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("this is not JSON")]
        [InlineData("{ \"Width\": 0, \"Height\": 480, \"Elements\": [ { \"Type\": \"WHEEL\", \"Width\": 10, \"Height\": 10 } ] }")]
        [InlineData("{ \"Width\": 640, \"Height\": 480, \"Elements\": [ { \"Type\": \"NO_SUCH_ELEMENT\", \"Width\": 10, \"Height\": 10 } ] }")]
        [InlineData("{ \"Width\": 640, \"Height\": 480, \"Elements\": [ { \"Text\": \"name\", \"Width\": 10, \"Height\": 10, \"Color\": \"pink-ish\" } ] }")]
        public void UnreadableUserMixFileGivesNull(string content)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            var log = new ErrorLog();
            try
            {
                if (content != null)
                    File.WriteAllText(path, content);

                Assert.Null(ImageComposition.CreateFromFile(path, 1, log));
                Assert.NotEmpty(log.Errors);
            }
            finally
            {
                // File.Delete does nothing for a missing path, so the null case needs no special
                // cleanup.
                File.Delete(path);
            }
        }

        [Fact]
        public void UserMixFileIsDrawnLikeABuiltInOne()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            try
            {
                // A 100x50 canvas split into two 50x50 halves: the wheel on the left, and the
                // "name" text in green on the right.
                File.WriteAllText(path, "{ \"Name\": \"Mine\", \"Width\": 100, \"Height\": 50, \"Elements\": [\n"
                    + "  { \"Type\": \"WHEEL\", \"X\": 0, \"Y\": 0, \"Width\": 50, \"Height\": 50 },\n"
                    + "  { \"Text\": \"name\", \"X\": 50, \"Y\": 0, \"Width\": 50, \"Height\": 50, \"FontSize\": 20, \"Color\": \"#00FF00\" } ] }");

                var composition = ImageComposition.CreateFromFile(path, 1, new ErrorLog());
                // A null logger is passed to ImageComposer here, and the "name" key maps to WWW,
                // which is drawn in the right half.
                using (var wheel = Solid(Color.Red, 10, 10))
                using (var mix = (Bitmap)new ImageComposer(null).BuildMix(composition, new Dictionary<ElementType, Image> { { ElementType.WHEEL, wheel } },
                    new Dictionary<string, string> { { "name", "WWW" } }, 1, s => s))
                {
                    Assert.Equal("Mine", composition.Info.LongName);
                    // (25,25) is the centre of the left half, covered by the scaled 10x10 red
                    // picture.
                    Assert.Equal(Color.Red.ToArgb(), mix.GetPixel(25, 25).ToArgb());
                    var text = Enumerable.Range(50, 50).SelectMany(x => Enumerable.Range(0, 50).Select(y => mix.GetPixel(x, y)));
                    // Text edges are anti-aliased, so the check only needs some mostly opaque,
                    // strongly green pixel in the right half rather than an exact colour.
                    Assert.Contains(text, c => c.A > 128 && c.G > 128 && c.R < 64);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
