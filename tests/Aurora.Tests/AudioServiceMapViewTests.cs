using System;
using System.Data;
using ASMlib;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// Channel maps are listed by channel count, not by the order they were added: T2 comes before
    /// T8 here. A service added with false is written with a leading "-".
    /// </summary>
    public class AudioServiceMapViewTests
    {
        [Fact]
        public void AddAndDeleteServicesBuildTheMapString()
        {
            var view = new AudioServiceMapView();
            int eight = (int)view.CreateNewChannelMap(8)["ChannelMapNo"];
            int two = (int)view.CreateNewChannelMap(2)["ChannelMapNo"];
            view.CreateNewService(two, "Stereo", true);
            view.CreateNewService(eight, "Mono", true);
            view.CreateNewService(eight, "Mono", false);
            view.CreateNewService(eight, "5.1 Mix", true);

            Assert.Equal("T2=Stereo;T8=Mono,-Mono,5.1 Mix;", view.GetAudioServiceMapString());
            Assert.Equal(8, view.GetAddedChannelsCount(eight));

            // Service numbers are 1-based. Deleting number 1 removes the first "Mono", and the
            // services left are renumbered from 1.
            view.DeleteService(eight, 1);

            DataRow[] left = view.ServicesTable.Select("ChannelMapNoForeignKey = " + eight);
            Assert.Equal(2, left.Length);
            Assert.Equal(1, left[0]["ServiceNameNo"]);
            Assert.Equal(1, left[0]["ServiceLabelIndex"]);
            Assert.Equal("T2=Stereo;T8=-Mono,5.1 Mix;", view.GetAudioServiceMapString());
        }

        [Fact]
        public void ApplyNewMapReadsTheMapStringBack()
        {
            var view = new AudioServiceMapView();
            // The input is out of order and has no trailing ";". The output is sorted and ends
            // with ";". The first argument sets ForceStereoPairs.
            view.ApplyNewMap(true, "T8=Stereo,-5.1 Mix;T2=Stereo");

            Assert.True(view.ForceStereoPairs);
            Assert.Equal("T2=Stereo;T8=Stereo,-5.1 Mix;", view.GetAudioServiceMapString());
        }

        [Theory]
        [InlineData("T8=Stereo,Mono;")]
        [InlineData("T2=Stereo;T2=Mono,Mono;")]
        public void ApplyNewMapRejectsAnInvalidMap(string map)
        {
            var view = new AudioServiceMapView();
            Assert.Throws<FormatException>(() => view.ApplyNewMap(false, map));
        }
    }
}
