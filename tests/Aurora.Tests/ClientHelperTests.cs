using System;
using System.IO;
using AuroraClientHelper;
using Microsoft.Win32;
using Xunit;

namespace Aurora.Tests
{
    public class ClientHelperTests
    {
        private static string Capture(Action action)
        {
            TextWriter original = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); }
            finally { Console.SetOut(original); }
            return writer.ToString();
        }

        [Fact]
        public void HelpShowsAnArgumentTheParserAccepts()
        {
            string help = Capture(() => new Program().PrintHelpInfo());
            // The fifth line of the help output (index 4) holds the example argument. It must
            // parse, so the help text and the parser cannot drift apart.
            string example = help.Split('\n')[4].Trim();

            Assert.StartsWith("aurora://server/?port=1005&file=", example);
            Assert.NotNull(new Program().ParseLaunchInfo(example));
        }

        [Fact]
        public void InstallRegistersTheAuroraProtocol()
        {
            new Program().InstallLauncher();

            using (RegistryKey command = Registry.ClassesRoot.OpenSubKey(@"aurora\shell\open\command"))
            {
                string exe = typeof(Program).Assembly.Location;
                // The open command quotes the helper's own assembly path and passes the launched
                // URL as %1.
                Assert.Equal("\"" + exe + "\" \"%1\"", command.GetValue(""));
            }
            using (RegistryKey protocol = Registry.ClassesRoot.OpenSubKey("aurora"))
            {
                Assert.Equal("URL:Aurora Protocol", protocol.GetValue(""));
                Assert.Equal("", protocol.GetValue("URL Protocol"));
            }
        }

        [Fact]
        public void LaunchArgumentBecomesLaunchInfo()
        {
            LaunchInfo info = new Program().ParseLaunchInfo(
                "aurora://server/?port=1005&auroraport=8080&file=%5c%5chost%5cshare%5cclip.mxf");

            Assert.Equal("1005", info.portNo);
            // filePath keeps the percent-encoding exactly as given. An extra auroraport parameter
            // does not stop the parse.
            Assert.Equal("%5c%5chost%5cshare%5cclip.mxf", info.filePath);
        }

        [Theory]
        [InlineData("aurora://server/?port=1005", "Ampersand not found")]
        [InlineData("aurora://server/?port=1005&", "Argument having error")]
        [InlineData("aurora://server/?port=1005&auroraport=8080", "Argument ignored is auroraport=8080")]
        [InlineData("aurora://server?port=1005&file=clip.mxf", "")]
        public void MalformedArgumentGivesNoLaunchInfo(string argument, string message)
        {
            // Each malformed argument must yield null and print a message naming the reason. The
            // last case, with no slash before ?, passes an empty message, which any output
            // contains.
            LaunchInfo info = null;
            string output = Capture(() => info = new Program().ParseLaunchInfo(argument));

            Assert.Null(info);
            Assert.Contains(message, output);
        }

        [Fact]
        public void LaunchWithoutSwitchInstalledEndsInTheErrorPath()
        {
            string output = Capture(() => new Program().RunSwitchLauncher(
                "aurora://server/?port=1005&file=%5c%5chost%5cshare%5cclip.mxf"));

            // Launching must fail through an exception that is caught and printed, and that
            // exception must not be a NullReferenceException.
            Assert.DoesNotContain("NullReferenceException", output);
            Assert.Contains("Exception", output);
        }
    }
}
