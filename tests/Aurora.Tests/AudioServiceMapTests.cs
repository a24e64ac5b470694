using System;
using ASMlib;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// ASMlib's AudioServiceMap over the native libasm replacement (stubs/AudioServiceMap), as the
    /// settings page builds, applies and saves the global map.
    /// </summary>
    public class AudioServiceMapTests
    {
        [Fact]
        public void SelectDefaultGivesEachTrackCountItsDefaultLayout()
        {
            var asm = new AudioServiceMap(true);

            Assert.Equal(new[] { 1, 2, 6, 8 }, asm.Tracks.ConvertAll(t => t.TrackCount));
            Assert.Equal("5.1 Mix", asm.Tracks[2].GetSelected().Name);
            Assert.Equal("T1=M;T2=L,R;T6=L,R,C,LFE,Ls,Rs;T8=L,R,C,LFE,Ls,Rs,L,R;", asm.ToString());
        }

        [Fact]
        public void ApplyMapSelectsTheLayoutOfItsSymbolsAndReadsBack()
        {
            var asm = new AudioServiceMap(true);
            asm.ApplyMap(true, "T2=M,-M;T6=l,r,L,R,L,-R");

            Assert.True(asm.ForceStereoPairs);
            Assert.Equal("2 Mono", asm.Tracks[1].GetSelected().Name);
            // Tracks the map leaves out fall back to their first layout, nothing selected.
            Assert.Equal("T1=-M;T2=M,-M;T6=L,R,L,R,L,-R;T8=-L,-R,-C,-LFE,-Ls,-Rs,-L,-R;", asm.ToString());

            asm.ApplyMap(false, "T2=L,R;");
            Assert.Equal("T1=-M;T2=L,R;T6=-L,-R,-C,-LFE,-Ls,-Rs;T8=-L,-R,-C,-LFE,-Ls,-Rs,-L,-R;", asm.ToString());
        }

        [Theory]
        [InlineData("T2=L,C;")]
        [InlineData("T2=L,R,C,LFE,Ls,Rs;")]
        [InlineData("T4=L,R,L,R;")]
        public void ApplyMapRejectsAMapTheLibraryOrTheTracksDoNotHold(string map)
        {
            var asm = new AudioServiceMap(true);
            Assert.Throws<FormatException>(() => asm.ApplyMap(false, map));
        }
    }
}
